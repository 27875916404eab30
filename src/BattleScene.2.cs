/*
 * Empty scene hooks: Start runs InitScene, which calls UI, music and Lua loaders that do nothing.
 */
using UnityEngine;

public class BattleScene : MonoBehaviour , iScene {
	void Start () {
		InitScene ();
	}

	public void InitScene(){
		LoadUI ();
		PlayBGM ();
		LoadLua ();
	}

	public void LoadUI(){

	}

	public void PlayBGM(){

	}

	public void LoadLua(){

	}
}
