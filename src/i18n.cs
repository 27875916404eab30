using SLua;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A localised Text: its words come from the game's language table (the Lua function i18n) under m_tag, and its
/// font and size can be switched for the language.
/// </summary>
[RequireComponent(typeof(Text))]
public class i18n : MonoBehaviour
{
    /// <summary>
    /// The project's font faces; m_fonts holds one font for each, in this order.
    /// </summary>
    public enum FontType
    {
        Normal = 0,
        Title = 1,
        Number = 2,
    }

    public string m_tag;
    public FontType m_fontType = FontType.Normal;
    public Font[] m_fonts;

    /// <summary>
    /// Whether numbers shown in this text get thousands separators.
    /// </summary>
    public bool m_separateNumber = true;

    /// <summary>
    /// Sets the text to the language entry for m_tag, with format filling its {0}, {1}... (a Lua table gives one
    /// value per slot).
    /// </summary>
    public void ChangeTextByFormat(object format)
    {
        LuaFunction lookup = LuaSvr.mainState != null ? LuaSvr.mainState.getFunction("i18n") : null;
        object entry = lookup != null ? lookup.call(m_tag) : null;
        string content = entry as string ?? m_tag;
        LuaTable values = format as LuaTable;
        if (values != null)
        {
            object[] args = new object[values.length()];
            for (int i = 0; i < args.Length; i++)
            {
                args[i] = values[i + 1];
            }
            content = string.Format(content, args);
        }
        else
        {
            content = string.Format(content, format);
        }
        GetComponent<Text>().text = content;
    }

    public void ChaneFont()
    {
        int index = (int)m_fontType;
        if (m_fonts != null && index < m_fonts.Length && m_fonts[index] != null)
        {
            GetComponent<Text>().font = m_fonts[index];
        }
    }

    public void ChangeSize(int size)
    {
        GetComponent<Text>().fontSize = size;
    }
}
