// The start: loads the map and plays one short session, printing after each step what the scripts show.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Program
{
	static void Main()
	{
		// Scenes must be registered first, because the frame that carries out LoadLevel looks the
		// name up in the scene table and throws on an unregistered one.
		Scenes.Register();
		// This only records the pending scene. The Map objects exist after the first frame of the
		// Run below, which is why One<GameMap> comes after it.
		Application.LoadLevel("Map");
		Scenes.Run(0.1f);
		GameMap map = One<GameMap>();
		// Counts the LQ images that are enabled, while the Login page they sit under starts
		// inactive.
		Console.WriteLine($"Map: login page open {map.Login.activeSelf}, days ticked {map.m_LQS.Count(i => i.enabled)}");
		map.ShowLQ();
		Scenes.Run(0.6f);
		Console.WriteLine($"Reward claimed: hammers {GameData.CZCount}, saved LoginDay {PlayerPrefs.GetInt("LoginDay")}, login page open {map.Login.activeSelf}");

		Transform layer = map.Layers[0].transform;
		float before = layer.position.y;
		// Each touch call is followed by a run, so the press and the release reach the scripts in
		// frames of their own. The finger moves one pixel, from y 400 to 399.
		EngineHost.TouchStart(300, 400);
		Scenes.Run(0.05f);
		EngineHost.TouchMove(300, 399);
		Scenes.Run(0.05f);
		EngineHost.TouchEnd(300, 399);
		Scenes.Run(0.6f);
		Console.WriteLine($"Drag: map layer from y {before:0.00} to {layer.position.y:0.00}");

		map.LoadGame(GameObject.Find("Btn1"));
		Scenes.Run(0.1f);
		GameScreen screen = One<GameScreen>();
		Console.WriteLine($"Scene {Application.loadedLevelName}: level {Text("Level")}, score {Text("Score")}, time bar x {screen.timeImage.transform.position.x:0.00}");

		// In the Game scene Animal1 is the sheep (id 1) and Animal2 the chick (id 2), as Scenes
		// builds them.
		GameObject.Find("Animal1").GetComponent<Animal>().DelMySlef();
		GameObject.Find("Animal2").GetComponent<Animal>().DelMySlef();
		Scenes.Run(0.1f);
		Console.WriteLine($"Two pieces removed: bursts {Object.FindObjectsOfType<Boom>().Length}, floating {string.Join(" ", Object.FindObjectsOfType<Num7>().Select(n => n.GetComponent<TextMesh>().text))}");
		// Boom shows one frame per 0.05 s and destroys its object after the last one, so a burst
		// of the seven registered frames lasts 0.35 s of game time once shown.
		Scenes.Run(0.5f);
		Console.WriteLine($"After 0.6 s: pieces left {Object.FindObjectsOfType<Animal>().Length}, bursts {Object.FindObjectsOfType<Boom>().Length}");

		GameButtonEvent buttons = One<GameButtonEvent>();
		buttons.PauseGame();
		float bar = screen.timeImage.transform.position.x;
		// Frame scales each step by Time.timeScale. If pausing has set the time scale to 0, these
		// two seconds advance no game time, and the print checks whether the time bar moved.
		Scenes.Run(2);
		Console.WriteLine($"Paused: pause screen {buttons.m_PauseScreen.activeSelf}, state {GameData.State}, time scale {Time.timeScale}, time bar still {screen.timeImage.transform.position.x == bar}");
		buttons.SetSoundPlay();
		Console.WriteLine($"Sound toggled: music playing {GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying}, mute icon {buttons.m_NoSound.enabled}");
		buttons.SetSoundPlay();
		Console.WriteLine($"Sound toggled: music playing {GameObject.Find("BgSound").GetComponent<AudioSource>().isPlaying}, mute icon {buttons.m_NoSound.enabled}");
		buttons.ResumeGame();
		Console.WriteLine($"Resumed: pause screen {buttons.m_PauseScreen.activeSelf}, state {GameData.State}, time scale {Time.timeScale}");

		// Forty seconds is 800 frames of 0.05 s.
		Scenes.Run(40);
		Console.WriteLine($"Time out: revive screen {screen.m_SaveMeScreen.activeSelf}, state {GameData.State}");
		screen.SaveMeYes();
		Console.WriteLine($"Revived: time {screen.allTime:0.0} s, state {GameData.State}, hourglasses {Text("HourglassNum")}, hammers {Text("HammerNum")}");
		Scenes.Run(10.1f);
		Console.WriteLine($"Time out again: revive screen {screen.m_SaveMeScreen.activeSelf}");
		screen.SaveMeNo();
		Console.WriteLine($"Game over: screen {screen.m_OverScreen.activeSelf}, score {Text("OverScore")}, best {Text("OverBest")}, state {GameData.State}, saved MaxScore {PlayerPrefs.GetInt("MaxScore")}");

		// Level and stars are set by hand before the win screen, so the saved MapData shows them.
		GameData.Level = 2;
		GameData.Star = 3;
		screen.ShowWinScreen();
		Console.WriteLine($"Level cleared: win screen {screen.WinScreen.activeSelf}, score {Text("WinScore")}, saved MapData {PlayerPrefs.GetString("MapData")}");
		screen.BackMap();
		Scenes.Run(0.1f);
		MapBtn btn1 = GameObject.Find("Btn1").GetComponent<MapBtn>();
		Console.WriteLine($"Scene {Application.loadedLevelName}: Btn1 stars {btn1.m_Stars.Count(s => s.enabled)}, Btn2 open {GameObject.Find("Btn2").GetComponent<Button>().interactable}, Btn3 open {GameObject.Find("Btn3").GetComponent<Button>().interactable}");
	}

	/// <summary>
	/// Takes the first active match and throws when no active object has a T.
	/// </summary>
	static T One<T>() where T : Object => Object.FindObjectsOfType<T>()[0];

	/// <summary>
	/// GameObject.Find skips inactive objects, so a number under a hidden dialog, such as
	/// OverScore, can be read only while that dialog is shown.
	/// </summary>
	static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;
}
