/*
 * Plays short stages and feeds in shot results by hand. A helper fills the shared MediaTool hit
 * record and then calls the bullet's private trigger handler, so the battle reacts as it would to
 * a hit on a chosen ring or to a miss. The tests check the result panel, rewards and saved
 * progress after a win, a repeat win, an enemy that falls after being hit, an empty clip, and a
 * zombie reaching the warning line.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static GameBoot;

/// <summary>
/// The stand-in's rays stop on the blank backdrop, so these tests deliver what the engine's physics
/// would: the ring Frie records in MediaTool.HitData, and the bullet's OnTriggerEnter.
/// </summary>
public class HitTests
{
    /// <summary>
    /// Reflection reaches the private handler on the bullet held by the player's current
    /// attributes, so Fire must have run before this call.
    /// </summary>
    static void Trigger(Collider other) =>
        typeof(Bullet).GetMethod("OnTriggerEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Player.Instance.curAttr.curBullet, new object[] { other });

    static void HitRing(IEnemy enemy, int ring)
    {
        // Ring transforms are named by their number; for example, ring 10 is "Model/Ring/10".
        Transform ringTran = enemy.transform.Find("Model/Ring/" + ring);
        Collider collider = ringTran.gameObject.AddComponent<Collider>();
        collider.tag = "Target";
        // The hit record is filled before the trigger call, because the call runs the handler
        // straight away with whatever the record holds.
        HitData hit = MediaTool.Instance.HitData;
        hit.isTarget = true;
        hit.Target = ring;
        hit.hitCollider = collider;
        hit.RaycastHit = new RaycastHit { point = ringTran.position, normal = new Vector3(0, 0, -1), collider = collider };
        Trigger(collider);
    }

    static void MissOnTheBackdrop()
    {
        // A forward ray from the origin lands on the backdrop, and its collider is passed in as a
        // miss; the ray's return value is not checked.
        Physics.Raycast(new Ray(Vector3.zero, Vector3.forward), out RaycastHit backdrop);
        Trigger(backdrop.collider);
    }

    static void WinStageOneOneOnTheLastBullet()
    {
        PlayStage(1, "1-1");
        // Five misses, each followed by 1.5 seconds of play, leave the sixth shot as the last
        // bullet.
        for (int shot = 1; shot <= 5; shot++)
        {
            Fire();
            MissOnTheBackdrop();
            Engine.Run(1.5f);
        }
        Fire();
        HitRing(All<Static>().Single(), 10);
        Engine.Run(2.5f);
    }

    [Fact]
    public void ARingTenOnTheLastBulletWinsPaysAndUnlocksTheNextStage()
    {
        Start(NewData());
        WinStageOneOneOnTheLastBullet();
        ShellHole hole = All<ShellHole>().Single();
        Assert.True(hole.woodObj.activeSelf && !hole.bloodObj.activeSelf);
        Assert.True(Player.Instance.playerMainCamera.enabled);
        CastPanel cast = Panel<CastPanel>(PanelType.CastPanel);
        Assert.Equal("Win", cast.castImg.sprite.name);
        Assert.Equal("10", cast.scoreTxt.text);
        // A first win of 1-1 pays 150 gold and 75 experience; the repeat win in the next test pays
        // 50 and 25.
        Assert.Equal("x150", cast.goldTxt.text);
        Assert.Equal("x75", cast.expTxt.text);
        Assert.True(cast.stars[2].activeSelf);
        Assert.True(cast.nextBtn.gameObject.activeSelf);
        Assert.Equal(150, PrefsTool.GetUserGold());
        Assert.Equal(75, PrefsTool.GetUserExp());
        Assert.Equal(10, PrefsTool.GetStageFill("1-1"));
        Assert.Equal(1, PrefsTool.GetPassStageCount());
        Assert.Contains("10环", Messages());

        Click(cast.nextBtn);
        Assert.Equal("1-2", MediaTool.Instance.StageID);
        // Stamina starts at 20, and 1-1 and 1-2 cost 2 each, which leaves 16.
        Assert.Equal(16, PrefsTool.GetUserSNH());
        Engine.Run(5);
        Assert.Equal(SceneType.Map001, GameFacade.Instance.scenesMng.sceneType);
        Assert.Equal("15", Panel<BattlePanel>(PanelType.BattlePanel).passTxt.text);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ASecondWinOfAClearedStagePaysOnlyTheEveryWinReward()
    {
        // Seeding fill 10 and a pass count of 3 before the menu builds marks 1-1 as already
        // cleared.
        Start(NewData(), () =>
        {
            PrefsTool.SetStageFill("1-1", 10);
            PrefsTool.SetPassStageCount(3);
        });
        WinStageOneOneOnTheLastBullet();
        Assert.Equal("x50", Panel<CastPanel>(PanelType.CastPanel).goldTxt.text);
        Assert.Equal(50, PrefsTool.GetUserGold());
        Assert.Equal(25, PrefsTool.GetUserExp());
        Assert.Equal(3, PrefsTool.GetPassStageCount());

        Click(Panel<CastPanel>(PanelType.CastPanel).mainBtn);
        Engine.Run(4);
        Click(Panel<MainPanel>(PanelType.MainPanel).stageBtns[0]);
        Engine.Run(0.5f);
        // With three stages passed, chapter one opens on the fourth stage, 1-4.
        Assert.Equal("1-4", MediaTool.Instance.StageID);
    }

    [Fact]
    public void AWalkerFallsBeforeItCountsAndNoneLeftEndsTheBattle()
    {
        // Chapters hold nine stages, so a pass count of 18 opens chapter three at 3-1.
        Start(NewData(), () => PrefsTool.SetPassStageCount(18));
        PlayStage(3, "3-1");
        BattleSystem battleSystem = GameFacade.Instance.sysMng.battleSystem;
        Deer deer = All<Deer>().Single();
        Fire();
        HitRing(deer, 7);
        Assert.Equal("7", Panel<BattlePanel>(PanelType.BattlePanel).scoreTxt.text);
        Assert.True(All<ShellHole>().Single().bloodObj.activeSelf);
        // The deer still counts as a role 0.3 seconds after the hit and has left the count by 0.7
        // seconds. That ends the battle as a fail even though the shot scored 7.
        Engine.Run(0.3f);
        Assert.Equal(1, battleSystem.RoleCount);
        Assert.False(battleSystem.IsBattleOver);
        Engine.Run(0.4f);
        Assert.Equal(0, battleSystem.RoleCount);
        Assert.True(battleSystem.IsBattleOver);
        Engine.Run(1.5f);
        // Unity's overloaded equality treats a destroyed object as null, so this checks that the
        // deer was destroyed.
        Assert.True(deer == null);
        Engine.Run(1);
        Assert.Equal("Fail", Panel<CastPanel>(PanelType.CastPanel).castImg.sprite.name);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AMissWithTheClipEmptyEndsTheBattleAndAZombieAtTheLineEndsItOnce()
    {
        Start(NewData(), () => PrefsTool.SetPassStageCount(27));
        PlayStage(4, "4-1");
        // In 4-1, six misses empty the clip, and that alone ends the battle.
        for (int shot = 1; shot <= 6; shot++)
        {
            Fire();
            MissOnTheBackdrop();
            Engine.Run(1.5f);
        }
        Assert.True(GameFacade.Instance.sysMng.battleSystem.IsBattleOver);
        Assert.Contains("子弹耗尽!", Messages());

        Start(NewData(), () => PrefsTool.SetPassStageCount(27));
        PlayStage(4, "4-1");
        WarningLine line = new GameObject("WarningLine").AddComponent<WarningLine>();
        Collider zombie = All<Zombie>().Single().transform.Find("Body").gameObject.AddComponent<Collider>();
        zombie.tag = "Zombie";
        // The same zombie enters twice, yet the battle must end only once, so its message appears
        // exactly once.
        line.OnTriggerEnter(zombie);
        line.OnTriggerEnter(zombie);
        Assert.True(GameFacade.Instance.sysMng.battleSystem.IsBattleOver);
        Engine.Run(2.5f);
        Assert.Single(Messages(), "丧尸逼近，紧急撤离~");
    }
}
