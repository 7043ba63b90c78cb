using UnityEngine;
using Xunit;
using static GameBoot;

public class AdvertTests
{
    /// <summary>
    /// Builds the callback JSON the phone would send, with TypeID 1, a FucID and a Code string, and
    /// hands it straight to SDKTool. For example, Reply(2, "true") passes
    /// {"TypeID":1,"Data":{"FucID":2,"Code":"true"}}.
    /// </summary>
    static void Reply(int fucID, string code) =>
        SDKTool.Instance.SDKCallBack("{\"TypeID\":1,\"Data\":{\"FucID\":" + fucID + ",\"Code\":\"" + code + "\"}}");

    /// <summary>Back to a new main menu, as after a stage.</summary>
    static MainPanel NewMainMenu()
    {
        // Reloading the main scene and running 4 s builds a fresh MainPanel, on which the tests
        // read the effect of a mask reply that came earlier.
        GameFacade.Instance.LoadingScene(SceneType.Main);
        Engine.Run(4);
        return Panel<MainPanel>(PanelType.MainPanel);
    }

    [Fact]
    public void WatchedAdvertsPayGoldTenTimesAndStaminaUpToTwenty()
    {
        Start(NewData());
        // Code "false" for FucID 10 unmasks, so the menu built next has its add buttons enabled.
        Reply(10, "false");
        MainPanel main = NewMainMenu();
        Click(main.goldBtn);
        Click(Panel<AddPanel>(PanelType.AddPanel).watchBtn);
        // A FucID 2 reply of "false" pays nothing, so the gold total stays 0.
        Reply(2, "false");
        Assert.Equal(0, PrefsTool.GetUserGold());
        // Eleven watches against a cap of ten, each paying 50 while under the cap, so after watch
        // 11 the total is Math.Min(11, 10) * 50 = 500, not 550.
        for (int watched = 1; watched <= 11; watched++)
        {
            Click(main.goldBtn);
            AddPanel add = Panel<AddPanel>(PanelType.AddPanel);
            Assert.Equal("x50", add.txt.text);
            Assert.Equal("Gold", add.icon.sprite.name);
            // Counting first makes Requests[requests] the request the watch button just sent.
            int requests = AndroidJavaObject.Requests.Count;
            Click(add.watchBtn);
            // Tapping watch closes the add panel before any reply arrives.
            Assert.Null(Panel<AddPanel>(PanelType.AddPanel));
            Assert.Contains("\"FucID\":1", AndroidJavaObject.Requests[requests]);
            Reply(2, "true");
            Assert.Equal(Math.Min(watched, 10) * 50, PrefsTool.GetUserGold());
        }
        // The cap message shows within 1.2 s of the eleventh reply.
        Engine.Run(1.2f);
        Assert.Contains("当日金币收益已经达到上限", Messages());

        // At 18 of 20 stamina the advert offers 4, but the total stops at the cap, so 18 + 4 = 22
        // is kept as 20 while the message still reports 4.
        PrefsTool.SetUserSNH(18);
        Click(main.snhBtn);
        Assert.Equal("x4", Panel<AddPanel>(PanelType.AddPanel).txt.text);
        Click(Panel<AddPanel>(PanelType.AddPanel).watchBtn);
        Reply(2, "true");
        Assert.Equal(20, PrefsTool.GetUserSNH());
        Engine.Run(2.2f);
        Assert.Contains("获得体力:4", Messages());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void TheMaskReplyDecidesTheNextMenusAddButtons()
    {
        Start(NewData());
        MainPanel main = Panel<MainPanel>(PanelType.MainPanel);
        // Before any mask reply both add buttons are disabled.
        Assert.False(main.goldBtn.enabled || main.snhBtn.enabled);
        Reply(10, "false");
        main = NewMainMenu();
        Assert.True(main.goldBtn.enabled && main.snhBtn.enabled);
        Assert.True(main.goldBtn.transform.Find("AddBtn").gameObject.activeSelf);
        // On an unmasked menu an advert request with FucID 1 goes out by itself within 3.2 s.
        int requests = AndroidJavaObject.Requests.Count;
        Engine.Run(3.2f);
        Assert.Contains(AndroidJavaObject.Requests.Skip(requests), r => r.Contains("\"FucID\":1"));
        Click(main.equipBtn);
        Assert.True(Panel<EquipPanel>(PanelType.EquipPanel).goldBtn.enabled);

        // Code "true" masks again, and the next menu disables its add buttons and hides the AddBtn
        // child.
        Reply(10, "true");
        main = NewMainMenu();
        Assert.False(main.goldBtn.enabled || main.snhBtn.enabled);
        Assert.False(main.snhBtn.transform.Find("AddBtn").gameObject.activeSelf);
    }

    [Fact]
    public void TheSecondBridgeRoutesRepliesAndShowsRefusals()
    {
        Start(NewData());
        SSDKTool bridge = SSDKTool.Instance;
        int requests = AndroidJavaObject.Requests.Count;
        // Four actions give three requests, because the second LoadingOver sends nothing. The
        // false banner flag reaches the phone as Code "False".
        bridge.SDKAction(SDKType.Advert, PanelType.MainPanel);
        bridge.SDKAction(SDKType.Banner, PanelType.None, false);
        bridge.SDKAction(SDKType.LoadingOver);
        bridge.SDKAction(SDKType.LoadingOver);
        string[] sent = AndroidJavaObject.Requests.Skip(requests).ToArray();
        Assert.Equal(3, sent.Length);
        Assert.Contains("\"FucID\":1", sent[0]);
        Assert.Contains("\"FucID\":3", sent[1]);
        Assert.Contains("\"Code\":\"False\"", sent[1]);
        Assert.Contains("\"TypeID\":2", sent[2]);

        // For an advert asked from MainPanel, refusals with FucID 1 and with FucID 2 each show
        // their own message.
        bridge.SDKCallBack("{\"TypeID\":1,\"Data\":{\"FucID\":1,\"Code\":\"false\"}}");
        bridge.SDKCallBack("{\"TypeID\":1,\"Data\":{\"FucID\":2,\"Code\":\"false\"}}");
        Engine.Run(0.5f);
        Assert.Contains("无法观看广告", Messages());
        Assert.Contains("广告没有看完", Messages());

        // Asked from StagePanel, the same FucID 1 refusal shows no message.
        bridge.SDKAction(SDKType.Advert, PanelType.StagePanel);
        bridge.SDKCallBack("{\"TypeID\":1,\"Data\":{\"FucID\":1,\"Code\":\"false\"}}");
        Engine.Run(1.5f);
        Assert.Empty(Messages());
        // A TypeID 0 reply with FucID 10 also reaches the mask through this bridge, and its
        // "false" clears IsSDKMask.
        bridge.SDKCallBack("{\"TypeID\":0,\"Data\":{\"FucID\":10,\"Code\":\"false\"}}");
        Assert.False(MediaTool.Instance.IsSDKMask);
    }
}
