using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game on the engine stand-in as the host does, on saved data of the test's own.
/// </summary>
public static class GameBoot
{
    static GameBoot()
    {
        Engine.Quiet = true;
        Engine.Scenes = Enum.GetNames(typeof(SceneType)).Select(n => "Scenes/" + n).ToList();
    }

    public static string NewData() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "sniper-" + Guid.NewGuid())).FullName;

    /// <summary>A fresh start of the program on that data, about 4 s to the main menu; <paramref name="before"/> saves progress from an earlier run first.</summary>
    public static void Start(string data, Action before = null, bool guides = false)
    {
        if (before != null)
        {
            Start(data, null, guides);
            before();
        }
        Engine.DataPath = data;
        Engine.Reset();
        typeof(ClassInstanceBase<MediaTool>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        if (!guides)
        {
            PrefsTool.SetPanelFirst(PanelType.MainPanel, "0_0");
            PrefsTool.SetPanelFirst(PanelType.BattlePanel, "0_0");
            for (int map = 1; map <= 5; map++)
            {
                PrefsTool.SetPanelFirst(PanelType.StagePanel, map + "_1");
                PrefsTool.SetPanelFirst(PanelType.StagePanel, map + "_9");
            }
        }
        new GameObject("GameFacade").AddComponent<GameFacade>();
        Engine.Run(4);
    }

    public static T Panel<T>(PanelType type) where T : BasePanel => GameFacade.Instance.uiMng.GetPanel<T>(type);

    /// <summary>A tap: only an active, enabled button answers.</summary>
    public static void Click(Button button)
    {
        Assert.True(button.isActiveAndEnabled, "the button can't be tapped");
        button.onClick.Invoke();
    }

    /// <summary>The live components of that type in the scene.</summary>
    public static List<T> All<T>() => Engine.Roots.SelectMany(r => r.GetComponentsInChildren<T>()).ToList();

    public static string Text(Component c, string path) => c.transform.Find(path).GetComponent<Text>().text;

    /// <summary>The messages MessageTool shows now under the Canvas.</summary>
    public static List<string> Messages() =>
        GameObject.Find("Canvas").transform.Cast<Transform>().Where(t => t.name == "Message").Select(t => t.GetComponent<Text>().text).ToList();

    /// <summary>From the main menu into the stage's map, its goal accepted.</summary>
    public static void PlayStage(int chapter, string stageID)
    {
        Click(Panel<MainPanel>(PanelType.MainPanel).stageBtns[chapter - 1]);
        Engine.Run(0.5f);
        StagePanel stagePanel = Panel<StagePanel>(PanelType.StagePanel);
        stagePanel.StageBtnClick(stagePanel.transform.Find("AllMap/ScrollViewMap00" + chapter + "/Viewport/Content/Stage0" + stageID.Split('-')[1]), stageID);
        Click(stagePanel.playBtn);
        Engine.Run(5);
        Click(Panel<TargetPanel>(PanelType.TargetPanel).acceptBtn);
        Engine.Run(1.5f);
    }

    /// <summary>The battle panel's fire button, as the host taps it.</summary>
    public static PressCheck FireButton() => GameObject.Find("Canvas/BattlePanel(Clone)/FireBtn").GetComponent<PressCheck>();

    /// <summary>Holds the fire button until the scope is up, then lets go.</summary>
    public static void Fire()
    {
        PressCheck fire = FireButton();
        fire.OnPointerDown();
        Engine.Run(1.5f);
        fire.OnPointerUp();
        Engine.Frame();
    }
}
