// The engine's part that Unity's scenes and prefabs play: the assets under their Resources paths and the scenes
// "Map", "Game" and the empty "BeginScene", built in code. All art is a blank 1x1 texture.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>Pieces of the board: sheep (id 1), chick (id 2) and the ice cube.</summary>
	static readonly (string name, int id)[] Pieces = { ("yang", 1), ("ji", 2), ("bing", (int)animalName.InceCube) };

	/// <summary>
	/// Assets are registered before any scene is built, since Resources.Load gives null for an
	/// unknown path. For the sheep this registers Animal/yang1 and Animal/yang2, Boom/11 to
	/// Boom/17, and the overlays Animal/JN1 and Animal/FG1.
	/// </summary>
	public static void Register()
	{
		EngineHost.RegisterScene("Map", Map);
		EngineHost.RegisterScene("Game", Game);
		// BeginScene has no objects, so loading it only empties the scene.
		EngineHost.RegisterScene("BeginScene", () => { });
		foreach ((string name, int id) in Pieces)
		{
			for (int i = 1; i <= 2; i++)
				EngineHost.RegisterAsset("Animal/" + name + i, new Texture2D(1, 1));
			for (int i = 1; i <= 7; i++)
				EngineHost.RegisterAsset("Boom/" + id + i, new Texture2D(1, 1));
			Prefab("Animal/JN" + id).AddComponent<SpriteRenderer>();
			Prefab("Animal/FG" + id).AddComponent<SpriteRenderer>();
		}
		foreach (string path in new[] { "Animal/Boom2", "Animal/HC", "Animal/LL", "Animal/BK", "Animal/XG" })
			Prefab(path).AddComponent<SpriteRenderer>();
		GameObject boom = Prefab("Animal/Boom");
		boom.AddComponent<SpriteRenderer>();
		// The burst prefab carries Boom, so each copy runs its own frames.
		boom.AddComponent<Boom>();
		Prefab("Sound/IceSound1").AddComponent<AudioSource>();
		Prefab("Sound/IceSound2").AddComponent<AudioSource>();
		// Num7 marks the floating score copies, which Program counts through
		// FindObjectsOfType<Num7>.
		Prefab("Animal/Score").AddComponent<TextMesh>().gameObject.AddComponent<Num7>();
	}

	public static void Map()
	{
		// 0.5625 is 9 / 16, a portrait screen.
		Make<Camera>("Main Camera").aspect = 0.5625f;
		GameMap map = Make<GameMap>("GameMap");
		map.Layers = new[] { new GameObject("Layer0"), new GameObject("Layer1") };
		map.Offsets = new[] { 10f, 5f };
		map.Login = new GameObject("Login");
		// Hiding Login also hides the seven LQ images under it, which the map still holds by
		// reference.
		map.Login.SetActive(false);
		map.m_LQS = Enumerable.Range(1, 7).Select(i => Make<Image>("LQ" + i, map.Login)).ToArray();
		map.SelectBtn = Make<Image>("SelectBtn", map.Layers[0]);
		for (int level = 1; level <= 5; level++)
		{
			// The buttons sit under the first layer and move with it. Btn3, for example, is 0.06
			// above that layer.
			MapBtn btn = Make<MapBtn>("Btn" + level, map.Layers[0]);
			btn.transform.localPosition = new Vector3(0, 0.02f * level, 0);
			// Every level starts locked. The Button is added beside MapBtn so that SetBtn finds
			// it.
			btn.gameObject.AddComponent<Button>().interactable = false;
			// Star names repeat under each button, so GameObject.Find("Star1") gives only the
			// first active one.
			btn.m_Stars = Enumerable.Range(1, 3).Select(i => Make<Image>("Star" + i, btn.gameObject)).ToArray();
		}
	}

	public static void Game()
	{
		GameScreen screen = Make<GameScreen>("GameScreen");
		screen.m_Mask = Make<Image>("Mask");
		screen.timeImage = Make<Image>("TimeBar");
		screen.m_Hammer = Make<Button>("Hammer");
		screen.m_Change = Make<Button>("Change");
		screen.ScoreNum = Text<Num>("Score");
		screen.levelNum2 = Text<Num5>("Level");
		screen.m_SaveMeScreen = Dialog("SaveMe");
		screen.CPScreen = Dialog("CP");
		screen.CZScreen = Dialog("CZ");
		screen.JSScreen = Dialog("JS");
		screen.XGScreen = Dialog("XG");
		screen.WinScreen = Dialog("Win");
		screen.WinScoreNum = Text<Num3>("WinScore", screen.WinScreen);
		screen.WinAnim = new GameObject("WinAnim");
		screen.m_OverScreen = Dialog("Over");
		// OverScreen's Awake runs now, on AddComponent, but its Start and Update wait until the
		// Over dialog is active.
		OverScreen over = screen.m_OverScreen.AddComponent<OverScreen>();
		over.m_ScoreNum = Text<Num3>("OverScore", screen.m_OverScreen);
		over.m_MaxScoreNum = Text<Num3>("OverBest", screen.m_OverScreen);
		screen.game = Make<Game>("Board");
		screen.game.m_HammerNum = Text<Num>("HammerNum");
		screen.game.m_HourglassNum = Text<Num>("HourglassNum");
		screen.game.m_RefreshNum = Text<Num>("RefreshNum");
		screen.game.m_ChangeNum = Text<Num>("ChangeNum");

		GameButtonEvent buttons = Make<GameButtonEvent>("GameButtonEvent");
		buttons.m_Mask = screen.m_Mask;
		buttons.m_PauseScreen = Dialog("Pause");
		buttons.m_NoSound = Make<Image>("NoSound", buttons.m_PauseScreen);
		AudioSource music = Make<AudioSource>("BgSound");
		music.gameObject.AddComponent<Audio>();
		music.Play();

		for (int i = 0; i < Pieces.Length; i++)
		{
			// The SpriteRenderer is added before Animal, so it is already there when Animal's
			// Awake runs. The three pieces stand at x 0, 1 and 2.
			Animal animal = Make<SpriteRenderer>("Animal" + (i + 1)).gameObject.AddComponent<Animal>();
			animal.transform.position = new Vector3(i, 0, 0);
			animal.m_SName = Pieces[i].name;
			animal.id = Pieces[i].id;
			animal.state = (int)animalState.Wake;
			// The score prefab comes from Register, so Register must run before this scene is
			// built.
			animal.ScoreNumObject = (GameObject)Resources.Load("Animal/Score");
		}
		Gril gril = Make<Gril>("Gril");
		gril.grils = Enumerable.Range(1, 3).Select(i => Make<Animator>("Gril" + i, gril.gameObject).gameObject).ToArray();
		Make<Hand>("Hand");
		Make<AnimalMove>("Background");
	}

	/// <summary>Runs frames of 0.05 s for that many seconds.</summary>
	public static void Run(float seconds)
	{
		// Rounding counts whole frames: 0.1 gives 2, 1.05 gives 21 and 10.1 gives 202. A plain
		// comparison could lose or gain a frame to float error.
		for (int i = 0; i < System.Math.Round(seconds / 0.05f); i++)
			EngineHost.Frame(0.05f);
	}

	/// <summary>
	/// The new object joins the scene, and RegisterAsset takes it out again. It then gets no
	/// frames, and Find cannot see it until Instantiate makes a copy.
	/// </summary>
	static GameObject Prefab(string path)
	{
		GameObject prefab = new GameObject(path);
		EngineHost.RegisterAsset(path, prefab);
		return prefab;
	}

	/// <summary>
	/// The parent is set before the component is added, so Awake already sees it.
	/// </summary>
	static T Make<T>(string name, GameObject parent = null) where T : Component, new()
	{
		GameObject o = new GameObject(name);
		if (parent != null)
			o.transform.SetParent(parent.transform);
		return o.AddComponent<T>();
	}

	static T Text<T>(string name, GameObject parent = null) where T : Num, new()
	{
		T num = Make<T>(name, parent);
		num.gameObject.AddComponent<TextMesh>();
		return num;
	}

	/// <summary>
	/// An inactive dialog and everything under it get no Start or Update, and Find skips them until
	/// the dialog is shown.
	/// </summary>
	static GameObject Dialog(string name)
	{
		GameObject dialog = new GameObject(name);
		dialog.SetActive(false);
		return dialog;
	}
}
