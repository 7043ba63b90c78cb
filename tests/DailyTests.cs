/*
 * Tests the daily challenge opened from the main menu. The pick is one of stages 0-1 to 0-4, saved
 * with the date it was made. Reopening on the same day gives the same stage, while a stale date
 * makes it pick and save again. Starting spends two stamina, loads a map and node drawn from the
 * stage's NodeIDs, and plays in a mode that depends on the pick. Too little stamina refuses with a
 * message, or offers the advert when unmasked.
 */
using UnityEngine;
using Xunit;
using static GameBoot;

public class DailyTests
{
    static DailyPanel OpenDaily()
    {
        Click(Panel<MainPanel>(PanelType.MainPanel).dailyBtn);
        return Panel<DailyPanel>(PanelType.DailyPanel);
    }

    [Fact]
    public void TheDayKeepsItsPickAndANewDayPicksAgain()
    {
        Start(NewData());
        DailyPanel daily = OpenDaily();
        string pick = MediaTool.Instance.StageID;
        // The pick is one of 0-1 to 0-4, and its description fills the panel.
        Assert.Matches("^0-[1-4]$", pick);
        Assert.Equal(GameFacade.Instance.dataMng.stageData.GetStageConfig(pick).Dec, daily.showMsgTxt.text);
        for (int i = 0; i < 5; i++)
        {
            Click(daily.exitBtn);
            OpenDaily();
            Assert.Equal(pick, MediaTool.Instance.StageID);
        }
        // Dating the pick yesterday makes the next opening pick again, store today's date and keep
        // StageID equal to "0-" plus the saved index.
        PrefsTool.SetDailyIndexTime(System.DateTime.Now.Date.AddDays(-1).ToString());
        Click(daily.exitBtn);
        OpenDaily();
        Assert.Equal(System.DateTime.Now.Date.ToString(), PrefsTool.GetDailyIndexTime());
        Assert.Equal(MediaTool.Instance.StageID, "0-" + PrefsTool.GetDailyIndex());
    }

    /// <summary>
    /// Index 1 plays in Daily mode and index 3 in Brush mode, each saved with today's date so the
    /// pick is kept.
    /// </summary>
    [Theory]
    [InlineData(1, GameType.Daily)]
    [InlineData(3, GameType.Brush)]
    public void StartSpendsStaminaAndPlaysThePickInItsMode(int index, GameType mode)
    {
        Start(NewData(), () =>
        {
            PrefsTool.SetDailyIndex(index);
            PrefsTool.SetDailyIndexTime(System.DateTime.Now.Date.ToString());
        });
        DailyPanel daily = OpenDaily();
        Assert.Equal("0-" + index, MediaTool.Instance.StageID);
        Click(daily.newBrushBtn);
        // Starting spends 2 stamina, taking it from 20 to 18.
        Assert.Equal("18/20", Panel<MainPanel>(PanelType.MainPanel).snhTxt.text);
        Assert.Equal(18, PrefsTool.GetUserSNH());
        Engine.Run(5);
        // MapAndNodeID is map-node. For "2-7" the scene must be Map002, and "7" must be among the
        // '-' separated IDs in the second '|' section of the stage's NodeIDs.
        string[] mapAndNode = MediaTool.Instance.MapAndNodeID.Split('-');
        Assert.Equal("Map00" + mapAndNode[0], GameFacade.Instance.scenesMng.sceneType.ToString());
        string nodeIDs = GameFacade.Instance.dataMng.stageData.GetStageConfig("0-" + index).NodeIDs;
        Assert.Contains(mapAndNode[1], nodeIDs.Split('|')[int.Parse(mapAndNode[0]) - 1].Split('-'));
        Assert.Equal(mode, GameFacade.Instance.sysMng.battleSystem.gameType);
        int enemies = All<IEnemy>().Count;
        // At least 3 enemies and at most one per round in the clip, and RoleCount counts every one
        // of them.
        Assert.InRange(enemies, 3, Player.Instance.configAttr.clip);
        Assert.Equal(enemies, GameFacade.Instance.sysMng.battleSystem.RoleCount);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TooLittleStaminaRefusesAndOffersTheAdvertWhenUnmasked()
    {
        Start(NewData());
        PrefsTool.SetUserSNH(1);
        DailyPanel daily = OpenDaily();
        Click(daily.newBrushBtn);
        Engine.Run(0.5f);
        Assert.Contains("体力不足", Messages());
        Assert.Equal(1, PrefsTool.GetUserSNH());
        Assert.Same(daily, Panel<DailyPanel>(PanelType.DailyPanel));
        Assert.Null(Panel<AddPanel>(PanelType.AddPanel));
        // Once unmasked, the same tap opens the add panel instead, and the scene stays Main.
        MediaTool.Instance.IsSDKMask = false;
        Click(daily.newBrushBtn);
        Assert.NotNull(Panel<AddPanel>(PanelType.AddPanel));
        Engine.Run(5);
        Assert.Equal(SceneType.Main, GameFacade.Instance.scenesMng.sceneType);
    }
}
