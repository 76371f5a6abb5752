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
		// A 0.05 s frame is expected to move the background by 0.05, yet the following 0.02 s
		// frame must leave it where it is.
		EngineHost.Frame(0.05f);
		Assert.Equal(-0.05f, background.position.x, 4);
		EngineHost.Frame(0.02f);
		Assert.Equal(-0.05f, background.position.x, 4);
		// From -4.97 the next step would pass -5, and the background is expected to jump to 5 and
		// keep its y.
		background.position = new Vector3(-4.97f, 1, 0);
		EngineHost.Frame(0.05f);
		Assert.Equal(5, background.position.x);
		Assert.Equal(1, background.position.y);
	}

	[Fact]
	public void WakePiecePlaysItsIdleFramesAndReturnsToTheFirst()
	{
		Load("Game");
		SpriteRenderer sprite = Find("Animal1").GetComponent<SpriteRenderer>();
		Assert.Same(Asset("Animal/yang1"), sprite.sprite.texture);
		// The loop stops after at most 202 frames (10.1 s), so a missing idle frame fails the test
		// instead of looping forever.
		for (int frame = 0; frame < 202 && sprite.sprite.texture != Asset("Animal/yang2"); frame++)
			EngineHost.Frame(0.05f);
		Assert.Same(Asset("Animal/yang2"), sprite.sprite.texture);
		Scenes.Run(0.1f);
		Assert.Same(Asset("Animal/yang1"), sprite.sprite.texture);
	}

	[Fact]
	public void StateChangesSwapTheOverlays()
	{
		Load("Game");
		Animal piece = Piece("Animal1");
		piece.SetState((int)animalState.JiaoNang);
		Assert.NotNull(Find("Animal/JN1"));
		Assert.NotNull(Find("Animal/FG1"));
		piece.SetState((int)animalState.TangJing);
		Assert.Null(Find("Animal/JN1"));
		Assert.Null(Find("Animal/LL"));
		// Unlike the capsule overlays, the cage overlay shows up only after 0.6 s, twelve frames.
		Scenes.Run(0.6f);
		Assert.NotNull(Find("Animal/LL"));
		piece.SetState((int)animalState.Dazao);
		Assert.Null(Find("Animal/LL"));
		Assert.NotNull(Find("Animal/BK"));
		piece.SetState((int)animalState.Wake);
		Assert.Null(Find("Animal/BK"));
		Assert.NotNull(Find("Sound/IceSound2"));
		piece.SetSD();
		Assert.Same(Asset("Animal/yang2"), piece.GetComponent<SpriteRenderer>().sprite.texture);
	}

	[Fact]
	public void RemovedPieceShrinksBurstsAndFloatsItsScore()
	{
		Load("Game");
		Animal piece = Piece("Animal1");
		piece.AddScore(5);
		piece.DelMySlef();
		TextMesh score = One<Num7>().GetComponent<TextMesh>();
		Assert.Equal("+15", score.text);
		float y = score.transform.position.y;
		List<Texture2D> burst = new List<Texture2D>();
		// Twelve frames, 0.6 s, collect each new burst texture in order. A piece with id 1 should
		// show Boom/11 to Boom/17.
		for (int frame = 0; frame < 12; frame++)
		{
			EngineHost.Frame(0.05f);
			Texture2D shown = Find("Animal/Boom")?.GetComponent<SpriteRenderer>().sprite.texture;
			if (shown != null && !burst.Contains(shown))
				burst.Add(shown);
		}
		Assert.Equal(Enumerable.Range(1, 7).Select(i => Asset("Boom/1" + i)), burst);
		Assert.Null(Find("Animal/Boom"));
		Assert.Equal(0, piece.transform.localScale.x);
		Assert.Null(Find("Animal1"));
		Assert.True(score.transform.position.y > y);
		// An alpha strictly between the ends means the score's fade is still under way.
		Assert.InRange(score.color.a, 0.01f, 0.99f);
	}

	[Theory]
	[InlineData("Animal1", true, "Animal/XG")]
	[InlineData("Animal3", false, "Animal/Boom2")]
	public void StrawAndIceCubeLeaveTheirOwnEffect(string name, bool straw, string effect)
	{
		Load("Game");
		// Removing the sheep with its straw flag set and removing the ice cube plainly should each
		// leave only their own effect of the three.
		Piece(name).isXG = straw;
		Piece(name).DelMySlef();
		Scenes.Run(0.1f);
		foreach (string path in new[] { "Animal/Boom", "Animal/Boom2", "Animal/XG" })
			Assert.Equal(path == effect, Find(path) != null);
	}

	[Fact]
	public void FigureShowsOnePoseThenFallsBackToTheThird()
	{
		Load("Game");
		Gril gril = One<Gril>();
		gril.SetMan(1);
		Assert.Equal(new[] { true, false, false }, gril.grils.Select(g => g.activeSelf));
		Assert.Equal(0, gril.grils[0].GetComponent<Animator>().playedState);
		// 1.05 s is 21 frames.
		Scenes.Run(1.05f);
		Assert.Equal(new[] { false, false, true }, gril.grils.Select(g => g.activeSelf));
	}

	[Fact]
	public void TutorialHandPointsMovesAndHides()
	{
		// The scene is built directly, without a pending load, so the hand exists at once.
		Scenes.Game();
		Hand hand = One<Hand>();
		Vector3 from = new Vector3(1, 2, 0), to = new Vector3(3, 2, 0);
		// One frame first lets Start run before the hand is driven.
		EngineHost.Frame(0.05f);
		hand.HandClick(from);
		EngineHost.Frame(0.05f);
		Assert.True(hand.gameObject.activeSelf);
		Assert.Equal(1, hand.transform.position.x);
		Scenes.Run(2);
		Assert.False(hand.gameObject.activeSelf);

		hand.HandMove(from, to);
		EngineHost.Frame(0.05f);
		Assert.Equal(1, hand.transform.position.x);
		Scenes.Run(1);
		Assert.Equal(3, hand.transform.position.x);
		Scenes.Run(3);
		Assert.False(hand.gameObject.activeSelf);

		hand.HandClickMove(from, to);
		Scenes.Run(0.5f);
		// Halfway through a move from x 1 to x 3, the hand is at 2.
		Assert.Equal(2, hand.transform.position.x, 3);
		Scenes.Run(1.6f);
		Assert.False(hand.gameObject.activeSelf);
	}

	[Fact]
	public void ShuffleKeepsTheItemsAndChangesTheOrder()
	{
		ArrayList items = new ArrayList(Enumerable.Range(1, 20).ToArray());
		bool changed = false;
		// One sort may leave the order as it was, so up to five are tried before the test fails.
		for (int sort = 0; sort < 5 && !changed; sort++)
		{
			items.Sort(new MyCompare());
			changed = !items.Cast<int>().SequenceEqual(Enumerable.Range(1, 20));
		}
		Assert.True(changed);
		Assert.Equal(Enumerable.Range(1, 20), items.Cast<int>().OrderBy(i => i));
		MyCompare compare = new MyCompare();
		foreach (object x in items)
		{
			// Each item must compare equal to itself, and every pair must give opposite results
			// when swapped. An inconsistent comparer can make ArrayList.Sort throw.
			Assert.Equal(0, compare.Compare(x, x));
			foreach (object y in items)
				Assert.Equal(compare.Compare(x, y), -compare.Compare(y, x));
		}
	}
}
