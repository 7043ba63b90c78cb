/// <summary>
/// Holds shared session values such as stage, scene, gun and hand indexes. The constructor creates
/// HitData, and SDK responses overwrite IsSDKMask, which starts true.
/// </summary>
public class MediaTool : ClassInstanceBase<MediaTool>
{
    public int ID;
    public bool isSNHClick;
    public string MapAndNodeID;
    public string StageID;
    public PartType PartType;
    public SceneType loadingScene;
    public HitData HitData;
    public bool IsSDKMask = true;

    public MediaTool()
    {
        HitData = new HitData();
    }

    public int GunID = 1001;

    public int MainHandIndex = 2;
    public int StageHandIndex = 2;
}
