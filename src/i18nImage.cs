/*
 * Sets the Image's sprite to the variant for the current game language. The sprite name comes from
 * m_tag through LanguageMgr, and the sprite is loaded through TextureManage. OnEnable always
 * forces a refresh and, when auto-change is on, subscribes to language-change events, which
 * trigger a non-forced refresh. OnDisable unsubscribes under the same condition.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 多语言图片自动切换组件
/// 试用场景：只有两种情况下对使用：
/// 1，资源不支持多语言，而又想要根据游戏语言自动切换图片
/// 2，切换时组件的大小不需要跟随切换后的图片自动改变
/// </summary>
[RequireComponent(typeof(Image))]
public class i18nImage : MonoBehaviour, IEventReceiver
{
    public string m_tag;
    Image m_img;
    /// <summary>
    /// Holds the language last applied; it starts as Unknown so the first non-forced call never
    /// matches.
    /// </summary>
    Language m_current = Language.Unknown;

    void Awake()
    {
        m_img = gameObject.GetComponent<Image>();
    }

    void OnEnable()
    {
        if (Singleton<LanguageMgr>.Instance.IsAutoChange())
        {
            EventManager.GetInstance().RegisterEventReceiver(this, GameEventKeys.OnLanguageChanged);
        }
        Change(true);
    }

    void OnDisable()
    {
        if (Singleton<LanguageMgr>.Instance.IsAutoChange())
        {
            EventManager.GetInstance().UnRegisterEventReceiver(this, GameEventKeys.OnLanguageChanged);
        }
    }

    public void Change(bool enforce = false)
    {
        // With an empty tag nothing happens and m_current is left as it was.
        if (string.IsNullOrEmpty(m_tag))
        {
            return;
        }
        if (!enforce)
        {
            // A non-forced call is skipped when the language has not changed since the last apply.
            if (m_current == Singleton<LanguageMgr>.Instance.GetGameLanguage())
            {
                return;
            }
        }
        m_current = Singleton<LanguageMgr>.Instance.GetGameLanguage();
        string imgName = Singleton<LanguageMgr>.Instance.GetImageName(m_tag);
        Sprite sprite = CSingletonMonoBehaviour<TextureManage>.Instance.LoadSprite(imgName);
        // If loading fails, the old sprite stays, but m_current is already updated, so non-forced
        // calls will not retry until the language changes.
        if (sprite != null)
        {
            m_img.sprite = sprite;
        }
    }

    /// <summary>
    /// 本组件绑定上后，必须通过调用本函数来修改
    /// </summary>
    public void ChangeTag(string name)
    {
        m_tag = name;
        Change(true);
    }

    public void OnEvent(GameEvent e)
    {
        switch (e.GetEventType())
        {
            case GameEventKeys.OnLanguageChanged:
                Change();
                break;
        }
    }
}
