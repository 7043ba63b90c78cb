/*
 * Checks the score ranking kept by the ranking system and shown as rows on the ranking panel. It
 * also checks the panel's check button, whose thirty-sixth tap grants gold, stage progress and a
 * list of guns.
 */
using UnityEngine;
using Xunit;
using static GameBoot;

public class RankingTests
{
    [Fact]
    public void ScoresListHighestFirstAndABetterNinthPushesOutTheLowest()
    {
        Start(NewData());
        RankingSystem ranking = GameFacade.Instance.sysMng.rankingSystem;
        // Eight scores fill the list, and adding 25 pushes out the lowest, 5, so eight remain in
        // descending order.
        foreach (int score in new[] { 30, 10, 50, 20, 40, 60, 5, 70 }) ranking.AddQueueScore(score);
        ranking.AddQueueScore(25);
        // Value[1] of each entry holds the score as text.
        Assert.Equal(new[] { "70", "60", "50", "40", "30", "25", "20", "10" }, ranking.GetSortOverScore().Select(r => r.Value[1]));
        ranking.AddQueueScore(1);
        Assert.DoesNotContain("1", ranking.GetSortOverScore().Select(r => r.Value[1]));

        Click(Panel<MainPanel>(PanelType.MainPanel).rankingBtn);
        RankingPanel panel = Panel<RankingPanel>(PanelType.RankingPanel);
        Click(panel.exitBtn);
        // Reopening the panel after exit must not add rows, so there are still eight.
        Click(Panel<MainPanel>(PanelType.MainPanel).rankingBtn);
        Engine.Frame();
        Transform[] rows = panel.transform.Find("ScrollView/Viewport/Content").Cast<Transform>().ToArray();
        Assert.Equal(8, rows.Length);
        Assert.Equal("得分:70", Text(rows[0], "ScoreTxt"));
        Assert.Equal("得分:10", Text(rows[7], "ScoreTxt"));
        // Rank 2 shows an image and no number box, while rank 4 shows its number inside RankBack.
        Assert.True(rows[1].Find("Rank/RankImg2").gameObject.activeSelf);
        Assert.False(rows[1].Find("Rank/RankBack").gameObject.activeSelf);
        Assert.True(rows[3].Find("Rank/RankBack").gameObject.activeSelf);
        Assert.Equal("4", Text(rows[3], "Rank/RankBack/RankTxt"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheThirtySixthTapGrantsOnce()
    {
        Start(NewData());
        Click(Panel<MainPanel>(PanelType.MainPanel).rankingBtn);
        RankingPanel panel = Panel<RankingPanel>(PanelType.RankingPanel);
        for (int i = 0; i < 35; i++) Click(panel.checkBtn);
        Assert.Equal(0, PrefsTool.GetUserGold());
        Click(panel.checkBtn);
        Assert.Equal(99999999, PrefsTool.GetUserGold());
        Assert.Equal(45, PrefsTool.GetPassStageCount());
        Assert.Equal("1001|1001|1002|2001|2002|2003|3001|3002|3003", PrefsTool.GetUserGunIDs());
        // After the grant, further taps leave gold unchanged, so the grant happens only once.
        PrefsTool.SetUserGold(5);
        Click(panel.checkBtn);
        Assert.Equal(5, PrefsTool.GetUserGold());
        Engine.Run(2);
        Assert.Contains("作弊成功！！！", Messages());
    }
}
