/*
 * Checks the stamina timer. Spending stamina starts a tick that adds two every two minutes until
 * the total reaches twenty, and the countdown shows on both the main and equip panels. On start, a
 * new day refills stamina and time spent away is credited.
 */
using UnityEngine;
using Xunit;
using static GameBoot;

public class StaminaTests
{
    static SNHSystem Stamina => GameFacade.Instance.sysMng.sNHSystem;

    [Fact]
    public void SpendingStartsATickThatGivesTwoAndStopsAtTwenty()
    {
        Start(NewData());
        PlayStage(1, "1-1");
        Assert.Equal(18, PrefsTool.GetUserSNH());
        Assert.True(Stamina.IsUpdating);
        Click(Panel<BattlePanel>(PanelType.BattlePanel).pauseBtn);
        Click(Panel<PausePanel>(PanelType.PausePanel).exitBtn);
        Engine.Run(4);
        MainPanel main = Panel<MainPanel>(PanelType.MainPanel);
        Assert.True(main.timeTxt.gameObject.activeSelf);
        // Four seconds into a two-minute tick, the label reads between 01:00 and 01:59 ahead of
        // the +2.
        Assert.Matches("^01:[0-5][0-9]后 \\+2$", main.timeTxt.text);
        Click(main.equipBtn);
        Engine.Frame();
        Assert.Equal(main.timeTxt.text, Panel<EquipPanel>(PanelType.EquipPanel).timeTxt.text);
        Click(Panel<EquipPanel>(PanelType.EquipPanel).exitBtn);

        // 120 seconds add one tick of 2, taking 18 back to 20; the timer then stops and
        // HUnitSecond no longer changes.
        Engine.Run(120);
        Assert.Equal(20, PrefsTool.GetUserSNH());
        Assert.Equal("20/20", main.snhTxt.text);
        Assert.False(Stamina.IsUpdating);
        Assert.False(main.timeTxt.gameObject.activeSelf);
        int left = Stamina.HUnitSecond;
        Engine.Run(5);
        Assert.Equal(left, Stamina.HUnitSecond);
    }

    [Fact]
    public void AStartBelowTwentyKeepsCountingDown()
    {
        Start(NewData(), () =>
        {
            PrefsTool.SetUserSNH(10);
            GameFacade.Instance.sysMng.sNHSystem.OnRelease();
        });
        Engine.Run(1.5f);
        Assert.True(Stamina.IsUpdating);
        int left = Stamina.HUnitSecond;
        Engine.Run(5);
        // HUnitSecond counts down in seconds, so it drops by about 5 over 5 seconds.
        Assert.InRange(Stamina.HUnitSecond, left - 6, left - 4);
        Assert.True(Panel<MainPanel>(PanelType.MainPanel).timeTxt.gameObject.activeSelf);
    }

    [Fact]
    public void ANewDayRefillsAndTimeAwayIsCredited()
    {
        string data = NewData();
        Start(data, () =>
        {
            PrefsTool.SetUserSNH(3);
            // A stored day earlier than today makes the start refill stamina to 20.
            PrefsTool.SetSNHTodayTime(System.DateTime.Now.Date.AddDays(-1).ToString());
        });
        Assert.Equal(20, PrefsTool.GetUserSNH());

        System.DateTime away = System.DateTime.Now.AddMinutes(-10);
        // The stored time holds only hour, minute and second, so the rest is skipped when ten
        // minutes ago falls on the previous day.
        if (away.Date != System.DateTime.Now.Date) return;
        Start(data, () =>
        {
            PrefsTool.SetUserSNH(4);
            PrefsTool.SetUseTimeArr(away.Hour + "-" + away.Minute + "-" + away.Second);
        });
        Engine.Run(1.5f);
        // Ten minutes away make five two-minute ticks of 2 each, so 4 becomes 14.
        Assert.Equal(14, PrefsTool.GetUserSNH());
    }
}
