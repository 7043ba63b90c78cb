/*
 * Chooses the daily challenge's map and node for stage "0-1", keeping a single choice per calendar
 * day. On the first call of a new day it picks randomly from the stage's NodeIDs, saves the day
 * and the choice through PrefsTool, and sets MediaTool's MapAndNodeID. Later calls on the same day
 * reuse the saved choice. Both paths end by parsing the "map-node" string into two ints.
 */
using System;
using UnityEngine;

public class DailySystem : ISystem
{
    public StageModel GetParseDailyModel ()
    {
        return stageData.GetStageConfig ("0-1");
    }

    public int[] GetMapAndNodeID ()
    {
        StageModel item = stageData.GetStageConfig ("0-1");
        if (!IsToDay ())
        {
            string mapAndNodeID = PrefsTool.GetMapAndNodeID ();

            // "None" means no pick was ever saved, so there is no earlier fill to clear.
            if (mapAndNodeID == "None")
            {
                DebugTool.Debuger.LogWarning ("第一次随机，不需要清空", null);
            }
            else
            {
                stageData.SetStageFill ("0-1", 0);
            }

            string[] nodeIDs = item.NodeIDs.Split ('|');
            // Same grouping as the brush pick: the group's position plus one becomes the map id,
            // and a random member of the group becomes the node.
            int index = UnityEngine.Random.Range (0, nodeIDs.Length);
            int id = index + 1;
            string[] groupNodeIDs = nodeIDs [index].Split ('-');
            int nodeID = int.Parse (groupNodeIDs [UnityEngine.Random.Range (0, groupNodeIDs.Length)]);
            string mapAndId = string.Format ("{0}-{1}", id, nodeID);
            // The day is saved in the same DateTime.Now.Date.ToString() form that IsToDay compares
            // against.
            PrefsTool.SetTodayTime (DateTime.Now.Date.ToString ());
            PrefsTool.SetMapAndNodeID (mapAndId);
            MediaTool.Instance.MapAndNodeID = mapAndId;
        }
        else
        {
            string mapAndNodeID = PrefsTool.GetMapAndNodeID ();
            MediaTool.Instance.MapAndNodeID = mapAndNodeID;
        }

        string[] mapAndNode = MediaTool.Instance.MapAndNodeID.Split ('-');
        int[] result = new int[2];
        result [0] = int.Parse (mapAndNode [0]);
        result [1] = int.Parse (mapAndNode [1]);

        return result;
    }

    private bool IsToDay ()
    {
        string todayTime = PrefsTool.GetTodayTime ();
        
        // With no saved day, the result counts as a new day, which forces a fresh pick.
        if (todayTime == "None")
        {
            return false;
        }

        string tim = DateTime.Now.Date.ToString ();
        
        if (tim != todayTime)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same test as IsToDay, but it reads the separately saved daily-index time.
    /// </summary>
    public bool IsDailyIndexToDay ()
    {
        string todayTime = PrefsTool.GetDailyIndexTime ();
        if (todayTime == "None")
        {
            return false;
        }

        string tim = DateTime.Now.Date.ToString ();
        if (tim != todayTime)
        {
            return false;
        }

        return true;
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
