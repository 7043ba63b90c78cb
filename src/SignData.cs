/*
 * An IData subclass with no members beyond the inherited empty hooks.
 */
using DG.Tweening;
using UnityEngine;
public class SignData : IData
{
     
}
