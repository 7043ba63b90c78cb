/*
 * Owns eight game systems and drives them in one fixed order. OnInit constructs all of them before
 * initialising any, so every field is already set when the first system's OnInit runs. OnUpdate
 * and OnRelease call the systems in the same order and need OnInit to have run first, since the
 * fields start out null.
 */
using UnityEngine;

public class SystemManager :IManager
{
    public EquipSystem equipSystem;

    public BattleSystem battleSystem;

    public StageSystem stageSystem;

    public DailySystem dailySystem;

    public BrushSystem brushSystem;

    public SNHSystem sNHSystem;

    public RankingSystem rankingSystem;

    public GuideSystem guideSystem;

    public override void OnInit()
    {
        equipSystem = new EquipSystem();

        battleSystem = new BattleSystem();

        stageSystem = new StageSystem();

        dailySystem = new DailySystem();

        brushSystem = new BrushSystem();

        sNHSystem = new SNHSystem();

        rankingSystem = new RankingSystem();

        guideSystem = new GuideSystem();

        // Initialisation order matters only if a system's OnInit depends on state that another
        // system sets up in its own OnInit.
        equipSystem.OnInit();

        battleSystem.OnInit();

        stageSystem.OnInit();

        dailySystem.OnInit();

        brushSystem.OnInit();

        sNHSystem.OnInit();

        rankingSystem.OnInit();

        guideSystem.OnInit();

    }

    public override void OnUpdate()
    {
        equipSystem.OnUpdate();

        battleSystem.OnUpdate();

        stageSystem.OnUpdate();

        dailySystem.OnUpdate();

        brushSystem.OnUpdate();

        sNHSystem.OnUpdate();

       rankingSystem.OnUpdate();

        guideSystem.OnUpdate();
    }

    public override void OnRelease()
    {
        equipSystem.OnRelease();

        battleSystem.OnRelease();

        stageSystem.OnRelease();

        dailySystem.OnRelease();

        brushSystem.OnRelease();

        sNHSystem.OnRelease();

        rankingSystem.OnRelease();

       guideSystem.OnRelease();

    }
}
