using UnityEngine;
using Xunit;
using static GameBoot;

public class OwnClassesTests
{
    [Fact]
    public void TheStateMachineMovesOnlyAlongItsTransitions()
    {
        var fsm = new FSMSystem();
        var birth = new Birth(fsm, null);
        var move = new Move(fsm, null);
        var die = new Die(fsm, null);
        birth.AddTransition(Transition.Move, StateID.Move);
        move.AddTransition(Transition.Die, StateID.Die);
        move.AddTransition(Transition.Aim, StateID.Aim);
        fsm.AddStates(birth, move, die);

        fsm.PerformTransition(Transition.Die);
        fsm.PerformTransition(Transition.Move);
        Assert.Equal(StateID.Birth, move.lastID);
        fsm.PerformTransition(Transition.Aim);
        fsm.PerformTransition(Transition.Die);
        Assert.Equal(StateID.Move, die.lastID);
    }

    [Fact]
    public void TimersRunOnceOrRepeatUntilRemoved()
    {
        Start(NewData());
        int once = 0, repeated = 0;
        System.Action tick = () => repeated++;
        TimerTool.Instance.Invoke(0.5f, () => once++);
        TimerTool.Instance.Invoke(1, tick, true);
        Engine.Run(3.05f);
        Assert.Equal(1, once);
        Assert.Equal(3, repeated);
        GameFacade.Instance.LoadingScene(SceneType.Main);
        Engine.Run(5);
        Assert.Equal(8, repeated);
        TimerTool.Instance.Remove(tick);
        Engine.Run(2);
        Assert.Equal(8, repeated);
    }
}
