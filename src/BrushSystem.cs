/*
 * Picks a random map and node for the current brush stage from its stage config. It resets that
 * stage's fill first. The choice is stored on MediaTool as a "map-node" string, which is then
 * parsed back into two ints for the caller.
 */
using UnityEngine;

public class BrushSystem : ISystem
{
    public StageModel GetParseBrushModel ()
    {
        return stageData.GetStageConfig (MediaTool.Instance.StageID);
    }

    public int[] GetMapAndNodeID ()
    {
        StageModel item = stageData.GetStageConfig (MediaTool.Instance.StageID);
        // The fill is reset to 0 on every call, before the new pick is made.
        stageData.SetStageFill (MediaTool.Instance.StageID, 0);
        // NodeIDs holds '|'-separated groups of '-'-separated node numbers. For example, with
        // "3-5|7-9" and index 1, id becomes 2, the group is [7,9], and a pick of 9 gives "2-9",
        // returned as {2, 9}.
        string[] nodeIDs = item.NodeIDs.Split ('|');
        int index = Random.Range (0, nodeIDs.Length);
        int id = index + 1;
        string[] groupNodeIDs = nodeIDs [index].Split ('-');
        int nodeID = int.Parse (groupNodeIDs [Random.Range (0, groupNodeIDs.Length)]);
        string mapAndNodeID = string.Format ("{0}-{1}", id, nodeID);
        MediaTool.Instance.MapAndNodeID = mapAndNodeID;
        string[] mapAndNode = MediaTool.Instance.MapAndNodeID.Split ('-');
        int[] result = new int[2];
        result [0] = int.Parse (mapAndNode [0]);
        result [1] = int.Parse (mapAndNode [1]);
        return result;
    }

    public override void OnInit ()
    {
        base.OnInit ();
    }

    public override void OnUpdate ()
    {
        base.OnUpdate ();
    }

    public override void OnRelease ()
    {
        base.OnRelease ();
    }
}
