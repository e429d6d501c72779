// The start: in Unity the game's scenes start it; scenes are not written, so this program sets the
// settings, builds each scene's objects and components that the code expects to find, and runs the
// stand-in player (stubs/Unity) from the first scene. Typed commands come from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Program
{
    static readonly Dictionary<string, string> options = new Dictionary<string, string>
    {
        { "server", "127.0.0.1:30001" },
        { "platform", "http://127.0.0.1:30000/ClientInterfaceServlet" },
        { "patch-host", "127.0.0.1:30000" },
        { "data", null },
        { "scene", "Update" },
        { "speed", "1" },
    };

    public static int Main(string[] args)
    {
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            string name = args[i].TrimStart('-');
            if (!options.ContainsKey(name))
            {
                Console.Error.WriteLine("unknown option " + args[i] + "; options: --" + string.Join(" --", options.Keys));
                return 2;
            }
            options[name] = args[i + 1];
        }
        StandInPlayer.ProjectRoot = FindRoot();
        StandInPlayer.PersistentDataPath = Path.GetFullPath(options["data"] ?? Path.Combine(StandInPlayer.ProjectRoot, ".persistent"));
        Directory.CreateDirectory(StandInPlayer.PersistentDataPath);
        StandInPlayer.PluginFolder = Path.Combine(AppContext.BaseDirectory, "Plugins");
        StandInPlayer.Speed = double.Parse(options["speed"], System.Globalization.CultureInfo.InvariantCulture);

        string[] server = options["server"].Split(':');
        Config.gameIp = server[0];
        Config.gamePort = int.Parse(server[1]);
        Config.PlatformUrl = options["platform"];
        Config.PayUrl = new Uri(new Uri(options["platform"]), "notify_yijie").ToString();
        // DownLoadManager's patch host is fixed in its code; the WWW stand-in sends it here, over the
        // server stand-in's plain HTTP.
        StandInPlayer.HostMap["downloads.example"] = options["patch-host"];

        StandInPlayer.RegisterScene("Update", BuildUpdate);
        StandInPlayer.RegisterScene("Login", BuildLogin);
        StandInPlayer.RegisterScene("LoginSDK", BuildLoginSDK);
        StandInPlayer.RegisterScene("Game", BuildGame);
        return StandInPlayer.Run(options["scene"], Console.In, Console.Out);
    }

    static string FindRoot()
    {
        foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
        {
            for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
            {
                if (File.Exists(Path.Combine(dir.FullName, "Game.csproj")))
                {
                    return dir.FullName;
                }
            }
        }
        throw new DirectoryNotFoundException("no checkout (Game.csproj) above " + Directory.GetCurrentDirectory());
    }

    static GameObject Child(GameObject parent, string name, bool active = true)
    {
        GameObject go = StandInPlayer.Placeholder(name, parent == null ? null : parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>Every scene has the NGUI root that TipsManager and UIManager look up.</summary>
    static GameObject UIRootObject()
    {
        GameObject root = Child(null, "UI Root");
        root.AddComponent<UIRoot>();
        root.AddComponent<UICamera>();
        return root;
    }

    /// <summary>The first scene: the patch check.</summary>
    static void BuildUpdate()
    {
        GameObject root = UIRootObject();
        GameObject bar = Child(root, "ProgressBar", false);
        GameObject confirm = Child(root, "confrim", false);
        GameObject go = Child(null, "DownLoadManager");
        DownLoadManager manager = go.AddComponent<DownLoadManager>();
        manager.ProgressBar = bar.GetComponent<UISlider>();
        manager.confrim = confirm;
        go.AddComponent<LoadDLL>();
        go.AddComponent<DLLManager>();
    }

    /// <summary>
    /// The managers that the login scenes hold and that live on through DontDestroyOnLoad; a kept
    /// one is not built twice when a login scene is loaded again.
    /// </summary>
    static void BuildManagers()
    {
        if (GameObject.Find("GameManager") == null)
        {
            GameObject go = Child(null, "GameManager");
            go.AddComponent<GameManager>();
            go.AddComponent<ResourceManager>();
            go.AddComponent<DLLManager>();
            go.AddComponent<SocketCenter>();
            go.AddComponent<UIMessageCenter>();
        }
        if (GameObject.Find("SDKManager") == null)
        {
            GameObject go = Child(null, "SDKManager");
            go.AddComponent<AndroidManager>();
            go.AddComponent<SDKManager>();
        }
        if (GameObject.Find("AudioManager") == null)
        {
            Child(null, "AudioManager").AddComponent<AudioManager>();
        }
        if (GameObject.Find("ModelPool") == null)
        {
            Child(null, "ModelPool").AddComponent<ModelManager>();
        }
        if (GameObject.Find("TipsManager") == null)
        {
            Child(null, "TipsManager").AddComponent<TipsManager>();
        }
    }

    /// <summary>"LoginSDK": the channel SDK's login.</summary>
    static void BuildLoginSDK()
    {
        BuildManagers();
        Child(UIRootObject(), "LoginSDKPanel").AddComponent<LoginSDKPanel>();
    }

    /// <summary>The developer login with a typed account and a server list (first-scene setting "Login").</summary>
    static void BuildLogin()
    {
        BuildManagers();
        GameObject panel = Child(UIRootObject(), "LoginPanel");
        Child(panel, "Input").GetComponent<UIInput>();
        Child(panel, "ServerList").GetComponent<UIPopupList>().value = "local:" + options["server"];
        panel.AddComponent<LoginPanel>();
    }

    /// <summary>"Game": the NGUI root with UIManager, and the battle side of the scene.</summary>
    static void BuildGame()
    {
        UIRootObject().AddComponent<UIManager>();
        Child(null, "ScenceControl").AddComponent<ScenceControl>();
        Child(null, "MonsterPool").AddComponent<MonsterPool>();
        Child(null, "FightManager").AddComponent<FightManager>();
        Child(null, "EffectPlayer").AddComponent<EffectPlayer>();
        Child(null, "SkillFactory").AddComponent<SkillFactory>();
        Child(null, "FSMMessageCenter").AddComponent<FSMMessageCenter>();
        Child(null, "GuideManager").AddComponent<GuideManager>();
    }
}
