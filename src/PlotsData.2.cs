/*
 * Lets Lua lock and unlock map blocks by numeric id. Each block is a child object found by name in
 * a static table. Awake rebuilds that table from this object's children. The other methods turn
 * the numeric id into its string name and switch the block or its "Lock" and "Flag" children on or
 * off. Ids with no matching child are ignored.
 */
using UnityEngine;
using System.Collections.Generic;
using SLua;

[CustomLuaClass]
public class PlotsData : MonoBehaviour
{

    /// <summary>
    /// The table is static, so the instance that ran Awake most recently decides its contents.
    /// </summary>
    public static Dictionary<string, Transform> BlockData = new Dictionary<string, Transform>();

    /// <summary>
    /// Not read or written in the code shown here.
    /// </summary>
    public static Dictionary<int, List<int>> BlockBuild = new Dictionary<int, List<int>>();
    // Use this for initialization
    void Awake()
    {
        BlockData.Clear();
        foreach (Transform child in transform)
        {
            // When children share a name, the first one keeps the entry.
            if (BlockData.ContainsKey(child.name))
            {
                continue;
            }
            BlockData.Add(child.name, child);
        }
    }

    public static void UnlockBlock(int BlockId)
    {
        if (BlockData.ContainsKey(BlockId.ToString()))
        {
            // Unlocking hides the whole block object; LockBlock shows it again.
            BlockData[BlockId.ToString()].gameObject.SetActive(false);
        }
    }

    public static void LockBlock(int BlockId)
    {
        GameObject obj = null;
        if (BlockData.ContainsKey(BlockId.ToString()))
        {
            obj = BlockData[BlockId.ToString()].gameObject;
            obj.SetActive(true);
        }
    }

    public static void UnlockBlockAnimation(int BlockId)
    {
        if (BlockData.ContainsKey(BlockId.ToString()))
        {
            // Adds an UnlockEffectControl to the block and hides its lock and flag markers; the
            // block itself stays visible.
            BlockData[BlockId.ToString()].gameObject.AddComponent<UnlockEffectControl>();
            Transform _Lock = BlockData[BlockId.ToString()].Find("Lock");
            Transform _Flag = BlockData[BlockId.ToString()].Find("Flag");
            _Flag.gameObject.SetActive(false);
            _Lock.gameObject.SetActive(false);
        }
    }

    public static void ShowLock(int BlockId, bool flag, int fogType = 0)
    {
        if (BlockData.ContainsKey(BlockId.ToString()))
        {
            Transform _Lock = BlockData[BlockId.ToString()].Find("Lock");
            Transform _Flag = BlockData[BlockId.ToString()].Find("Flag");
            // fogType 0 and unknown values show Flag when flag is true and Lock otherwise. Type 1
            // inverts that. Type 2 shows or hides both together.
            switch (fogType)
            {
                //默认可见
                case 0:
                default:
                    _Flag.gameObject.SetActive(flag);
                    _Lock.gameObject.SetActive(!flag);
                    break;
                case 1:
                    _Flag.gameObject.SetActive(!flag);
                    _Lock.gameObject.SetActive(flag);
                    break;
                case 2:
                    _Flag.gameObject.SetActive(flag);
                    _Lock.gameObject.SetActive(flag);
                    break;

            }
           
            
        }
    }
}
