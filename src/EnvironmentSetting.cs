/*
 * Applies scene lighting and camera settings once, on Start. It rebuilds the lightmap list from
 * serialized textures, copies ambient and fog values into RenderSettings, and clears the skybox.
 * It then makes sure the main camera has CameraStateSetting, FastBloom and FasterBloom components,
 * and that a Projector on the camera's first child has a ProjectorStateSetting, adding any that
 * are missing. Finally it copies this component's camera values and bloom values onto them.
 * CameraStateSetting.BloomEffectControl runs after both bloom components exist but before their
 * fields are assigned here. Without a main camera, only the lightmap and RenderSettings part runs.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

public partial class EnvironmentSetting : MonoBehaviour
{
	public void Start()
	{
		// The whole lightmap array is replaced. Texture i becomes entry i, which is the index a
		// renderer's lightmapIndex refers to. If the field is null, the existing lightmaps are
		// kept.
		if (this.lightmapTextures != null)
		{
			int count = this.lightmapTextures.Length;
			LightmapData[] lightmaps = new LightmapData[this.lightmapTextures.Length];
			for (int i = 0; i < count; i++)
			{
				LightmapData lightmapData = new LightmapData();
				lightmapData.lightmapColor = this.lightmapTextures[i].LightMaps;
				lightmaps[i] = lightmapData;
			}
			LightmapSettings.lightmaps = lightmaps;
		}
		RenderSettings.ambientMode = this.ambientMode;
		RenderSettings.ambientLight = this.ambientColor;
		RenderSettings.fog = this.fogEnable;
		RenderSettings.fogColor = this.fogColor;
		RenderSettings.fogMode = this.fogMode;
		RenderSettings.fogDensity = this.fogDensity;
		RenderSettings.fogStartDistance = this.fogStart;
		RenderSettings.fogEndDistance = this.fogEnd;
		RenderSettings.skybox = null;
		RenderSettings.defaultReflectionMode = DefaultReflectionMode.Custom;
		if (Camera.main != null)
		{
			if (!Camera.main.GetComponent<CameraStateSetting>())
			{
				Camera.main.gameObject.AddComponent<CameraStateSetting>();
			}
			// Only the camera's first child is checked for a Projector; a projector further down
			// the children is not picked up.
			if (Camera.main && Camera.main.transform.childCount > 0 && Camera.main.transform.GetChild(0).GetComponent<Projector>())
			{
				this.currentProjector = Camera.main.transform.GetChild(0).GetComponent<Projector>();
				if (this.currentProjector && !this.currentProjector.GetComponent<ProjectorStateSetting>())
				{
					this.currentProjector.gameObject.AddComponent<ProjectorStateSetting>();
				}
			}
			Camera.main.backgroundColor = this.backgroundColor;
			Camera.main.fieldOfView = this.fieldView;
			Camera.main.nearClipPlane = this.nearClip;
			Camera.main.farClipPlane = this.farClip;
			// Adding a missing component before the lookups below means both GetComponent calls
			// find something, so the settings blocks that follow can apply.
			if (!Camera.main.GetComponent<FastBloom>())
			{
				Camera.main.gameObject.AddComponent<FastBloom>();
			}
			if (!Camera.main.GetComponent<FasterBloom>())
			{
				Camera.main.gameObject.AddComponent<FasterBloom>();
			}
			this.camFastBloom = Camera.main.GetComponent<FastBloom>();
			this.camFasterBloom = Camera.main.GetComponent<FasterBloom>();
			CameraStateSetting.BloomEffectControl();
			if (this.camFastBloom)
			{
				this.camFastBloom.shader = this.fastBloomShader;
				this.camFastBloom.mainColor = this.fastMainColor;
				this.camFastBloom.bloomColor = this.bloomColor;
				this.camFastBloom.threshold = this.threshold;
				this.camFastBloom.intensity = this.fastIntensity;
				this.camFastBloom.blurSize = this.blurSize;
				this.camFastBloom.mask = this.mask;
			}
			if (this.camFasterBloom)
			{
				this.camFasterBloom.shader = this.fasterBloomShader;
				this.camFasterBloom.mainColor = this.fasterMainColor;
				this.camFasterBloom.intensity = this.fasterIntensity;
				this.camFasterBloom.mask = this.mask;
			}
		}
	}

	[Serializable]
	public partial struct LightmapTextures
	{
		/// <summary>
		/// Wraps one lightmap colour texture so it can appear as a serializable element in the
		/// lightmapTextures array.
		/// </summary>
		public LightmapTextures(Texture2D lightMaps)
		{
			this.LightMaps = lightMaps;
		}
	}
}
