using System.Collections.Generic;

public static class ListExtensions {

	/// <summary>
	/// Removes a random element and returns it; the grid scripts take free slots with it.
	/// </summary>
	public static T RemoveRandom<T>(this List<T> list)
	{
		int index = UnityEngine.Random.Range(0, list.Count);
		T item = list[index];
		list.RemoveAt(index);
		return item;
	}
}
