/*
 * Keeps a static name-to-Transform table of the block objects directly under this object, filled
 * in Awake. Static calls then show or hide a block, or its Lock and Flag children, by numeric id.
 * Ids are looked up as their decimal string, so a block is found only if its child name is that
 * string. Every call ignores ids that are not in the table.
 */
using System.Collections.Generic;

using UnityEngine;
using SLua;

using AssemblyCSharp;

[CustomLuaClass()]
public class PlotsData : MonoBehaviour {
    //地块脚本 绑定block的block脚本obj列表 key-objID value obj
	public static Dictionary<string,Transform> BlockData = new Dictionary<string,Transform>();
    //地块序列 key blockID value 相邻的blockID，不包含自身
    public static Dictionary<int, List<int>> BlockBuild = new Dictionary<int, List<int>>();

    void Awake()
    {
        // Clearing first drops entries left by an earlier instance, because the static table
        // outlives this object.
        BlockData.Clear();

        foreach (Transform item in transform)
        {
            // Only direct children are read; when a name repeats, the first child is kept and
            // later ones are skipped.
            if (BlockData.ContainsKey(item.name))
            {
                continue;
            }
            BlockData.Add(item.name, item.transform);
        }
    }

    //解锁地块
    public static void UnlockBlock(int BlockId)
    {
        if (BlockData.ContainsKey(BlockId.ToString()))
        {
            // Unlocking hides the whole block object; LockBlock reactivates it.
            BlockData[BlockId.ToString()].gameObject.SetActive(false);
        }
    }

    //锁定地块
    public static void LockBlock(int BlockId)
    {
        GameObject block = null;
        if (BlockData.ContainsKey(BlockId.ToString()))
        {
            block = BlockData[BlockId.ToString()].gameObject;
            block.SetActive(true);
        }
    }

    public static void UnlockBlockAnimation(int BlockId)
    {
        if (BlockData.ContainsKey(BlockId.ToString()))
        {
            // Adds an UnlockEffectControl on each call and hides both markers. Unlike UnlockBlock,
            // the block object itself stays active.
            BlockData[BlockId.ToString()].gameObject.AddComponent<UnlockEffectControl>();
            Transform temLock = BlockData[BlockId.ToString()].Find("Lock");
            Transform temFlag = BlockData[BlockId.ToString()].Find("Flag");
            temFlag.gameObject.SetActive(false);
            temLock.gameObject.SetActive(false);
        }

    }


    public static void ShowLock(int BlockId, bool flag, int fogType = 0)
    {
        if (BlockData.ContainsKey(BlockId.ToString()))
        {
            Transform temLock = BlockData[BlockId.ToString()].Find("Lock");
            Transform temFlag = BlockData[BlockId.ToString()].Find("Flag");

            // fogType picks the pattern. With 1, Lock shows when flag is true and Flag otherwise.
            // With 2, both show or hide together. Any other value shows Flag when flag is true and
            // Lock otherwise.
            switch (fogType)
            {
                case 1:
                    temFlag.gameObject.SetActive(!flag);
                    temLock.gameObject.SetActive(flag);
                    break;
                case 2:
                    temFlag.gameObject.SetActive(flag);
                    temLock.gameObject.SetActive(flag);
                    break;
                default:
                    temFlag.gameObject.SetActive(flag);
                    temLock.gameObject.SetActive(!flag);
                    break;
            }

        }
    }
}
