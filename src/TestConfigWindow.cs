/*
 * Builds a debug configuration window from a prefab and binds its tab groups to AppEngine config
 * entries. ShowPackWindow instantiates the window and registers every UiTabButton by its
 * GameObject name. It gives each known panel its callback and saved selection, then wires the OK
 * and close buttons. Each tab callback writes one config value and may show or hide other panels;
 * choosing Release hides three panels and forces their selections. Closing rereads the config and
 * destroys the window.
 */
using System;
using System.Collections.Generic;
using SLua;
using UnityEngine;
using UnityEngine.UI;


public class TestConfigWindow : MonoBehaviour {

    private const string Panel_server = "Panel_server";
    private const string Panel_login = "Panel_login";
    private const string Panel_charge = "Panel_charge";
    private const string Panel_serverlist = "Panel_serverlist";
    private const string Panel_guide = "Panel_guide";

    private GameObject m_window;

    /// <summary>
    /// Keyed by GameObject name. SetGroupActive looks panels up here, so a name that was never
    /// registered throws KeyNotFoundException.
    /// </summary>
    private Dictionary<string, UiTabButton> m_toggleGroup = new Dictionary<string, UiTabButton>();

    public void ShowPackWindow(GameObject uiroot, Action cCall, LuaFunction luacall)
    {

        m_window = Instantiate(Resources.Load("Peldavex/Prefabs/TestConfigWindow")) as GameObject;
        // Passing false keeps the prefab's local layout under the UI root instead of its world
        // position.
        m_window.transform.SetParent(uiroot.transform, false);

        // here do toggle group register
        UiTabButton[] toggles = m_window.GetComponentsInChildren<UiTabButton>();
        // All tabs go into the dictionary before any callback is attached, so a callback that
        // reaches another panel through SetGroupActive can find it. Two tabs with the same name
        // make Add throw.
        m_toggleGroup.Clear();
        foreach (var toggle in toggles)
        {
            m_toggleGroup.Add(toggle.name, toggle);
        }
        foreach (var toggle in toggles)
        {
            RegistToggle(toggle);
        }

        // With only cCall, the close button is hidden, and OK saves, calls cCall and closes. With
        // luacall, alone or with cCall, the Lua version replaces okAct and the close button is
        // wired. With neither, OK does nothing.
        Action okAct = null;
        if (cCall != null)
        {
            m_window.transform.Find("Image/btn_close").gameObject.SetActive(false);
            okAct = () =>
            {
                AppEngine.SaveConfig();
                cCall();
                CloseWindow();
            };
        }
        if (luacall != null)
        {
            okAct = () =>
            {
                AppEngine.SaveConfig();
                luacall.call();
                CloseWindow();
            };
            RegistBtnCallback("Image/btn_close", CloseWindow);
        }

        RegistBtnCallback("Image/btn_ok", okAct);


    }




    #region UI_REGIST
    public void RegistBtnCallback(string path, Action act)
    {
        Transform bt1Tran = m_window.transform.Find(path);
        Button bt1 = bt1Tran.gameObject.GetComponent<Button>();
        // Existing listeners are removed, so calling this again replaces the handler instead of
        // stacking it. A null act is checked at click time, so the button stays clickable but does
        // nothing.
        bt1.onClick.RemoveAllListeners();
        bt1.onClick.AddListener(() =>
        {
            if (act != null)
            {
                act();
            }
        });

    }

    #endregion

    #region TOGGLE_FUNC
    /// <summary>
    /// 为UITab类型的toggle组 进行注册
    /// </summary>
    private void RegistToggle(UiTabButton utb)
    {
        // Tabs whose names match none of the five panels get no callback and keep their selection.
        switch (utb.name)
        {
            case Panel_server:
                utb.onValueChanged = ServerToggleCallback;
                utb.SelectedIndex = AppEngine.GetIndex(AppEngine.ConfigIndex.ServerType);
                break;
            case Panel_login:
                utb.onValueChanged = LoginToggleCallback;
                utb.SelectedIndex = AppEngine.GetIndex(AppEngine.ConfigIndex.LoginFlow);
                break;
            case Panel_charge:
                utb.onValueChanged = ChargeToggleCallback;
                utb.SelectedIndex = AppEngine.GetIndex(AppEngine.ConfigIndex.Charge);
                break;
            case Panel_serverlist:
                utb.onValueChanged = ServerListToggleCallback;
                utb.SelectedIndex = AppEngine.GetIndex(AppEngine.ConfigIndex.ServerList);
                break;
            case Panel_guide:
                utb.onValueChanged = GuideToggleCallback;
                utb.SelectedIndex = AppEngine.GetIndex(AppEngine.ConfigIndex.Guide);
                break;
            default:
                break;
        }
    }

    private void ServerToggleCallback(int index)
    {
        // Indexes 0 and 1 pick debug servers and show the other panels. Index 2 picks Release,
        // hides the charge, guide and server list panels, and sets their selections to 0, 1 and 0.
        // In the callbacks below, those map to KEYRECHARGE, NOGUIDE and DOUBLESSERVER. Other
        // indexes change nothing.
        switch (index)
        {
            case 0:
                AppEngine.SaveConfig(AppEngine.ConfigIndex.ServerType, AppEngine.ConfigValue.DebugLocal);
                SetGroupActive(Panel_charge, true);
                SetGroupActive(Panel_guide, true);
                SetGroupActive(Panel_serverlist, true);
                break;
            case 1:
                AppEngine.SaveConfig(AppEngine.ConfigIndex.ServerType, AppEngine.ConfigValue.DebugCloud);
                SetGroupActive(Panel_charge, true);
                SetGroupActive(Panel_guide, true);
                SetGroupActive(Panel_serverlist, true);
                break;
            case 2:
                AppEngine.SaveConfig(AppEngine.ConfigIndex.ServerType, AppEngine.ConfigValue.Release);
                SetGroupActive(Panel_charge, false, 0);
                SetGroupActive(Panel_guide, false , 1);
                SetGroupActive(Panel_serverlist, false, 0);
                break;
        }

    }

    private void LoginToggleCallback(int index)
    {
        // The SDK login shows the server list panel; the other flow hides it without changing its
        // selection.
        switch (index)
        {
            case 0:
                AppEngine.SaveConfig(AppEngine.ConfigIndex.LoginFlow, AppEngine.ConfigValue.UseSDK);
                SetGroupActive(Panel_serverlist, true);
                break;
            case 1:
                AppEngine.SaveConfig(AppEngine.ConfigIndex.LoginFlow, AppEngine.ConfigValue.LoginF);
                SetGroupActive(Panel_serverlist, false);
                break;
        }
    }

    private void ChargeToggleCallback(int index)
    {
        switch (index)
        {
            case 0:
                AppEngine.SaveConfig(AppEngine.ConfigIndex.Charge, AppEngine.ConfigValue.KEYRECHARGE);
                break;
            case 1:
                AppEngine.SaveConfig(AppEngine.ConfigIndex.Charge, AppEngine.ConfigValue.RECHARGE);
                break;

        }
    }

    private void ServerListToggleCallback(int index)
    {
        switch (index)
        {
            case 0:
                AppEngine.SaveConfig(AppEngine.ConfigIndex.ServerList, AppEngine.ConfigValue.DOUBLESSERVER);
                break;
            case 1:
                AppEngine.SaveConfig(AppEngine.ConfigIndex.ServerList, AppEngine.ConfigValue.SINGLESERVER);
                break;
        }

    }

    private void GuideToggleCallback(int index)
    {
        switch (index)
        {
            case 0:
                AppEngine.SaveConfig(AppEngine.ConfigIndex.Guide, AppEngine.ConfigValue.GUIDE);
                break;
            case 1:
                AppEngine.SaveConfig(AppEngine.ConfigIndex.Guide, AppEngine.ConfigValue.NOGUIDE);
                break;
        }
    }



    private void SetGroupActive(string panel, bool active, int defaulIndex = -1)
    {
        // A value of -1 keeps the current selection. Any other value is applied before the panel
        // is shown or hidden.
        if (defaulIndex != -1)
            m_toggleGroup[panel].SelectedIndex = defaulIndex;
        m_toggleGroup[panel].gameObject.SetActive(active);
    }
    #endregion


    private void CloseWindow()
    {
        // Runs on every close, both after OK has saved and from the close button.
        AppEngine.ReadConfig();
        Destroy(m_window);
        m_window = null;
    }
}
