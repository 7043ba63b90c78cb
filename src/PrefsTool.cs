/*
 * Reads and writes one player's saved progress through Unity's PlayerPrefs: currency, experience,
 * stamina and its recovery timing, owned and equipped guns, daily and sign-in markers, stage
 * progress and stars, part levels, battle rankings and per-panel first-visit flags. Every key is
 * "User" plus a user id plus a suffix, and a get/set pair only shares data while their suffix
 * strings match exactly. The id is the constant 1001 unless a sign-in method is given another.
 * Getters check HasKey and return a fixed fallback when the key is absent: 0 for counts, "None"
 * for most strings, and other defaults where noted. Setters write values straight through with no
 * range checks.
 */
using UnityEngine;

public class PrefsTool
{
    /// <summary>
    /// This fixed id appears in every key, giving the prefix "User1001". It is also the fallback
    /// equipped gun id.
    /// </summary>
    const int USERID = 1001;
    public PrefsTool()
    {
    }

    /// <summary>
    /// Empty, so keys only come into being when a setter first writes them.
    /// </summary>
    public static void InitPrefs()
    {
    }

    /// <summary>
    /// 金币
    /// </summary>
    /// <param name="count"></param>
    public static void SetUserGold(int count)
    {
        // The key becomes "User1001GoldCount". The stored value is replaced, not added to.
        string key = "User" + USERID.ToString() + "GoldCount";
        PlayerPrefs.SetInt(key, count);
    }

    public static int GetUserGold()
    {
        string key = "User" + USERID.ToString() + "GoldCount";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return 0;
    }

    /// <summary>
    /// 经验
    /// </summary>
    /// <param name="count"></param>
    public static void SetUserExp(int count)
    {
        string key = "User" + USERID.ToString() + "ExpCount";
        PlayerPrefs.SetInt(key, count);
    }

    public static int GetUserExp()
    {
        string key = "User" + USERID.ToString() + "ExpCount";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return 0;
    }


    /// <summary>
    /// 体力
    /// </summary>
    /// <param name="count"></param>
    public static void SetUserSNH(int count)
    {
        // Stamina follows the same replace-on-write rule as gold.
        string key = "User" + USERID.ToString() + "SNHCount";
        PlayerPrefs.SetInt(key, count);
    }

    public static int GetUserSNH()
    {
        string key = "User" + USERID.ToString() + "SNHCount";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return 0;
    }

    /// <summary>
    /// 体力继续恢复状态
    /// </summary>
    public static string GetIsUpdating()
    {
        // The recovery flag is stored as text, not as a bool. A reader gets back exactly the
        // string last written, or "false" when none was.
        string key = "User" + USERID.ToString() + "SNHIsUpdateing";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return "false";
    }

    /// <summary>
    /// 体力恢复状态
    /// </summary>
    /// <param name="isUpdating"></param>
    public static void SetIsUpdating(string isUpdating)
    {
        string key = "User" + USERID.ToString() + "SNHIsUpdateing";
        PlayerPrefs.SetString(key, isUpdating);
    }

    /// <summary>
    /// 设置体力时间
    /// </summary>
    /// <param name="timeArr"></param>
    public static void SetUseTimeArr(string timeArr)
    {
        // Stores a caller-built string of stamina use times as-is; no parsing happens here.
        string key = "User" + USERID.ToString() + "SNHUseTimeArr";
        PlayerPrefs.SetString(key, timeArr);
    }

    /// <summary>
    /// 获得恢复体力时间
    /// </summary>
    public static string GetUseTimeArr()
    {
        string key = "User" + USERID.ToString() + "SNHUseTimeArr";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        // "None" stands for no recorded times. ClearUseTimeArr deletes the key so that this
        // fallback returns again.
        return "None";
    }

    public static void ClearUseTimeArr()
    {
        string key = "User" + USERID.ToString() + "SNHUseTimeArr";
        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.DeleteKey(key);
        }
    }
    /// <summary>
    /// 今日体力时间
    /// </summary>
    public static string GetSNHTodayTime()
    {
        // "SNHTodayTime" is a separate key from "TodayTime" and "TodayTime02", so the three day
        // markers never overwrite one another.
        string key = "User" + USERID.ToString() + "SNHTodayTime";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return "None";
    }

    public static void SetSNHTodayTime(string time)
    {
        string key = "User" + USERID.ToString() + "SNHTodayTime";
        PlayerPrefs.SetString(key, time);
    }

    /// <summary>
    /// 设置用户枪id
    /// </summary>
    /// <param name="gunID"></param>
    public static void SetUserGunID(int gunID)
    {
        string gunIDs = null;
        string key = "User" + USERID.ToString() + "UserGunID";
        // Owned guns are kept as one '|'-separated string, and each call appends to it. For
        // example, 1001 then 1002 gives "1001|1002". There is no check for an id already present,
        // so a repeated id is stored twice.
        if (PlayerPrefs.HasKey(key))
        {
            gunIDs = PlayerPrefs.GetString(key);
            PlayerPrefs.SetString(key, gunIDs + "|" + gunID);
        }
        else
        {
            PlayerPrefs.SetString(key, gunID.ToString());
        }
    }

    public static string GetUserGunIDs()
    {
        string key = "User" + USERID.ToString() + "UserGunID";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        // Returns "None" before any gun has been added; otherwise it returns the raw joined string
        // for the caller to split on '|'.
        return "None";
    }

    /// <summary>
    /// 设置穿设的枪id
    /// </summary>
    /// <param name="gunID"></param>
    public static void SetDressGunID(int gunID)
    {
        string key = "User" + USERID.ToString() + "DressGunID";
        PlayerPrefs.SetInt(key, gunID);
    }

    public static int GetDressGunID()
    {
        string key = "User" + USERID.ToString() + "DressGunID";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        // When no gun has been equipped, the equipped gun id falls back to the user id 1001.
        return USERID;
    }

    /// <summary>
    /// 今日日期下标
    /// </summary>
    public static string GetDailyIndex()
    {
        string key = "User" + USERID.ToString() + "DailyIndex";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return "None";
    }

    /// <summary>
    /// The index is stored as text. GetDailyIndex returns that text or "None", so readers must
    /// convert it back themselves.
    /// </summary>
    public static void SetDailyIndex(int dailyIndex)
    {
        string key = "User" + USERID.ToString() + "DailyIndex";
        PlayerPrefs.SetString(key, dailyIndex.ToString());
    }

    /// <summary>
    /// 今日时间标记
    /// </summary>
    public static string GetDailyIndexTime()
    {
        // The "TodayTime02" suffix keeps this marker apart from the "TodayTime" key used by
        // GetTodayTime.
        string key = "User" + USERID.ToString() + "TodayTime02";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return "None";
    }

    public static void SetDailyIndexTime(string time)
    {
        string key = "User" + USERID.ToString() + "TodayTime02";
        PlayerPrefs.SetString(key, time);
    }

    /// <summary>
    /// 今日时间标记
    /// </summary>
    public static string GetTodayTime()
    {
        string key = "User" + USERID.ToString() + "TodayTime";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return "None";
    }

    public static void SetTodayTime(string time)
    {
        string key = "User" + USERID.ToString() + "TodayTime";
        PlayerPrefs.SetString(key, time);
    }
    /// <summary>
    /// 地图和关卡id（ID、关卡ID、关卡类型、关卡节点id！！！）
    /// </summary>
    /// <param name="ids"></param>
    public static void SetMapAndNodeID(string ids)
    {
        string key = "User" + USERID.ToString() + "MapAndNodeID";
        PlayerPrefs.SetString(key, ids);
    }

    public static string GetMapAndNodeID()
    {
        string key = "User" + USERID.ToString() + "MapAndNodeID";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return "None";
    }

    /// <summary>
    /// 通关关卡数
    /// </summary>
    public static int GetPassStageCount()
    {
        // Total of cleared stages. ParserTool.ParserStageID maps a count like this to map and
        // stage numbers.
        string key = "User" + USERID.ToString() + "StageCount";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return 0;
    }

    public static void SetPassStageCount(int count)
    {
        string key = "User" + USERID.ToString() + "StageCount";
        PlayerPrefs.SetInt(key, count);
    }

    /// <summary>
    /// 通关关卡评星
    /// </summary>
    public static void SetStageFill(string stageID, int score)
    {
        // The stage id sits in the middle of the key, so each stage keeps its own star score. For
        // example, stage "2-4" gives "User10012-4StageFill".
        string key = "User" + USERID.ToString() + stageID + "StageFill";
        PlayerPrefs.SetInt(key, score);
    }

    public static int GetStageFill(string stageID)
    {
        string key = "User" + USERID.ToString() + stageID + "StageFill";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return 0;
    }

    /// <summary>
    /// 部件等级
    /// </summary>
    public static void SetPartLevel(PartType partType, int gunID, int level)
    {
        int type = (int)partType;
        // The enum value and the gun id are joined as plain digits. For example, part type 2 on
        // gun 1001 gives "User100121001PartLevel".
        string key = "User" + USERID.ToString() + type + gunID + "PartLevel";
        PlayerPrefs.SetInt(key, level);
    }

    public static int GetPartLevel(PartType partType, int gunID)
    {
        int type = (int)partType;
        string key = "User" + USERID.ToString() + type + gunID + "PartLevel";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        // A part that has never been set starts at level 1, not 0.
        return 1;
    }
    /// <summary>
    /// 签到次数
    /// </summary>
    public static int GetSignCount(int userId = USERID)
    {
        // Takes an optional user id so sign-in data can be kept per user. When it is omitted, the
        // key uses 1001 like every other key.
        string key = "User" + userId.ToString() + "SignCount";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return 0;
    }

    public static void SetSignCount(int signCount, int userId = USERID)
    {
        string key = "User" + userId.ToString() + "SignCount";
        PlayerPrefs.SetInt(key, signCount);
    }

    public static void SetSignData(int userId = USERID)
    {
        string key = "User" + userId.ToString() + "SignData";
        System.DateTime dateTime = System.DateTime.Now;
        // Saves today's local date with its time cut to midnight by DateTime.Date. The text is
        // formatted by the current culture's ToString.
        PlayerPrefs.SetString(key, dateTime.Date.ToString());
    }

    public static string GetSignData(int userId = USERID)
    {
        string key = "User" + userId.ToString() + "SignData";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        // SignClear writes this same "NullData" text, so a cleared record and a missing one read
        // alike.
        return "NullData";
    }

    public static void SignClear(int userId = USERID)
    {
        // Resets the count to 0 and overwrites the date with "NullData" rather than deleting the
        // key.
        SetSignCount(0, userId);
        string key = "User" + userId.ToString() + "SignData";
        PlayerPrefs.SetString(key, "NullData");
    }

    /// <summary>
    /// 战斗结算排行
    /// </summary>
    public static void SetRankingCount(int rankItemCount)
    {
        // The count of ranking entries is kept under its own key and is not derived from the slot
        // keys.
        string key = "User" + USERID.ToString() + "RankingCount";
        PlayerPrefs.SetInt(key, rankItemCount);
    }

    public static int GetRankingCount()
    {
        string key = "User" + USERID.ToString() + "RankingCount";
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetInt(key);
        }
        return 0;
    }

    public static string GetRankingQueueScore(int rankingIndex)
    {
        // Each ranking slot has its own key by index; for example, slot 3 is
        // "User1001RankingQueque3". The "RankingQueque" suffix must match in both the getter and
        // the setter.
        string key = "User" + USERID.ToString() + "RankingQueque" + rankingIndex;
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        return "None";
    }

    public static void SetRankingQueueScore(string time, int rankingIndex, int score)
    {
        string key = "User" + USERID.ToString() + "RankingQueque" + rankingIndex;
        // Stores time and score joined by '|', so time "t" with score 850 becomes "t|850". The
        // getter returns that raw string.
        PlayerPrefs.SetString(key, time + "|" + score);
    }

    /// <summary>
    /// 界面新手
    /// </summary>
    public static void SetPanelFirst(PanelType panelType, string unit)
    {
        // PanelType is appended by its enum name, so the key reads like "User1001MainPanel"
        // followed by unit. Marking a panel unit writes "NO".
        string key = "User" + USERID.ToString() + panelType + unit;
        PlayerPrefs.SetString(key, "NO");
    }

    public static string GetPanelFirst(PanelType panelType, string unit)
    {
        string key = "User" + USERID.ToString() + panelType + unit;
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key);
        }
        // "OK" means the panel unit has not been marked yet. After SetPanelFirst runs, it reads
        // "NO".
        return "OK";
    }
}
