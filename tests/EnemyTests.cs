/*
 * Checks how each kind of enemy moves on stage 5-9, which holds one of every kind, so Pos and
 * Model can use Single. Positions are read from each enemy's transform, and turns and bobs from
 * its Model child, before and after the engine runs. A second test edits the node's saved
 * placement to lift a vertical mover and checks that its bob stays relative to where it stands.
 */
using UnityEngine;
using Xunit;
using static GameBoot;

public class EnemyTests
{
    static Vector3 Pos<T>() where T : IEnemy => All<T>().Single().transform.position;
    static Transform Model<T>() where T : IEnemy => All<T>().Single().transform.Find("Model");

    [Fact]
    public void EachKindMovesAsItsScriptSaysAndHoldsWhileTweensPause()
    {
        Start(NewData(), () => PrefsTool.SetPassStageCount(44));
        PlayStage(5, "5-9");
        Assert.Equal(13, GameFacade.Instance.sysMng.battleSystem.RoleCount);
        Assert.Equal(new Vector3(3, 0, 40), Pos<Static>());
        Assert.Equal(new Vector3(12, 0, 40), Pos<Scarecrow>());
        Vector3 horTarget = Pos<HorTarget>(), robber = Pos<Robber>(), zombie = Pos<Zombie>(), clown = Pos<Clown>();
        Vector3 deer = Pos<Deer>(), fox = Pos<Fox>(), rabbit = Pos<Rabbit>(), hostage = Pos<Hostage>();
        Quaternion scarecrow = Model<Scarecrow>().localRotation, rotate = Model<Rotate>().localRotation;
        float moveVer = Model<MoveVer>().localPosition.y;

        Engine.Run(1);
        Assert.Equal(new Vector3(3, 0, 40), Pos<Static>());
        Assert.Equal(hostage, Pos<Hostage>());
        // HorTarget changes x but keeps z to three decimals.
        Assert.NotEqual(horTarget.x, Pos<HorTarget>().x);
        Assert.Equal(horTarget.z, Pos<HorTarget>().z, 3);
        Assert.NotEqual(robber.x, Pos<Robber>().x);
        Assert.True(Pos<Zombie>().z < zombie.z);
        Assert.NotEqual(clown.y, Pos<Clown>().y);
        // Deer, fox and rabbit all move toward lower x. The deer's model stays unturned while the
        // fox's turns.
        Assert.True(Pos<Deer>().x < deer.x && Pos<Fox>().x < fox.x && Pos<Rabbit>().x < rabbit.x);
        Assert.Equal(Quaternion.identity, Model<Deer>().localRotation);
        Assert.NotEqual(Quaternion.identity, Model<Fox>().localRotation);
        Assert.NotEqual(moveVer, Model<MoveVer>().localPosition.y);
        Assert.NotEqual(scarecrow, Model<Scarecrow>().localRotation);
        Assert.NotEqual(rotate, Model<Rotate>().localRotation);
        float seesaw = Model<Seesaw>().localRotation.eulerAngles.z;
        // eulerAngles reports z in 0 to 360, so a tilt of -20 degrees reads 340. The check allows
        // up to 30 degrees either side of level.
        Assert.True(seesaw >= 330 || seesaw <= 30);

        float last = Pos<Rabbit>().x;
        bool back = false;
        // Over 240 frames the rabbit must at some point gain more than 1e-4 in x, and that margin
        // keeps float noise from counting as a turn.
        for (int frame = 0; frame < 240; frame++)
        {
            Engine.Frame();
            back |= Pos<Rabbit>().x > last + 1e-4f;
            last = Pos<Rabbit>().x;
        }
        Assert.True(back, "the rabbit turned and walks back");

        // With the tween time scale at 0, the movers and the spinning model hold still for 2 s.
        // Back at 1, HorTarget and the zombie move on.
        GameFacade.Instance.tweenMng.SetTimeScale(0);
        Engine.Frame();
        Vector3[] held = { Pos<HorTarget>(), Pos<Robber>(), Pos<Zombie>(), Pos<Clown>(), Pos<Deer>(), Pos<Fox>() };
        Quaternion spin = Model<Rotate>().localRotation;
        Engine.Run(2);
        Assert.Equal(held, new[] { Pos<HorTarget>(), Pos<Robber>(), Pos<Zombie>(), Pos<Clown>(), Pos<Deer>(), Pos<Fox>() });
        Assert.Equal(spin, Model<Rotate>().localRotation);
        GameFacade.Instance.tweenMng.SetTimeScale(1);
        Engine.Run(1);
        Assert.NotEqual(held[0], Pos<HorTarget>());
        Assert.True(Pos<Zombie>().z < held[2].z);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void AVerticalMoverAboveTheGroundBobsAroundItsOwnPlace()
    {
        Start(NewData(), () => PrefsTool.SetPassStageCount(44));
        // Node 51 is changed in place only for this stage load and restored in finally, so it gets
        // its own value back even if loading throws.
        NodeModel node = GameFacade.Instance.dataMng.nodeData.GetNodeConfig(51);
        string ground = node.EnemyTran;
        node.EnemyTran = "0,3,40|0,0,0";
        try
        {
            PlayStage(5, "5-9");
        }
        finally
        {
            node.EnemyTran = ground;
        }
        // The mover stands at y 3, as placed.
        Assert.Equal(3, Pos<MoveVer>().y);
        float top = 0;
        for (int frame = 0; frame < 90; frame++)
        {
            Engine.Frame();
            top = Math.Max(top, Model<MoveVer>().localPosition.y);
        }
        // The Model child's local height peaks near 2 over 90 frames, so the bob is measured from
        // the mover's own place, not from the ground.
        Assert.InRange(top, 1.9f, 2.001f);
    }
}
