/*
 * Holds a player's weapon stats, scene references and score; Player keeps one configured copy and
 * one current copy.
 */
using UnityEngine.UI;
using UnityEngine;
//人物属性结构体
public class Attr
{
    public float speed;
    public float stability;
    public float sight;
    public int clip;//弹夹
    public Bullet curBullet;
    public GameObject BulletObj;
    public Image fireImg;
    public Transform firePos;
    public int curScore;
    public float configScore;
}
