/*
 * Plays stages through GameBoot.PlayStage and checks each battle from its first frame to the
 * result panel. Shots go through the fire button's PressCheck: Fire holds it 1.5 s so the scope is
 * up, lets go, and the bullet's flight is then stepped frame by frame. Outcomes are read from the
 * battle and cast panels, the saved prefs, the player and the enemies found in the scene. Tests
 * that need a later stage save a passed-stage count in Start's before step.
 */
using UnityEngine;
using Xunit;
using static GameBoot;

public class BattleTests
{
    [Fact]
    public void FiringOutTheClipEndsInCastPanel()
    {
        Start(NewData());
        PlayStage(1, "1-1");
        // Layers 8 and 9 are kept off the UI camera: 1 << 8 | 1 << 9 is 768, and the culling mask
        // shares no bit with it.
        Assert.Equal(0, GameObject.Find("UICamera").GetComponent<Camera>().cullingMask & (1 << 8 | 1 << 9));
        Assert.Equal(RenderMode.ScreenSpaceOverlay, GameObject.Find("Canvas").GetComponent<Canvas>().renderMode);
        BattlePanel battle = Panel<BattlePanel>(PanelType.BattlePanel);
        Assert.Equal("10", battle.passTxt.text);
        Assert.Equal("0", battle.scoreTxt.text);
        Assert.Equal("6/6", battle.clipTxt.text);
        Assert.False(battle.windObj.transform.Find("WindLeft").gameObject.activeSelf);
        // Stage 1-1 blows right at speed 2, so the left indicator is hidden and only the right one
        // shows a speed.
        Assert.Equal("风速:2", battle.windObj.transform.Find("WindRight/WindSpeedTxt").GetComponent<UnityEngine.UI.Text>().text);
        Assert.False(battle.countDownTxt.transform.parent.gameObject.activeSelf);
        Player player = Player.Instance;
        Assert.Equal("Player", player.name);
        Assert.Equal(new Vector3(0, 1.5f, 0), player.transform.position);
        // Six rounds and speed 65 are the starting gun's clip and speed, the same figures the
        // equipment panel shows.
        Assert.Equal(6, player.configAttr.clip);
        Assert.Equal(65, player.configAttr.speed);
        Static target = All<Static>().Single();
        Assert.Equal(1, target.GlobalID);
        Assert.Equal(new Vector3(3, 0, 40), target.transform.position);

        for (int shot = 1; shot <= 6; shot++)
        {
            // Each pass fires one round and follows it. The bullet lives about 6 s with the follow
            // camera on, and the 7 s bound ends the loop if it never lands, so the range check
            // fails instead of the test hanging.
            Fire();
            Assert.Equal((6 - shot) + "/6", battle.clipTxt.text);
            Assert.True(player.curAttr.curBullet != null);
            float flown = 0;
            for (; player.curAttr.curBullet != null && flown < 7; flown += Time.deltaTime)
            {
                Assert.True(MoiveCamera.Instance.isFollow && !player.playerMainCamera.enabled);
                Engine.Frame();
            }
            Assert.InRange(flown, 5.9f, 6.1f);
            // 3 s after the bullet is gone, the view is back on the player's own camera.
            Engine.Run(3);
            Assert.True(!MoiveCamera.Instance.isFollow && player.playerMainCamera.enabled);
        }
        // After the last round the cast panel appears within 2.5 s with the Fail image and score
        // 0, and one ranking entry is saved.
        Engine.Run(2.5f);
        CastPanel cast = Panel<CastPanel>(PanelType.CastPanel);
        Assert.Equal("Fail", cast.castImg.sprite.name);
        Assert.Equal("0", cast.scoreTxt.text);
        Assert.Equal(1, PrefsTool.GetRankingCount());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ARescueStageAddsAHostage()
    {
        // The before step saves 13 passed stages so that 2-5 can be picked on the real start.
        Start(NewData(), () => PrefsTool.SetPassStageCount(13));
        PlayStage(2, "2-5");
        Assert.Single(All<Hostage>());
        Assert.Equal(2, All<Robber>().Count);
        // RoleCount counts the two robbers and not the hostage.
        Assert.Equal(2, GameFacade.Instance.sysMng.battleSystem.RoleCount);
        Assert.Equal("风速:2", Panel<BattlePanel>(PanelType.BattlePanel).windObj.transform.Find("WindLeft/WindSpeedTxt").GetComponent<UnityEngine.UI.Text>().text);
        Assert.False(Panel<BattlePanel>(PanelType.BattlePanel).windObj.transform.Find("WindRight").gameObject.activeSelf);
    }

    [Fact]
    public void ReleasingBeforeTheScopeIsUpDoesNotFire()
    {
        Start(NewData());
        PlayStage(1, "1-1");
        PressCheck fire = FireButton();
        // Let go after 0.5 s, before the scope is up, no round is spent.
        fire.OnPointerDown();
        Engine.Run(0.5f);
        fire.OnPointerUp();
        Engine.Run(0.5f);
        Assert.Equal("6/6", Panel<BattlePanel>(PanelType.BattlePanel).clipTxt.text);
        // Held for 1.5 s the aim fill is only part-way. Still held, the round goes within the next
        // 3 s without any release.
        fire.OnPointerDown();
        Engine.Run(1.5f);
        Assert.InRange(Panel<BattlePanel>(PanelType.BattlePanel).aimFill.fillAmount, 0.5f, 0.99f);
        Engine.Run(3);
        Assert.Equal("5/6", Panel<BattlePanel>(PanelType.BattlePanel).clipTxt.text);
    }

    [Fact]
    public void ATimedStageIsLostToItsCountdown()
    {
        Start(NewData(), () => PrefsTool.SetPassStageCount(2));
        PlayStage(1, "1-3");
        BattlePanel battle = Panel<BattlePanel>(PanelType.BattlePanel);
        Assert.False(battle.windObj.activeSelf);
        // The 1-3 countdown has not run out after 57 s, but it does within 90 more frames and
        // leaves 0 on its text.
        Engine.Run(57);
        BattleSystem battleSystem = GameFacade.Instance.sysMng.battleSystem;
        Assert.False(battleSystem.IsBattleOver);
        for (int frame = 0; frame < 90 && !battleSystem.IsBattleOver; frame++) Engine.Frame();
        Assert.Equal("0", battle.countDownTxt.text);
        Engine.Run(0.2f);
        // The time-up message shows first, then the Fail result.
        Assert.Contains("时间到了!", Messages());
        Engine.Run(2.5f);
        Assert.Equal("Fail", Panel<CastPanel>(PanelType.CastPanel).castImg.sprite.name);
    }

    [Fact]
    public void PauseSwitchesSoundAndMusicAndExitsHome()
    {
        Start(NewData());
        PlayStage(1, "1-1");
        Click(Panel<BattlePanel>(PanelType.BattlePanel).pauseBtn);
        // Pause freezes time by setting timeScale to 0. Resume sets it back to 1 and closes the
        // pause panel.
        Assert.Equal(0, Time.timeScale);
        PausePanel pause = Panel<PausePanel>(PanelType.PausePanel);
        // The two toggles mute both sources on that object, second taps unmute them, and the
        // buttons swap between the AudioNO and AudioOK sprites.
        AudioSource[] sources = GameObject.Find("AudioSource(GameObject)").GetComponents<AudioSource>();
        Click(pause.effectBtn);
        Click(pause.bgmBtn);
        Assert.True(sources[0].mute && sources[1].mute);
        Assert.Equal("AudioNO", pause.bgmBtn.GetComponent<UnityEngine.UI.Image>().sprite.name);
        Click(pause.effectBtn);
        Click(pause.bgmBtn);
        Assert.False(sources[0].mute || sources[1].mute);
        Assert.Equal("AudioOK", pause.effectBtn.GetComponent<UnityEngine.UI.Image>().sprite.name);
        Click(pause.resumeBtn);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Panel<PausePanel>(PanelType.PausePanel));

        Click(Panel<BattlePanel>(PanelType.BattlePanel).pauseBtn);
        // Exit from pause returns to the main menu within 4 s.
        Click(Panel<PausePanel>(PanelType.PausePanel).exitBtn);
        Engine.Run(4);
        Assert.NotNull(Panel<MainPanel>(PanelType.MainPanel));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void CastPanelRefusesAgainWithoutStamina()
    {
        Start(NewData(), () => PrefsTool.SetPassStageCount(2));
        PlayStage(1, "1-3");
        // BattleFail ends the stage at once, and on a loss the next button is hidden.
        GameFacade.Instance.sysMng.battleSystem.BattleFail();
        Engine.Run(2.5f);
        CastPanel cast = Panel<CastPanel>(PanelType.CastPanel);
        Assert.False(cast.nextBtn.gameObject.activeSelf);
        // With 1 stamina the again button refuses: the same cast panel stays and the stamina is
        // unchanged.
        PrefsTool.SetUserSNH(1);
        Click(cast.againBtn);
        Engine.Run(2);
        Assert.Contains("体力不足!", Messages());
        Assert.Same(cast, Panel<CastPanel>(PanelType.CastPanel));
        Assert.Equal(1, PrefsTool.GetUserSNH());
    }
}
