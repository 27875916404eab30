/*
 * Stores a renderer's lightmap index and scale/offset so they can be reapplied later. SaveLightmap
 * takes them from the Renderer on this object or from given values, and LoadLightmap writes them
 * back. LoadLightmap also runs automatically on enable when AutoLoadOnEnable is set.
 */
using UnityEngine;

public partial class PrefabLightmapData : MonoBehaviour
{
	private void OnEnable()
	{
		if (this.AutoLoadOnEnable)
		{
			this.LoadLightmap();
		}
	}

	public void SaveLightmap()
	{
		Renderer component = base.GetComponent<Renderer>();
		if (component)
		{
			this.SaveLightmap(component.lightmapIndex, component.lightmapScaleOffset);
		}
	}

	public void SaveLightmap(int index, Vector4 offestScale)
	{
		this._lightmapOffsetScale = offestScale;
		this._lightmapIndex = index;
	}

	public void LoadLightmap()
	{
		Renderer component = base.GetComponent<Renderer>();
		if (component)
		{
			// The saved index points into whatever LightmapSettings.lightmaps holds at load time.
			// It only shows the same lightmap if that array is in the same order as when the
			// values were saved.
			component.lightmapIndex = this._lightmapIndex;
			component.lightmapScaleOffset = this._lightmapOffsetScale;
		}
	}
}
