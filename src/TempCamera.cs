/*
 * A Unity component whose Start and Update callbacks are empty, so it does nothing.
 */
using UnityEngine;

public class TempCamera : MonoBehaviour
{
    private void Start ()
    {
    }

    private void Update ()
    {
    }
}
