/*
 * Resolves sprite names to Sprite objects through a table that maps sprites to atlases. When
 * AppEngine does not report editor resources, Awake fills the table from texturesAltas.txt and
 * sends TEXTURE_PRELOAD_ALL after parsing. LoadSprite strips the path and extension, checks a
 * sprite cache, and on a miss loads every sprite of the atlas's asset bundle into that cache.
 * Update empties the cache once enough idle time builds up.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// An entry of the JSON mapping; SetSpriteToAtlasJson keys the table by value and stores key as the
/// atlas name.
/// </summary>
public class TextureToAtlas
{
    public string key;
    public string value;
}

[SLua.CustomLuaClassAttribute]
public class TextureManage : CSingletonMonoBehaviour<TextureManage>
{
    /// <summary>
    /// Seconds of accumulated idle time, counted by Update, before the sprite cache is cleared.
    /// </summary>
    public const int m_clearTime = 120;//缓存的图片存在多久

    private const string E_ATLAS_PATH_EDITOR = "Assets/AbRes/Peldavex/Texture/";
    private const string E_ATLAS_PATH_EDITOR_FUZHOU = "Assets/AbRes/Textures/texture_atlas/";

    Dictionary<string, string> m_spriteToAtlas = new Dictionary<string, string>();//第一个是图片原始名，不带后缀，第二个是图集名
    Dictionary<string, Sprite> m_spriteCatch = new Dictionary<string, Sprite>();//优化性能，不需要每次在图集中获取图片，key为原始图片名

    float m_timeCount = 0;
    float m_loadTime = 0;

    public static TextureManage LuaInstance()
    {
        return CSingletonMonoBehaviour<TextureManage>.Instance;
    }
    protected override void Awake()
    {
        InitData();
    }

    /// <summary>
    /// Each LoadSprite resets m_loadTime, so time counts toward clearing only after more than 5
    /// seconds with no request. m_timeCount is not reset by LoadSprite, so idle stretches add up:
    /// three stretches of 40 seconds past the 5-second mark reach 120 and clear the cache.
    /// </summary>
    void Update()
    {
        m_loadTime += Time.deltaTime;
        if (m_loadTime > 5)
        {
            m_timeCount += Time.deltaTime;
            if (m_timeCount >= m_clearTime)
            {
                m_timeCount = 0f;
                ClearCatch();//清理缓存
            }
        }
    }

    /// <summary>
    /// Only the sprite cache is emptied; the atlas table stays, so later LoadSprite calls reload
    /// atlases from their bundles.
    /// </summary>
    public void ClearCatch()
    {
        m_spriteCatch.Clear();
    }

    private void InitData()
    {
        if (CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
        {
            InitEditorData();
        }
        else
        {
            LoadTxt();
        }

    }

    private void LoadJson()
    {

        ResInfo info = CSingletonMonoBehaviour<DownloadManager>.Instance.GetResInfo("texturesAltas.json");

        if (info != null)
        {
            m_spriteToAtlas.Clear();
            info.BeginLoadString((spriteToAtlas, s) =>
            {
                float t1 = Time.realtimeSinceStartup;
                SetSpriteToAtlasJson(spriteToAtlas);

                EventManager.GetInstance().SendEvent(E_GAME_EVENT.TEXTURE_PRELOAD_ALL);

            });
        }
    }


    private void LoadTxt()
    {

        ResInfo info = CSingletonMonoBehaviour<DownloadManager>.Instance.GetResInfo("texturesAltas.txt");

        if (info != null)
        {
            // The table is emptied before BeginLoadString and refilled only inside the callback.
            m_spriteToAtlas.Clear();
            info.BeginLoadString((spriteToAtlas, s) =>
            {
                float t1 = Time.realtimeSinceStartup;
                SetSpriteToAtlas(spriteToAtlas);

                // Sent only after the table is filled, so a handler can already resolve sprite
                // names.
                EventManager.GetInstance().SendEvent(E_GAME_EVENT.TEXTURE_PRELOAD_ALL);

            });
        }
    }

    private void InitEditorData()
    {
    }

    private void LoadEditorSpriteToAtlas(string localAtlasPath)
    {
    }

    /// <summary>
    /// A cache hit returns without touching the atlas table. On a miss the whole atlas is loaded
    /// and all its sprites are cached under their own names, so later requests for sibling sprites
    /// are hits. Returns null if the name is unknown, the atlas fails to load, or the atlas has no
    /// sprite with that name.
    /// </summary>
    public Sprite LoadSprite(string spriteName)
    {
        // Resets the idle timer that Update uses to decide when to clear the cache.
        m_loadTime = 0;
       
        spriteName = CSharpUtils.RemoveRelativePathAndExtension(spriteName);

        
        if (m_spriteCatch.ContainsKey(spriteName))
        {
            return m_spriteCatch[spriteName];
        }

        if (!m_spriteToAtlas.ContainsKey(spriteName))
        {
            return null;
        }

        //图片存在图集中
        string atlasAbName = m_spriteToAtlas[spriteName];
        Sprite[] sprites = LoadSpirtes(atlasAbName);
        if (sprites == null)
        {
            return null;
        }

        //缓存这些图片
        foreach (Sprite sprite in sprites)
        {
            // An entry already cached under the same sprite name is kept, not replaced.
            if (!m_spriteCatch.ContainsKey(sprite.name)) m_spriteCatch.Add(sprite.name, sprite);
        }

        if (m_spriteCatch.ContainsKey(spriteName))
        {
            return m_spriteCatch[spriteName];
        }

        return null;
    }

    /// <summary>
    /// In editor-resource mode the editor loader is used instead of an asset bundle.
    /// </summary>
    private Sprite[] LoadSpirtes(string atlasAbName)
    {
        Sprite[] sprites = null;
        if (CSingletonMonoBehaviour<AppEngine>.Instance.IsResEidtor())
        {
            sprites = LoadSpritesForEditor(atlasAbName);
            if (sprites == null)
            {
                return null;
            }
        }
        else
        {
            AssetBundle ab = CSingletonMonoBehaviour<AssetBundleManager>.Instance.LoadAssetBundle(atlasAbName);
            if (ab == null)
            {
                return null;
            }
            CSingletonMonoBehaviour<AssetBundleManager>.Instance.UnloadAssetBundle(atlasAbName);
            sprites = ab.LoadAllAssets<Sprite>();
        }
        return sprites;
    }

    private Sprite[] LoadSpritesForEditor(string atlasName)
    {
        Sprite[] sprites = null;
        return sprites;
    }

    /// <summary>
    /// Each non-empty line is "sprite|atlas". Lines with any other number of fields are skipped. A
    /// repeated sprite name takes the later line's atlas.
    /// </summary>
    private void SetSpriteToAtlas(string str)
    {
        char[] chars = new char[] { '|' };
        string[] spriteAndAtlas = str.Split(new string[] { "\n" }, System.StringSplitOptions.RemoveEmptyEntries);

        for (var i = 0; i < spriteAndAtlas.Length; i++)
        {
            if (string.IsNullOrEmpty(spriteAndAtlas[i])) { continue; }
            // For example, "hero|common" splits into two fields and maps hero to common, while
            // "hero" or "hero|common|x" is ignored.
            var arr = spriteAndAtlas[i].Split(chars);
            if (arr.Length == 2)
                m_spriteToAtlas[arr[0]] = arr[1];
        }
    }

    //JSON格式转换并存到列表中
    private void SetSpriteToAtlasJson(string code)
    {
        float t1 = Time.realtimeSinceStartup;
        // Unlike the text format, a repeated name here throws from Dictionary.Add instead of
        // overwriting.
        TTAJson ttaJson = LitJson.JsonMapper.ToObject<TTAJson>(code);
        foreach (TextureToAtlas tta in ttaJson.textureList)
        {
            m_spriteToAtlas.Add(tta.value, tta.key);
        }
    }

    /// <summary>
    /// The shape LitJson maps the JSON root onto: a single textureList array of key and value
    /// entries.
    /// </summary>
    public class TTAJson
    {
        public List<TextureToAtlas> textureList;
    }
}
