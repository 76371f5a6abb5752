using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with the example's assets and scenes, and the saved data of a new player.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		EngineHost.Reset();
		Scenes.Register();
		BeginScene.IsPlay = true;
		GameData.Level = 1;
		GameData.State = 1;
		GameData.LoginDay = 1;
		GameData.DayCount = -1;
		GameData.DayString = DateTime.Now.ToString("d");
		GameData.CZCount = 2;
		GameData.SLCount = 3;
		GameData.SXCount = 2;
		GameData.E = string.Empty;
		GameData.O = 0;
		GameData.maxScore = 0;
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		EngineHost.Frame(0.05f);
	}

	protected static T One<T>() where T : Object => Object.FindObjectsOfType<T>()[0];

	protected static GameObject Find(string name) => GameObject.Find(name);

	protected static string Text(string name) => Find(name).GetComponent<TextMesh>().text;

	protected static Texture2D Asset(string path) => (Texture2D)Resources.Load(path);
}
