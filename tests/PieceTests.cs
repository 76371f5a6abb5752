using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PieceTests : SceneTest
{
	static Animal Piece(string name) => Find(name).GetComponent<Animal>();

	[Fact]
	public void BackgroundScrollsLeftAndLoopsPastTheEdge()
	{
		Load("Game");
		Transform background = Find("Background").transform;
		background.position = new Vector3(0, 1, 0);
		EngineHost.Frame(0.05f);
		Assert.Equal(-0.05f, background.position.x, 4);
		EngineHost.Frame(0.02f);
		Assert.Equal(-0.05f, background.position.x, 4);
		background.position = new Vector3(-4.97f, 1, 0);
		EngineHost.Frame(0.05f);
		Assert.Equal(5, background.position.x);
		Assert.Equal(1, background.position.y);
	}
}
