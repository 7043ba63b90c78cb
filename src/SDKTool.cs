/*
 * Bridges the game and the Android host with JSON strings. SDKTool persists across scene loads and
 * owns one DoAction for outgoing requests and one DoResponse for incoming results. Incoming JSON
 * passed to SDKCallBack is parsed into a JsonModel and dispatched by its function id. DoAction
 * records the award type before each request, and DoResponse reads that award type when a
 * watch-over result arrives, so the request must come before its response. Finished adverts pay
 * gold or stamina until a per-instance counter reaches zero.
 */
using DebugTool;
using System;
using UnityEngine;
public class SDKTool : UnityInstanceBase<SDKTool>
{
    public DoResponse doResponse;
    public DoAction doAction;
    public SDKTool()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        // The helpers are created here, so doAction and doResponse are null until Awake has run.
        DontDestroyOnLoad(gameObject);
        doResponse = new DoResponse();
        doAction=new DoAction();
    }

    public void SDKCallBack(string jsonData)
    {
        Debuger.LogError("安卓IOS回调Unity了.." + jsonData);
        // JsonUtility maps the text onto JsonModel's public fields by name.
        JsonModel jsonModel=JsonUtility.FromJson<JsonModel>(jsonData);
        doResponse.SDKResponse(jsonModel);
    }
}

public class DoResponse
{
    /// <summary>
    /// Remaining stamina awards. Each paid stamina reward uses one, and at 0 the limit message is
    /// shown instead.
    /// </summary>
    private int snhIndex = 15;
    private int goldIndex = 10;
    /// <summary>
    /// Per-advert amounts: 4 stamina and 50 gold.
    /// </summary>
    private int snhCount=4;
    private int goldCount = 50;

    public DoResponse ()
    {
    }

    public void SDKResponse(JsonModel jsonModel)
    {
        FucIDType fucIDType = (FucIDType)jsonModel.Data.FucID;
        // Code is parsed before the switch for every function id. Any message whose Code is not
        // "true" or "false" text therefore throws, even for ids that do nothing.
        bool resBool = bool.Parse(jsonModel.Data.Code);
        switch (fucIDType)
        {
            case FucIDType.None:
            
                break;
            case FucIDType.IsCanWatch:
                break;
            case FucIDType.IsWatchOver:
                // An advert not watched to its end pays nothing.
                if (!resBool) break;
                // The award kind comes from the last DoAction.SDKAction call, not from the
                // response, so the reward follows whatever was requested most recently.
                switch (SDKTool.Instance.doAction.awardType)
                {
                    case AwardType.Gold:
                        // For example, after ten gold awards goldIndex is 0, so an eleventh shows
                        // the limit message and returns without adding gold.
                        if (goldIndex <= 0)
                        {
                        MessageTool.ShowMessage("当日金币收益已经达到上限", ColorType.Red, 1, 1);
                        return;
                    }
                        GameFacade.Instance.dataMng.userData.AddUserGold(goldCount);
                        GameFacade.Instance.audioMng.PlayEffect(MusicType.Award);
                        MessageTool.ShowMessage("获得金币:" + goldCount, ColorType.Yellow, 2f, 1f);
                        goldIndex--;
                        break;
                    case AwardType.SNH:
                        if (snhIndex <= 0)
                        {
                        MessageTool.ShowMessage("当日体力收益已经达到上限", ColorType.Red, 1, 1);
                        return;
                    }
                        GameFacade.Instance.sysMng.sNHSystem.AddSNHCount(snhCount);
                        GameFacade.Instance.audioMng.PlayEffect(MusicType.Award);
                        MessageTool.ShowMessage("获得体力:" + snhCount, ColorType.Green, 2f, 1f);
                        snhIndex--;
                        break;

                }
                break;
            case FucIDType.IsOpenBanner:
                break;
            case FucIDType.IsCanPay:
                break;
            case FucIDType.IsPayOver:
                break;
            case FucIDType.LoadingOver:
                break;
            case FucIDType.IsGiveOver:
                break;
            case FucIDType.IsMaskSDK:
                // Stores the parsed Code as MediaTool's mask flag, in either direction.
                MediaTool.Instance.IsSDKMask = resBool;
                break;
            default:
                Debuger.LogError("这里不可以走~");
                break;
        }
    }
}

public class DoAction
{
    public AwardType awardType;
    public PanelType panelType;
    public DoAction() { }

    public void SDKAction(SDKActionType sDKActionType, AwardType awardType = AwardType.None,string code="true",PanelType panelType = PanelType.None,int id=0,int price=0)
    {
        // These are set before the request so the later response can read them. Each call
        // overwrites the previous values.
        this.panelType = panelType;
        this.awardType = awardType;
        switch (sDKActionType)
        {
            case SDKActionType.Init:
                SDKRequest(FucIDType.LoadingOver, code);
                break;
            case SDKActionType.MaskSDK:
                SDKRequest(FucIDType.IsMaskSDK, code);
                break;
            case SDKActionType.Advert:

                // An advert request only asks whether one can be watched. A reward is granted only
                // when an IsWatchOver response reaches DoResponse.
                SDKRequest(FucIDType.IsCanWatch, code);


                break;
            case SDKActionType.Banner:
                SDKRequest(FucIDType.IsOpenBanner, code);
                break;
            // Video and Pay send nothing to the host.
            case SDKActionType.Video:

                break;
            case SDKActionType.Pay:


                break;
            default:
                Debuger.LogError("这里不可以走~");
                break;
        }
    }

    private void SDKRequest(FucIDType fucId, string code="true")
    {
        using AndroidJavaClass jO = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject jo = jO.GetStatic<AndroidJavaObject>("currentActivity");
        // Every request here uses TypeID 1 and carries just a function id and Code; the other
        // JsonData fields stay unset.
        JsonModel jsonModel = new JsonModel();
        jsonModel.TypeID = 1;
        JsonData jsonData = new JsonData();
        jsonModel.Data = jsonData;
        jsonModel.Data.FucID = (int)fucId;
        jsonModel.Data.Code = code;
        string jsonStr = JsonUtility.ToJson(jsonModel);
        // Calls the static Java method UnityCallBack on the current activity's class, passing the
        // JSON text. This works only in an Android player.
        jo.CallStatic("UnityCallBack", jsonStr);
    }
}

/// <summary>
/// [Serializable] lets JsonUtility read and write this envelope and its nested JsonData.
/// </summary>
[Serializable]
public class JsonModel
{
    public int TypeID;
    public JsonData Data;
}
[Serializable]
public class JsonData
{
    /// <summary>
    /// FucID holds a FucIDType value as an int. Code carries booleans as text.
    /// </summary>
    public int FucID;
    public string GoodsID;
    public string OrderID;
    public int Amount;
    public string Name;
    public string Dec;
    public string Attach;
    public string Code;
}
