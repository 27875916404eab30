/*
 * Each frame, reports the first touch's phase to Lua through CsharpCallLuaMgr. Began and Moved
 * both call the touch-begin function, and Ended calls touch-end.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouchEventAlert : MonoBehaviour {


    private void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);

            // Stationary and Canceled phases send nothing, so a canceled touch never reaches the
            // end call.
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    CsharpCallLuaMgr.instance.Call("CallScreenOnTouchBegin", null);
                    break;
                case TouchPhase.Moved:
                    {
                        CsharpCallLuaMgr.instance.Call("CallScreenOnTouchBegin", null);
                    }
                    break;
                case TouchPhase.Ended:
                    CsharpCallLuaMgr.instance.Call("CallScreenOnTouchEnd", null);
                  
                    break;
            }
        }
    }
}
