/*
 * Plays a lock effect on Start. It shakes the position and scale for one second, then cross-fades
 * anims[0] to anims[10] to clips S1 to S11. After two seconds it hides the grandparent GameObject.
 * anims needs at least 11 entries.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 上锁
/// </summary>
public class LockObj : MonoBehaviour
{
    public Animation[] anims;

    private void Start()
    {
        transform.DOShakePosition(1f);
        transform.DOShakeScale(1f).OnComplete(delegate ()
        {
            for (int i = 0; i < 11; i++)
            {
                anims[i].CrossFade("S" + (i + 1).ToString());
            }
        });

        TimerTool.Instance.Invoke(2f, () =>
        {
            this.transform.parent.parent.gameObject.SetActive(false);
        });
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
