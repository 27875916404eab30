/*
 * An on-screen frame counter. Update counts frames, and once more than updateInterval seconds of
 * real time have passed it stores frames divided by the elapsed time and restarts the count. OnGUI
 * draws the latest value in red.
 */
using UnityEngine;

namespace TalnoTia.Graphics
{
	public partial class FPS : MonoBehaviour
	{
		private void Start()
		{
			this._labelStyle = new GUIStyle();
			// Font size is the shorter screen side divided by 48, using integer division; for
			// example, 1080 / 48 gives 22 on a 1920x1080 screen.
			this._labelStyle.fontSize = ((Screen.width >= Screen.height) ? Screen.height : Screen.width) / 48;
			this._labelStyle.alignment = TextAnchor.UpperLeft;
			this._labelStyle.normal.textColor = Color.red;
			this.lastInterval = Time.realtimeSinceStartup;
			this.frames = 0;
		}

		private void Update()
		{
			this.frames++;
			// realtimeSinceStartup is unaffected by timeScale, so slowing or pausing game time
			// does not distort the measured rate.
			float realtimeSinceStartup = Time.realtimeSinceStartup;
			if (realtimeSinceStartup > this.lastInterval + this.updateInterval)
			{
				// For example, 45 frames over 0.5 seconds gives 90.
				this.currFPS = this.frames / (realtimeSinceStartup - this.lastInterval);
				this.frames = 0;
				this.lastInterval = realtimeSinceStartup;
			}
		}

		private void OnGUI()
		{
			GUILayout.Label("FPS:" + this.currFPS.ToString("f2"), this._labelStyle, new GUILayoutOption[]
			{
				GUILayout.Height(Screen.height * 0.2f),
				GUILayout.Width(Screen.width * 0.45f)
			});
		}
	}
}
