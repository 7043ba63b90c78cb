/*
 * A second bridge to the native host, driven by SDKType rather than SDKActionType. SDKAction
 * routes advert, banner and loading requests to methods that each build a JsonModel and call the
 * Android activity's static UnityCallBack; pay and award-over requests do nothing. Incoming JSON
 * reaches SDKCallBack and is parsed. OnResponse then dispatches on TypeID and FucID, down to
 * IsCanWatch and IsWatchOver, which show a message when the answer is false. The panel recorded by
 * the most recent advert request decides whether that message appears, so AdvertAction must run
 * before its callbacks.
 */
using DebugTool;
using System.Runtime.InteropServices;
using UnityEngine;

public class SSDKTool : UnityInstanceBase<SSDKTool>
{
    /// <summary>
    /// Records the panel that made the latest advert request. Both advert callbacks read it, and
    /// only MainPanel and BattlePanel lead to a message.
    /// </summary>
    PanelType panelType;

    /// <summary>
    /// "__Internal" binds to a native function linked into the app binary itself, the way iOS
    /// plugins are called.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void UnityCallBack(string jsonData);

    public SSDKTool()
    {
    }

    UIManager uiMng { get { return GameFacade.Instance.uiMng; } }

    BattleSystem battleSystem { get { return GameFacade.Instance.sysMng.battleSystem; } }
    public void ShowSelf()
    {
        Debuger.LogError("SDKTool - 我出现了！");
    }

    protected override void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
        base.Awake();
    }

    /// <summary>
    /// SDK广告相关管理
    /// </summary>
    public void SDKAction(SDKType sDKType,PanelType panelType=PanelType.MainPanel,bool boo=true)
    {
        // boo matters only for Banner, where it becomes the open/close flag sent to the host.
        // panelType matters only for Advert.
        switch (sDKType)
        {
            //广告
            case SDKType.Advert:
                AdvertAction(panelType);
                break;
            //充值
            case SDKType.Pay:
                PayAction();
                break;
            //判断加载场景
            case SDKType.LoadingOver:
                LoadingOverAction();
                break;
            //发放奖励
            case SDKType.AwardOver:
                AwardOverAction();
                break;
            //是否开启横幅
            case SDKType.Banner:

                IsOpenBanner(boo);

                break;
        }
    }

    private void AdvertAction(PanelType panelType)
    {
        // Stored for the callbacks. A second request made before the first answer arrives replaces
        // it.
        this.panelType = panelType;
        Debuger.LogError("调用安卓通用广告~");
        AndroidAdvert();
    }

    private void PayAction()
    {

    }

    private void LoadingOverAction()
    {
        AndroidLoadingOver();
    }

    private void AwardOverAction()
    {

    }

    private void IsOpenBanner(bool boo)
    {
        Debuger.LogError("调用安卓横幅广告~");
        AndroidIsOpenBanner(boo);
    }

    /// <summary>
    /// 安卓通用广告
    /// </summary>
    private void AndroidAdvert()
    {
        AndroidJavaClass jO = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jO.GetStatic<AndroidJavaObject>("currentActivity");
        JsonModel jsonModel = new JsonModel();
        jsonModel.TypeID = 1;
        JsonData jsonData = new JsonData();
        jsonModel.Data = jsonData;
        // Only the function id is set here; Code is left unset, unlike in the banner and loading
        // requests.
        jsonModel.Data.FucID = (int)FucIDType.IsCanWatch;
        string jsonStr = JsonUtility.ToJson(jsonModel);
        jo.CallStatic("UnityCallBack", jsonStr);
    }
    /// <summary>
    /// 安卓横幅广告
    /// </summary>
    private void AndroidIsOpenBanner(bool boo)
    {
        AndroidJavaClass jO = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jO.GetStatic<AndroidJavaObject>("currentActivity");
        JsonModel jsonModel = new JsonModel();
        jsonModel.TypeID = 1;
        JsonData jsonData = new JsonData();
        jsonModel.Data = jsonData;
        jsonModel.Data.FucID = (int)FucIDType.IsOpenBanner;
        // bool.ToString writes "True" or "False" with a capital first letter.
        jsonModel.Data.Code = boo.ToString();
        string jsonStr = JsonUtility.ToJson(jsonModel);
        jo.CallStatic("UnityCallBack", jsonStr);
    }

    /// <summary>
    /// Counts loading-over requests sent. Once it is non-zero, later calls return early, so the
    /// host receives this request at most once per instance.
    /// </summary>
    int loadingIndex;

    private void AndroidLoadingOver()
    {
        if (loadingIndex!=0)
        {
            return;
        }
        AndroidJavaClass jO = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jO.GetStatic<AndroidJavaObject>("currentActivity");
        JsonModel jsonModel = new JsonModel();
        // Uses TypeID 2, while the advert and banner requests use 1.
        jsonModel.TypeID = 2;
        JsonData jsonData = new JsonData();
        jsonModel.Data = jsonData;
        jsonModel.Data.FucID = (int)FucIDType.LoadingOver;
        jsonModel.Data.Code = "true";
        string jsonStr = JsonUtility.ToJson(jsonModel);
        jo.CallStatic("UnityCallBack", jsonStr);
        // Incremented only after the Java call returns, so a call that throws leaves the request
        // eligible to be sent again.
        loadingIndex++;
    }

    /// <summary>
    /// Unity接收安卓、IOS回调
    /// </summary>
    /// <param name="jsonData"></param>
    public void SDKCallBack(string jsonData)
    {
        Debuger.LogError("安卓IOS回调Unity了.." + jsonData);

        JsonModel jsonModel = JsonUtility.FromJson<JsonModel>(jsonData);

        OnResponse(jsonModel);

    }


    /// <summary>
    /// 安卓回调
    /// </summary>
    /// <param name="jsonModel"></param>
    private void OnResponse(JsonModel jsonModel)
    {
        // TypeID is cast straight to SDKType. Values without a case fall to default and are
        // ignored.
        SDKType typeId = (SDKType)jsonModel.TypeID;
        switch (typeId)
        {
            case SDKType.None:
                Debuger.LogError("无法转换的id");
                // The None type still carries a mask answer: its Code is parsed into
                // MediaTool.IsSDKMask.
                MaskSDK(jsonModel);
                break;

            case SDKType.Advert:
                AdvertCallBack(jsonModel);
                break;

            case SDKType.Pay:
                PayCallBack(jsonModel);
                break;
            default:
                break;
        }
    }

    private void MaskSDK(JsonModel jsonModel)
    {
        FucIDType fucIDType = (FucIDType)jsonModel.Data.FucID;
        // bool.Parse throws on any Code other than "true" or "false" text, and the flag then stays
        // unchanged.
        MediaTool.Instance.IsSDKMask = bool.Parse(jsonModel.Data.Code);
    }



    private void AdvertCallBack(JsonModel jsonModel)
    {
        // Only IsCanWatch and IsWatchOver are acted on. Other function ids under the advert type
        // are dropped.
        FucIDType fucIDType = (FucIDType)jsonModel.Data.FucID;
        switch (fucIDType)
        {
            case FucIDType.IsCanWatch:
                IsCanWatch(jsonModel.Data.Code);
                break;
            case FucIDType.IsWatchOver:
                IsWatchOver(jsonModel.Data.Code);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Pay responses are recognised by function id but have no effect.
    /// </summary>
    private void PayCallBack(JsonModel jsonModel)
    {

        FucIDType fucIDType = (FucIDType)jsonModel.Data.FucID;
        switch (fucIDType)
        {
            case FucIDType.IsCanPay:

                break;
            case FucIDType.IsPayOver:

                break;
            default:
                break;
        }
    }




    /// <summary>
    /// Public, so it can also be called directly. It parses the text, shows the panel message when
    /// the result is false, and returns the parsed value.
    /// </summary>
    public bool IsCanWatch(string boo = "true")
    {
        Debuger.LogError("是否可以观看回调*-----------");
        // A non-boolean string throws here, before any message is shown.
        bool result = bool.Parse(boo);
        PanelIsCanWatch(result);
        return result;
    }

    public bool IsWatchOver(string boo = "true")
    {
        bool result = bool.Parse(boo);
        PanelIsWatchOver(result);
        Debuger.LogError("是否观看结束回调*-----------");
        return result;
    }

    public void IsCanPay(string boo = "true")
    {




    }

    public void IsPayOver(string boo = "false")
    {

    }

    /// <summary>
    /// A true answer shows nothing on either panel, and panel types other than these two show
    /// nothing at all.
    /// </summary>
    private void PanelIsCanWatch(bool boo)
    {
        switch (panelType)
        {
            //游戏主界面广告回调
            case PanelType.MainPanel:
                if (boo)
                {
                }
                else
                {
                    MessageTool.ShowMessage("无法观看广告", ColorType.White, 0.2f, 1.0f);

                }
                break;
            //战斗广告回调
            case PanelType.BattlePanel:
                if (boo)
                {
                }
                else
                {
                    MessageTool.ShowMessage("无法观看广告", ColorType.White, 0.2f, 1.0f);

                }
                break;
        }
    }

    /// <summary>
    /// Follows the same rule as PanelIsCanWatch: only a false answer on MainPanel or BattlePanel
    /// shows the not-finished message.
    /// </summary>
    private void PanelIsWatchOver(bool boo)
    {

        switch (panelType)
        {
            //游戏主界面广告回调
            case PanelType.MainPanel:
                if (boo)
                {
                }
                else
                {
                    MessageTool.ShowMessage("广告没有看完", ColorType.White, 0.2f, 1.0f);
                }
                break;
            case PanelType.BattlePanel:
                if (boo)
                {
                }
                else
                {
                    MessageTool.ShowMessage("广告没有看完", ColorType.White, 0.2f, 1.0f);
                }
                break;
    }
}
}
