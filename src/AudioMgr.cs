/*
 * Wraps an AudioController-based sound system in a singleton that persists across scene loads and
 * is exposed to Lua through SLua. Clips are registered lazily. Each play call builds an ID from
 * the clip name and loop count. If AudioController doesn't know that ID, the clip is loaded and
 * added as an AudioItem to the named category before playing. Enable flags and volumes are read
 * from UserDefault once in Awake, and the setters write them back and push the volumes onto
 * categories. Background music is tracked in one field, so a repeat request for the same track is
 * ignored and the previous track is stopped, or destroyed, before the next starts.
 */
using DG.Tweening;
using SLua;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[CustomLuaClass]
public class AudioMgr : CSingletonMonoBehaviour<AudioMgr>
{
	/// <summary>
	/// Loop count meaning endless looping. It becomes part of the audio ID, e.g. "rain" gives
	/// "rain=-1".
	/// </summary>
	public const int E_LOOP_COUNT_ALWAYS = -1;

	private bool isLookAtCamera;
	private Transform mainCamera;

	private bool hasInit;
	private bool enableSFX = true;
	private bool enableBGM = true;
	private float sfxVolume = 1.0f;
	private float bgmVolume = 1.0f;
	private float musicFadeTime = 0.5f;

	/// <summary>
	/// Written by PlayBGMusic, PlayBGMusicImmdiately and PlayAudioFade, so a later BGM call
	/// compares against, and stops, whichever of these played last.
	/// </summary>
	private AudioObject playingMusic;
	/// <summary>
	/// IDs of tracks flagged with isNeedDestory. When such a track is replaced, its audio object is
	/// destroyed instead of only stopped. IDs are added but never removed.
	/// </summary>
	private List<string> destoryBgmList = new List<string>();

    /// <summary>
    /// Parent transform for music objects, kept across scene loads like the manager itself.
    /// </summary>
    private Transform audioList;

    public static AudioMgr LuaInstance()
	{
		return CSingletonMonoBehaviour<AudioMgr>.Instance;
    }

    protected override void Awake()
    {
		InitMgr();
    }

    private void InitMgr()
    {
		// hasInit keeps a second Awake from reloading settings or creating another listener and
		// AudioList object.
		if (!hasInit)
		{
			enableBGM = UserDefault.getInstance().getBoolForKey("BGMEnable", true);
			enableSFX = UserDefault.getInstance().getBoolForKey("SFXEnable", true);
			sfxVolume = UserDefault.getInstance().getFloatForKey("SFXVolume", 1.0f);
			bgmVolume = UserDefault.getInstance().getFloatForKey("BGMVolume", 1.0f);

			// The saved volumes go to their categories, as the setters put them.
			SetBGMVolume(bgmVolume);
			SetSfxVolume(sfxVolume);

			gameObject.AddComponent<AudioListener>();
			DontDestroyOnLoad(gameObject);

			audioList = new GameObject().transform;
            audioList.name = "AudioList";
            DontDestroyOnLoad(audioList);
            hasInit = true;
		}
	}

	private void Update()
	{
		if (isLookAtCamera)
		{
			if (mainCamera == null)
			{
				mainCamera = GameObject.Find("MainCamera").transform;
			}
			gameObject.transform.position = mainCamera.position + new Vector3(0f, 0f, 260f);
		}
	}

	public bool isSFXEnable()
	{
		return enableSFX;
	}

	public bool isBGMEnable()
	{
		return enableBGM;
    }

	public void SetSFXEnable(bool enable)
	{
		// UserDefault is written only when the value actually changes.
		if (enableSFX != enable)
		{
			enableSFX = enable;
			UserDefault.getInstance().setBoolForKey("SFXEnable", enable);
		}
	}

	public void SetBGMEnable(bool enable)
	{
		if (enableBGM != enable)
		{
			enableBGM = enable;
			UserDefault.getInstance().setBoolForKey("BGMEnable", enable);

			// Music is paused or resumed with a fade instead of stopped, so the current track
			// keeps its place.
			if (enableBGM)
			{
				AudioController.UnpauseMusic(musicFadeTime);
			}
            else
            {
                AudioController.PauseMusic(musicFadeTime);
            }
        }
    }

    //设置全局音量
    public void SetGlobalVolume(float value)
	{
		SetBGMVolume(value);
		SetSfxVolume(value);
	}

	//设置BGM音量
	public void SetBGMVolume(float value)
	{
		// Clamp01 keeps the stored and persisted value in 0..1, e.g. 1.5 becomes 1 and -0.2
		// becomes 0.
		var v = Mathf.Clamp01(value);
		bgmVolume = v;
		UserDefault.getInstance().setFloatForKey("BGMVolume", v);
		AudioController.SetCategoryVolume("Music", v);
	}

	//设置音效音量
	private void SetSfxVolume(float value)
	{
		var v = Mathf.Clamp01(value);

		sfxVolume = v;
		UserDefault.getInstance().setFloatForKey("SFXVolume", v);
		AudioController.SetCategoryVolume("UISFX", v);
		AudioController.SetCategoryVolume("Hero", v);
		AudioController.SetCategoryVolume("Fight", v);
	}

	public float GetSFXVolume()
	{
		return sfxVolume;
	}

	public float GetBGMVolume()
	{
		return bgmVolume;
	}

	//更具audio id播放音效
	public void PlayAudio(int id, string category, int loopCount = 1, float volume = 1f)
	{
		// The numeric id is first resolved to a clip name through ResourcePoolManager.
		string name = ResourcePoolManager.GetInstance().GetNameByIDp(id);
		PlayAudio(name, category, loopCount, volume);
	}

	//根据场景播放音效：场景名就是音效的分类
	public void PlayAudio(int id, Scene_Enum.SceneType scene, Audio_Type type)
	{
		// The scene enum's name is used as the category, with the default loop count and volume.
		PlayAudio(id, scene.ToString());
	}

	//根据音效名称播放音效
	public void PlayAudio(string audioName, string category, int loopCount = 1, float volome = 1)
	{
		// The final volume is the category volume times the caller's factor, e.g. 0.8 × 0.5 = 0.4.
		PlayAudio(audioName, category, loopCount, Vector3.zero, null, AudioController.GetCategoryVolume(category) * volome);
	}
	
	/// <summary>
	/// Gated by the SFX flag, but the result is stored in playingMusic. A positive outStartTime
	/// also schedules a fade-out of the same length.
	/// </summary>
	public void PlayAudioFade(string audioName, string category, int loopCount, float fadeTime, float outStartTime = 0f)
	{
		if (enableSFX)
		{
			string audioId = GetAudioId(audioName, loopCount);
			if (!AudioController.IsValidAudioID(audioId))
			{
				AddAudioClipToolkit(audioName, audioId, category, loopCount);
			}
			playingMusic = AudioController.PlayFade(audioId, Vector3.zero, null, AudioController.GetCategoryVolume(category), 0f, 0f);
			if (playingMusic)
			{
				playingMusic.FadeIn(fadeTime);
				if (outStartTime > 0)
					playingMusic.FadeOut(fadeTime, outStartTime);
			}
		}
	}

	//根据音效名称播放音效
	public void PlayAudio(string audioName, string category, int loopCount, Vector3 worldPosition, Transform parentObj = null, float volume = 1.0f, float delay = 0f, float startTime = 0f)
	{
		if (enableSFX)
		{
			// The same name with different loop counts yields distinct IDs, so each is registered
			// separately.
			string audioId = GetAudioId(audioName, loopCount);
			if (!AudioController.IsValidAudioID(audioId))
			{
				AddAudioClipToolkit(audioName, audioId, category, loopCount);
			}

			AudioController.Play(audioId, worldPosition, parentObj, volume, delay, startTime);
		}
	}

    private string GetAudioId(string audioName, int loopCount)
    {
        // For example, "hit" with 3 loops gives "hit=3".
        return audioName + "=" + loopCount;
    }	

	public void PlayFightAudio(string audioName, int loopCount = 1)
	{
		PlayAudio(audioName, "Fight", loopCount);
	}

	public void PlayHeroAudio(string audioName)
	{
		//同时只播放一套英雄语音
		AudioController.StopCategory("Hero");
		PlayAudio(audioName, "Hero");
	}

	public void PlayAmbienceSound(string audioName)
	{
		// Ambience loops endlessly until StopBGMusic or StopBGMusicFade stops its category.
		PlayAudio(audioName, "Ambience", E_LOOP_COUNT_ALWAYS);
	}

	public void StopAudio(string audioName, int loopCount = 1)
	{
		// The loopCount must match the one used to play, or the built ID won't match the playing
		// item.
		string audioId = GetAudioId(audioName, loopCount);
		AudioController.Stop(audioId);
	}

	public void StopAudio(int audioID, int loopCount = 1)
	{
		string name = ResourcePoolManager.GetInstance().GetNameByIDp(audioID);
		string audioId = GetAudioId(name, loopCount);
		AudioController.Stop(audioId);
	}

	/// <summary>
	/// Same flow as PlayBGMusic, but with no fades: the old track is stopped at once and destroyed
	/// directly if flagged.
	/// </summary>
	public void PlayBGMusicImmdiately(string audioName, bool isNeedDestory = false)
	{
		if (string.IsNullOrEmpty(audioName))
			return;

		string audioId = GetAudioId(audioName, E_LOOP_COUNT_ALWAYS);
		// Requesting the track already playing returns early, so it isn't restarted.
		if (playingMusic != null && playingMusic.audioID == audioId)
			return;

		// The flag applies to the new track and takes effect when this track is later replaced.
		if (isNeedDestory && !destoryBgmList.Contains(audioId))
		{
			destoryBgmList.Add(audioId);
		}

		if (!AudioController.IsValidAudioID(audioId))
			AddAudioClipToolkit(audioName, audioId, "Music", E_LOOP_COUNT_ALWAYS);

		if (playingMusic != null)
		{
			playingMusic.Stop(0);
			if (destoryBgmList.Contains(playingMusic.audioID))
			{
				playingMusic.DestroyAudioObject();
			}
		}

		playingMusic = AudioController.PlayMusic(audioId, audioList, bgmVolume, 0f, 0f);
		if (playingMusic)
		{
			playingMusic.FadeIn(0f);

			// Music starts even when BGM is disabled but is paused at once, so SetBGMEnable(true)
			// can resume it.
			if (!enableBGM)
			{
				AudioController.PauseMusic(0f);
			}
		}
	}

	public void PlayBGMusic(string audioName, bool isNeedDestory = false)
	{
		if (string.IsNullOrEmpty(audioName))
			return;

		string audioId = GetAudioId(audioName, E_LOOP_COUNT_ALWAYS);
		if (playingMusic != null && playingMusic.audioID == audioId)
			return;
			
		if (isNeedDestory && !destoryBgmList.Contains(audioId))
		{
			destoryBgmList.Add(audioId);
		}

		if (!AudioController.IsValidAudioID(audioId))
			AddAudioClipToolkit(audioName, audioId, "Music", E_LOOP_COUNT_ALWAYS);

		if (playingMusic != null)
		{
			// The old track fades out over musicFadeTime. If flagged, destruction waits for that
			// time (0.5 s by default) so the fade can finish.
			playingMusic.Stop(musicFadeTime);
			if (destoryBgmList.Contains(playingMusic.audioID))
			{
				if (musicFadeTime > 0f)
				{
					StartCoroutine(DestoryBGMusic(playingMusic, musicFadeTime));
				}
				else
				{
					playingMusic.DestroyAudioObject();
				}
			}
		}

		playingMusic = AudioController.PlayMusic(audioId, audioList, bgmVolume, musicFadeTime, 0);
		if (playingMusic)
		{
			playingMusic.FadeIn(musicFadeTime);

			if (!enableBGM)
			{
				AudioController.PauseMusic(0f);
			}
		}
	}

	/// <summary>
	/// Waits out the fade before destroying the old music object.
	/// </summary>
	private IEnumerator DestoryBGMusic(AudioObject destoryObj, float waitTime)
    {
		yield return new WaitForSeconds(waitTime);
		destoryObj.DestroyAudioObject();
	}

	public void StopAllAudio()
	{
		StopBGMusic();
		AudioController.StopCategory("Fight");
		AudioController.StopCategory("Hero");
		AudioController.StopCategory("UISFX");
	}

	/// <summary>
	/// Ambience is stopped together with music, treated as part of the background.
	/// </summary>
	public void StopBGMusic()
	{
		AudioController.StopMusic();
		AudioController.StopCategory("Ambience");
	}

	public void StopBGMusicFade()
    {
		AudioController.StopMusic(musicFadeTime);
		AudioController.StopCategory("Ambience");
	}

	/// <summary>
	/// Clearing the reference means a later request for the same track is not skipped as already
	/// playing.
	/// </summary>
	public void DestoryBGMusic()
	{
		if (playingMusic)
		{
			playingMusic.DestroyAudioObject();
			playingMusic = null;
		}
	}

	//对音效系统加入音效
	private void AddAudioClipToolkit(string audioName, string audioId, string audioCategoryName, int loopCount = 1)
	{
		AudioClip clip = AssetManager.LoadAudioClip(audioName);
		// When the clip fails to load, nothing is registered, so the next play call with this ID
		// tries loading again.
		if (clip == null)
			return;

		AudioItem audioItem = new AudioItem();
		audioItem.Name = audioId;
		// More than one loop plays the clip that many times in sequence, -1 loops it endlessly,
		// and any other count keeps the item's default loop mode.
		if (loopCount > 1)
		{
			//循序播放指定次数
			audioItem.Loop = AudioItem.LoopMode.LoopSequence;
			audioItem.loopSequenceCount = loopCount;
		}
		else if (loopCount == E_LOOP_COUNT_ALWAYS)
		{
			//一直循环播放
			audioItem.Loop = AudioItem.LoopMode.LoopSubitem;
		}

		audioItem.subItems = new AudioSubItem[] { new AudioSubItem() { Clip = clip } };
		// Each item holds a single sub-item wrapping the loaded clip.
		audioItem.SubItemPickMode = AudioPickSubItemMode.AllSimultaneously;
		audioItem.MinTimeBetweenPlayCalls = 0;
		AudioController.AddToCategory(AudioController.GetCategory(audioCategoryName), audioItem);
	}

	public void ClearAllAudioClips()
	{
		// For every category, clip references are cleared, each item is removed by name, and the
		// category's item array is nulled.
		for (int i = 0; i < SingletonMonoBehaviour<AudioController>.Instance.AudioCategories.Length; i++)
		{
			AudioCategory audioCategory = SingletonMonoBehaviour<AudioController>.Instance.AudioCategories[i];
			if (audioCategory != null && audioCategory.AudioItems != null)
			{
				for (int j = 0; j < audioCategory.AudioItems.Length; j++)
				{
					if (audioCategory.AudioItems[j].subItems != null)
					{
						for (int k = 0; k < audioCategory.AudioItems[j].subItems.Length; k++)
						{
							audioCategory.AudioItems[j].subItems[k].Clip = null;
						}
					}
					AudioController.RemoveAudioItem(audioCategory.AudioItems[j].Name);
				}
				audioCategory.AudioItems = null;
			}
		}
	}

    /// <summary>
    /// Loads the clip only to read its length in seconds. A missing clip gives 0.
    /// </summary>
    public float GetAudioTime(string audioName)
    {
        AudioClip clip = AssetManager.LoadAudioClip(audioName);
        if (clip == null)
            return 0;

		return clip.length;
    }
}
