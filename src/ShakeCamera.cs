/*
 * Shakes a transform's local position: each ShakeScreen call adds 0.2 s of shake, during which
 * Update offsets from the position saved in OnEnable by a random point within shakeAmount, then
 * snaps back and clears isShakeCamera.
 */
using UnityEngine;

public partial class ShakeCamera : MonoBehaviour
{
    private void Awake() 
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    private void OnEnable() 
    {
        originalPos = camTransform.localPosition;
    }

    public void ShakeScreen()
    {
        shakeTime += 0.2f;
    }

    private void Update() 
    {
        if (shakeTime > 0) 
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            shakeTime -= Time.deltaTime;
        } 
        else
        {
            shakeTime = 0.0f;
            camTransform.localPosition = originalPos;
        }

        isShakeCamera = shakeTime > 0;
    }
}
