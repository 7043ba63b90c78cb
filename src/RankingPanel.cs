/*
 * Leaderboard panel. Refresh asks the ranking system for its sorted score list, rebuilds the
 * scroll content from a template item, and marks the first three rows with medal images and later
 * rows with their number. Refresh runs on OnEnter and on OnResume. The check button also counts
 * taps down from 36, and the tap that reaches zero writes gold, owned guns, SNH and the
 * passed-stage count to the saved data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// 排行榜
/// </summary>
public class RankingPanel : BasePanel
{
    public Button exitBtn;

    private GameObject item;//子物体
    private Transform itemParent;

    public Button checkBtn;
    private const int itemMax = 8;
    /// <summary>
    /// Counts down on every tap across all openings of this panel instance. The grant fires only at
    /// exactly zero, and after that the counter goes negative, so the grant happens once per
    /// instance.
    /// </summary>
    private int clickIndex = 36;

    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    private void RoleClick()
    {
        clickIndex--;
        if (clickIndex==0)
        {
            MessageTool.ShowMessage("作弊成功！！！", ColorType.Blue,1.5f,1F);
            PrefsTool.SetUserGold(99999999);
            PrefsTool.SetUserGunID(1001);
            // The dressed gun is set among the SetUserGunID calls; eight gun IDs are added in all.
            PrefsTool.SetDressGunID(1001);
            PrefsTool.SetUserGunID(1002);
            PrefsTool.SetUserGunID(2001);
            PrefsTool.SetUserGunID(2002);
            PrefsTool.SetUserGunID(2003);
            PrefsTool.SetUserGunID(3001);
            PrefsTool.SetUserGunID(3002);
            PrefsTool.SetUserGunID(3003);
            PrefsTool.SetUserSNH(20);
            GameFacade.Instance.dataMng.stageData.SetPassStageCount(45);
        }
    }
    protected RankingSystem rankingSystem { get { return GameFacade.Instance.sysMng.rankingSystem; } }

    private void Init()
    {
        checkBtn.onClick.AddListener(RoleClick);
        exitBtn.onClick.AddListener(() =>
        {
            uiMng.PopPanel();
        });
        item = transform.Find("ScrollView/Viewport/Item").gameObject;
        itemParent = transform.Find("ScrollView/Viewport/Content");
    }

    private void Refresh()
    {
        List<KeyValuePair<int, string[]>> rankList = rankingSystem.GetSortOverScore();

        for (int i = 0; i < itemParent.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so indexing up to childCount reaches
            // every old row before the new rows are added.
            Destroy(itemParent.GetChild(i).gameObject);
        }

        for (int i = 0; i < rankList.Count; i++)
        {
            GameObject role = Instantiate(item, itemParent);
            // Each entry's value holds the time text at index 0 and the score at index 1.
            role.transform.Find("ScoreTxt").GetComponent<Text>().text ="得分:" +rankList[i].Value[1];
            Transform rankTxt = role.transform.Find("Rank/RankBack/RankTxt");
            rankTxt.GetComponent<Text>().text = (i + 1).ToString();
            role.transform.Find("TimeTxt").GetComponent<Text>().text = rankList[i].Value[0];

            rankTxt.parent.gameObject.SetActive(false);


            // All three medals are hidden first. Rows 0 to 2 then turn on RankImg1 to RankImg3,
            // and any later row shows its numeric rank instead.
            for (int j = 1; j <= 3; j++)
            {
                rankTxt.parent.parent.Find("RankImg" + j).gameObject.SetActive(false);
            }
            if (i == 0)
            {
                int index = i + 1;
                rankTxt.parent.parent.Find("RankImg" + index).gameObject.SetActive(true);
            }
            else if (i == 1)
            {
                int index = i + 1;
                rankTxt.parent.parent.Find("RankImg" + index).gameObject.SetActive(true);
            }
            else if (i == 2)
            {
                int index = i + 1;
                rankTxt.parent.parent.Find("RankImg" + index).gameObject.SetActive(true);
            }
            else
            {
                rankTxt.parent.gameObject.SetActive(true);
            }
           
            role.SetActive(true);
        }
    }

    public override void OnEnter()
    {
        base.OnEnter();
        Refresh();
    }

    public override void OnPause()
    {
        base.OnPause();
    }

    public override void OnResume()
    {
        base.OnResume();
        Refresh();
    }

    public override void OnExit()
    {
        base.OnExit();
    }
}
