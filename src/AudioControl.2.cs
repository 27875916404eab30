/*
 * Copies the settings of one prefab AudioSource onto a scene object's AudioSource, adding the
 * component if absent. Start must have run before CreatSceneAudio, because the copy reads from the
 * static template that Start loads.
 */
using UnityEngine;

public partial class AudioControl : MonoBehaviour
{
	private void Start()
	{
		AudioControl.AudioSource = Resources.Load<GameObject>("Prefabs/AudioTool/AudioScenarioObject").GetComponent<AudioSource>();
	}

	public static void CreatSceneAudio(GameObject obj, AudioClip Clip)
	{
		AudioSource audioSource = obj.GetComponent<AudioSource>();
		if (audioSource == null)
		{
			audioSource = obj.AddComponent<AudioSource>();
		}
		audioSource.clip = Clip;
		audioSource.playOnAwake = AudioControl.AudioSource.playOnAwake;
		audioSource.volume = AudioControl.AudioSource.volume;
		audioSource.loop = AudioControl.AudioSource.loop;
		// Always fully 3D with linear falloff, whatever the template says.
		audioSource.spatialBlend = 1f;
		audioSource.rolloffMode = AudioRolloffMode.Linear;
		audioSource.dopplerLevel = AudioControl.AudioSource.dopplerLevel;
		audioSource.spread = AudioControl.AudioSource.spread;
		audioSource.minDistance = AudioControl.AudioSource.minDistance;
		audioSource.maxDistance = AudioControl.AudioSource.maxDistance;
	}
}
