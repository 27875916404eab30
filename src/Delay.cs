/*
 * Hides its GameObject on Start, then reactivates it and all children after delayTime seconds.
 */
using UnityEngine;
public class Delay : MonoBehaviour {
    public float delayTime = 1.0f;
    void Start()
    {
        gameObject.SetActiveRecursively(false);
        Invoke("DelayFunc", delayTime);
    }
    void DelayFunc()
    {
        gameObject.SetActiveRecursively(true);

    }
}
