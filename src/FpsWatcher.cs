/*
 * Builds an overlay canvas with one Text in its constructor and, as long as its owner calls
 * OnUIUpdate once per frame, refreshes that Text every f_UpdateInterval seconds with the frame
 * rate and three Profiler memory figures. The canvas is parented under AppEngine.Instance's
 * GameObject, so AppEngine must exist before construction.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Profiling;

public class FpsWatcher
{
    //步进间隔时间  
    public float f_UpdateInterval = 0.5f;
    //上一次间隔时间  
    private float f_LastInterval;
    //上一次帧数  
    private int i_Frames;
    string _cacheMemoryStr;
    string _cacheFPSStr;
    Text CacheText;

    public FpsWatcher()
    {
        // Real time is used so Time.timeScale does not distort the measured rate.
        f_LastInterval = Time.realtimeSinceStartup;
        i_Frames = 0;
        Canvas canvas = (new GameObject("__FPSCanvas__")).AddComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceOverlay;
        canvas.sortingLayerName = "FPS";
        
        Text fpsText = new GameObject("FPSText").AddComponent<Text>();
        fpsText.transform.SetParent(canvas.transform);
        fpsText.rectTransform.pivot = new Vector2(0,1);
        fpsText.rectTransform.localPosition = new Vector3(-180, -20, 0);
        fpsText.rectTransform.anchorMin = new Vector2(1, 1);
        fpsText.rectTransform.anchorMax = new Vector2(1, 1);
        fpsText.rectTransform.sizeDelta = new Vector2(300, 100);
        Font font = Resources.GetBuiltinResource<Font>("Arial.ttf");
        fpsText.font = font;
        fpsText.alignment = TextAnchor.LowerLeft;
        fpsText.fontStyle = FontStyle.Bold;
        CacheText = fpsText;
        canvas.transform.SetParent(AppEngine.Instance.gameObject.transform);
    }

    public void OnUIUpdate()
    {
        i_Frames++;
        if (Time.realtimeSinceStartup > f_LastInterval + f_UpdateInterval)
        {
            //FPS为上一时间段内帧数除以秒数  
            float fps = i_Frames / (Time.realtimeSinceStartup - f_LastInterval);

            i_Frames = 0;
            f_LastInterval = Time.realtimeSinceStartup;
            // Dividing bytes by 1048576 gives megabytes, e.g. 52428800 bytes shows as 50.00MB.
            _cacheMemoryStr = string.Format("Mono  {0:F2}MB", Profiler.GetMonoUsedSizeLong() / 1048576.0f);
            _cacheFPSStr = "FPS  " + fps.ToString("f2");

            string RunningTimeStr = string.Format("RunningTime  {0:F2}MB", Profiler.GetTotalUnusedReservedMemoryLong() / 1048576.0f);
            string AllocatedStr = string.Format("Allocated  {0:F2}MB", Profiler.GetTotalAllocatedMemoryLong() / 1048576.0f);
            // The counters are reset before this check, so a destroyed Text only stops the
            // display, not the measuring.
            if (CacheText == null)
            {
                return;
            }
            CacheText.text = _cacheFPSStr + "\n" + _cacheMemoryStr + "\n" + RunningTimeStr + "\n" + AllocatedStr;
        }
    }
}
