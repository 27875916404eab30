/*
 * Runs Lua source through the Lua state that AppEngine creates and checks what reaches the C#
 * side: returned values, objects changed in the scene, and Lua functions used as hooks or
 * callbacks. Each test instance resets the engine loop, starts the engine and takes its Lua state.
 * Dispose resets the loop again, puts back the platform and data path saved in fields, and deletes
 * the temporary folder. Run returns every result as an array, and Lua numbers arrive as doubles,
 * so integer results are expected as 2.0, 5.0 and so on.
 */
using System;
using System.IO;
using SLua;
using UnityEngine;
using Xunit;

/// <summary>
/// Lua scripts run by the program's own Lua state (as AppEngine starts it) reaching the C# side.
/// </summary>
public class LuaBridgeTests : IDisposable
{
    readonly LuaState m_lua;
    /// <summary>
    /// Saved here so Dispose can restore it after the config test switches the platform to
    /// LinuxEditor.
    /// </summary>
    readonly RuntimePlatform m_platform = Application.platform;
    readonly string m_dataPath = Application.dataPath;
    /// <summary>
    /// A unique folder name for each test instance, built from a GUID with no separators; only the
    /// config test creates the folder.
    /// </summary>
    readonly string m_dir = Path.Combine(Path.GetTempPath(), "lua-" + Guid.NewGuid().ToString("N"));

    public LuaBridgeTests()
    {
        // The loop is reset before InitEngine, so the Lua state taken next belongs to a newly
        // started engine.
        EngineLoop.Reset();
        CSingletonMonoBehaviour<AppEngine>.Instance.InitEngine();
        m_lua = AppEngine.Instance.GetLuaState();
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        Application.platform = m_platform;
        Application.dataPath = m_dataPath;
        // Guarded because most tests never create the folder; the recursive delete removes the
        // whole AbRes tree the config test writes.
        if (Directory.Exists(m_dir))
        {
            Directory.Delete(m_dir, true);
        }
    }

    object[] Run(string lua)
    {
        // doString gives an object[] when the chunk returns several values and a single object
        // otherwise. Wrapping the single case means tests always index an array, so "return 1"
        // comes back as { 1.0 }.
        object r = m_lua.doString(lua);
        return r as object[] ?? new[] { r };
    }

    [Fact]
    public void LuaBuildsListsAndCallsTheUtilities()
    {
        // Lists made in Lua are read back with get, where ints:get(2) is 5 (the second item added)
        // and points:get(1) is the first point. The point is passed as a table with x, y and z
        // fields, and Int('12.7') is expected to give 12.
        object[] r = Run(@"
            local ints = IntList()
            ints:Add(3)
            ints:Add(5)
            local points = Vector3List()
            points:Add({ x = 1, y = 2, z = 3 })
            local p = points:get(1)
            return ints.Count, ints:get(2), p.z, CSharpUtils.md5('abc'), CSharpUtils.Int('12.7'), CSharpUtils.Float('2.5'), CSharpUtils.String(7),
                CSharpUtils.RemoveRelativePathAndExtension('a/b/c.prefab'), CSharpUtils.RemoveExtension('a/b/c.prefab')");

        Assert.Equal(new object[] { 2.0, 5.0, 3.0, "900150983cd24fb0d6963f7d28e17f72", 12.0, 2.5, "7", "c", "a/b/c" }, r);
    }

    [Fact]
    public void ABadArgumentComesBackToLuaAsAnError()
    {
        // pcall catches the error raised when get receives a string instead of an Int32, so r[0]
        // is false and r[1] holds the message.
        object[] r = Run("local ints = IntList() return pcall(function() return ints:get('x') end)");

        Assert.Equal(false, r[0]);
        Assert.Contains("expect Int32", (string)r[1]);
    }

    [Fact]
    public void StaticMembersAreReachedThroughTheBaseTypes()
    {
        object[] r = Run(@"
            CSharpUtils.curBattleSceneType = 4
            local dm = DownloadManager.Instance
            return CSharpUtils.curBattleSceneType, dm:GetResVerNumber(false), dm.DownGroups[0], DownloadManager.GetAddGroupName(),
                SDKInterface.Instance:GetClientVersion()");

        Assert.Equal(new object[] { 4.0, 0.0, "default", "add", SDKInterface.Instance.GetClientVersion() }, r);
        // The object Lua reaches through Instance is the same C# object, not a copy.
        Assert.Same(DownloadManager.Instance, m_lua.doString("return DownloadManager.Instance"));
    }

    [Fact]
    public void LuaFunctionsBecomeDelegates()
    {
        // The Lua function goes to SplitFiles as a delegate. Going by the expected result, lines
        // split on '\n' and fields on '|', and each line's first field is the key of the rest, so
        // 'a|1|2\nb|3' gives a → [1, 2] and b → [3].
        Run(@"CSharpUtils.Instance:SplitFiles('a|1|2\nb|3', function(d) files = d end)");

        // The Lua global holds the C# dictionary itself, so it can be cast back directly.
        var files = (System.Collections.Generic.Dictionary<string, string[]>)m_lua["files"];
        Assert.Equal(new[] { "1", "2" }, files["a"]);
        Assert.Equal(new[] { "3" }, files["b"]);
    }

    [Fact]
    public void LuaHooksRunInTheObjectsLifeCycle()
    {
        GameObject go = new GameObject("Hooked");
        // The component is made a Lua global so the script can set its hook fields.
        m_lua["hooks"] = go.AddComponent<LuaBehaviour>();
        Run("updates = 0 hooks.luaUpdate = function() updates = updates + 1 end hooks.luaOnDestroy = function() destroyed = true end");

        EngineLoop.RunFrames(3);
        Assert.Equal(3.0, m_lua["updates"]);
        // Unity destroys objects at the end of a frame, so one more frame must run before the
        // destroy hook has set its flag.
        UnityEngine.Object.Destroy(go);
        EngineLoop.Frame();

        Assert.Equal(true, m_lua["destroyed"]);
    }

    [Fact]
    public void LuaDrawsAPathBetweenTwoPoints()
    {
        GameObject go = new GameObject("Path", typeof(MeshFilter), typeof(MeshRenderer));
        m_lua["path"] = go.AddComponent<PathLine>();

        // From (0,0,0) to (3,0,0) the mesh is expected to be one quad whose edges lie 0.25 on
        // either side of the line at each end. The far end's u is 6, twice the length of 3.
        Run("path:SetFromTo({ x = 0, y = 0, z = 0 }, { x = 3, y = 0, z = 0 }, 1)");

        Mesh mesh = go.GetComponent<MeshFilter>().mesh;
        Assert.Equal(new[] { new Vector3(0, 0, 0.25f), new Vector3(0, 0, -0.25f), new Vector3(3, 0, 0.25f), new Vector3(3, 0, -0.25f) }, mesh.vertices);
        Assert.Equal(6f, mesh.uv[3].x);
        Assert.All(mesh.colors, c => Assert.Equal(Color.yellow, c));
    }

    [Fact]
    public void ALocalisedTextTakesItsWordsFromTheLuaLanguageTable()
    {
        // A global i18n function that ChangeTextByFormat calls with the component's m_tag to get
        // the format string.
        Run("function i18n(key) return ({ gold = 'Gold: {0}', range = '{0} to {1}' })[key] end");
        i18n text = new GameObject("Label", typeof(RectTransform)).AddComponent<i18n>();
        text.m_tag = "gold";

        text.ChangeTextByFormat(250);
        Assert.Equal("Gold: 250", text.GetComponent<UnityEngine.UI.Text>().text);
        text.m_tag = "range";
        // A Lua table's array items fill the placeholders in order, so { 1, 5 } turns '{0} to {1}'
        // into '1 to 5'.
        text.ChangeTextByFormat(m_lua.doString("return { 1, 5 }"));

        Assert.Equal("1 to 5", text.GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void LuaMakesAndSearchesGameObjectsThroughTheGeneratedBinding()
    {
        // Calls the GameObject constructor from Lua; extra string arguments add components by type
        // name. FindFirstChildWithName and TopParent are called on the objects like instance
        // methods.
        object[] r = Run(@"
            local root = UnityEngine.GameObject('Root')
            local child = UnityEngine.GameObject('Child')
            child.transform:SetParent(root.transform)
            child:SetActive(false)
            UnityEngine.GameObject('Body', 'BoxCollider', 'Rigidbody')
            return root:FindFirstChildWithName('Child').name, child:TopParent().name, child.activeSelf, root.activeSelf");

        Assert.Equal(new object[] { "Child", "Root", false, true }, r);
        Assert.NotNull(GameObject.Find("Root").transform.Find("Child"));
        // A name with two or more component types makes the object with all of them.
        Assert.NotNull(GameObject.Find("Body").GetComponent<Rigidbody>());
    }

    [Fact]
    public void LuaFindsMovesParentsAndListsObjectsByIndex()
    {
        GameObject root = new GameObject("UiRoot");
        new GameObject("Panel").transform.SetParent(root.transform);
        new GameObject("Button", typeof(RectTransform), typeof(UnityEngine.UI.Image)).transform.SetParent(root.transform.Find("Panel"));
        // PushGameObject returns an int index, and the Lua utilities below take that index in
        // place of the object.
        m_lua["root"] = Singleton<ObjectIndexManager>.Instance.PushGameObject(root);

        // Stepping by 2 from 0 takes the list's even positions, and these hold the names. The
        // final pcall passes 'x' where an index belongs, so ok is false.
        object[] r = Run(@"
            local u = LuaObjectUtils
            local names = {}
            u.AnalysisAllChildren(root, function(list) for i = 0, list.Count - 1, 2 do names[#names + 1] = list[i] end end)
            local button = u.GetGameObjectIndexByName('Button')
            u.setParent(button, root, false)
            u.SetPosition(button, 1, 2, 3)
            local p = u.GetPosition(button)
            u.SetImageColor(button, 0.5, 0.25, 1)
            local c = u.GetImageColor(button)
            local ok, err = pcall(u.SetPosition, 'x', 1, 2, 3)
            return table.concat(names, ','), p.x, p.y, p.z, c[1], c[2], c[3], #c, ok");

        Assert.Equal(new object[] { "UiRoot,Panel,Button", 1.0, 2.0, 3.0, 0.5, 0.25, 1.0, 3.0, false }, r);
        // setParent moved Button from Panel to directly under the root.
        Assert.Same(root.transform, root.transform.Find("Button").parent);
    }

    [Fact]
    public void LuaDestroysAnObjectByIndexAndItsHandlesAreFreed()
    {
        GameObject root = new GameObject("Box");
        new GameObject("Lid").transform.SetParent(root.transform);
        int box = Singleton<ObjectIndexManager>.Instance.PushGameObject(root);
        m_lua["box"] = box;

        // AnalysisAllChildren with a nil callback indexes the children first, so the last
        // assertion checks that Destory also frees the child's index and not only the root's.
        Run("LuaObjectUtils.AnalysisAllChildren(box, nil) LuaObjectUtils.Destory(box)");
        EngineLoop.Frame();

        Assert.Null(GameObject.Find("Box"));
        Assert.Null(Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(box));
        // -1 is the result for a name that has no index.
        Assert.Equal(-1, Singleton<ObjectIndexManager>.Instance.GetGameObjectIndexByName("Lid"));
    }

    [Fact]
    public void AConfigTableReadsEachRowsNamedFieldsIntoItsDataClass()
    {
        // The resource table as the editor reads it from AbRes: a row with a number written as text, an empty
        // field, a key the data class lacks and a stray array item; an item that is not a row.
        string config = Path.Combine(m_dir, "AbRes", "Lua", "app", "config");
        Directory.CreateDirectory(config);
        File.WriteAllText(Path.Combine(config, "L_PeldavexResourcesData.lua"),
            "return { { ID = '7', Name = 'hero_7', Path = '', Extra = 1, 'note' }, 'not a row', { ID = 8, Name = 'hero_8', LoadType = 2 } }");
        // Pointing dataPath at the temporary folder and the platform at the editor makes
        // Initialize read the table written above.
        Application.dataPath = m_dir;
        Application.platform = RuntimePlatform.LinuxEditor;

        // ID '7' is written as text yet is found by the number 7, the empty Path reads as nil, and
        // the stray 'not a row' item is skipped.
        object[] r = Run(@"
            local pool = ResourcePoolManager.GetInstance()
            pool:Initialize()
            local a, b = pool:GetResourceByID(7), pool:GetResourceByID(8)
            return a.Name, a.Path == nil, b.Name, b.LoadType");

        Assert.Equal(new object[] { "hero_7", true, "hero_8", 2.0 }, r);
    }

    [Fact]
    public void ArabicAndChineseStringsFromLuaReachCSharpIntact()
    {
        m_lua["zh"] = new GameObject("Zh", typeof(RectTransform)).AddComponent<UnityEngine.UI.Text>();
        m_lua["ar"] = new GameObject("Ar", typeof(RectTransform)).AddComponent<UnityEngine.UI.Text>();

        object[] r = Run("zh.text = '你好 2024' CSharpUtils.SetArabicUIText(ar, 'سلام', 0) return zh.text == '你好 2024', zh.text");

        Assert.Equal(new object[] { true, "你好 2024" }, r);
        // Every character of the Arabic label must fall in the Arabic Presentation Forms-B block,
        // so the text shown differs from the letters Lua passed.
        Assert.All(((UnityEngine.UI.Text)m_lua["ar"]).text.ToCharArray(), c => Assert.InRange(c, '\uFE70', '\uFEFF'));
    }

    [Fact]
    public void AMessageSentFromLuaWithATextReachesItsMethod()
    {
        // Defines the global CallAppOnPause. pcall returning true with no error, and paused set,
        // show that SendMessage with a string argument reached the method and through it Lua.
        object[] r = Run(@"function CallAppOnPause() paused = true end
            local ok, err = pcall(function() EventRecordManager.GetInstance().gameObject:SendMessage('AppOnPauseMethod', 'bg') end)
            return ok, err, paused");

        Assert.Equal(new object[] { true, null, true }, r);
    }

    [Fact]
    public void AScreenshotToolOnTheCameraHandsLuaTheFrameOnce()
    {
        // Adds Camera and ScreenshotTool by type name. The Lua callback counts its calls and keeps
        // the width of what it is given.
        Run(@"shots = 0
            local tool = UnityEngine.GameObject('Camera'):AddComponent('Camera').gameObject:AddComponent('ScreenshotTool')
            tool.Callback = function(rt) shots = shots + 1 width = rt.width end");

        EngineLoop.RunFrames(3);

        Assert.Equal(1.0, m_lua["shots"]);
        Assert.Equal((double)Screen.width, m_lua["width"]);
        // After handing over the frame, the tool is no longer in the scene.
        Assert.Null(UnityEngine.Object.FindObjectOfType<ScreenshotTool>());
    }
}
