/*
 * Hides warningTran when the object starts and shows it again 0.5 seconds later. Both steps skip a
 * missing reference.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HelpWarning : MonoBehaviour
{
    public Transform warningTran;

    private void Start()
    {
        if (warningTran != null)
        {
            warningTran.gameObject.SetActive(false);
        }
        StartCoroutine(Active(0.5f));
    }
    private IEnumerator Active(float timer)
    {
        yield return new WaitForSeconds(timer);
        if (warningTran != null)
        {
            warningTran.gameObject.SetActive(true);
        }
    }

    void Update()
    {

    }
}
