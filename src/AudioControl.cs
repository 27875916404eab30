/*
 * Start loads a prefab's AudioSource from Resources into the static AudioSource, which then serves
 * as a template. CreatSceneAudio copies the template's playback and distance settings onto an
 * object's AudioSource, adding one if needed, so it needs some AudioControl's Start to have run
 * first.
 */
using UnityEngine;
using SLua;
public class AudioControl : MonoBehaviour {

    public static AudioSource AudioSource;
    //第一个声音
    public AudioClip clip;

    public static int i = 0;

    void Start () {
        AudioSource = Resources.Load<GameObject>("Prefabs/AudioTool/AudioScenarioObject").GetComponent<AudioSource>();
    }
    /// <summary>
    /// 创建场景中的音效
    /// </summary>
    /// <param name="obj"></param>
    public static void CreatSceneAudio(GameObject obj, AudioClip Clip)
    {
        AudioSource TempAudio = obj.GetComponent<AudioSource>();
        if (TempAudio == null)
        {
            TempAudio = obj.AddComponent<AudioSource>();
        }
        TempAudio.clip = Clip;
        TempAudio.playOnAwake = AudioSource.playOnAwake;
        TempAudio.volume = AudioSource.volume;
        TempAudio.loop = AudioSource.loop;

        // Unlike the copied fields, these force fully 3D sound with linear falloff.
        TempAudio.spatialBlend = 1;
        TempAudio.rolloffMode = AudioRolloffMode.Linear;
        TempAudio.dopplerLevel = AudioSource.dopplerLevel;
        TempAudio.spread = AudioSource.spread;
        TempAudio.minDistance = AudioSource.minDistance;
        TempAudio.maxDistance = AudioSource.maxDistance;
    }
}
