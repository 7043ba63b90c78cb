/// <summary>
/// 装备系统
/// </summary>
public class EquipSystem : ISystem
{
    public EquipSystem()
    {
    }

    public override void OnInit()
    {
        base.OnInit();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override void OnRelease()
    {
        base.OnRelease();
    }

    /// <summary>
    /// Handles a tap on a gun slot. An owned gun is equipped and only the gun view is refreshed. An
    /// unowned gun goes through BuyClick, and then the whole panel is refreshed.
    /// </summary>
    public void SelectClick(int gunId, bool isOwner)
    {
        if (isOwner)
        {
            UseClick(gunId);
            uiMng.GetPanel<EquipPanel>(PanelType.EquipPanel).RefreshGun(false);
        }
        else
        {
            BuyClick(gunId);
            uiMng.GetPanel<EquipPanel>(PanelType.EquipPanel).Refresh(false);
        }
    }

    /// <summary>
    /// Does no ownership check of its own; the isOwner flag passed to SelectClick is the only gate.
    /// </summary>
    private void UseClick(int gunId)
    {
        MessageTool.ShowMessage("已装备成功", ColorType.White);
        userData.SetDressGunID(gunId);
    }

    /// <summary>
    /// Charges the Price from the gun config when gold covers it. For example, 300 gold and a price
    /// of 250 leaves 50, and the gun is then recorded as owned. When gold is short, nothing is
    /// spent, and a Gold advert action fires after 2 seconds.
    /// </summary>
    private void BuyClick(int gunId)
    {
        int gold = userData.GetUserGold();
        int price = gunData.GetGunConfig(gunId).Price;
        if (gold >= price)
        {
            MessageTool.ShowMessage("购买成功,获得新武器", ColorType.White);
            GameFacade.Instance.audioMng.PlayEffect(MusicType.Award);
            int leftGold = gold - price;
            userData.SetUserGold(leftGold);
            userData.SetUserGunID(gunId);
            EquipPanel equipPanel = uiMng.GetPanel<EquipPanel>(PanelType.EquipPanel);
            if (equipPanel != null)
            {
                equipPanel.Refresh(false);
            }
        }
        else
        {
            MessageTool.ShowMessage("金币不够", ColorType.White);
            // Cleared so that code reading isSNHClick, such as AddPanel.Refresh, picks the gold
            // offer for the advert that follows.
            MediaTool.Instance.isSNHClick = false;
            TimerTool.Instance.Invoke(2f, () =>
            {
                SDKTool.Instance.doAction.SDKAction(SDKActionType.Advert, AwardType.Gold, "true", PanelType.None);
            });
            GameFacade.Instance.audioMng.PlayEffect(MusicType.UpGradeNO);
        }
    }

    /// <summary>
    /// Level 4 is the cap and is checked before any gold is read against the price. The cost scales
    /// with the current level, so a LevelPrice of 100 at level 2 costs 200 to reach level 3. A
    /// shortage takes the same advert path as BuyClick.
    /// </summary>
    public void UpLevelClick(PartType partType, int gunId)
    {
        int gold = userData.GetUserGold();
        int price = partData.GetPartConfig(partType, gunId).LevelPrice;
        int curLevelValue = partData.GetPartLevel(partType, gunId);
        if (curLevelValue == 4)
        {
            GameFacade.Instance.audioMng.PlayEffect(MusicType.UpGradeNO);
            MessageTool.ShowMessage("已经满级", ColorType.White);
            return;
        }
        // Price for the next step is current level times LevelPrice, e.g. level 3 with LevelPrice
        // 50 costs 150.
        int realPrice = curLevelValue * price;
        if (gold >= realPrice)
        {
            int leftGold = gold - realPrice;
            userData.SetUserGold(leftGold);
            partData.SetPartLevel(partType, gunId, curLevelValue + 1);
            MessageTool.ShowMessage("升级成功", ColorType.White);
            GameFacade.Instance.audioMng.PlayEffect(MusicType.UpGradeOK);
            EquipPanel equipPanel = uiMng.GetPanel<EquipPanel>(PanelType.EquipPanel);
            if (equipPanel != null)
            {
                equipPanel.Refresh(true);
            }
        }
        else
        {
            GameFacade.Instance.audioMng.PlayEffect(MusicType.UpGradeNO);
            MediaTool.Instance.isSNHClick = false;
            MessageTool.ShowMessage("金币不够", ColorType.White);
            TimerTool.Instance.Invoke(2f, () =>
            {
                SDKTool.Instance.doAction.SDKAction(SDKActionType.Advert, AwardType.Gold, "true", PanelType.None);
            });
        }
    }
}
