/*
 * Declares an empty class with no fields or methods.
 */
using SLua;
using UnityEngine;

public class WorldMapDefine {
}
