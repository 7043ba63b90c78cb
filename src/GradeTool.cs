/*
 * Converts total experience into a grade from 1 to 100, where grade n costs n × 100 experience;
 * CalculateGrade compares the input against the cumulative cost that GetTotalGradeExp sums
 * recursively.
 */
using UnityEngine;

public class GradeTool
{
    private const int maxGrade = 100;
    private const int unitExp = 100;

    private static int GetGrowGradeExp(int grade)
    {
        return grade * unitExp;
    }

    /// <summary>
    /// 根据当前经验计算等级
    /// </summary>
    /// <param name="totalExp"></param>
    /// <returns></returns>
    public static int CalculateGrade(int totalExp)
    {
        //判断等级
        for (int i = 1; i <= maxGrade; i++)
        {
            int growGradeExp = GetTotalGradeExp(i);
            // The first grade whose cumulative cost is above the input wins: 250 is not below 100
            // (grade 1) but is below 300 (grade 2), so 2 is returned, and 0 gives 1.
            if (totalExp < growGradeExp)
            {
                DebugTool.Debuger.LogWarning("计算后得猪脚等级为:" + i);
                return i;
            }
        }
        DebugTool.Debuger.LogWarning("猪脚经验达到上限，等级依旧设为最大值:" + maxGrade);
        return maxGrade;
    }

    /// <summary>
    /// 根据等级返回当前等级和低等级的经验总和
    /// </summary>
    /// <param name="grade"></param>
    /// <returns></returns>
    public static int GetTotalGradeExp(int grade, int exp = 0)
    {
        if (grade > 0)
        {
            exp += GetGrowGradeExp(grade);
            grade--;
            return GetTotalGradeExp(grade, exp);
        }
        return exp;
    }
}
