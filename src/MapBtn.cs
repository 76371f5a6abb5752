using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level button of the map, named "Btn" plus its level.
/// </summary>
public class MapBtn : MonoBehaviour {

	public Image[] m_Stars;

	/// <summary>
	/// Interactable when open; shows the first star images and hides the others.
	/// </summary>
	public void SetBtn(bool open, int star)
	{
		GetComponent<Button>().interactable = open;
		for (int i = 0; i < m_Stars.Length; i++)
		{
			m_Stars[i].enabled = i < star;
		}
	}
}
