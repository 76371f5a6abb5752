/*
 * Drives the Game and Map scenes through the simulated engine host and checks their effects on the
 * static GameData, PlayerPrefs and Time.timeScale. Each test starts from the base constructor's
 * new-player data, loads a scene, then calls the screen components' public handlers directly,
 * moving time forward with EngineHost.Frame or Scenes.Run between steps. Every scene switch is
 * followed by one 0.05-second frame before the new scene is inspected.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : SceneTest
{
	[Fact]
	public void PauseMenuFreezesTogglesSoundAndLeaves()
	{
		Load("Game");
		GameButtonEvent menu = One<GameButtonEvent>();
		AudioSource music = Find("BgSound").GetComponent<AudioSource>();
		// Pausing sets State 2 and timeScale 0. m_NoSound stays hidden while sound is on, so the
		// first SetSoundPlay mutes and clears BeginScene.IsPlay.
		menu.PauseGame();
		Assert.True(menu.m_PauseScreen.activeSelf);
		Assert.True(menu.m_Mask.enabled);
		Assert.False(menu.m_NoSound.enabled);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(2, GameData.State);
		menu.SetSoundPlay();
		Assert.False(music.isPlaying);
		Assert.False(BeginScene.IsPlay);
		menu.ResumeGame();
		Assert.False(menu.m_PauseScreen.activeSelf);
		Assert.False(menu.m_Mask.enabled);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, GameData.State);
		// After muting, a new pause shows m_NoSound, so the icon follows IsPlay and a second
		// SetSoundPlay turns the music back on.
		menu.PauseGame();
		Assert.True(menu.m_NoSound.enabled);
		menu.SetSoundPlay();
		Assert.True(music.isPlaying);
		Assert.True(BeginScene.IsPlay);

		// The NotSame check proves Game was rebuilt. Leaving from a reset or a paused game must
		// put timeScale and State back to 1.
		menu.ResetGame();
		EngineHost.Frame(0.05f);
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.NotSame(menu, One<GameButtonEvent>());
		Assert.Equal(1, Time.timeScale);
		One<GameButtonEvent>().PauseGame();
		One<GameButtonEvent>().BackHome();
		EngineHost.Frame(0.05f);
		Assert.Equal("BeginScene", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, GameData.State);
	}

	[Fact]
	public void MapOpensSavedLevelsScrollsAndLoadsALevel()
	{
		// MapData holds one star count per unlocked level, each followed by '-'. With "3-2-0-",
		// levels 1 to 3 are playable, 4 and 5 are locked, and the marker sits 0.05 below Btn3.
		PlayerPrefs.SetString("MapData", "3-2-0-");
		Load("Map");
		int[] stars = { 3, 2, 0 };
		for (int level = 1; level <= 5; level++)
		{
			MapBtn btn = Find("Btn" + level).GetComponent<MapBtn>();
			Assert.Equal(level <= 3, btn.GetComponent<Button>().interactable);
			if (level <= 3)
				Assert.Equal(stars[level - 1], btn.m_Stars.Count(s => s.enabled));
		}
		GameMap map = One<GameMap>();
		Assert.Equal(Find("Btn3").transform.position.y - 0.05f, map.SelectBtn.transform.position.y, 4);

		Transform layer = map.Layers[0].transform;
		float start = layer.position.y;
		// A one-pixel drag already raises layer 0. After release the layer glides higher, stops
		// within half a second more, and ends between -Offsets[0] and 0.
		EngineHost.TouchStart(300, 400);
		EngineHost.Frame(0.05f);
		EngineHost.TouchMove(300, 401);
		EngineHost.Frame(0.05f);
		float dragged = layer.position.y;
		Assert.True(dragged > start);
		EngineHost.TouchEnd(300, 401);
		Scenes.Run(0.6f);
		float glided = layer.position.y;
		Assert.True(glided > dragged);
		Scenes.Run(0.5f);
		Assert.Equal(glided, layer.position.y);
		Assert.InRange(glided, -map.Offsets[0], 0);

		map.LoadGame(Find("Btn2"));
		EngineHost.Frame(0.05f);
		Assert.Equal(2, GameData.Level);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void MapDataAppendsOnlyTheNextLevelAndKeepsTheBest()
	{
		// Saving level 4 over two entries skips a gap and is ignored. Level 3 is appended and
		// raises MaxLevel to 3. Resaving level 1 keeps the higher count: 0 leaves 1, while 3
		// replaces it.
		PlayerPrefs.SetString("MapData", "1-0-");
		Load("Map");
		GameMap.SetMapData(4, 2);
		Assert.Equal("1-0-", PlayerPrefs.GetString("MapData"));
		GameMap.SetMapData(3, 2);
		Assert.Equal("1-0-2-", PlayerPrefs.GetString("MapData"));
		Assert.Equal(3, GameData.MaxLevel);
		GameMap.SetMapData(1, 0);
		Assert.Equal("1-0-2-", PlayerPrefs.GetString("MapData"));
		GameMap.SetMapData(1, 3);
		Assert.Equal("3-0-2-", PlayerPrefs.GetString("MapData"));
	}

	[Fact]
	public void WinningALevelSavesItsStarsAndUnlocksTheNext()
	{
		Load("Map");
		Load("Game");
		GameScreen screen = One<GameScreen>();
		GameData.score = 120;
		GameData.Level = 2;
		GameData.Star = 3;
		// On a fresh save, winning with Level 2 and 3 stars writes "3-0-". That puts three stars
		// in the first slot and adds a zero-star entry that unlocks Btn2.
		screen.ShowWinScreen();
		Assert.True(screen.WinScreen.activeSelf);
		Assert.Equal("120", Text("WinScore"));
		Assert.Equal("3-0-", PlayerPrefs.GetString("MapData"));

		// Replay reloads Game with Level 1, and NextLevel reloads it again. Each NotSame check
		// proves a new GameScreen.
		screen.RePlayGame();
		EngineHost.Frame(0.05f);
		Assert.Equal(1, GameData.Level);
		GameScreen replay = One<GameScreen>();
		Assert.NotSame(screen, replay);
		replay.NextLevel();
		EngineHost.Frame(0.05f);
		Assert.NotSame(replay, One<GameScreen>());
		One<GameScreen>().BackMap();
		EngineHost.Frame(0.05f);
		Assert.Equal(3, Find("Btn1").GetComponent<MapBtn>().m_Stars.Count(s => s.enabled));
		Assert.True(Find("Btn2").GetComponent<Button>().interactable);
	}

	[Fact]
	public void DailyRewardPageTicksClaimsAndCloses()
	{
		// An old DayString makes the map open Login. With LoginDay 1, no reward mark is ticked
		// yet.
		GameData.DayString = "1/1/1970";
		Load("Map");
		GameMap map = One<GameMap>();
		Assert.True(map.Login.activeSelf);
		Assert.Equal(0, map.m_LQS.Count(i => i.enabled));
		// Claiming the day-1 reward raises CZCount from 2 to 4 and saves LoginDay 2 and CZCount 4.
		// The page then closes on its own between 0.4 and 0.6 seconds later.
		map.ShowLQ();
		Assert.True(map.m_LQS[0].enabled);
		Assert.Equal(4, GameData.CZCount);
		Assert.Equal(2, PlayerPrefs.GetInt("LoginDay"));
		Assert.Equal(4, PlayerPrefs.GetInt("CZCount"));
		Scenes.Run(0.4f);
		Assert.True(map.Login.activeSelf);
		Scenes.Run(0.2f);
		Assert.False(map.Login.activeSelf);
	}

	[Fact]
	public void RewardPageOncePerDayAndTheSeventhDayStartsOver()
	{
		GameData.DayString = "1/1/1970";
		// On day 7, six marks are ticked. Claiming takes SXCount from 2 to 4 and wraps LoginDay to
		// 1. Reloading the same day skips the page, but DayCount 1 brings it back.
		GameData.LoginDay = 7;
		Load("Map");
		GameMap map = One<GameMap>();
		Assert.Equal(6, map.m_LQS.Count(i => i.enabled));
		map.ShowLQ();
		Assert.Equal(4, GameData.SXCount);
		Assert.Equal(1, GameData.LoginDay);
		Load("Map");
		Assert.False(One<GameMap>().Login.activeSelf);
		GameData.DayCount = 1;
		Load("Map");
		Assert.True(One<GameMap>().Login.activeSelf);
	}

	[Fact]
	public void LevelTimerRunsTheBarAndOpensReviveOnce()
	{
		// Two-digit levels show as they are, and one-digit levels get a leading zero.
		GameData.Level = 12;
		Load("Game");
		Assert.Equal("12", Text("Level"));
		GameData.Level = 1;
		Load("Game");
		Assert.Equal("01", Text("Level"));
		Assert.Equal("0", Text("Score"));
		GameScreen screen = One<GameScreen>();
		// The level runs 40 seconds. After 0.05 + 19.95 seconds, the time bar's x is -1.07. The
		// revive page opens only after 40.05 seconds, with the mask and State 2, and one more
		// second slides it to y 0.
		Scenes.Run(19.95f);
		Assert.Equal(-1.07f, screen.timeImage.transform.position.x, 2);
		Assert.False(screen.m_SaveMeScreen.activeSelf);
		Scenes.Run(20.1f);
		Assert.True(screen.m_SaveMeScreen.activeSelf);
		Assert.True(screen.m_Mask.enabled);
		Assert.Equal(2, GameData.State);
		Scenes.Run(1);
		Assert.Equal(0, screen.m_SaveMeScreen.transform.position.y, 3);
	}

	[Fact]
	public void TimerHoldsWhileRemovingOrPausedAndGameOverStays()
	{
		Load("Game");
		GameScreen screen = One<GameScreen>();
		// While isDel is set, the revive page is held back even past 40 seconds. It opens on the
		// first frame after isDel clears.
		screen.game.isDel = true;
		Scenes.Run(41);
		Assert.False(screen.m_SaveMeScreen.activeSelf);
		screen.game.isDel = false;
		EngineHost.Frame(0.05f);
		Assert.True(screen.m_SaveMeScreen.activeSelf);

		Load("Game");
		screen = One<GameScreen>();
		// While paused, 50 seconds leave allTime at 39.95, so only the load frame counted.
		One<GameButtonEvent>().PauseGame();
		Scenes.Run(50);
		Assert.Equal(39.95f, screen.allTime, 3);
		One<GameButtonEvent>().ResumeGame();
		// Declining the revive sets State 3, and hiding a dialog afterwards must not return it to
		// 1.
		screen.SaveMeNo();
		screen.ShowCZScreen();
		Assert.Equal(3, GameData.State);
		screen.HideScreen(screen.CZScreen);
		Assert.Equal(3, GameData.State);
	}

	[Fact]
	public void ReviveAddsTimeAndGameOverShowsTheScores()
	{
		Load("Game");
		GameScreen screen = One<GameScreen>();
		// Reviving spends an hourglass (3 to 2) and returns to play. The added 10 seconds make the
		// page reopen between 9.8 and 10.1 seconds later.
		Scenes.Run(40);
		screen.SaveMeYes();
		Assert.Equal(2, GameData.SLCount);
		Assert.Equal(1, GameData.State);
		Assert.False(screen.m_SaveMeScreen.activeSelf);
		Assert.False(screen.m_Mask.enabled);
		Assert.Equal("2", Text("HourglassNum"));
		Assert.Equal("2", Text("HammerNum"));
		Scenes.Run(9.8f);
		Assert.False(screen.m_SaveMeScreen.activeSelf);
		Scenes.Run(0.3f);
		Assert.True(screen.m_SaveMeScreen.activeSelf);

		// Declining with score 70 against a best of 0 shows 70 twice, saves MaxScore 70, and sets
		// E to "70" and O to 1.
		GameData.score = 70;
		screen.SaveMeNo();
		Assert.False(screen.m_SaveMeScreen.activeSelf);
		Assert.True(screen.m_OverScreen.activeSelf);
		Assert.Equal("70", Text("OverScore"));
		Assert.Equal("70", Text("OverBest"));
		Assert.Equal(70, PlayerPrefs.GetInt("MaxScore"));
		Assert.Equal(3, GameData.State);
		Assert.Equal("70", GameData.E);
		Assert.Equal(1, GameData.O);
	}

	[Fact]
	public void ExtraTimeCostsAnHourglassAndNeverPassesTheStart()
	{
		Load("Game");
		GameScreen screen = One<GameScreen>();
		// With no hourglass, AddTime opens JSScreen and adds nothing, leaving 40 - 0.05 - 19.95 =
		// 20.
		GameData.SLCount = 0;
		Scenes.Run(19.95f);
		screen.AddTime();
		Assert.True(screen.JSScreen.activeSelf);
		Assert.Equal(2, GameData.State);
		Assert.Equal(20, screen.allTime, 2);
		screen.HideScreen(screen.JSScreen);
		// AddTime(n) adds n seconds, while AddTime() spends an hourglass for 10. The total is
		// capped at the 40-second start, so 35 + 15 gives 40.
		screen.AddTime(5);
		Assert.Equal(25, screen.allTime, 2);
		GameData.SLCount = 1;
		screen.AddTime();
		Assert.Equal(35, screen.allTime, 2);
		Assert.Equal(0, GameData.SLCount);
		screen.AddTime(15);
		Assert.Equal(40, screen.allTime);

		// Reviving with no hourglass left opens JSScreen instead and keeps State 2.
		Scenes.Run(40.1f);
		screen.SaveMeYes();
		Assert.False(screen.m_SaveMeScreen.activeSelf);
		Assert.True(screen.JSScreen.activeSelf);
		Assert.Equal(2, GameData.State);
	}

	[Fact]
	public void PropDialogsOpenWithTheMaskAndCloseToPlay()
	{
		Load("Game");
		GameScreen s = One<GameScreen>();
		// Each prop dialog must raise the mask and State 2 when shown, and drop both back when
		// hidden.
		var dialogs = new (Action show, GameObject screen)[] { (s.ShowJSScreen, s.JSScreen), (s.ShowCZScreen, s.CZScreen), (s.ShowCPScreen, s.CPScreen), (s.ShowXGScreen, s.XGScreen) };
		foreach ((Action show, GameObject screen) in dialogs)
		{
			show();
			Assert.True(screen.activeSelf);
			Assert.True(s.m_Mask.enabled);
			Assert.Equal(2, GameData.State);
			s.HideScreen(screen);
			Assert.False(screen.activeSelf);
			Assert.False(s.m_Mask.enabled);
			Assert.Equal(1, GameData.State);
		}
		// Each call toggles the button's scale between 1.2 and 1, and SetHammer(false) forces 1.
		s.SetHammer();
		Assert.Equal(1.2f, s.m_Hammer.transform.localScale.x);
		s.SetHammer();
		Assert.Equal(1f, s.m_Hammer.transform.localScale.x);
		s.SetHammer();
		s.SetHammer(false);
		Assert.Equal(1f, s.m_Hammer.transform.localScale.x);
		s.SetChange();
		Assert.Equal(1.2f, s.m_Change.transform.localScale.x);
		s.SetChange();
		Assert.Equal(1f, s.m_Change.transform.localScale.x);
	}

	[Fact]
	public void PlayReportCountsSinceTheStartAndResets()
	{
		// B is a start time 30 seconds ago in universal sortable form without the Z, so the report
		// shows T:30.
		GameData.B = DateTime.Now.AddSeconds(-30).ToString("u").Replace("Z", string.Empty);
		GameData.DJCZ = 2;
		GameData.O = 1;
		GameData.maxScore = 50;
		GameData.E = "5";
		GameData.score = 9;
		// The report lists the hammer count, best score, elapsed seconds, O, and E followed by '~'
		// and the score. Reading it zeroes DJCZ and O and replaces E with the score, so the next
		// report shows E:9.
		string report = GameData.GetData();
		foreach (string part in new[] { "DJ锤子:2,", ",S:50,", ",T:30,", ",O:1,", ",E:5~9," })
			Assert.Contains(part, report);
		Assert.Equal(0, GameData.DJCZ);
		Assert.Equal(0, GameData.O);
		Assert.Contains(",E:9,", GameData.GetData());
	}
}
