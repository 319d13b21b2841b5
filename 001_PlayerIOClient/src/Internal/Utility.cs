using System;
using System.Collections.Generic;

namespace PlayerIOClient.Internal {
	class Utility {
		/// <summary>
		/// Same as list.ConvertAll, but tolerates the list being null by converting it to an empty list.
		/// </summary>
		internal static List<O> ConvertAll<T, O>(List<T> list, Converter<T, O> converter) {
			// Null input yields an empty list, so callers never need a null check on the result.
			if (list == null)
				return new List<O>();
			else
				return list.ConvertAll(converter);
		}
		/// <summary>
		/// Works just like List's ConvertAll, but takes an array instead.
		/// </summary>
		internal static List<O> ConvertAll<T, O>(T[] array, Converter<T, O> converter) {
			if (array == null)
				return new List<O>();
			else {
				// Capacity is preset to the array length to avoid regrowth while filling.
				var list = new List<O>(array.Length);
				for (int i = 0; i != array.Length; i++)
					list.Add(converter(array[i]));
				return list;
			}
		}
		/// <summary>
		/// Same null tolerance as ConvertAll, but returns an array sized exactly to the list count.
		/// </summary>
		internal static O[] ConvertToArray<T, O>(List<T> list, Converter<T, O> converter) {
			if (list == null)
				return new O[0];
			else {
				var array = new O[list.Count];
				for(int i=0; i!=list.Count; i++)
					array[i] = converter(list[i]);
				return array;
			}
		}
	}
}
