using UnityEngine;
using DG.Tweening;

public partial class ShakeTest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Fires on each edge where flag matches active, and the toggle makes that once per change.
        if (flag == active) {
            flag = !flag;
            shake();
        }
    }

    private void shake() {
        // The last argument snaps the shaken rotation values to whole numbers.
        transform.DOShakeRotation(duration, strength, vibrato, randomness, true);
    }
}
