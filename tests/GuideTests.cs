/*
 * Drives the first-run tutorial through GameBoot's helpers. Each test starts the game with guides
 * on, clicks the guide's next button step by step, and checks the speech box, text, highlight and
 * button locks of the current step. The guide is looked up again on every access, so the lookups
 * return null once it closes. A restart on the same data checks that a finished guide stays
 * closed.
 */
using UnityEngine;
using Xunit;
using static GameBoot;

public class GuideTests
{
    static GuidePanel Guide => Panel<GuidePanel>(PanelType.GuidePanel);

    /// <summary>
    /// Builds the path to one speech box's text; for example, DirType.Right gives
    /// "Root/RightBack/SpeakTxt".
    /// </summary>
    static string Line(DirType dir) => Text(Guide, "Root/" + dir + "Back/SpeakTxt");

    [Fact]
    public void TheMainGuideStepsToItsEndOnceOnly()
    {
        string data = NewData();
        Start(data, guides: true);
        MainPanel main = Panel<MainPanel>(PanelType.MainPanel);
        Assert.Equal("欢迎来到狙击训练营，我是你的教官！", Line(DirType.Middle));
        // Six clicks advance from step 2 to step 8, the step that points at the equip button.
        for (int step = 2; step <= 7; step++) Click(Guide.nextBtn);
        Assert.True(Guide.transform.Find("Root/RightBack").gameObject.activeSelf);
        Assert.False(Guide.transform.Find("Root/MiddleBack").gameObject.activeSelf);
        Assert.Equal("点击这里进入军械库，升级你的武器。", Line(DirType.Right));
        Assert.False(main.equipBtn.enabled);
        // During that step the equip button is locked and its parent is raised by a UIDepth at
        // order 50; the next click must remove that raise.
        Assert.Equal(50, main.equipBtn.transform.parent.GetComponent<UIDepth>().order);
        Assert.True(Guide.handObj.gameObject.activeSelf);
        Click(Guide.nextBtn);
        Assert.Empty(main.equipBtn.transform.parent.GetComponents<UIDepth>());
        for (int step = 9; step <= 15; step++) Click(Guide.nextBtn);
        // After step 15, the next text only appears once 1.5 seconds have passed.
        Engine.Run(1.5f);
        Assert.Equal("现在点击第一大关，开始你的第一次任务吧！", Line(DirType.Middle));
        Click(Guide.nextBtn);
        Assert.Null(Guide);
        Assert.True(main.equipBtn.enabled && main.stageBtns[1].enabled && main.pageBtns[0].enabled);
        Click(main.equipBtn);
        Assert.NotNull(Panel<EquipPanel>(PanelType.EquipPanel));

        // The restart reuses the same saved data, so the guide's progress carries over.
        Start(data, guides: true);
        Engine.Run(1);
        Assert.Null(Guide);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void StepFifteenGoesOnByTappingChapterOne()
    {
        Start(NewData(), guides: true);
        for (int step = 2; step <= 15; step++) Click(Guide.nextBtn);
        MainPanel main = Panel<MainPanel>(PanelType.MainPanel);
        Assert.False(main.RightBtn.enabled || Guide.nextBtn.gameObject.activeSelf);
        Engine.Run(1.5f);
        Assert.Equal("现在点击第一大关，开始你的第一次任务吧！", Line(DirType.Middle));
        Assert.True(main.RightBtn.enabled && main.stageBtns[1].enabled);
        // Step 15 hides the next button, so tapping chapter one is what moves the guide on.
        Click(main.stageBtns[0]);
        Assert.NotNull(Panel<StagePanel>(PanelType.StagePanel));
        Assert.Null(Guide);

        Engine.Run(0.5f);
        Assert.Equal("这里是学校，第1大关的第一关。", Line(DirType.Left));
        Click(Guide.nextBtn);
        Click(Guide.nextBtn);
        Engine.Frame();
        Transform play = Panel<StagePanel>(PanelType.StagePanel).playBtn.transform;
        // The stage-panel guide lifts the play button with a Canvas at sorting order 50 and
        // removes it when the guide closes.
        Assert.Equal(50, play.parent.GetComponents<Canvas>().Single().sortingOrder);
        Click(Guide.nextBtn);
        Assert.Null(Guide);
        Assert.Empty(play.parent.GetComponents<Canvas>());
        Click(Panel<StagePanel>(PanelType.StagePanel).playBtn);
        Engine.Run(5);
        Assert.Equal("按住开火按钮开始瞄准，松开即可射击。", Line(DirType.Middle));
        for (int step = 2; step <= 6; step++) Click(Guide.nextBtn);
        Click(Panel<TargetPanel>(PanelType.TargetPanel).acceptBtn);
        // Accepting the target panel after the battle guide must leave the time scale at 1.
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(Engine.Exceptions);
    }
}
