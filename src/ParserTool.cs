/*
 * Turns a count of cleared stages into a map number and a stage number within that map, at nine
 * stages per map. It logs the result as a warning and returns it as the two-element array {mapId,
 * stageID}.
 */
using DebugTool;
using UnityEngine;
public class ParserTool
{
    public const int STAGECOUNT = 9;

    public ParserTool()
    {
    }


    public static int[] ParserStageID(int passCount)
    {
        int mapId = passCount;
        int startId =0;

        // Integer division picks the map band: 0 to 8 is band 0, 9 to 17 is band 1, and so on. For
        // example, 13 / 9 = 1 gives map 2, and 13 % 9 = 4, so the result is 2-4.
        startId = (passCount / STAGECOUNT);
        int stageID = passCount;

        switch (startId)
        {
            case 0:
                mapId = 1;
                stageID = passCount != 0 ? passCount % STAGECOUNT : 0;
                break;
            case 1:
                mapId = 2;
                // An exact multiple such as 9 gives stage 0 of the next map, here 2-0.
                stageID = passCount != STAGECOUNT ? passCount % STAGECOUNT : 0;
                break;
            case 2:
                mapId = 3;
                stageID = passCount != STAGECOUNT*2 ? passCount % STAGECOUNT : 0;
                break;
            case 3:
                mapId = 4;
                stageID = passCount != STAGECOUNT*3 ? passCount % STAGECOUNT : 0;
                break;
            case 4:
                mapId = 5;
                stageID = passCount != STAGECOUNT*4 ? passCount % STAGECOUNT : 0;
                break;
            // Band 5 starts at 45 and pins the result to map 5, stage 9, so every count from 45
            // through 53 gives 5-9.
            case 5:
                mapId = 5;
                stageID = STAGECOUNT;
                break;
        }

        Debuger.LogWarning("通过关卡数" + passCount + "解析为关卡id是" + mapId+"-"+stageID);
        return new int[] { mapId,stageID};
    }
}
