using UnityEngine;

/// <summary>
/// The start scene's script. Sound is on at launch.
/// </summary>
public class BeginScene : MonoBehaviour {
	public static bool IsPlay = true;
}
