/*
 * Shows a coloured line of text under the Canvas for a while, using two TimerTool delays: the
 * first before the Text object is made, and the second, nested inside it, before the object is
 * destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 提示信息
/// </summary>
public class MessageTool
{
    /// <summary>
    /// After delay seconds, msg shows under the Canvas in that colour for time seconds.
    /// </summary>
    public static void ShowMessage(string msg, ColorType color, float delay = 0, float time = 1)
    {
        TimerTool.Instance.Invoke(delay, () =>
        {
            GameObject msgGo = new GameObject("Message");
            // The Canvas is looked up when the first delay ends, not at the call.
            msgGo.transform.SetParent(GameObject.Find("Canvas").transform, false);
            Text txt = msgGo.AddComponent<Text>();
            txt.text = msg;
            txt.color = ParseColor(color);
            // The time counts from when the text appears: delay 0.5 and time 1 show it from 0.5 to
            // 1.5 seconds after the call.
            TimerTool.Instance.Invoke(time, () =>
            {
                Object.Destroy(msgGo);
            });
        });
    }

    private static Color ParseColor(ColorType color)
    {
        switch (color)
        {
            case ColorType.Pink:
                return new Color(1f, 0.75f, 0.8f);
            case ColorType.Blue:
                return Color.blue;
            case ColorType.Yellow:
                return Color.yellow;
            case ColorType.Red:
                return Color.red;
            case ColorType.Green:
                return Color.green;
            case ColorType.Purple:
                return new Color(0.5f, 0f, 0.5f);
            case ColorType.Black:
                return Color.black;
            default:
                return Color.white;
        }
    }
}
