// Stand-in for the ClockStone Audio Toolkit (AudioController and its categories, items and playing AudioObjects),
// with the project's PlayFade. Nothing is heard: an AudioObject plays for its clip's length (loops, delay, start time,
// fades, pauses), and volumes are kept per object, per category and for the whole controller. The toolkit's enums
// AudioPickSubItemMode and AudioSubItemType are the project's own (src/Global_AudioManager.cs, compiled here).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A MonoBehaviour of which there is one: found in the scene, or made on first use.</summary>
public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    static T s_instance;

    public static T Instance
    {
        get
        {
            if (s_instance == null) s_instance = FindObjectOfType<T>();
            if (s_instance == null) s_instance = new GameObject(typeof(T).Name).AddComponent<T>();
            return s_instance;
        }
    }
}

[Serializable]
public class AudioSubItem
{
    public AudioSubItemType SubItemType = AudioSubItemType.Clip;
    public AudioClip Clip;
    /// <summary>For an Item sub-item: the audio ID played in its place.</summary>
    public string ItemModeAudioID;
}

[Serializable]
public class AudioItem
{
    public enum LoopMode { DoNotLoop, LoopSubitem, LoopSequence }

    public string Name;
    public LoopMode Loop = LoopMode.DoNotLoop;
    /// <summary>How many times a LoopSequence item plays; 0 plays it for ever.</summary>
    public int loopSequenceCount;
    public AudioSubItem[] subItems;
    public AudioPickSubItemMode SubItemPickMode = AudioPickSubItemMode.RandomNotSameTwice;
    public float MinTimeBetweenPlayCalls = 0.1f;
    [NonSerialized] public AudioCategory category;

    internal int m_lastPicked = -1;
    internal float m_lastPlayTime = float.NegativeInfinity;
}

[Serializable]
public class AudioCategory
{
    public string Name;
    public float Volume = 1f;
    public AudioItem[] AudioItems;
}

public class AudioController : SingletonMonoBehaviour<AudioController>
{
    public AudioCategory[] AudioCategories = new AudioCategory[0];
    /// <summary>The volume of everything the controller plays.</summary>
    public float Volume = 1f;

    readonly List<AudioObject> m_playing = new List<AudioObject>();
    AudioObject m_music;

    public static AudioCategory GetCategory(string name)
    {
        foreach (AudioCategory c in Instance.AudioCategories)
            if (c != null && c.Name == name) return c;
        return null;
    }

    public static float GetCategoryVolume(string name)
    {
        AudioCategory c = GetCategory(name);
        if (c != null) return c.Volume;
        Debug.LogWarning("No audio category with name " + name);
        return 0f;
    }

    public static void SetCategoryVolume(string name, float volume)
    {
        AudioCategory c = GetCategory(name);
        if (c != null) c.Volume = volume;
        else Debug.LogWarning("No audio category with name " + name);
    }

    static AudioItem GetAudioItem(string audioID)
    {
        foreach (AudioCategory c in Instance.AudioCategories)
        {
            if (c == null || c.AudioItems == null) continue;
            foreach (AudioItem item in c.AudioItems)
            {
                if (item == null || item.Name != audioID) continue;
                item.category = c;
                return item;
            }
        }
        return null;
    }

    public static bool IsValidAudioID(string audioID) { return GetAudioItem(audioID) != null; }

    public static AudioItem AddToCategory(AudioCategory category, AudioItem audioItem)
    {
        int n = category.AudioItems == null ? 0 : category.AudioItems.Length;
        AudioItem[] items = new AudioItem[n + 1];
        if (n > 0) Array.Copy(category.AudioItems, items, n);
        items[n] = audioItem;
        category.AudioItems = items;
        audioItem.category = category;
        return audioItem;
    }

    public static bool RemoveAudioItem(string audioID)
    {
        AudioItem item = GetAudioItem(audioID);
        if (item == null) return false;
        item.category.AudioItems = Array.FindAll(item.category.AudioItems, x => x != item);
        return true;
    }

    /// <summary>The AudioObjects playing now (paused ones included).</summary>
    public static AudioObject[] GetPlayingAudioObjects()
    {
        Instance.m_playing.RemoveAll(o => o == null);
        return Instance.m_playing.ToArray();
    }

    public static AudioObject Play(string audioID, Vector3 worldPosition, Transform parentObj, float volume, float delay, float startTime)
    {
        return Instance.PlayItem(audioID, worldPosition, parentObj, volume, delay, startTime);
    }

    /// <summary>Play, for a sound the caller then fades in (and out) itself.</summary>
    public static AudioObject PlayFade(string audioID, Vector3 worldPosition, Transform parentObj, float volume, float delay, float startTime)
    {
        return Play(audioID, worldPosition, parentObj, volume, delay, startTime);
    }

    /// <summary>Plays the audio as the music, stopping the music before it unless that is already fading out.</summary>
    public static AudioObject PlayMusic(string audioID, Transform parentObj, float volume, float delay, float startTime)
    {
        AudioController c = Instance;
        if (c.m_music != null && !c.m_music.IsFadingOut()) c.m_music.Stop(0f);
        c.m_music = c.PlayItem(audioID, parentObj != null ? parentObj.position : Vector3.zero, parentObj, volume, delay, startTime);
        return c.m_music;
    }

    public static void StopMusic() { StopMusic(0f); }
    public static void StopMusic(float fadeOut)
    {
        if (Instance.m_music != null) Instance.m_music.Stop(fadeOut);
    }
    public static void PauseMusic(float fadeOut)
    {
        if (Instance.m_music != null) Instance.m_music.Pause(fadeOut);
    }
    public static void UnpauseMusic(float fadeIn)
    {
        if (Instance.m_music != null) Instance.m_music.Unpause(fadeIn);
    }

    public static void Stop(string audioID)
    {
        foreach (AudioObject o in GetPlayingAudioObjects())
            if (o.audioID == audioID) o.Stop(0f);
    }

    public static void StopCategory(string categoryName)
    {
        foreach (AudioObject o in GetPlayingAudioObjects())
            if (o.category != null && o.category.Name == categoryName) o.Stop(0f);
    }

    public static void PauseCategory(string categoryName, float fadeOut = 0f)
    {
        foreach (AudioObject o in GetPlayingAudioObjects())
            if (o.category != null && o.category.Name == categoryName) o.Pause(fadeOut);
    }

    public static void UnpauseCategory(string categoryName, float fadeIn = 0f)
    {
        foreach (AudioObject o in GetPlayingAudioObjects())
            if (o.category != null && o.category.Name == categoryName) o.Unpause(fadeIn);
    }

    /// <summary>Plays the item's sub-items as its pick mode says; null for an unknown ID or a call too soon after the last.</summary>
    AudioObject PlayItem(string audioID, Vector3 worldPosition, Transform parentObj, float volume, float delay, float startTime)
    {
        AudioItem item = GetAudioItem(audioID);
        if (item == null)
        {
            Debug.LogWarning("Audio item with name '" + audioID + "' does not exist");
            return null;
        }
        if (item.subItems == null || item.subItems.Length == 0) return null;
        if (Time.unscaledTime - item.m_lastPlayTime < item.MinTimeBetweenPlayCalls) return null;
        item.m_lastPlayTime = Time.unscaledTime;

        int count = item.subItems.Length;
        if (item.SubItemPickMode == AudioPickSubItemMode.AllSimultaneously)
        {
            AudioObject first = null;
            foreach (AudioSubItem sub in item.subItems)
            {
                AudioObject o = PlaySubItem(item, sub, worldPosition, parentObj, volume, delay, startTime);
                if (first == null) first = o;
            }
            return first;
        }
        int pick;
        if (item.SubItemPickMode == AudioPickSubItemMode.Disabled) pick = 0;
        else if (item.SubItemPickMode == AudioPickSubItemMode.Random || item.SubItemPickMode == AudioPickSubItemMode.RandomNotSameTwice)
        {
            // Every sub-item is equally likely here, and for RandomNotSameTwice a repeat simply
            // moves on to the next sub-item, which makes that one twice as likely. The toolkit
            // instead weights its random pick by each sub-item's Probability, a field this stub
            // does not have.
            pick = UnityEngine.Random.Range(0, count);
            if (item.SubItemPickMode == AudioPickSubItemMode.RandomNotSameTwice && count > 1 && pick == item.m_lastPicked) pick = (pick + 1) % count;
        }
        else pick = (item.m_lastPicked + 1) % count;
        item.m_lastPicked = pick;
        return PlaySubItem(item, item.subItems[pick], worldPosition, parentObj, volume, delay, startTime);
    }

    AudioObject PlaySubItem(AudioItem item, AudioSubItem sub, Vector3 worldPosition, Transform parentObj, float volume, float delay, float startTime)
    {
        if (sub.SubItemType == AudioSubItemType.Item) return PlayItem(sub.ItemModeAudioID, worldPosition, parentObj, volume, delay, startTime);
        GameObject go = new GameObject("AudioObject:" + item.Name);
        if (parentObj != null) go.transform.SetParent(parentObj, false);
        else go.transform.position = worldPosition;
        AudioObject o = go.AddComponent<AudioObject>();
        o.Init(this, item, sub, volume, delay, startTime);
        m_playing.Add(o);
        return o;
    }

    internal void Remove(AudioObject o) { m_playing.Remove(o); }
}

/// <summary>One playing sound: it plays until stopped or until its clip has played out (and its loops).</summary>
public class AudioObject : MonoBehaviour
{
    enum After { Nothing, Stop, Pause }

    AudioController m_controller;
    float m_time, m_duration, m_fade = 1f;
    bool m_paused, m_stopped;
    bool m_fading;
    float m_fadeFrom, m_fadeTo, m_fadeLength, m_fadeTime, m_fadeDelay;
    After m_after;

    public string audioID { get; private set; }
    public AudioItem audioItem { get; private set; }
    public AudioCategory category { get { return audioItem.category; } }
    /// <summary>The volume it was played with.</summary>
    public float volume { get; private set; }
    /// <summary>volume with the fade, the category volume and the controller volume.</summary>
    public float volumeTotal
    {
        get
        {
            float v = volume * m_fade * (m_controller != null ? m_controller.Volume : 1f);
            return category != null ? v * category.Volume : v;
        }
    }

    internal void Init(AudioController controller, AudioItem item, AudioSubItem sub, float volume, float delay, float startTime)
    {
        m_controller = controller;
        audioID = item.Name;
        audioItem = item;
        this.volume = volume;
        float length = sub.Clip != null ? sub.Clip.length : 0f;
        if (item.Loop == AudioItem.LoopMode.LoopSubitem || (item.Loop == AudioItem.LoopMode.LoopSequence && item.loopSequenceCount <= 0))
            m_duration = float.PositiveInfinity;
        else
            m_duration = delay + length * (item.Loop == AudioItem.LoopMode.LoopSequence ? item.loopSequenceCount : 1) - startTime;
    }

    public bool IsPlaying() { return !m_stopped && !m_paused; }
    public bool IsFadingOut() { return m_fading && m_fadeTo < m_fadeFrom; }

    public void Stop() { Stop(0f); }
    public void Stop(float fadeOutLength)
    {
        if (fadeOutLength > 0f && !m_paused) StartFade(0f, fadeOutLength, 0f, After.Stop);
        else DestroyAudioObject();
    }

    public void Pause(float fadeOutLength)
    {
        if (fadeOutLength > 0f) StartFade(0f, fadeOutLength, 0f, After.Pause);
        else m_paused = true;
    }

    public void Unpause(float fadeInLength)
    {
        if (!m_paused) return;
        m_paused = false;
        m_fade = fadeInLength > 0f ? 0f : 1f;
        StartFade(1f, fadeInLength, 0f, After.Nothing);
    }

    public void FadeIn(float fadeInTime)
    {
        m_fade = 0f;
        StartFade(1f, fadeInTime, 0f, After.Nothing);
    }

    /// <summary>After startToFadeTime seconds, fades out over fadeOutLength and stops.</summary>
    public void FadeOut(float fadeOutLength, float startToFadeTime)
    {
        StartFade(0f, fadeOutLength, startToFadeTime, After.Stop);
    }

    public void DestroyAudioObject()
    {
        if (m_stopped) return;
        m_stopped = true;
        if (m_controller != null) m_controller.Remove(this);
        Destroy(gameObject);
    }

    void StartFade(float to, float length, float delay, After after)
    {
        m_fadeFrom = m_fade;
        m_fadeTo = to;
        m_fadeLength = length;
        m_fadeTime = 0f;
        m_fadeDelay = delay;
        m_after = after;
        m_fading = true;
        if (length <= 0f && delay <= 0f) EndFade();
    }

    void EndFade()
    {
        m_fade = m_fadeTo;
        m_fading = false;
        if (m_after == After.Stop) DestroyAudioObject();
        else if (m_after == After.Pause) m_paused = true;
    }

    void Update()
    {
        if (m_stopped) return;
        float dt = Time.unscaledDeltaTime;
        if (m_fading)
        {
            if (m_fadeDelay > 0f) m_fadeDelay -= dt;
            else
            {
                m_fadeTime += dt;
                if (m_fadeTime >= m_fadeLength) EndFade();
                else m_fade = Mathf.Lerp(m_fadeFrom, m_fadeTo, m_fadeTime / m_fadeLength);
            }
        }
        if (m_stopped || m_paused) return;
        m_time += dt;
        if (m_time >= m_duration) DestroyAudioObject();
    }

    void OnDestroy()
    {
        m_stopped = true;
        if (m_controller != null) m_controller.Remove(this);
    }
}
