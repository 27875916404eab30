/*
 * Attaches a map coordinate, a monster ID and a kingdom number to a GameObject and exposes the
 * component to Lua.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class MonsterInfo : MonoBehaviour {
    [SerializeField]
    public Vector2 coordinate { get; set; }
    public float monsterID;
    public int kingdom;
}
