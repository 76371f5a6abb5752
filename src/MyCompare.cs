using UnityEngine;
using System.Collections;

internal class MyCompare : IComparer {

	/// <summary>
	/// Returns 1 or -1 with even odds and never 0, so a sort using it gives a random order.
	/// </summary>
	public int Compare(object x, object y) {
		if (Random.value > 0.5f)
			return 1;
		return -1;
	}
}
