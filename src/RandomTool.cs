/*
 * Draws n distinct numbers from 1 to total, in random order, using a partial Fisher–Yates shuffle.
 * Each pick moves the last still-unused value into the slot just taken.
 */
using UnityEngine;
public class RandomTool : UnityInstanceBase<RandomTool> {

    public RandomTool()
    {
    }

    protected override void Awake()
    {
        base.Awake();
    }
    public int[] GetRandomSequence(int total, int n)
    {
        int[] source = new int[total];
        int[] result = new int[n];
        for (int i = 0; i < total; i++)
        {
            source[i] = i + 1;
        }

        int max = total - 1;
        int ran;
        int value;
        for (int i = 0; i < n; i++)
        {
            // Unity's integer Range excludes its upper bound, hence max + 1.
            ran = UnityEngine.Random.Range(0, max + 1);
            value = source[ran];
            result[i] = value;

            // For example, with total 5, picking index 1 returns 2 and moves 5 into slot 1. Later
            // picks then range over {1, 5, 3, 4}.
            source[ran] = source[max];
            max--;
        }
        return result;
    }

}
