/*
 * Builds a dictionary from launcher tip keys to tip texts, read from an XML text asset in
 * Resources. Each call loads and parses the asset again.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace AssemblyCSharp
{
    /// <summary>
    /// Reads the launcher's tip texts, shipped as Resources/config/LauncherTips.xml: one
    /// &lt;tip key="..."&gt;text&lt;/tip&gt; element a tip, where a text may hold a {0} to fill.
    /// </summary>
    public class ConfigFileMgr : Singleton<ConfigFileMgr>
    {
        private const string LauncherTipPath = "config/LauncherTips";

        public Dictionary<string, string> ParseLauncherTipXML()
        {
            Dictionary<string, string> tips = new Dictionary<string, string>();
            TextAsset asset = Resources.Load<TextAsset>(LauncherTipPath);
            // A missing asset logs an error and gives an empty dictionary, not null.
            if (asset == null)
            {
                Debug.LogError("Launcher tips not found: " + LauncherTipPath);
                return tips;
            }
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(asset.text);
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                // The cast skips comments and text nodes under the root element.
                XmlElement tip = node as XmlElement;
                if (tip != null && tip.HasAttribute("key"))
                {
                    // Setting through the indexer means a repeated key keeps the later element's
                    // text instead of throwing.
                    tips[tip.GetAttribute("key")] = tip.InnerText;
                }
            }
            Debug.Log("Launcher tips loaded: " + tips.Count);
            return tips;
        }
    }
}
