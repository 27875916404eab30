/*
 * Keeps an Image's sprite in step with the game language by loading the sprite LanguageMgr names
 * for m_tag. Enabling always reloads and, when auto change is on, subscribes to language-change
 * events, which reload only if the language differs from the one last applied; disabling
 * unsubscribes. ChangeTag swaps the tag and reloads at once.
 */
using UnityEngine;

using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public partial class i18nImage : MonoBehaviour, IEventReceiver
{
    private void Awake()
    {
        m_img = this.gameObject.GetComponent<Image>();
    }

    private void OnEnable()
    {
        if (LanguageMgr.Instance.IsAutoChange())
        {
            EventManager.GetInstance().RegisterEventReceiver(this, (int)EventFireID.EventChangeLanguage);
        }
        Change(true);
    }

    private void OnDisable()
    {
        if (LanguageMgr.Instance.IsAutoChange())
        {
            EventManager.GetInstance().UnRegisterEventReceiver(this, (int)EventFireID.EventChangeLanguage);
        }
    }

    public void Change(bool enforce = false)
    {
        if (string.IsNullOrEmpty(m_tag))
        {
            return;
        }

        if (!enforce && m_current == LanguageMgr.Instance.GetGameLanguage())
        {
            return;
        }
        m_current = LanguageMgr.Instance.GetGameLanguage();
        string name = LanguageMgr.Instance.GetImageName(m_tag);
        var spt = CSingletonMonoBehaviour<TextureManage>.Instance.LoadSprite(name);
        // A failed load keeps the old sprite, even though m_current already holds the new
        // language.
        if (spt != null)
        {
            m_img.sprite = spt;
        }
    }

    public void ChangeTag(string name)
    {
        m_tag = name;
        Change(true);
    }

    public void OnEvent(GameEvent e)
    {
        int evtType = e.GetEventType();
        switch(evtType)
        {
            case (int)(EventFireID.EventChangeLanguage):
                Change(false);
                break;
        }
    }
}
