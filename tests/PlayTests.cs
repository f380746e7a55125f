/*
 * Plays tiny levels written by the tests themselves and checks movement, blocking, screen limits,
 * reversing and winning. Play builds the level text: size 2, fifteen tile codes, then the grid
 * positions of both players and the candy. Each check sets axes, waits a number of frames and
 * compares the new positions with the old.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests {
	/// <summary>N = 2, a 5 x 3 grid; by default Player 1 at (1, 1), Player 2 at (4, 2) and the candy at (2, 2).</summary>
	static void Play(Func<int, int> tile, string positions = "1 1 4 2 2 2") {
		// Size 2 gives a grid 2 * 2 + 2 / 2 = 5 wide and 2 * 2 - 1 = 3 high, hence 15 codes.
		Game.Play("2 " + string.Join(" ", Enumerable.Range(0, 15).Select(tile)) + " " + positions);
	}

	[Fact]
	public void EachTileSetsTheSpeedOfWhoStandsOnIt() {
		// type, x factor, y factor; 12 frames of 0.02 at the tile's factor
		float[,] rules = { { 0, 1, 1 }, { 1, .7f, .7f }, { 2, .2f, .2f }, { 3, 2, 2 }, { 6, -1, 1 }, { 7, 1, -1 } };
		for (int i = 0; i < rules.GetLength(0); i++) {
			Play(tile => (int)rules[i, 0]);
			Vector3 from = Game.At("Player1");
			Game.Run("axis Horizontalp1 1", "axis Verticalp1 1", "wait 0.2");
			// For mud, 0.2, the expected step is 0.24 * 0.2 = 0.048 on each axis.
			Game.Near(from + new Vector3(.24f * rules[i, 1], .24f * rules[i, 2]), Game.At("Player1"));
		}
	}

	[Fact]
	public void ForestAndWaterStopAPlayerAtTheirEdge() {
		foreach (int solid in new[] { 4, 5 }) {
			// Code 8 is column 8 % 5 = 3 and row 8 / 5 = 1, two tiles right of Player 1 at (1, 1).
			Play(tile => tile == 8 ? solid : 0);
			// the forest or water tile is two to the right; within a frame's step of touching it
			float edge = Game.At("Player1").x + 2 - .9f;
			Game.Run("axis Horizontalp1 1", "wait 2");
			Assert.InRange(Game.At("Player1").x, edge - .03f, edge + .03f);
		}
	}

	[Fact]
	public void PlayersStayOnScreen() {
		Play(tile => 0);
		Game.Run("axis Horizontalp1 -1", "axis Verticalp1 1", "axis Horizontalp2 1", "axis Verticalp2 -1", "wait 3");
		// Player boxes reach 0.4 past their centres, so each check compares a box edge with the
		// screen edge.
		Vector3 low = Camera.main.ViewportToWorldPoint(new Vector3(.01f, .01f, 0));
		Vector3 high = Camera.main.ViewportToWorldPoint(new Vector3(.99f, .99f, 0));
		Assert.InRange(Game.At("Player1").x - .4f, low.x - .05f, low.x + .2f);
		Assert.InRange(Game.At("Player1").y + .4f, high.y - .2f, high.y + .05f);
		Assert.InRange(Game.At("Player2").x + .4f, high.x - .2f, high.x + .05f);
		Assert.InRange(Game.At("Player2").y - .4f, low.y - .05f, low.y + .2f);
	}

	[Fact]
	public void EachPlayerReversesTheOtherUntilPressedAgain() {
		Play(tile => 0);
		Game.Run("axis Horizontalp1 1", "axis Horizontalp2 -1");
		// key, then the way Player 1 and Player 2 go
		foreach (Tuple<string, float, float> step in new[] { Tuple.Create("Delete", 1f, 1f), Tuple.Create("Delete", 1f, -1f), Tuple.Create("LeftControl", -1f, -1f) }) {
			Game.Run("key " + step.Item1);
			Vector3 one = Game.At("Player1"), two = Game.At("Player2");
			Game.Run("wait 0.2");
			Game.Near(one + new Vector3(.24f * step.Item2, 0), Game.At("Player1"));
			Game.Near(two + new Vector3(.24f * step.Item3, 0), Game.At("Player2"));
		}
	}

	[Fact]
	public void ReachingTheCandyWinsStopsBothAndOffersTheMenu() {
		Play(tile => 0);
		// Player 1 goes one tile diagonally to the candy at (2, 2), while Player 2 has two tiles
		// to cover.
		string won = Game.Run("axis Horizontalp1 1", "axis Verticalp1 -1", "axis Horizontalp2 -1", "wait 1", "show");
		Assert.Contains("text: Congratulations Player 1!", won);
		Vector3 one = Game.At("Player1"), two = Game.At("Player2");
		Game.Run("wait 0.5");
		Game.Near(one, Game.At("Player1"), 1e-6f);
		Game.Near(two, Game.At("Player2"), 1e-6f);

		// After the win a key press brings up exactly these two buttons.
		Game.Run("key Delete", "wait 0.02");
		Assert.Equal(new[] { "Play Again", "Menu" }, Host.drawn);
		string menu = Game.Run("click Menu", "wait 0.02", "show");
		Assert.Contains("scene 2, state menu", menu);
		Assert.Contains("text: Raccoon Race", menu);
		Assert.DoesNotContain("Congratulations", menu);
		Assert.Contains("Play!", Host.drawn);
	}

	[Fact]
	public void PlayAgainAfterBothReachTheCandyTogetherLetsThemMove() {
		// Both players start one tile from the candy, on either side, so they reach it on the same
		// frame.
		Play(tile => 0, "1 2 3 2 2 2");
		Game.Run("axis Horizontalp1 1", "axis Horizontalp2 -1", "wait 1", "key Delete", "wait 0.02", "click Play Again", "wait 0.02");
		Assert.Equal(1, Application.loadedLevel);
		Vector3 one = Game.At("Player1");
		Game.Run("wait 0.2");
		// A full normal-speed step shows that Player 1 is no longer held after the restart.
		Game.Near(one + new Vector3(.24f, 0), Game.At("Player1"));
	}
}
