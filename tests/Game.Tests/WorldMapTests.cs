using System;
using System.Linq;
using SLua;
using UnityEngine;
using Xunit;

/// <summary>
/// The world map as the game's Lua scripts drive it: the Player's WorldMapScene, its terrain blocks streamed around
/// the view, armies marching with their march lines, and the block drawing.
/// </summary>
public class WorldMapTests : IDisposable
{
    readonly LuaState m_lua;

    public WorldMapTests()
    {
        m_lua = HeroBattleTests.OpenScene("WorldMapScene");
    }

    public void Dispose()
    {
        // Restores the platform and engine loop so one test's state can't leak into the next.
        Application.platform = RuntimePlatform.LinuxPlayer;
        EngineLoop.Reset();
    }

    [Fact]
    public void MovingTheViewLoadsTheBlocksAroundItWithTheirCellsAndUnloadsTheRest()
    {
        MapManager manager = GameObject.Find("MapManager").GetComponent<MapManager>();
        m_lua.doString("MapController.LuaInstance():jump({ x = 500, y = 500 }, false)");
        EngineLoop.RunFrames(10);
        // Block (47, 49) is loaded before the move but lies outside 49..53 after it, so finding
        // its object again means it was reused.
        GameObject left = manager.m_CurBlockList[new Vector2(47, 49)];

        m_lua.doString("MapController.LuaInstance():move({ x = 15, y = 0, z = 5 })");
        EngineLoop.RunFrames(10);

        // The view is over block (51, 50), which spans 510..520 by 500..510.
        var around = from x in Enumerable.Range(49, 5) from y in Enumerable.Range(48, 5) select new Vector2(x, y);
        // The key x * 100 + y is unique here because y stays within 48..52.
        Assert.Equal(around.OrderBy(v => v.x * 100 + v.y), manager.m_CurBlockList.Keys.OrderBy(v => v.x * 100 + v.y));
        foreach (var block in manager.m_CurBlockList)
        {
            MapData data = block.Value.GetComponent<MapData>();
            // A block sits at its centre, e.g. (51, 50) is at (515, 0, 505).
            Assert.Equal(new Vector3(10 * block.Key.x + 5, 0, 10 * block.Key.y + 5), block.Value.transform.position);
            // Cells run x-outer, y-inner, e.g. block (51, 50) holds 510..519 by 500..509 in that
            // order.
            var cells = from x in Enumerable.Range(0, 10) from y in Enumerable.Range(0, 10) select block.Key * 10 + new Vector2(x, y);
            Assert.Equal(cells, data.m_BlockList.Values.Select(c => c.GetComponent<EmptyBlock>().coordinate));
            Assert.True(block.Value.activeInHierarchy);
        }
        // A block that left is despawned and taken again for a block coming in, with its cells renumbered.
        Assert.Contains(left, manager.m_CurBlockList.Values);
    }

    [Fact]
    public void AnArmyMarchesAlongItsPathFacingEachLegAndItsLineFollows()
    {
        m_lua.doString("MapController.LuaInstance():jump({ x = 500, y = 500 }, false)");
        GameObject army = new GameObject("Army", typeof(MeshFilter), typeof(MeshRenderer));
        // Four vertices give uv2 entries to check; with none, Assert.All would pass on an empty
        // array.
        army.GetComponent<MeshFilter>().mesh.vertices = new Vector3[4];
        army.transform.position = new Vector3(500, 0, 500);
        GameObject line = new GameObject("MarchLine");
        line.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("MarchLine"));
        m_lua["line"] = line.AddComponent<MarchLine>();
        m_lua["army"] = Singleton<ObjectIndexManager>.Instance.PushGameObject(army);

        // march starts at 2 because each leg runs from path[i - 1]. The next leg starts only when
        // the tween completes, so legs run in order.
        m_lua.doString(@"
            faced = {}
            local path = { { x = 500, y = 0, z = 500 }, { x = 500, y = 0, z = 510 }, { x = 510, y = 0, z = 510 }, { x = 500, y = 0, z = 510 }, { x = 500, y = 0, z = 500 } }
            local function march(i)
                if i > #path then return end
                local from, to = path[i - 1], path[i]
                local dir = WorldArmy.ArmyToWard(to, from)
                faced[#faced + 1] = dir
                WorldArmy.SetFrameAniToWard(army, dir)
                line:SetFromTo(from, to)
                LuaDoTween.OnComplete(LuaDoTween.DOMove(army, to.x, to.y, to.z, 1, false), function() march(i + 1) end)
            end
            march(2)");
        EngineLoop.RunFrames(20);
        Vector3 halfway = army.transform.position;
        EngineLoop.RunFrames(110);

        Assert.True(halfway.z > 500 && halfway.z < 510 && halfway.x == 500);
        LuaTable faced = (LuaTable)m_lua["faced"];
        // Lua numbers come back as doubles. Legs +z, +x, -x and -z face 1, 3, 7 and 5.
        Assert.Equal(new object[] { 1.0, 3.0, 7.0, 5.0 }, new[] { faced[1], faced[2], faced[3], faced[4] });
        Assert.Equal(new Vector3(500, 0, 500), army.transform.position);
        // Every uv2 entry holds the last facing set, 5.
        Assert.All(army.GetComponent<MeshFilter>().mesh.uv2, uv => Assert.Equal(new Vector2(5, 5), uv));
        // The last leg runs (500, 510) to (500, 500): its midpoint is (500, 505), raised 0.2. Its
        // length 10 gives scale 10 and texture scale 20.
        Assert.Equal(new Vector3(500, 0.2f, 505), line.transform.position);
        Assert.Equal(10f, line.transform.localScale.x);
        Assert.Equal(new Vector2(20, 1), line.GetComponent<MeshRenderer>().material.mainTextureScale);
    }

    static GameObject Piece(string material, Transform parent)
    {
        GameObject go = new GameObject(material + "Piece", typeof(MeshFilter));
        go.GetComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new[] { Vector3.zero, Vector3.right, Vector3.forward }, triangles = new[] { 0, 1, 2 } };
        go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Terrain")) { name = material };
        go.transform.SetParent(parent, false);
        return go;
    }

    [Fact]
    public void BlockDrawingSetsTheRenderQueueOfEachMaterialItWasGiven()
    {
        GameObject group = new GameObject("Decoration");
        foreach (string material in new[] { "Lake", "Soil", "Grass", "Tree_touying" }) Piece(material, group.transform);
        m_lua["group"] = Singleton<ObjectIndexManager>.Instance.PushGameObject(group);

        m_lua.doString(@"
            local blocks = UnityEngine.GameObject.Find('BlockDrawManager'):GetComponent('BlockDrawManager')
            blocks:StartFillRenderList()
            blocks:AddRenderObj(group)
            blocks:CombineMeshes()
            blocks:SetRenderObjRenderQueue(2400, 2100)");

        BlockDrawManager drawer = GameObject.Find("BlockDrawManager").GetComponent<BlockDrawManager>();
        // Keys carry more after the material name, so only the first word is kept.
        var queues = drawer.m_matObjDic.ToDictionary(p => p.Key.Split(' ')[0], p => p.Value.GetComponent<MeshRenderer>().material.renderQueue);
        // Grass takes the first queue, 2400. Lake and Tree_touying take the second, 2100. Soil
        // takes one below it, 2099.
        Assert.Equal(2100, queues["Lake"]);
        Assert.Equal(2099, queues["Soil"]);
        Assert.Equal(2400, queues["Grass"]);
        Assert.Equal(2100, queues["Tree_touying"]);
        Assert.All(group.GetComponentsInChildren<MeshRenderer>(), r => Assert.False(r.enabled));
    }
}
