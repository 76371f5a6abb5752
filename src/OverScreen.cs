using UnityEngine;

/// <summary>
/// Game-over screen: the score and the best score.
/// </summary>
public class OverScreen : MonoBehaviour {

	public Num3 m_ScoreNum;
	public Num3 m_MaxScoreNum;

	public void init()
	{
		m_ScoreNum.SetText(GameData.score.ToString());
		m_MaxScoreNum.SetText(GameData.SetMaxScore(GameData.score).ToString());
	}
}
