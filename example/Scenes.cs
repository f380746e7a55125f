using UnityEngine;

/// <summary>
/// The game's three scenes, built in code with the objects and field values they hold; no art, so
/// materials are plain named colours.
/// </summary>
public static class Scenes {
	/// <summary>Scene 0: the intro, then the menu, which lives on through every other scene.</summary>
	public static void Start() {
		MainCamera();
		GUIScript gui = new GameObject("Menu GUI").AddComponent<GUIScript>();
		gui.currentState = GUIScript.GameState.init;
		gui.guiTextHolder = Text("Intro", "Two raccoons race to the candy. Get ready...", true);
		gui.titleHolder = Text("Title", "Raccoon Race", false);
		gui.legendHolder = Text("Legend", "Grass: normal speed. Rocks: slower. Mud: much slower. Ice: twice as fast. "
			+ "Sand: left and right swap. Windpath: up and down swap. Forest and water: you cannot pass. "
			+ "Player 1 moves with Horizontalp1 and Verticalp1; Delete (joystick button 5) reverses Player 2. "
			+ "Player 2 moves with Horizontalp2 and Verticalp2; Left Control (joystick button 4) reverses Player 1. "
			+ "First to the candy wins. Press any key.", false);
		gui.victoryText = Text("Victory", "", false);
	}

	/// <summary>Scene 1: the level, built by the tile generator from its prefabs.</summary>
	public static void Game() {
		MainCamera();
		TileGeneratorScript generator = new GameObject("Tile Generator").AddComponent<TileGeneratorScript>();

		generator.tilePrefab = Thing("Tile", 1, true);
		generator.tilePrefab.AddComponent<TileScript>();
		generator.tilePrefab.AddComponent<Renderer>();

		generator.racoonPrefab = Thing("Raccoon", .8f, false);
		generator.racoonPrefab.AddComponent<RaccoonScript>();
		generator.racoonPrefab.AddComponent<Renderer>();
		for (int i = 0; i < 4; i++) {
			GameObject corner = new GameObject("Limit" + (i + 1));
			corner.transform.parent = generator.racoonPrefab.transform;
			corner.transform.position = new Vector3(i % 2 == 0 ? -.4f : .4f, i < 2 ? .4f : -.4f, 0);
		}

		generator.candyPrefab = Thing("Candy", .5f, true);
		generator.candyPrefab.AddComponent<CandyScript>();

		Host.Prefab(generator.tilePrefab);
		Host.Prefab(generator.racoonPrefab);
		Host.Prefab(generator.candyPrefab);

		// One per tile type in TileScript's order, then the two players' colours.
		string[] colours = { "Green", "Grey", "Brown", "White", "DarkGreen", "Blue", "Yellow", "Cyan", "Red", "Purple" };
		generator.tileMaterials = new Material[colours.Length];
		for (int i = 0; i < colours.Length; i++)
			generator.tileMaterials[i] = new Material { name = colours[i] };
	}

	/// <summary>Scene 2: the menu comes back; only a camera, since the menu itself was kept.</summary>
	public static void Menu() {
		MainCamera();
	}

	static void MainCamera() {
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
	}

	static GameObject Text(string name, string text, bool active) {
		GameObject holder = new GameObject(name);
		holder.AddComponent<GUIText>().text = text;
		holder.SetActive(active);
		return holder;
	}

	/// <summary>An object with a square box collider, trigger or solid.</summary>
	static GameObject Thing(string name, float size, bool trigger) {
		GameObject thing = new GameObject(name);
		BoxCollider2D box = thing.AddComponent<BoxCollider2D>();
		box.size = new Vector2(size, size);
		box.isTrigger = trigger;
		return thing;
	}
}
