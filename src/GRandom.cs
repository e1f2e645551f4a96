using UnityEngine;

/// <summary>
/// Random helpers.
/// </summary>
public static class GRandom
{
    /// <summary>
    /// Shuffles the first count entries of the array in place (each order equally likely); the
    /// entries after them stay where they are.
    /// </summary>
    public static void ArrayShake<T>(ref T[] array, int count)
    {
        if (array == null)
        {
            return;
        }

        count = Mathf.Min(count, array.Length);
        for (int i = count - 1; i > 0; i--)
        {
            int j = Random.Range(0, i + 1);
            T temp = array[i];
            array[i] = array[j];
            array[j] = temp;
        }
    }
}
