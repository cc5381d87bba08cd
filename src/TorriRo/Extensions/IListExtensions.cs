/*
 * List extension methods; Shuffle reorders a list in place.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace TorriRo.Extensions
{

	public static class IListExtensions
	{
		/// <summary>
		/// Shuffles the element order of the specified list.
		/// </summary>
		public static void Shuffle<T>(this IList<T> list)
		{
			System.Random rng = new System.Random();
			int n = list.Count;
			// Each pass swaps position n with a random index from 0 to n, so a list of 0 or 1
			// elements is unchanged.
			while (n > 1)
			{
				n--;int k = rng.Next(n + 1);
				T value = list[k];
				list[k] = list[n];
				list[n] = value;
			}
		}
	}
}
