using DG.Tweening;
using UnityEngine;
/// <summary>
/// Local leaderboard whose entries are read and written by index through device prefs.
/// </summary>
public class RankingData : IData
{
    private int rankingMax = 8;//排行榜的最大数量
    /// <summary>
    /// 设置排行榜每一项的数量
    /// </summary>
    /// <param name="rankItemCount"></param>
    public void SetRankingCount(int rankItemCount)
    {
        PrefsTool.SetRankingCount(rankItemCount);
    }
    /// <summary>
    /// 获取排行榜每一项的数量
    /// </summary>
    public int GetRankingCount()
    {
        return PrefsTool.GetRankingCount();
    }
    /// <summary>
    /// 获取指定排名的时间和分数
    /// </summary>
    /// <returns></returns>
    public string GetRankingQueueScore(int rankingIndex)
    {
        return PrefsTool.GetRankingQueueScore(rankingIndex);
    }
    /// <summary>
    /// 设置排行榜分数
    /// </summary>
    /// <param name="time"></param>
    /// <param name="rankingIndex"></param>
    /// <param name="score"></param>
    public void SetRankingQueueScore(string time, int rankingIndex, int score)
    {
        PrefsTool.SetRankingQueueScore(time, rankingIndex, score);
    }   
}
