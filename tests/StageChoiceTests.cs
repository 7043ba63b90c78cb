/*
 * Covers choosing chapters and stages from the main menu. It opens a chapter's stage panel, checks
 * the stamina charge and scene load on play, and checks the refusal when stamina is short. It also
 * drags and steps the chapter strip and reads the stars drawn from saved scores. Stage panel parts
 * are reached by transform path after a tap on a main-panel chapter button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static GameBoot;

public class StageChoiceTests
{
    /// <summary>
    /// Builds a stage's path; for example, map 2 and stage 1 give
    /// "AllMap/ScrollViewMap002/Viewport/Content/Stage01". Only single-digit maps and stages fit
    /// this pattern.
    /// </summary>
    static Transform StageTran(StagePanel panel, int map, int stage) =>
        panel.transform.Find("AllMap/ScrollViewMap00" + map + "/Viewport/Content/Stage0" + stage);

    [Fact]
    public void OpenChapterTwoAndPlayItsNextStage()
    {
        // Ten passed stages cover chapter one's nine stages plus 2-1, so chapter two opens on 2-2.
        Start(NewData(), () => PrefsTool.SetPassStageCount(10));
        Click(Panel<MainPanel>(PanelType.MainPanel).stageBtns[1]);
        Engine.Run(0.5f);
        StagePanel stage = Panel<StagePanel>(PanelType.StagePanel);
        Assert.Equal("2-2", MediaTool.Instance.StageID);
        Assert.Equal("酒店2-2", stage.stageName.text);
        Assert.Equal("x300", stage.awardGoldTxt.text);
        Assert.Equal("x150", stage.awardExpTxt.text);
        // Only the chosen chapter's scroll view is shown.
        for (int map = 1; map <= 5; map++) Assert.Equal(map == 2, stage.transform.Find("AllMap/ScrollViewMap00" + map).gameObject.activeSelf);
        Assert.Equal("StageOver", StageTran(stage, 2, 1).Find("Icon").GetComponent<Image>().sprite.name);
        Assert.Equal("StageOK", StageTran(stage, 2, 2).Find("Icon").GetComponent<Image>().sprite.name);
        Assert.False(StageTran(stage, 2, 3).GetComponent<Button>().enabled);

        Click(stage.playBtn);
        Assert.False(stage.playBtn.isActiveAndEnabled, "a second tap would start the stage again");
        // The label shows 18 right after the tap, while the stored value stays 20 until about 0.7
        // seconds later.
        Assert.Equal("18/20", stage.snhTxt.text);
        Assert.Equal(20, PrefsTool.GetUserSNH());
        Engine.Run(0.7f);
        Assert.Equal(18, PrefsTool.GetUserSNH());
        Engine.Run(1.6f);
        // At 2.3 seconds into the load, the loading bar sits between 0.45 and 0.6.
        Assert.InRange(Panel<LoadingPanel>(PanelType.LoadingPanel).transform.Find("FillImg/Fill").GetComponent<Image>().fillAmount, 0.45f, 0.6f);
        Engine.Run(2.4f);
        Assert.Equal(SceneType.Map002, GameFacade.Instance.scenesMng.sceneType);
        Assert.NotNull(Panel<BattlePanel>(PanelType.BattlePanel));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TooLittleStaminaLoadsNothing()
    {
        Start(NewData());
        // One stamina is below the two that a stage costs.
        PrefsTool.SetUserSNH(1);
        Click(Panel<MainPanel>(PanelType.MainPanel).stageBtns[0]);
        Engine.Run(0.5f);
        Click(Panel<StagePanel>(PanelType.StagePanel).playBtn);
        Engine.Run(0.5f);
        Assert.Contains("体力不足", Messages());
        Engine.Run(5);
        Assert.Equal(SceneType.Main, GameFacade.Instance.scenesMng.sceneType);
        Assert.Equal(1, PrefsTool.GetUserSNH());
    }

    [Fact]
    public void TheChapterStripMovesAndHoldsAtItsEnds()
    {
        Start(NewData());
        MainPanel main = Panel<MainPanel>(PanelType.MainPanel);
        Click(main.LeftBtn);
        Engine.Run(1);
        // Pressing Left on the first chapter holds the strip at 1132, and six Right taps stop at
        // the last chapter, -1132, four steps of 566 away.
        Assert.Equal(1132, main.contentTran.localPosition.x, 1);
        for (int i = 0; i < 6; i++) Click(main.RightBtn);
        Engine.Run(1);
        Assert.Equal(-1132, main.contentTran.localPosition.x, 1);
        Assert.Equal(main.pageBtns[4].transform, PageNow.Instance.transform.parent);
        Assert.Equal(Vector3.one, main.stageBtns[4].transform.localScale);
        // The centred chapter button is full size, and the far ones shrink to 0.6 on y.
        Assert.Equal(0.6f, main.stageBtns[0].transform.localScale.y, 3);

        Click(main.pageBtns[2]);
        // From page 2, at position 0, a 60-pixel drag to the right moves the strip one chapter
        // back, to 566.
        Engine.PostEvent(new UnityEngine.Event { type = UnityEngine.EventType.MouseDown, mousePosition = new Vector2(900, 500) });
        Engine.PostEvent(new UnityEngine.Event { type = UnityEngine.EventType.MouseDrag, mousePosition = new Vector2(960, 500) });
        main.OnEndDrag(new PointerEventData());
        Engine.Run(1);
        Assert.Equal(566, main.contentTran.localPosition.x, 1);
        StageBtn stageBtn = main.stageBtns[1].GetComponent<StageBtn>();
        Engine.Frame();
        // From 566, a 100-pixel drag to the left that starts on a stage button moves the strip on
        // to 0, and a following 5-pixel drag leaves it at 0.
        foreach (float x in new[] { 860f, 955f })
        {
            Engine.PostEvent(new UnityEngine.Event { type = UnityEngine.EventType.MouseDown, mousePosition = new Vector2(960, 500) });
            Engine.PostEvent(new UnityEngine.Event { type = UnityEngine.EventType.MouseDrag, mousePosition = new Vector2(x, 500) });
            stageBtn.OnEndDrag(new PointerEventData());
            Engine.Run(1);
            Assert.Equal(0, main.contentTran.localPosition.x, 1);
        }

        // Chapter two is still locked on a fresh save, so tapping it shows a message and opens no
        // stage panel.
        Click(main.stageBtns[1]);
        Engine.Run(0.5f);
        Assert.Contains("通过第1大关后,解锁", Messages());
        Assert.Null(Panel<StagePanel>(PanelType.StagePanel));
    }

    [Fact]
    public void SavedScoresGiveOneToThreeStars()
    {
        Start(NewData(), () =>
        {
            PrefsTool.SetPassStageCount(4);
            PrefsTool.SetStageFill("1-1", 5);
            PrefsTool.SetStageFill("1-2", 12);
            PrefsTool.SetStageFill("1-3", 20);
            PrefsTool.SetStageFill("1-4", 12);
        });
        Click(Panel<MainPanel>(PanelType.MainPanel).stageBtns[0]);
        Engine.Run(0.5f);
        StagePanel stage = Panel<StagePanel>(PanelType.StagePanel);
        // Counts how many of a stage's three star images show the Yellow sprite; a missing sprite
        // counts as not yellow.
        int Yellow(int s) => Enumerable.Range(1, 3).Count(i => StageTran(stage, 1, s).Find("Star/Star0" + i).GetComponent<Image>().sprite?.name == "Yellow");
        // Saved scores of 5, 12 and 20 give one, two and three stars.
        Assert.Equal(new[] { 1, 2, 3, 0 }, new[] { Yellow(1), Yellow(2), Yellow(3), Yellow(4) });

        Click(StageTran(stage, 1, 3).GetComponent<Button>());
        Assert.Equal("x50", stage.awardGoldTxt.text);
        Click(stage.exitBtn);
        Assert.Null(Panel<StagePanel>(PanelType.StagePanel));
        // The chapter's progress label reads the number of passed stages out of nine.
        Assert.Equal("4-9", Text(Panel<MainPanel>(PanelType.MainPanel).stageBtns[0], "Process"));
    }
}
