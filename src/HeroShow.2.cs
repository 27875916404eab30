/*
 * Swaps the hero model shown on a display stage, fading the old model out with a dissolve tween
 * while the new prefab and its show effects load. HeroSwitch starts two independent jobs, the
 * dissolve and the load. DissolveCall and loadCall each set one flag and then call AllCompleted,
 * which swaps models only once both flags are set. So the swap waits for whichever finishes last,
 * whether loading is synchronous or asynchronous. Effects are loaded into HeroEff_Current and
 * attached to the new model during that swap. Mouse drags in OnGUI spin the current model around
 * its vertical axis.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SLua;
using LuaInterface;
using DG.Tweening;
using System.Linq;

[CustomLuaClass]
public partial class HeroShow : MonoBehaviour
{
    void Awake()
    {
        instance = this;
        // Hooks loadCall into the delegate that HeroSwitch passes to GetHero, so every hero load
        // ends in loadCall; OnDestroy removes it again.
        loadCallCallBack += loadCall;
    }

    // Use this for initialization
    void Start()
    {
        // The dissolve material is loaded only if nothing has assigned it yet, and one material is
        // shared by every mesh that dissolves.
        if (_dissolveMat == null)
        {
            _dissolveMat = AssetManager.LoadMaterial("Dissolve.mat");
        }
    }

    void OnDestroy()
    {
        loadCallCallBack -= loadCall;
        // Unloading here also clears lastHeroID.
        UnloadHero();
    }

    void OnGUI()
    {
        //左右拖动角色
        if (Event.current.type == EventType.mouseDown)
        {
            lastMousePos = Input.mousePosition;
        }
        else if (Event.current.type == EventType.mouseDrag)
        {
            NewMousePos = Input.mousePosition;
            // Only the horizontal part is used: a drag of 15 pixels to the right turns the model
            // by -15 degrees about Y.
            Vector2 moveDelta = new Vector2(NewMousePos.x - lastMousePos.x, NewMousePos.y - lastMousePos.y);

            if (hero_Current != null)
            {
                hero_Current.transform.Rotate(0, -moveDelta.x, 0);
            }
            lastMousePos = NewMousePos;
        }
    }

    public void UnloadHero()
    {
        if (hero_Current != null)
        {
            AssetManager.UnloadPrefab(hero_Current);
        }
        hero_Current = null;
        // Clearing the id lets the next HeroSwitch reload the same hero instead of taking its
        // early return.
        lastHeroID = string.Empty;
    }

    public void HeroSwitch(string HeroId, LuaFunction luaCallback)
    {

        // While a dissolve runs, or when the hero is already shown, nothing loads, but the Lua
        // callback still fires so the caller is never left waiting.
        if (isDissolveing || lastHeroID.CompareTo(HeroId) == 0)
        {
            if (luaCallback != null)
            {
                luaCallback.call();
            }
            return;
        }
        lastHeroID = HeroId;
        AudioMgr.Instance.PlayHeroAudio(String.Format("Sound{0}.mp3", HeroId));

        // Ids missing from HeroHave fall back to the default prefab.
        string PrefabName = GetHeroID(HeroId);

        if (hero_Current != null)
        {
            SkinnedMeshRenderer[] mesh = hero_Current.GetComponentsInChildren<SkinnedMeshRenderer>();
            // AHero remembers each renderer's own material so the dissolve material can be swapped
            // out once the fade ends.
            AHero.Clear();
            for (int i = 0; i < mesh.Length; i++)
            {
                AHero.Add(mesh[i], mesh[i].material);
                Texture _tex = mesh[i].material.GetTexture("_MainTex");
                if (_tex != null)
                {
                    _dissolveMat.SetTexture("_MainTex", _tex);
                }
                mesh[i].material = _dissolveMat;
                _dissolveMat.SetFloat("_DissolveValue", 1);
            }
            // The tween drives _DissolveValue from 1 to 0 over dissolvedSpeed seconds.
            _DissTween = _dissolveMat.DOFloat(0, "_DissolveValue", dissolvedSpeed);
            isDissolveing = true;
            _DissTween.OnComplete(() =>
            {
                // The old model is hidden and its original materials restored before DissolveCall,
                // because AllCompleted may unload it right away.
                hero_Current.SetActive(false);
                foreach (var mate in AHero)
                {
                    mate.Key.material = mate.Value;
                }
                DissolveCall();
                isDissolveing = false;
            });
        }
        else
        {
            // With no model on stage there is nothing to fade, so the dissolve half counts as done
            // at once.
            DissolveCall();
        }

        // The Lua callback goes with the load, so it fires after the prefab arrives, not after the
        // swap.
        GetHero(PrefabName, true, loadCallCallBack, luaCallback);

        // When GetHeroID fell back to the default prefab, the effects are looked up for the
        // default id too, so model and effects match.
        if (PrefabName == "10000_show.prefab")
        {
            HeroId = "10000";
        }
        loadEffects(HeroId, isMoreEff(HeroId));
    }

    public void GetHero(string assetName, bool asyn = false, Action<GameObject> CallBack = null, LuaFunction luaCallback = null)
    {
        // A name without ".prefab" gets it appended, e.g. "EF_7_show" becomes "EF_7_show.prefab".
        if (!assetName.Contains(".prefab"))
        {
            assetName = string.Format("{0}.prefab", assetName);
        }
        // Loading is asynchronous only when asked for and IsResEidtor is false; otherwise the
        // prefab loads at once and both callbacks run before GetHero returns.
        if (!AppEngine.Instance.IsResEidtor() && asyn != false)
        {
            AssetManager.LoadPrefabASyn(assetName, luaCallback, CallBack);
        }
        else
        {
            GameObject prefabObj = AssetManager.LoadPrefab(assetName);
            if (CallBack != null)
            {
                CallBack(prefabObj);
            }
            if (luaCallback != null)
            {
                luaCallback.call();
            }
        }
    } 

    public void DissolveCall()
    {
        isDissolved = true;
        AllCompleted();
    }

    public void loadCall(GameObject obj)
    {
        // The loaded model is parented to this stage, reset to its origin and kept hidden until
        // AllCompleted shows it.
        hero_Load = obj;
        hero_Load.transform.SetParent(transform);
        hero_Load.transform.localScale = Vector3.one;
        hero_Load.transform.localPosition = Vector3.zero;
        hero_Load.SetActive(false);
        isloaded = true;
        AllCompleted();
    }

    void AllCompleted()
    {
        // Runs only when both the dissolve and the load have reported in; either flag alone waits
        // for the other.
        if (isDissolved && isloaded)
        {
            if (hero_Current != null)
            {
                AssetManager.UnloadPrefab(hero_Current);
            }
            hero_Current = hero_Load;
            hero_Current.SetActive(true);
            hero_Current.layer = 10;
            PlayAnimationChip(hero_Current, "show");
            for (int i = 0; i < HeroEff_Current.Count; i++)
            {
                // Everything from the first '(' on is dropped, so "EF_7_show(Clone)" becomes the
                // key "EF_7_show" for an anchor in EffectsNode.ShowEffects, falling back to the
                // hero's root.
                string EffName = HeroEff_Current[i].name.Split('(')[0];
                Transform parent = EffectsNode.ShowEffects.ContainsKey(EffName) ? EffectsNode.ShowEffects[EffName] : hero_Current.transform;
                HeroEff_Current[i].transform.SetParent(parent);
                HeroEff_Current[i].transform.localScale = Vector3.one;
                HeroEff_Current[i].transform.localPosition = Vector3.zero;
                HeroEff_Current[i].transform.localRotation = Quaternion.Euler(Vector3.zero);
                // Turning the effect off and then on again re-enables it even if it was already
                // active.
                HeroEff_Current[i].SetActive(false);
                HeroEff_Current[i].SetActive(true);
            }
            // Both flags are reset so the next switch needs a fresh pair of reports.
            isDissolved = false;
            isloaded = false;
        }
    }

    public void loadEffects(string HeroId, bool configuration)
    {

        // Effects of the previous hero are unloaded before the new set is requested.
        for (int i = 0; i < HeroEff_Current.Count; i++)
        {
            AssetManager.UnloadPrefab(HeroEff_Current[i]);
        }
        HeroEff_Current.Clear();
        if (configuration)
        {
            List<string> datas = EffectsDataCtrl.EffectsData[HeroId];
            for (int i = 0; i < datas.Count; i++)
            {
                // Each configured entry names its prefab before the first '-', e.g. "EF_3_a-2"
                // loads "EF_3_a.prefab"; each effect stays hidden until AllCompleted places it.
                GetHero(datas[i].Split('-')[0], true, (GameObject obj) =>
                {
                    HeroEff_Current.Add(obj);
                    obj.SetActive(false);
                });
            }
        }
        else
        {
            // Heroes with no entry in EffectsDataCtrl use the single prefab "EF_<id>_show.prefab".
            string prefabName = String.Format("EF_{0}_show.prefab", HeroId);
            GetHero(prefabName, true, (GameObject obj) =>
                {
                    HeroEff_Current.Add(obj);
                    obj.SetActive(false);
                });
        }
    }

    public void DissolveHero(GameObject HeroObj)
    {
        // Applies the same dissolve setup as HeroSwitch to any model, keeping the original
        // materials in MoreHero.
        SkinnedMeshRenderer[] mesh = HeroObj.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < mesh.Length; i++)
        {
            MoreHero.Add(mesh[i], mesh[i].material);
            Texture _tex = mesh[i].material.GetTexture("_MainTex");
            _dissolveMat.SetTexture("_MainTex", _tex);
            mesh[i].material = _dissolveMat;
            _dissolveMat.SetFloat("_DissolveValue", 1);
        }
        _DissTween = _dissolveMat.DOFloat(0, "_DissolveValue", dissolvedSpeed);
        isDissolveing = true;
        _DissTween.OnComplete(() =>
        {

        });
    }

    public string GetHeroID(string HeroId)
    {
        // Returns "<id>_show.prefab" when the id is listed in HeroHave, e.g. "10023_show.prefab";
        // otherwise it returns "10000_show.prefab".
        string HeroStr = "10000";
        for (int i = 0; i < HeroHave.Count; i++)
        {
            if (string.Equals(HeroId, HeroHave[i]))
            {
                HeroStr = HeroHave[i];
            }
        }
        HeroStr += "_show.prefab";
        return HeroStr;
    }

    public static void PlayAnimationChip(int obj, string chipName)
    {
        // Lets Lua pass an object index instead of a GameObject.
        var AnimationObj = Singleton<ObjectIndexManager>.Instance.GetGameObjectByIndex(obj);
        PlayAnimationChip(AnimationObj, chipName);
    }

    public static void PlayAnimationChip(GameObject obj, string chipName)
    {
        //动画设置
        Animator _HeroAnimator = obj.GetComponentInChildren<Animator>();
        if (_HeroAnimator != null)
        {
            AnimationClip[] anim = _HeroAnimator.runtimeAnimatorController.animationClips;
            for (int i = 0; i < anim.Length; i++)
            {
                // The clip name is matched case-insensitively, and a match plays on layer 0 from
                // its start.
                if (string.Equals(anim[i].name.ToLower(), chipName.ToLower()))
                {
                    _HeroAnimator.Play(anim[i].name, 0, 0f);
                }

            }
        }
    }

    bool isMoreEff(string heroId)
    {
        // Decides whether loadEffects reads the effect list from EffectsDataCtrl or uses the
        // single default effect prefab.
        return EffectsDataCtrl.EffectsData.ContainsKey(heroId);
    }

}
