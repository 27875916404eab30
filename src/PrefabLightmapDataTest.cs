/*
 * On Awake, adds this prefab's baked lightmaps to the scene. It appends its serialized lightmap
 * textures to the lightmaps already loaded, and shifts each stored renderer's lightmap index by
 * the old count so it points at the appended entries. It then turns on fog and applies fog,
 * ambient sky and camera background colours. Nothing happens when there is no renderer info.
 */
using System;
using UnityEngine;

public partial class PrefabLightmapDataTest : MonoBehaviour
{
	private void Awake()
	{
		if (this.m_RendererInfo == null || this.m_RendererInfo.Length == 0)
		{
			return;
		}
		LightmapData[] lightmaps = LightmapSettings.lightmaps;
		// For example, 3 existing lightmaps plus 2 stored ones give an array of 5, with the new
		// textures at indices 3 and 4.
		LightmapData[] array = new LightmapData[lightmaps.Length + this.m_Lightmaps.Length];
		lightmaps.CopyTo(array, 0);
		for (int i = 0; i < this.m_Lightmaps.Length; i++)
		{
			array[i + lightmaps.Length] = new LightmapData();
			array[i + lightmaps.Length].lightmapColor = this.m_Lightmaps[i];
		}
		// Passing the old length shifts a stored index of 0 to 3 in that example. The renderers
		// are pointed at the new slots before the expanded array is installed on the next line.
		PrefabLightmapDataTest.ApplyRendererInfo(this.m_RendererInfo, lightmaps.Length);
		LightmapSettings.lightmaps = array;
		// Fog is always switched on here, whatever the scene had before.
		RenderSettings.fog = true;
		RenderSettings.fogColor = this.m_RendererSettingInfo.m_fogColor;
		RenderSettings.fogMode = this.m_RendererSettingInfo.m_fogMode;
		RenderSettings.fogStartDistance = this.m_RendererSettingInfo.m_fogStart;
		RenderSettings.fogEndDistance = this.m_RendererSettingInfo.m_fogEnd;
		RenderSettings.ambientSkyColor = this.m_RendererSettingInfo.m_skyColor;
		Camera.main.backgroundColor = this.m_CameraInfo.m_backGroundColor;
	}

	/// <summary>
	/// Assigns each renderer its stored scale/offset and its stored index plus the offset, so
	/// indices saved relative to the prefab's own lightmaps become indices into the combined array.
	/// </summary>
	private static void ApplyRendererInfo(PrefabLightmapDataTest.RendererInfo[] infos, int lightmapOffsetIndex)
	{
		for (int i = 0; i < infos.Length; i++)
		{
			PrefabLightmapDataTest.RendererInfo rendererInfo = infos[i];
			rendererInfo.renderer.lightmapIndex = rendererInfo.lightmapIndex + lightmapOffsetIndex;
			rendererInfo.renderer.lightmapScaleOffset = rendererInfo.lightmapOffsetScale;
		}
	}
}
