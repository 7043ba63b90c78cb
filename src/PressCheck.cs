/*
 * Relays UI pointer down and up events to Player.IsPressDown. The player is found lazily by the
 * object name "Player".
 */
using UnityEngine;

public class PressCheck : MonoBehaviour
{
    private Player mPlayer;

    private Player MPlayer
    {
        get
        {
            if (mPlayer == null)
            {
                mPlayer = GameObject.Find("Player").GetComponent<Player>();
            }
            return mPlayer;
        }
    }
    public void OnPointerDown()
    {
        MPlayer.IsPressDown = true;
    }
    public void OnPointerUp()
    {
        MPlayer.IsPressDown = false;
    }
}
