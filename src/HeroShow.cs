/// <summary>
/// 展示页面英雄切换脚本
/// </summary>
using System.Collections.Generic;
using UnityEngine;
using System;
using SLua;
using DG.Tweening;

[CustomLuaClass]
public class HeroShow : MonoBehaviour {

    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened HeroShow.
    /// </summary>
    public static HeroShow instance;
    /// <summary>
    /// One material shared by every renderer during a fade; Start loads Dissolve.mat if none was
    /// assigned.
    /// </summary>
    public Material _dissolveMat;
    /// <summary>
    /// Original materials of the hero being faded, keyed by renderer, so they can be restored when
    /// the fade ends.
    /// </summary>
    Dictionary<SkinnedMeshRenderer, Material> AHero = new Dictionary<SkinnedMeshRenderer, Material>();
    /// <summary>
    /// Id of the last requested hero; a repeat request for it is skipped. UnloadHero clears it, so
    /// the same hero can load again.
    /// </summary>
    string lastHeroID = string.Empty;
    Tweener _DissTween;
    float dissolvedSpeed = 1.0f;
    //拖拽旋转英雄
    Vector2 lastMousePos = Vector2.zero;
    Vector2 NewMousePos = Vector2.zero;

    public Action<GameObject> loadCallCallBack;
    GameObject hero_Current = null;
    GameObject hero_Load = null;
    /// <summary>
    /// isloaded and isDissolved form a join: the new model has loaded, and the old one has faded or
    /// there was none. AllCompleted swaps only when both are true, then resets them.
    /// </summary>
    bool isloaded = false;
    bool isDissolved = false;
    /// <summary>
    /// True while a fade tween runs; HeroSwitch refuses new switches meanwhile.
    /// </summary>
    bool isDissolveing = false;
    /// <summary>
    /// False from the start of a switch until AllCompleted shows the new hero. Effects loaded
    /// meanwhile wait for AllCompleted to place them.
    /// </summary>
    bool isHeroShown = false;
    /// <summary>
    /// Ids with their own show prefab; GetHeroID maps any other id to 10000.
    /// </summary>
    public List<string> HeroHave = new List<string>() { "10000", "10002", "10003", "10004", "10010", "10013", "10019", "10021", "10026", "10027", "10502", "10503" };

    void Awake()
    {
        instance = this;
        loadCallCallBack += loadCall;
    }

    // Use this for initialization
    void Start () {
        if (_dissolveMat == null)
        {
            _dissolveMat = AssetManager.LoadMaterial("Dissolve.mat");
        }
	}

    void OnDestroy()
    {
        loadCallCallBack -= loadCall;
        UnloadHero();
    }

    void OnGUI()
    {
        Event currentEvent = Event.current;
        switch (currentEvent.type)
        {
            case EventType.MouseDown:
                lastMousePos = Input.mousePosition;
                break;
            case EventType.MouseDrag:
                NewMousePos = Input.mousePosition;
                // Only horizontal drag rotates the hero: a 30 pixel drag to the right turns it -30
                // degrees about Y. Vertical movement is ignored.
                Vector2 direc = new Vector2(NewMousePos.x - lastMousePos.x, NewMousePos.y - lastMousePos.y);
                if (hero_Current!=null)
                {
                    hero_Current.transform.Rotate(0, -direc.x, 0);
                }
                // Moving the reference point on each drag event makes rotation follow the movement
                // since the last event, not since mouse down.
                lastMousePos = NewMousePos;
                break;
        }
    }

    /// <summary>
    /// 卸载当前模型
    /// </summary>
    public void UnloadHero()
    {
        if (hero_Current != null)
        {
            AssetManager.UnloadPrefab(hero_Current, false);
        }
        hero_Current = null;
        lastHeroID = string.Empty;
    }


    /// <summary>
    /// 切换英雄模型
    /// </summary>
    /// <param name="HeroId"></param>
    public void HeroSwitch(string HeroId, LuaFunction luaCallback)
    {
        // During a fade, or for the hero already requested, the switch is skipped, but the Lua
        // callback still fires so the caller is not left waiting.
        if (isDissolveing || lastHeroID.CompareTo(HeroId) == 0)
        {
            if(luaCallback != null)
            {
                luaCallback.call();
            }
            return;
        }
        lastHeroID = HeroId;
        isHeroShown = false;
        //播放声音
        AudioMgr.Instance.PlayHeroAudio(string.Format("Sound{0}.mp3", HeroId));

        // "10002" gives "10002_show.prefab", and an id not in HeroHave gives "10000_show.prefab".
        string prefabName = GetHeroID(HeroId);
        if (hero_Current != null)
        {
            // Each renderer's material is saved and its main texture copied onto the shared
            // dissolve material. That material replaces it, starting at value 1.
            SkinnedMeshRenderer[] SkinnedMeshReninfo = hero_Current.GetComponentsInChildren<SkinnedMeshRenderer>();
            AHero.Clear();
            for (int i = 0; i < SkinnedMeshReninfo.Length; i++)
            {
                AHero.Add(SkinnedMeshReninfo[i], SkinnedMeshReninfo[i].material);
                Texture texTmp = SkinnedMeshReninfo[i].material.GetTexture("_MainTex");
                if (texTmp != null)
                {
                    _dissolveMat.SetTexture("_MainTex", texTmp);
                }
                SkinnedMeshReninfo[i].material = _dissolveMat;
                _dissolveMat.SetFloat("_DissolveValue", 1.0f);
            }

            // Tweens _DissolveValue from 1 to 0 over dissolvedSpeed seconds. On completion, the
            // old hero is hidden, its materials are restored, and DissolveCall marks the fade side
            // done.
            _DissTween = _dissolveMat.DOFloat(0.0f, "_DissolveValue", dissolvedSpeed);
            isDissolveing = true;
            _DissTween.OnComplete(delegate ()
            {
                hero_Current.SetActive(false);
                foreach (var skMeshTem in AHero)
                {
                    skMeshTem.Key.material = skMeshTem.Value;
                }
                DissolveCall();
                isDissolveing = false;
            });
        }
        else
        {
            // With nothing shown there is nothing to fade, so the fade side of the join completes
            // at once.
            DissolveCall();
        }
        // Loading starts while the fade is still running; whichever finishes second triggers the
        // swap in AllCompleted.
        GetHero(prefabName, true, loadCallCallBack, luaCallback);


        // When the model fell back to 10000, effects for 10000 load too, so model and effects
        // match.
        if (prefabName == "10000_show.prefab")
        {
            HeroId = "10000";
        }
        loadEffects(HeroId, isMoreEff(HeroId));
    }



    /// <summary>
    /// 加载展示英雄模型方法
    /// </summary>
    /// <param name="assetName"></param>
    /// <param name="asyn"></param>
    /// <param name="CallBack"></param>
    public void GetHero(string assetName, bool asyn = false, Action<GameObject> CallBack = null, LuaFunction luaCallback = null)
    {
        if (!assetName.Contains(".prefab"))
        {
            assetName = string.Format("{0}.prefab", assetName);
        }

        bool isEdittorMode = true;
        if (!AppEngine.Instance.IsResEidtor())
        {
            isEdittorMode = false;
        }

        // Loading is asynchronous only outside resource-editor mode. Otherwise the prefab loads at
        // once and both callbacks run before returning, C# first, then Lua.
        if (isEdittorMode == false && asyn == true)
        {
            AssetManager.LoadPrefabASyn(assetName, luaCallback, CallBack);//目前lua
        }
        else
        {
            GameObject hero = AssetManager.LoadPrefab(assetName);
            if (CallBack != null)
            {
                CallBack(hero);
            }
            if(luaCallback != null)
            {
                luaCallback.call();
            }
        }
    }


    /// <summary>
    /// 消失回调
    /// </summary>
    public void DissolveCall()
    {
        isDissolved = true;
        AllCompleted();
    }

    /// <summary>
    /// 加载回调
    /// </summary>
    /// <param name="obj"></param>
    public void loadCall(GameObject obj)
    {
        hero_Load = obj;
        hero_Load.transform.SetParent(transform);
        hero_Load.transform.localScale = Vector3.one;
        hero_Load.transform.localPosition = Vector3.zero;
        hero_Load.SetActive(false);
        isloaded = true;
        AllCompleted();

    }

    /// <summary>
    /// 全部完成
    /// </summary>
    void AllCompleted()
    {
        if (isDissolved == true && isloaded == true)
        {
            if (hero_Current != null)
            {
                // The previous model, already hidden by the fade, is released before the new one
                // takes its place.
                AssetManager.UnloadPrefab(hero_Current, false);
            }
            hero_Current = hero_Load;
            hero_Current.SetActive(true);
            hero_Current.layer = 10;
            PlayAnimationChip(hero_Current, "show");
            for (int i = 0; i < HeroEff_Current.Count; i++)
            {
                // Text before the first '(' is the effect key: "EF_10002_show(Clone)" gives
                // "EF_10002_show". A matching EffectsNode.ShowEffects entry becomes the parent,
                // otherwise the hero itself.
                string itemName = HeroEff_Current[i].name.Split('(')[0];
                Transform effparentNode = null;
                if (EffectsNode.ShowEffects.ContainsKey(itemName))
                {
                    effparentNode = EffectsNode.ShowEffects[itemName];
                }
                else {
                    effparentNode = hero_Current.transform;
                }
                HeroEff_Current[i].transform.SetParent(effparentNode);
                HeroEff_Current[i].transform.localScale = Vector3.one;
                HeroEff_Current[i].transform.localPosition = Vector3.zero;
                HeroEff_Current[i].transform.localRotation = Quaternion.Euler(Vector3.zero);

                // Switching off and on after reparenting puts the effect through disable and
                // enable again.
                HeroEff_Current[i].SetActive(false);
                HeroEff_Current[i].SetActive(true);
            }
            isDissolved = false;
            isloaded = false;
            isHeroShown = true;
        }

    }

    /// <summary>
    /// Same placement as the loop in AllCompleted, for an effect that finishes loading after the
    /// hero is already shown.
    /// </summary>
    private void ShowEffect(GameObject eff)
    {
        string itemName = eff.name.Split('(')[0];
        Transform effparentNode = EffectsNode.ShowEffects.ContainsKey(itemName) ? EffectsNode.ShowEffects[itemName] : hero_Current.transform;
        eff.transform.SetParent(effparentNode);
        eff.transform.localScale = Vector3.one;
        eff.transform.localPosition = Vector3.zero;
        eff.transform.localRotation = Quaternion.Euler(Vector3.zero);
        eff.SetActive(false);
        eff.SetActive(true);
    }

    public List<GameObject> HeroEff_Current = new List<GameObject>();
    public List<string> MoreEffHeroList = new List<string>() { "10003", "10019", "10020", "10021" };//有多个特效的英雄 
    public void loadEffects(string HeroId, bool configuration)
    {
        // The previous hero's effects are released before any new ones load.
        for (int i = 0; i < HeroEff_Current.Count; i++)
        {
            AssetManager.UnloadPrefab(HeroEff_Current[i], false);
        }
        HeroEff_Current.Clear();
        if (configuration)
        {
            List<string> effList = EffectsDataCtrl.EffectsData[HeroId];
            for (int i = 0; i < effList.Count; i++)
            {
                // Each configured entry loads by its text before the first '-', so "abc-2" loads
                // abc.prefab.
                string effName = effList[i].Split('-')[0];
                GetHero(effName, true, delegate (GameObject obj)
                {
                    HeroEff_Current.Add(obj);
                    obj.SetActive(false);
                    // Loaded effects stay hidden until the hero is shown; if it already is,
                    // ShowEffect places them now.
                    if (isHeroShown) ShowEffect(obj);
                });
            }
        }
        else {
            // Without a configuration entry, a single effect named EF_<id>_show.prefab is loaded.
            string effName = string.Format("EF_{0}_show.prefab", HeroId);
            GetHero(effName, true, delegate (GameObject obj)
            {
                HeroEff_Current.Add(obj);
                obj.SetActive(false);
                if (isHeroShown) ShowEffect(obj);
            });
        }

    }


    Dictionary<SkinnedMeshRenderer, Material> MoreHero = new Dictionary<SkinnedMeshRenderer, Material>();
    /// <summary>
    /// Fades any given object as HeroSwitch does, but keeps its materials in MoreHero and never
    /// calls DissolveCall, so the swap join is untouched.
    /// </summary>
    public void DissolveHero(GameObject HeroObj)
    {
        SkinnedMeshRenderer[] SkinnedMeshReninfo = HeroObj.GetComponentsInChildren<SkinnedMeshRenderer>();

        for (int i = 0; i < SkinnedMeshReninfo.Length; i++)
        {
            MoreHero.Add(SkinnedMeshReninfo[i], SkinnedMeshReninfo[i].material);
            Texture texTmp = SkinnedMeshReninfo[i].material.GetTexture("_MainTex");
            _dissolveMat.SetTexture("_MainTex", texTmp);
            SkinnedMeshReninfo[i].material = _dissolveMat;
            _dissolveMat.SetFloat("_DissolveValue", 1.0f);
        }

        _DissTween = _dissolveMat.DOFloat(0.0f, "_DissolveValue", dissolvedSpeed);
        isDissolveing = true;

        // As in HeroSwitch: once faded the object is hidden and its own materials put back, so
        // the next switch or dissolve can start.
        _DissTween.OnComplete(delegate ()
            {
                HeroObj.SetActive(false);
                foreach (var skMeshTem in MoreHero)
                {
                    skMeshTem.Key.material = skMeshTem.Value;
                }
                MoreHero.Clear();
                isDissolveing = false;
            }
        );

    }

    private bool isMoreEff(string heroId)
    {
        return EffectsDataCtrl.EffectsData.ContainsKey(heroId);
    }

    /// <summary>
    /// 获取正常英雄ID
    /// </summary>
    /// <param name="HeroId"></param>
    public string GetHeroID(string HeroId)
    {
        // Starts at the default and is replaced by an exact, case-sensitive match in HeroHave.
        string prefabName = "10000";
        for (int i = 0; i < HeroHave.Count; i++)
        {
            if (string.Equals(HeroId, HeroHave[i]))
            {
                prefabName = HeroHave[i];
            }
        }

        prefabName += "_show.prefab";
        return prefabName;
    }

    public static void PlayAnimationChip(int obj, string chipName)
    {
        GameObject Obj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(obj);
        PlayAnimationChip(Obj, chipName);
    }

    public static void PlayAnimationChip(GameObject obj, string chipName)
    {
        // Uses the first Animator on the object or its children. An object without one is left
        // unchanged.
        Animator temAnimator = obj.GetComponentInChildren<Animator>();
        if (temAnimator != null)
        {
            AnimationClip[] animList = temAnimator.runtimeAnimatorController.animationClips;
            for (int i = 0; i < animList.Length; i++)
            {
                // Every clip whose name matches, ignoring case, is played on layer 0 from
                // normalised time 0.
                if (string.Equals(animList[i].name.ToLower(), chipName.ToLower()))
                {
                    temAnimator.Play(animList[i].name, 0, 0f);
                }
            }
        }

    }
}
