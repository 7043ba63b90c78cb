/*
 * Gives access to the hand's FirePos and GunPos child transforms. Awake caches them, and each
 * getter looks the child up again by name whenever its cached value is null.
 */
using UnityEngine;

public class Hand : UnityInstanceBase<Hand>
{
    //开火的位置
    private Transform firePos;
    //枪械位置
    private Transform gunPos;

    public Transform FirePos
    {
        get
        {
            if (firePos == null)
            {
                firePos = transform.Find("FirePos");
            }
            return firePos;
        }
    }
    public Transform GunPos
    {
        get
        {
            if (gunPos == null)
            {
                gunPos = transform.Find("GunPos");
            }
            return gunPos;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        firePos = transform.Find("FirePos");
        gunPos = transform.Find("GunPos");
    }

}
