/*
 * Holds a nested console-style program that sorts a fixed integer array ascending, prints each
 * value, then waits for input.
 */
using UnityEngine;




public class TestProject : MonoBehaviour {

	private class Program
	{
		static void Main(string[] args)
		{
			int[] arr = {5,78,68,987,5,3,6,4};
			System.Array.Sort (arr);

			for (int i =0; i < arr.Length; i++)
			{
				System.Console.WriteLine(arr[i]);
			}

			System.Console.ReadLine();

		}
	}
}
