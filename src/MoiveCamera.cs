/*
 * Drives the bullet-follow movie view. FollowBulletMovie freezes player animations, swaps the
 * player cameras for its child cameras and sets isFollow. FixedUpdate then copies the current
 * bullet's MoviePos pose until the bullet is gone. HideMovie undoes all of this.
 */
using UnityEngine;
using DG.Tweening;
using DebugTool;
public class MoiveCamera : UnityInstanceBase<MoiveCamera>
{
    //电影模拟相机
    private Transform moviePos;
    private Camera[] mCamera;

    //跟随设置
    public bool isFollow = false;
    //主玩家
    private Player mPlayer { get { return Player.Instance; } }
    private Bullet curBullet { get { return Player.Instance.curAttr.curBullet; } }

    protected override void Awake()
    {
        base.Awake();

        mCamera = GetComponentsInChildren<Camera>();

        for (int i = 0; i < mCamera.Length; i++)
        {
            // Inactive cameras sit at depth -50 + i and active ones at 50 + i, which keeps the
            // child cameras in the same order relative to each other.
            mCamera[i].depth = -50 + i;
            mCamera[i].enabled = false;
        }
    }
    void FixedUpdate()
    {
        if (!isFollow)
            return;

        Following();
    }
    private void Following()
    {
        // When the bullet disappears, this only turns the child cameras off. Turning the player
        // cameras back on is left to HideMovie.
        if (curBullet == null)
        {
            isFollow = false;

            for (int i = 0; i < mCamera.Length; i++)
            {
                mCamera[i].enabled = false;
            }
        }
        else
        {
            transform.position = moviePos.position;
            transform.forward = moviePos.forward;
        }
    }
    public void FollowBulletMovie()
    {
        // Player animations are frozen until HideMovie sets the speed back to 1.
        mPlayer.SetAllAnimSpeed(0f);
        mPlayer.playerMainCamera.enabled = false;
        mPlayer.playerEffectCamera.enabled = false;
        mPlayer.playerModelCamera.enabled = false;

        for (int i = 0; i < mCamera.Length; i++)
        {
            mCamera[i].enabled = true;
            mCamera[i].depth = 50 + i;
        }

        //角度刷新
        // Needs curBullet set and its MoviePos child, which Bullet.Init creates.
        moviePos = curBullet.transform.Find("MoviePos");

        transform.position = moviePos.position;
        transform.forward = moviePos.forward;

        isFollow = true;
    }
    /// <summary>
    /// Only raises the depth; it enables no cameras.
    /// </summary>
    public void FollowHitTargetMovie()
    {
        for (int i = 0; i < mCamera.Length; i++)
        {
            mCamera[i].depth = 50 + i;
        }
    }

    /**
    * 隐藏视角
    */
    public void HideMovie()
    {
        GameFacade.Instance.tweenMng.SetTimeScale(1f);
        mPlayer.SetAllAnimSpeed(1f);
        Camera camera = mPlayer.playerModelCamera;

        // 512 is 1 << 9, so this adds layer 9 to the model camera's culling mask.
        camera.cullingMask |= 512;
        mPlayer.playerMainCamera.enabled = true;
        mPlayer.playerEffectCamera.enabled = true;
        mPlayer.playerModelCamera.enabled = true;

        for (int i = 0; i < mCamera.Length; i++)
        {
            mCamera[i].enabled = false;
            mCamera[i].depth = -50 + i;
        }
        isFollow = false;
    }
}
