// Stand-in for NGUI's NGUITools helpers the game calls.
using UnityEngine;

public static class NGUITools
{
	// A whole number from min to max, both included.
	public static int RandomRange(int min, int max)
	{
		if (min == max) return min;
		return Random.Range(min, max + 1);
	}
}
