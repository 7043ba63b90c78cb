/*
 * Starts the game on fresh and on reused save data. It checks the menu's opening values, the
 * starter gun, the locked chapters, and the requests passed to AndroidJavaObject. The second start
 * shows that stored gold, experience and guns carry over rather than being reset.
 */
using UnityEngine;
using Xunit;
using static GameBoot;

public class LaunchTests
{
    [Fact]
    public void FirstStartGivesTheGunAndShowsTheMenu()
    {
        Start(NewData());
        MainPanel main = Panel<MainPanel>(PanelType.MainPanel);
        Assert.NotNull(main);
        Assert.NotNull(Panel<SaberPanel>(PanelType.SaberPanel));
        Assert.Equal("1", main.gradeTxt.text);
        Assert.Equal("0/100", Text(main.gradeFill, "Txt"));
        Assert.Equal("20/20", main.snhTxt.text);
        Assert.Equal("0", main.goldTxt.text);
        Assert.Equal("1001", PrefsTool.GetUserGunIDs());
        Assert.Equal(1001, PrefsTool.GetDressGunID());
        Assert.Equal(0, PrefsTool.GetPassStageCount());
        // Only indices 1 to 4 are checked, because chapter one is open from the start.
        for (int i = 1; i < 5; i++) Assert.True(main.stageBtns[i].transform.Find("LockBack").gameObject.activeSelf);
        Assert.Equal(main.pageBtns[0].transform, PageNow.Instance.transform.parent);
        // 1132 is the strip position of the first chapter.
        Assert.Equal(1132, main.contentTran.localPosition.x, 1);
        Assert.Equal(1, Handheld.Vibrations);
        Assert.Contains(AndroidJavaObject.Requests, r => r.Contains("\"FucID\":6"));
        Assert.DoesNotContain(AndroidJavaObject.Requests, r => r.Contains("\"FucID\":3"));
        Engine.Run(3);
        // The request with FucID 3 only goes out after about three seconds.
        Assert.Contains(AndroidJavaObject.Requests, r => r.Contains("\"FucID\":3") && r.Contains("\"Code\":\"false\""));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SecondStartKeepsWhatThePlayerHas()
    {
        string data = NewData();
        Start(data);
        PrefsTool.SetUserGold(77);
        PrefsTool.SetUserExp(250);
        Start(data);
        MainPanel main = Panel<MainPanel>(PanelType.MainPanel);
        Assert.Equal("77", main.goldTxt.text);
        Assert.Equal("2", main.gradeTxt.text);
        // 250 experience gives grade 2: grade 1 takes 100, which leaves 150 of the 200 that grade
        // 2 needs.
        Assert.Equal("150/200", Text(main.gradeFill, "Txt"));
        Assert.Equal("1001", PrefsTool.GetUserGunIDs());
        Assert.Empty(Engine.Exceptions);
    }
}
