using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the Unity player's part: reads the settings, holds the table of what each scene's root objects carry,
/// loads the first scene (the launcher) and runs frames.
/// Options: --frames N (stop after N frames), --editor (run as the editor does: resources from Assets/AbRes),
/// --res URL (another resource server), --persistent DIR (another download folder), --test-fight (start in the
/// test-fight scene).
/// </summary>
public static class Program
{
    static readonly Dictionary<string, string> s_settings = new Dictionary<string, string>();
    static GameServer s_gameServer;

    public static int Main(string[] args)
    {
        string dir = typeof(Program).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "PlayerDir").Value;
        foreach (string line in File.ReadAllLines(Path.Combine(dir, "player.settings")))
        {
            int eq = line.IndexOf('=');
            if (eq > 0 && !line.StartsWith("#")) s_settings[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
        }
        int frames = -1;
        bool testFight = false;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--frames": frames = int.Parse(args[++i]); break;
                case "--editor": Application.platform = RuntimePlatform.LinuxEditor; break;
                case "--test-fight": testFight = true; break;
                case "--res": s_settings["ResourceUrl"] = args[++i]; break;
                case "--persistent": s_settings["PersistentDataPath"] = args[++i]; break;
                default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
            }
        }
        Application.dataPath = Path.GetFullPath(Path.Combine(dir, s_settings["DataPath"]));
        Application.persistentDataPath = Path.GetFullPath(Path.Combine(dir, s_settings["PersistentDataPath"]));
        AppEngine.Domain = s_settings["Domain"];
        string res = s_settings["ResourceUrl"];
        string resourceUrl = res.Contains("://") ? res : "file://" + Path.GetFullPath(Path.Combine(dir, res));

        SceneManager.AddScene("Launcher", () => Launcher(resourceUrl, false));
        // The test-fight scene starts the game with its own launcher, in test-fight mode, beside the fight.
        SceneManager.AddScene("TestFight", () =>
        {
            Launcher(resourceUrl, true);
            FightScene.TestFight();
        });
        Scenes.Add();
        // The game server's stand-in (stubs/GameServer) on this machine, at the port the Lua scripts connect to: started
        // once; where another program's stand-in already listens there, that one serves.
        string gameServerPort;
        if (s_gameServer == null && s_settings.TryGetValue("GameServerPort", out gameServerPort))
        {
            try { s_gameServer = new GameServer(int.Parse(gameServerPort)); }
            catch (System.Net.Sockets.SocketException e) { Console.WriteLine("[Player] game server port " + gameServerPort + ": " + e.Message); }
        }
        SceneManager.LoadScene(testFight ? "TestFight" : "Launcher");

        HashSet<UnityEngine.UI.Button> tapped = new HashSet<UnityEngine.UI.Button>();
        string[] taps = s_settings["Tap"].Split(',', StringSplitOptions.RemoveEmptyEntries);
        HashSet<(string, Rect)> guiTapped = new HashSet<(string, Rect)>();
        bool lifting = false;
        for (int frame = 0; frames < 0 || frame < frames; frame++)
        {
            EngineLoop.Frame();
            foreach (UnityEngine.UI.Button button in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Button>())
            {
                if (Array.IndexOf(taps, button.name) < 0 || !tapped.Add(button)) continue;
                Console.WriteLine("[Player] tap " + button.name);
                button.onClick.Invoke();
            }
            // An immediate-mode button is tapped by its text: the finger goes up inside it for one frame.
            if (lifting) Input.SetTouches();
            lifting = false;
            foreach (string tap in taps)
            {
                int i = GUI.shownButtons.FindIndex(b => b.text == tap && !guiTapped.Contains(b));
                if (i < 0) continue;
                Rect r = GUI.shownButtons[i].position;
                guiTapped.Add(GUI.shownButtons[i]);
                Console.WriteLine("[Player] tap " + tap);
                Input.SetTouches(new Touch { phase = TouchPhase.Ended, position = new Vector2(r.x + r.width / 2, Screen.height - r.y - r.height / 2) });
                lifting = true;
                break;
            }
        }

        Console.WriteLine("[Player] screen after " + Time.frameCount + " frames:");
        foreach (UnityEngine.UI.Text text in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>())
            if (!string.IsNullOrEmpty(text.text)) Console.WriteLine("  " + text.name + ": " + text.text.Replace("\n", " | "));
        return 0;
    }

    /// <summary>
    /// The launcher object with the inspector values a scene gives it, and the debug log object the data-table reader
    /// writes its failures to (its buttons start the test fight).
    /// </summary>
    static void Launcher(string resourceUrl, bool testFight)
    {
        GameObject go = new GameObject("Launcher");
        go.SetActive(false);
        Launcher launcher = go.AddComponent<Launcher>();
        launcher.ResoureUrl = resourceUrl;
        launcher.m_isTestFight = testFight;
        go.SetActive(true);
        new GameObject("loger").AddComponent<loger>();
        Scenes.Audio();
    }
}
