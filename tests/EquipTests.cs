/*
 * Tests the equipment panel opened from the main menu: upgrading parts of the shown gun, buying
 * guns and equipping them. Each test saves gold, part levels or owned guns in Start's before step.
 * It then taps panel buttons and reads the result from the panel's texts and images, the saved
 * prefs and the messages. Gun models are found under equipsTran by their BackImg number, which
 * matches the gun ID.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameBoot;

public class EquipTests
{
    static EquipPanel OpenEquip()
    {
        Click(Panel<MainPanel>(PanelType.MainPanel).equipBtn);
        Engine.Run(0.5f);
        return Panel<EquipPanel>(PanelType.EquipPanel);
    }

    [Fact]
    public void UpgradeChargesTheLevelPriceUntilLevelFour()
    {
        Start(NewData(), () =>
        {
            PrefsTool.SetUserGold(120);
            // Part levels are saved per part and gun, so gun 1002's clip at level 3 shows the
            // Clip3 model while 1001 keeps Clip1.
            PrefsTool.SetPartLevel(PartType.Clip, 1002, 3);
        });
        EquipPanel equip = OpenEquip();
        Assert.Equal("Clip1", equip.equipsTran.Find("BackImg1001/GunPos").GetChild(0).Find("ClipPos").GetChild(0).name);
        Assert.Equal("Clip3", equip.equipsTran.Find("BackImg1002/GunPos").GetChild(0).Find("ClipPos").GetChild(0).name);
        Assert.Equal("沙漠之鹰", equip.gunNameTxt.text);
        Assert.Equal("价格0", equip.priceTxt.text);
        Assert.Equal("120", equip.goldTxt.text);
        Assert.Equal("20/20", equip.snhTxt.text);
        Assert.Equal(1, equip.snhTxt.transform.parent.Find("Fill").GetComponent<Image>().fillAmount);
        Assert.Equal("1级", Text(equip.bulletBtn, "Txt"));
        Assert.Equal("BulletOK", equip.bulletBtn.GetComponent<Image>().sprite.name);
        // The speed bars run out of 200: the current 65 fills 0.325, and the full upgrade of 80
        // fills 0.4.
        Assert.Equal(65 / 200f, equip.speedFill.Find("Fill").GetComponent<Image>().fillAmount, 3);
        Assert.Equal(80 / 200f, equip.speedFill.Find("FullUpgradeFill").GetComponent<Image>().fillAmount, 3);

        // The bullet is the selected part. Level 1 to 2 costs 50, so 120 gold becomes 70.
        Click(equip.upLevelBtn);
        Engine.Run(0.1f);
        Assert.Contains("升级成功", Messages());
        Assert.Equal("70", equip.goldTxt.text);
        Assert.Equal("2级", Text(equip.bulletBtn, "Txt"));
        Assert.Equal(2, PrefsTool.GetPartLevel(PartType.Bullet, 1001));

        // The next level costs more than the 70 left, so it is refused and the level stays at 2.
        // Within 2 s an advert request with FucID 1 follows.
        Click(equip.upLevelBtn);
        Engine.Run(0.1f);
        Assert.Contains("金币不够", Messages());
        Assert.Equal(2, PrefsTool.GetPartLevel(PartType.Bullet, 1001));
        int requests = AndroidJavaObject.Requests.Count;
        Engine.Run(2);
        Assert.Contains(AndroidJavaObject.Requests.Skip(requests), r => r.Contains("\"FucID\":1"));

        // A clip at level 4 is full. Selecting it swaps the sprites and turns the gun to 90
        // degrees within 0.6 s, and an upgrade is refused without spending gold.
        PrefsTool.SetPartLevel(PartType.Clip, 1001, 4);
        Click(equip.clipBtn);
        Assert.Equal("ClipOK", equip.clipBtn.GetComponent<Image>().sprite.name);
        Assert.Equal("BulletNO", equip.bulletBtn.GetComponent<Image>().sprite.name);
        Engine.Run(0.6f);
        Assert.Equal(Quaternion.Euler(0, 90, 0), equip.equipsTran.Find("BackImg1001").localRotation);
        Click(equip.upLevelBtn);
        Engine.Run(0.1f);
        Assert.Contains("已经满级", Messages());
        Assert.Equal(70, PrefsTool.GetUserGold());
        Assert.Equal("已满级", Text(equip.upLevelBtn, "Txt"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void BuyAGunThenEquipItForTheNextBattle()
    {
        Start(NewData(), () => PrefsTool.SetUserGold(250));
        EquipPanel equip = OpenEquip();
        Click(equip.rightBtn);
        Assert.Equal("格洛克", equip.gunNameTxt.text);
        Click(equip.selectBtn);
        BuyPanel buy = Panel<BuyPanel>(PanelType.BuyPanel);
        Assert.Equal("确认花费价格200金币购买格洛克?", buy.showText.text);
        // Buying takes 200 of the 250 gold and adds 1002 to the owned list, but 1001 stays
        // equipped. The next select equips 1002, and the next battle uses its speed of 75.
        Click(buy.okBtn);
        Engine.Run(0.1f);
        Assert.Contains("购买成功,获得新武器", Messages());
        Assert.Equal(50, PrefsTool.GetUserGold());
        Assert.Equal("1001|1002", PrefsTool.GetUserGunIDs());
        Assert.Equal(1001, PrefsTool.GetDressGunID());

        Click(equip.selectBtn);
        Engine.Run(0.1f);
        Assert.Contains("已装备成功", Messages());
        Assert.Equal(1002, PrefsTool.GetDressGunID());
        Click(equip.exitBtn);
        PlayStage(1, "1-1");
        Assert.Equal(75, Player.Instance.configAttr.speed);
    }

    [Fact]
    public void BuyingNeedsTheGoldAndTheChapter()
    {
        Start(NewData(), () => PrefsTool.SetUserGold(100));
        EquipPanel equip = OpenEquip();
        Click(equip.rightBtn);
        Click(equip.selectBtn);
        // With 100 gold the 200 price is refused, and the owned list stays 1001.
        Click(Panel<BuyPanel>(PanelType.BuyPanel).okBtn);
        Engine.Run(0.1f);
        Assert.Contains("金币不够", Messages());
        Assert.Equal("1001", PrefsTool.GetUserGunIDs());
        Click(equip.rightBtn);
        Click(equip.rightBtn);
        Assert.Equal("M4A1", equip.gunNameTxt.text);
        // M4A1 is locked to chapter 2, so select shows the unlock message and opens no buy panel.
        Click(equip.selectBtn);
        Engine.Run(0.3f);
        Assert.Contains("第2大关,解锁该武器", Messages());
        Assert.Null(Panel<BuyPanel>(PanelType.BuyPanel));
        for (int i = 0; i < 5; i++) Click(equip.rightBtn);
        Assert.Equal("M200", equip.gunNameTxt.text);
        Click(equip.leftBtn);
        Assert.Equal("AWM", equip.gunNameTxt.text);
    }
}
