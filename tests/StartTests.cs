/*
 * Drives the menu from the intro onward: the intro timer, the instructions, Escape back to the
 * menu, and the level chosen from the list. PlayGeneratesTheSelectedLevel reads the shipped Level2
 * file itself and checks every tile's type, material and place, then where the players and candy
 * stand. LevelsWithoutNumbersFallBack checks the positions and camera size used when a level lacks
 * positions or numbers.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void IntroGivesWayToTitleAndMenuAfterFiveSeconds() {
		Game.Start();
		string intro = Game.Run("show");
		Assert.Contains("text: Two raccoons", intro);
		Assert.DoesNotContain("text: Raccoon Race", intro);
		// No GUI controls are drawn while the intro is showing.
		Assert.Empty(Host.drawn);

		// Five seconds is 300 frames, enough for the intro to pass.
		string menu = Game.Run("wait 5", "show");
		Assert.DoesNotContain("text: Two raccoons", menu);
		Assert.Contains("text: Raccoon Race", menu);
		Assert.Contains("Play!", Host.drawn);
	}

	[Fact]
	public void PlayGeneratesTheSelectedLevel() {
		Game.Start();
		Game.Run("wait 5");
		// LoadAll sorts by name, so index 1 picks Level2.
		Assert.Contains("list: Level1, Level2", Host.drawn);
		Game.Run("select 1", "click Play!", "wait 0.05");

		Assert.Equal(1, Application.loadedLevel);
		// Splitting on any whitespace with empty entries removed leaves only the numbers, whatever
		// the line breaks.
		string[] data = File.ReadAllText(Path.Combine(Host.resources, "Levels", "Level2.txt")).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// For size 2: width 4 + 1 = 5, and count 5 * 3 = 15 tiles.
		int size = int.Parse(data[0]), width = 2 * size + size / 2, count = width * (2 * size - 1);
		Assert.Equal(size, Camera.main.orthographicSize);
		TileGeneratorScript generator = (TileGeneratorScript)UnityEngine.Object.FindObjectsOfType(typeof(TileGeneratorScript))[0];
		UnityEngine.Object[] tiles = UnityEngine.Object.FindObjectsOfType(typeof(TileScript));
		Assert.Equal(count, tiles.Length);
		// FindObjectsOfType returns tiles in creation order, so the first tile is the top-left
		// one.
		Vector3 topLeft = ((TileScript)tiles[0]).transform.position;
		for (int i = 0; i < count; i++) {
			TileScript tile = (TileScript)tiles[i];
			int id = int.Parse(data[i + 1]);
			Assert.Equal("Tile", tile.name);
			Assert.Equal((TileScript.type)id, tile.v_type);
			Assert.Same(generator.tileMaterials[id], tile.gameObject.renderer.material);
			// Tile i lies i % width to the right and i / width rows down, one unit apart.
			Game.Near(topLeft + new Vector3(i % width, -(i / width)), tile.transform.position);
		}
		string[] things = { "Player1", "Player2", "Candy" };
		for (int i = 0; i < 3; i++) {
			// After the tile codes come x and y pairs for Player1, Player2 and Candy, in that
			// order.
			int x = int.Parse(data[count + 1 + 2 * i]), y = int.Parse(data[count + 2 + 2 * i]);
			Game.Near(((TileScript)tiles[y * width + x]).transform.position, Game.At(things[i]));
		}
		// Entries 8 and 9 are the players' colours, after the eight tile colours.
		Assert.Same(generator.tileMaterials[8], GameObject.Find("Player1").renderer.material);
		Assert.Same(generator.tileMaterials[9], GameObject.Find("Player2").renderer.material);
	}

	[Fact]
	public void InstructionsCloseOnAnyKeyOrTheMouse() {
		Game.Start();
		Game.Run("wait 5");
		// Both the mouse button and an ordinary key close the instructions.
		foreach (string key in new[] { "Mouse0", "Delete" }) {
			string legend = Game.Run("click Instructions", "show");
			Assert.Contains("text: Grass", legend);
			Assert.DoesNotContain("text: Raccoon Race", legend);

			string menu = Game.Run("key " + key, "show");
			Assert.DoesNotContain("text: Grass", menu);
			Assert.Contains("state menu", menu);
			Assert.Contains("text: Raccoon Race", menu);
		}
	}

	[Fact]
	public void EscapeGoesBackToTheMenuAndPlayWorksAgain() {
		Game.Start();
		// Escape during the game loads scene 2 and returns the state to menu.
		string menu = Game.Run("wait 5", "click Play!", "wait 0.05", "key Escape", "wait 0.02", "show");
		Assert.Contains("scene 2, state menu", menu);
		Assert.Contains("text: Raccoon Race", menu);
		Assert.Contains("Play!", Host.drawn);

		Game.Run("click Play!", "wait 0.05");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("Player1"));
	}

	/// <summary>Without positions the players go left and right of centre and the candy to the origin;
	/// an empty level, or one whose size is not a number, also sets the camera size to 5 and has no tiles.</summary>
	[Fact]
	public void LevelsWithoutNumbersFallBack() {
		// A full level without positions, an empty level, and one whose size is not a number.
		foreach (string level in new[] { "2" + string.Concat(Enumerable.Repeat(" 0", 15)), "", "x" }) {
			Game.Play(level);
			Assert.Equal(level.StartsWith("2") ? 2 : 5, Camera.main.orthographicSize);
			Assert.Equal(level.StartsWith("2") ? 15 : 0, UnityEngine.Object.FindObjectsOfType(typeof(TileScript)).Length);
			// With the camera at z = -10, a viewport z of 10 puts the point at z = 0.
			Game.Near(Camera.main.ViewportToWorldPoint(new Vector3(.1f, .5f, 10)), Game.At("Player1"));
			Game.Near(Camera.main.ViewportToWorldPoint(new Vector3(.9f, .5f, 10)), Game.At("Player2"));
			Game.Near(new Vector3(0, 0, -.1f), Game.At("Candy"));
		}
	}
}
