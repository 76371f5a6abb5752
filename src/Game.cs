using UnityEngine;

/// <summary>
/// The board. isDel is true while pieces are being removed, so the level's time does not run out meanwhile.
/// </summary>
public class Game : MonoBehaviour {

	public bool isDel = false;

	public Num m_HammerNum;
	public Num m_HourglassNum;
	public Num m_RefreshNum;
	public Num m_ChangeNum;

	/// <summary>
	/// 显示道具数量
	/// </summary>
	public void SetNums()
	{
		m_HammerNum.SetText2(GameData.CZCount.ToString());
		m_HourglassNum.SetText2(GameData.SLCount.ToString());
		m_RefreshNum.SetText2(GameData.SXCount.ToString());
		m_ChangeNum.SetText2(GameData.YHCount.ToString());
	}
}
