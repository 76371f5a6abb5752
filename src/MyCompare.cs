using UnityEngine;
using System.Collections;
using System.Collections.Generic;

internal class MyCompare : IComparer {

	// Each item draws one random key the first time it is compared, so every comparison agrees with the others.
	private Dictionary<object, float> keys = new Dictionary<object, float>(ReferenceEqualityComparer.Instance);

	/// <summary>
	/// Orders the items by their random keys, so a sort using it gives a random order. An item compared with itself gives 0.
	/// </summary>
	public int Compare(object x, object y) {
		if (!keys.ContainsKey(x))
			keys[x] = Random.value;
		if (!keys.ContainsKey(y))
			keys[y] = Random.value;
		return keys[x].CompareTo(keys[y]);
	}
}
