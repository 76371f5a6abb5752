/*
 * Handles the in-game pause menu buttons. PauseGame freezes Time.timeScale and sets GameData.State
 * to 2, while ResumeGame and ResetGame hide the menu and restore scale 1. SetSoundPlay flips the
 * mute icon and the BgSound Audio together, keeping BeginScene.IsPlay in step with the icon.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameButtonEvent : ButtonEvent {

	public Image m_Mask;
	public GameObject m_PauseScreen;
	public Image m_NoSound;
	private Audio audio;
	private void Awake ()
	{
	}

	/// <summary>
	/// 重新开始游戏
	/// </summary>
	public void ResetGame() {
		Debug.Log("重新开始游戏");
		m_PauseScreen.SetActive(false);
		m_Mask.enabled = false;
		// Time.timeScale keeps its value across scene loads, so after PauseGame it must go back to
		// 1 here or the reloaded game would start frozen.
		Time.timeScale = 1;
		Application.LoadLevel("Game");
	}
	
	/// <summary>
	/// 继续游戏
	/// </summary>
	public void ResumeGame() {
		m_PauseScreen.SetActive(false);
		m_Mask.enabled = false;
		Time.timeScale = 1;
		GameData.State = 1;
	}

	/// <summary>
	/// 暂停游戏
	/// </summary>
	public void PauseGame() {
		m_PauseScreen.SetActive(true);
		if (BeginScene.IsPlay)
		{
			m_NoSound.enabled = false;
		}
		else
		{
			m_NoSound.enabled = true;
		}
		m_Mask.enabled = true;

		Time.timeScale = 0;
		GameData.State = 2;
	}
	
	public void BackHome() {
		// PauseGame's time scale and state would carry over into the loaded scene.
		Time.timeScale = 1;
		GameData.State = 1;
		Application.LoadLevel("BeginScene");
	}
	
	public void SetSoundPlay() {
		m_NoSound.enabled = !m_NoSound.enabled;
		
		audio = GameObject.Find("BgSound").GetComponent<Audio>();
		// The icon has already been flipped, so its new state picks the action: a hidden icon
		// means sound on.
		if (!m_NoSound.enabled)
		{
			audio.PlaySound();
			BeginScene.IsPlay=true;
		}
		else
		{ 
			BeginScene.IsPlay = false;
			audio.StopSound();
		}

	}
}
