/*
 * Converts world points to screen offsets measured from the centre and scaled by the canvas. It
 * also parses "x,y,z" text into vectors, including a position and rotation pair.
 */
using UnityEngine;
public class VectorTool
{
    /// <summary>
    /// Half the screen size, read once when the class is first initialised, gives the screen centre
    /// in pixels at that moment.
    /// </summary>
    private static float screenX = Screen.width / 2f;
    private static float screenY = Screen.height / 2f;
    /// <summary>
    /// 0 marks the scale as not yet read. The first WorldToScreen call caches it from the object
    /// named "Canvas".
    /// </summary>
    private static float canvasScale = 0;

    public VectorTool()
    {


    }

    /// <summary>
    /// 解析成适合UI界面的值
    /// </summary>
    /// <param name="vec"></param>
    public static Vector3 WorldToScreen(Vector3 vec)
    {
        if (canvasScale == 0)
        {
            canvasScale = GameObject.Find("Canvas").transform.localScale.x;
        }

        Vector3 res = Camera.main.WorldToScreenPoint(vec);

        // Moves the origin to the screen centre and then divides by the canvas scale. For example,
        // on a 1920x1080 screen, a point at (1160, 640) with scale 0.5 gives (400, 200).
        float resX = res.x - screenX;
        float resY = res.y - screenY;

        return new Vector3(resX, resY, 0) / canvasScale;
    }



    /// <summary>
    /// 解析节点的Tran到vec值
    /// </summary>
    /// <param name="nodeTran"></param>
    public static Vector3[] ParseNodeTran(string nodeTran)
    {
        if (nodeTran == null)
        {
            return null;
        }

        // Expects "px,py,pz|rx,ry,rz"; for example, "1,2,3|0,90,0" gives position (1,2,3) and
        // rotation (0,90,0). Null input returns null.
        Vector3[] retVec = new Vector3[2];//两个参数第一个为pos,第二个为rota

        Vector3 posVec;
        posVec = new Vector3();
        Vector3 rotVec;
        rotVec = new Vector3();

        string[] vecStr = nodeTran.Split('|');

        string[] posStrArr = vecStr[0].Split(',');

        // float.Parse follows the current culture's number format and throws on a missing or
        // non-numeric part.
        posVec.x = float.Parse(posStrArr[0]);
        posVec.y = float.Parse(posStrArr[1]);
        posVec.z = float.Parse(posStrArr[2]);

        string[] rotStrArr = vecStr[1].Split(',');

        rotVec.x = float.Parse(rotStrArr[0]);
        rotVec.y = float.Parse(rotStrArr[1]);
        rotVec.z = float.Parse(rotStrArr[2]);

        retVec[0] = posVec;
        retVec[1] = rotVec;

        return retVec;
    }

    public static Vector3 ParseVector(string vecStr)
    {
        Vector3 posVec;
        posVec = new Vector3();

        // Uses the same three-part format as the position half of ParseNodeTran, but without a
        // null check.
        string[] posStrArr = vecStr.Split(',');

        posVec.x = float.Parse(posStrArr[0]);
        posVec.y = float.Parse(posStrArr[1]);
        posVec.z = float.Parse(posStrArr[2]);

        return posVec;
    }
}
