/*
 * Ends the battle and shows a red warning the first time a Zombie-tagged collider enters the
 * trigger.
 */
using UnityEngine;

public class WarningLine : MonoBehaviour
{
    /// <summary>
    /// Acts as a latch: once it reaches 1, later triggers are ignored.
    /// </summary>
    private int index;

    protected BattleSystem battleSystem
    {
        get
        {
            return GameFacade.Instance.sysMng.battleSystem;
        }
    }

    public void OnTriggerEnter (Collider other)
    {
        if (other.CompareTag ("Zombie") && this.index == 0)
        {
            index++;
            MessageTool.ShowMessage ("丧尸逼近，紧急撤离~", ColorType.Red, 2.2f, 1f);
            battleSystem.BattleOver ();
        }
    }
}
