/*
 * Base for data classes; its OnInit, OnUpdate and OnRelease hooks are empty.
 */
using DG.Tweening;
using UnityEngine;
public class IData
{
    public virtual void OnInit()
    {

    }

    public virtual void OnUpdate()
    {

    }

    public virtual void OnRelease()
    {

    }
}
