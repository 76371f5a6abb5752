using UnityEngine;

/// <summary>
/// Number display: shows the string on the object's TextMesh.
/// </summary>
public class Num : MonoBehaviour {

	public void SetText2(string s)
	{
		GetComponent<TextMesh>().text = s;
	}
}
