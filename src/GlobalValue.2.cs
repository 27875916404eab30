using UnityEngine;
using System.Collections.Generic;
using System.IO;

public partial class GlobalValue : MonoBehaviour
{
	//是否是调试模式
	public static bool IsDebug
	{
		get { return m_isDebug; }
	}

	/// <summary>
	/// Whether scene test
	/// </summary>
	public static bool IsSceneTest
	{
		get { return m_isSceneTest; }
		set { m_isSceneTest = value; }
	}

	//Use net Flag
	public static bool UseNet = true;

	public static string LogContent = string.Empty;


	public static GameEnum.BattleType BattleType = GameEnum.BattleType.HeroBattle;

	public static GameEnum.GameRecountMode RecountMode = GameEnum.GameRecountMode.Off;

	/// <summary>
	/// Debug log
	/// </summary>
	/// <param name="text">Text.</param>
	public static void DebugLog(string text)
	{
		if (IsDebug)
		{
			
			Debug.Log(text);
		}
	}

	/// <summary>
	/// Debug warning
	/// </summary>
	/// <param name="text">Text.</param>
	public static void DebugWarning(string text)
	{
		if (IsDebug)
		{
			Debug.LogWarning(text);
		}
	}

	/// <summary>
	/// Debug error
	/// </summary>
	/// <param name="text">Text.</param>
	public static void DebugError(string text)
	{
		if (IsDebug)
		{
			
			Debug.LogError(text);
		}
	}

	/// <summary>
	/// Debug drawline
	/// </summary>
	/// <param name="from">From.</param>
	/// <param name="to">To.</param>
	/// <param name="color">Color.</param>
	/// <param name="duration">Duration.</param>
	public static void DebugDrawLine(Vector3 from, Vector3 to, Color color, float duration = 0f)
	{
		Debug.DrawLine(from, to, color, duration);
	}

	/// <summary>
	/// Scenes the position to U.
	/// </summary>
	/// <param name="sceneCamera">Scene camera.</param>
	/// <param name="uiCamera">User interface camera.</param>
	/// <param name="posInScene">Position in scene.</param>
	/// <param name="uiTarget">User interface target.</param>
	public static void ScenePositionToUIPosition(Camera sceneCamera,
												 Camera uiCamera,
												 Vector3 posInScene,
												 Transform uiTarget)
	{
		Vector3 posViewpoint = sceneCamera.WorldToViewportPoint(posInScene);
		Vector3 posInUIWord = uiCamera.ViewportToWorldPoint(posViewpoint);

		// Positions are written only after a move of at least 0.05 on some axis, which spares
		// small updates. Local z is then forced to 0 so the bar stays on the canvas plane.
		if (false == GlobalValue.EqualApproximately(uiTarget.position, posInUIWord, 0.05f))
		{
			uiTarget.position = posInUIWord;

			Vector3 vec3 = uiTarget.localPosition;
			vec3.z = 0f;
			uiTarget.localPosition = vec3;
		}
	}

	/// <summary>
	/// Equals the approximately.
	/// </summary>
	/// <returns>The approximately.</returns>
	/// <param name="a">The alpha.</param>
	/// <param name="b">The blue component.</param>
	/// <param name="appValue">App value.</param>
	public static bool EqualApproximately(Vector3 a, Vector3 b, float appValue = 0.05f)
	{
		// All three axes must differ by strictly less than appValue; a difference exactly equal
		// counts as not equal.
		return System.Math.Abs(a.x - b.x) < appValue && System.Math.Abs(a.y - b.y) < appValue && System.Math.Abs(a.z - b.z) < appValue;
	}


	/// <summary>
	/// Scenes the position to U.
	/// </summary>
	/// <param name="sceneCamera">Scene camera.</param>
	/// <param name="uiCamera">User interface camera.</param>
	/// <param name="posInScene">Position in scene.</param>
	/// <param name="uiTarget">User interface target.</param>
	/// <param name="offset">Offset.</param>
	public static void ScenePositionToUIPosition(
		Camera sceneCamera,
		Camera uiCamera, 
		Vector3 posInScene, Transform 
		uiTarget, Vector2 offset)
	{
		ScenePositionToUIPosition(sceneCamera, uiCamera, posInScene, uiTarget);
		// The offset is added to local position after the z flattening, so a Vector2 offset leaves
		// z at 0.
		uiTarget.localPosition += (Vector3)offset;
	}
	//计算欧拉角度
	public static Quaternion Euler(Vector3 rotation) 
	{
		float angle = (rotation.y / 360) * Mathf.PI * 2;

		float x = 0;
		float y = Mathf.Sin((rotation.y/2)) * Mathf.Cos((rotation.z/2)) * Mathf.Cos((rotation.x/2)) + Mathf.Cos((rotation.y/2)) * Mathf.Sin((rotation.z/2)) * Mathf.Sin((rotation.x/2));
		float z = 0;
		float w = Mathf.Cos((rotation.y/2));

		return new Quaternion(Vector3.up.x * Mathf.Sin(angle/2), Vector3.up.y * Mathf.Sin(angle/2), Vector3.up.z * Mathf.Sin(angle/2), Mathf.Cos(angle/2));

	}

	/// <summary>
	/// Reads the hero config.
	/// </summary>
	/// <returns>The hero config.</returns>
	public static List<int>[] ReadHeroConfig()
	{
		// The path is relative to the process working directory. Lines holding "attacker= " or
		// "defender= " must leave only an integer once the tag is removed, or int.Parse throws.
		// Index 0 of the result holds attackers and index 1 defenders.
		string[] _FightHeroConfig = File.ReadAllLines("Resources/PeldaVex/FightHeroConfig.dll");

		List<int>[] HeroConfig = new List<int>[2];
		List<int> _Attacker = new List<int>();
		List<int> _Custom = new List<int>();

		HeroConfig[0] = _Attacker;
		HeroConfig[1] = _Custom;

		foreach (string nav in _FightHeroConfig)
		{
			if (nav.Contains("attacker= "))
			{
				string leader = nav.Replace("attacker= ", string.Empty);
				DebugError("攻击方英雄" + leader);
				_Attacker.Add(int.Parse(leader));
			}
			if (nav.Contains("defender= "))
			{
				string enemy = nav.Replace("defender= ", string.Empty);
				DebugError("防守方英雄" + enemy);
				_Custom.Add(int.Parse(enemy));
			}
		}

		return HeroConfig;
	}
}
