/*
 * Keeps a score table of at most 8 entries in rankingData as 1-based slots, each stored with a
 * timestamp and read back by splitting on '|' into [time, score]. Until eight slots exist, a new
 * score is appended to the next slot. After that, all stored rows plus the new one are sorted by
 * score in descending order, and the top eight are rewritten over slots 1 to 8. GetSortOverScore
 * returns the stored rows in that same descending order.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 排行榜系统
/// </summary>
public class RankingSystem : ISystem
{
    //显示数据
    private const int itemMax = 8;

    //当前索引
    private int itemIndex = 1;

    private Dictionary<int, int> rankDic = new Dictionary<int, int>();

    public RankingSystem()
    {
    }

    public void AddQueueScore(int score)
    {
        // Local time as year.month.day/hour:minute:second, with no zero padding.
        string today = DateTime.Now.Year + "." + DateTime.Now.Month + "." + DateTime.Now.Day + "/" + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second;
        int count = rankingData.GetRankingCount();
        //小于数量直接添加
        if (count < itemMax)
        {
            count++;
            rankingData.SetRankingQueueScore(today, count, score);
            rankingData.SetRankingCount(count);
        }
        else
        {
            // Full table: the new row gets key count+1, which is 9 when 8 slots exist, so Add
            // never meets an existing key.
            Dictionary<int, string[]> realRankDic = GetRealRankDic();
            int realDicCount = realRankDic.Count;
            string[] str = new string[] { today, score.ToString() };
            realRankDic.Add(realDicCount + 1, str);
            List<KeyValuePair<int, string[]>> sortList = SortDic(realRankDic);
            // Only the first eight of the nine sorted rows are written back, and the stored count
            // stays 8, so the lowest score drops out. Equal scores may land in any order because
            // List.Sort is not stable.
            SetQueueScore(sortList);
        }
    }

    public List<KeyValuePair<int, string[]>> GetSortOverScore()
    {
        return SortDic(GetRealRankDic());
    }

    /// <summary>
    /// Writes rows in list order to slots 1..n, with n capped at 8; the stored count is not touched
    /// here.
    /// </summary>
    private void SetQueueScore(List<KeyValuePair<int, string[]>> scoreList)
    {
        int count = scoreList.Count;
        if (count > itemMax)
        {
            count = itemMax;
        }
        for (int i = 0; i <= count - 1; i++)
        {
            SetRankingQueueScore(scoreList[i].Value[0], i + 1, int.Parse(scoreList[i].Value[1]));
        }
    }

    //获得实际分数字典
    private Dictionary<int, string[]> GetRealRankDic()
    {
        Dictionary<int, string[]> tempDic = new Dictionary<int, string[]>();
        int realCount = rankingData.GetRankingCount();
        for (int i = 1; i <= realCount; i++)
        {
            string[] score = GetRankingQueueScore(i);
            tempDic.Add(i, score);
        }
        return tempDic;
    }

    /// <summary>
    /// Orders rows by score in descending order. int.Parse throws if a row lacks a numeric second
    /// field, for example when there is no '|' in the stored string.
    /// </summary>
    private List<KeyValuePair<int, string[]>> SortDic(Dictionary<int, string[]> scoreDic)
    {
        //排序字典进行降序
        List<KeyValuePair<int, string[]>> sortList = new List<KeyValuePair<int, string[]>>(scoreDic);
        sortList.Sort(delegate (KeyValuePair<int, string[]> left, KeyValuePair<int, string[]> right)
        {
            int leftS = int.Parse(left.Value[1]);
            int rightS = int.Parse(right.Value[1]);
            if (leftS > rightS)
            {
                return -1;
            }
            else if (leftS == rightS)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        });
        return sortList;
    }

    /// <summary>
    /// Fills the rankDic field keyed by slot; a row that doesn't split into exactly two parts
    /// counts as score 0. Sorted ascending, the reverse of SortDic.
    /// </summary>
    private List<KeyValuePair<int, int>> SortRealScore()
    {
        int count = rankingData.GetRankingCount();
        for (int i = 1; i <= count; i++)
        {
            string[] curScore = GetRankingQueueScore(i);
            int score = 0;
            if (curScore.Length == 2)
            {
                score = int.Parse(curScore[1]);
            }
            rankDic.Add(i, score);
        }

        //排序字典进行升序
        List<KeyValuePair<int, int>> sortList = new List<KeyValuePair<int, int>>(rankDic);
        sortList.Sort(delegate (KeyValuePair<int, int> left, KeyValuePair<int, int> right)
        {
            if (left.Value > right.Value)
            {
                return 1;
            }
            else if (left.Value == right.Value)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        });
        return sortList;
    }

    //以下不用管
    public override void OnInit()
    {
    }

    public override void OnUpdate()
    {
    }


    //添加排行数量
    private void AddRankingCount(int count)
    {
        // Adds to the stored count but clamps the total at 8, e.g. 6 + 3 stores 8.
        int curCount = rankingData.GetRankingCount();
        int realCount = count + curCount;
        if (realCount <= itemMax)
        {
            rankingData.SetRankingCount(realCount);
        }
        else
        {
            rankingData.SetRankingCount(itemMax);
        }
    }

    //设置排行数量
    private void SetRankingCount(int count)
    {
        rankingData.SetRankingCount(count);
    }

    //获得排行
    private int GetRankingCount()
    {
        return rankingData.GetRankingCount();
    }

    //获得排行数据
    private string[] GetRankingQueueScore(int rankingIndex)
    {
        // A stored value with no '|' yields a one-element array.
        return rankingData.GetRankingQueueScore(rankingIndex).Split('|');
    }

    //设置排行数据
    private void SetRankingQueueScore(string time, int rankingIndex, int score)
    {
        rankingData.SetRankingQueueScore(time, rankingIndex, score);
    }
}
