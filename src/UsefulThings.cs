/*
 * Static helpers: a linear range remap and an index picker weighted by an integer array.
 */
using UnityEngine;

public static class UsefulThings
{
    /// <summary>
    /// Maps value linearly from one range to another. For example, 5 in 0..10 maps to 50 in 0..100.
    /// </summary>
    public static float Remap(this float value, float from1, float to1, float from2, float to2)
    {
        return (value - from1) / (to1 - from1) * (to2 - from2) + from2;
    }

    /// <summary>
    /// Rolls each index in turn against the remaining weight sum. The last index is returned
    /// without a roll, and an empty array returns 0.
    /// </summary>
    public static int RandomWithWeights(int[] weights)
    {
        int weights_sum = 0;
        for (int i = 0; i < weights.Length; i++)
            weights_sum += weights[i];

        int a = 0;
        int b = weights.Length - 1;
        while (a < b)
        {
            // With weights [1, 3], the first roll is in 0..3, so index 0 wins with a chance of
            // 1/4. Otherwise the sum drops to 3 and index 1 is returned.
            if (Random.Range(0, weights_sum) < weights[a])
                return a;
            weights_sum -= weights[a++];
        }
        return a;
    }
}
