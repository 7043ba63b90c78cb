/*
 * Enemy state with the Move id whose hooks are all empty, so entering it does nothing and it never
 * leaves on its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Move : FSMState
{
    public Move(FSMSystem fsm, IEnemy mEnemy) : base(fsm, mEnemy)
    {
        stateID = StateID.Move;
    }

    public override void DoBeforeEntering()
    {
    }

    public override void DoAfterLeaving()
    {
    }

    public override void Act()
    {
    }

    public override void Reason()
    {
    }
}
