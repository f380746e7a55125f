using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Persistent menu and state machine; scripts in loaded scenes find it by the name "Menu GUI".
/// </summary>
public class GUIScript : MonoBehaviour {

	Dictionary<string, Rect> guiRects;
	Vector2 scrollPos;

	public string[] levels;
	public int selectedFile;

	public bool gameOver;

	public GameObject guiTextHolder;
	public GameObject titleHolder;
	public GameObject legendHolder;

	public GameObject victoryText;
	private string victoryString;

	private TextAsset newLevel;

	public enum GameState {init, menu, legend, game, victory,goBack};
	public GameState currentState = GameState.menu;

	/// <summary>
	/// These objects must survive scene loads, or the menu and texts would be lost when a level is
	/// loaded.
	/// </summary>
	void Awake(){
		DontDestroyOnLoad (this.gameObject);
		DontDestroyOnLoad (guiTextHolder);
		DontDestroyOnLoad (titleHolder);
		DontDestroyOnLoad (legendHolder);
		DontDestroyOnLoad (victoryText);
	}

	// Use this for initialization
	void Start () {
		// Runs in parallel: the title appears about five seconds after start, whatever else
		// happens.
		StartCoroutine ("InitText");
		SetRects ();
		//Load our levels
		Object[] tmpObject = Resources.LoadAll ("Levels/");

		// Names are in load order, and selectedFile indexes into this array; the level generator
		// reloads by that name.
		levels = new string[tmpObject.Length];
		int index = 0;
		foreach (Object o in tmpObject) {
			levels [index] = o.name;
			index++;
		}
	}

	// Wait block to begin to swap things as when we get into the game.
	IEnumerator InitText(){
		yield return new WaitForSeconds (5);
		currentState = GameState.menu;
		guiTextHolder.SetActive (false);
		titleHolder.SetActive (true);
		yield return null;

	}
	
	/// <summary>
	/// Drawing is skipped while a scene is loading, so no button can fire halfway through a load.
	/// </summary>
	void OnGUI () {
		//Called when there are no assets needed to load.
		if(!Application.isLoadingLevel){
			switch(currentState){
			case GameState.game:
				if(Input.GetKeyDown(KeyCode.Escape)){
					currentState = GameState.menu;
					titleHolder.SetActive(true);
					// Escape returns to the scene at build index 2, the same scene the Menu button
					// loads.
					Application.LoadLevel(2);
				}
				break;
			case GameState.menu:
				// The content rect is taller than the view, 600 against 300, so the level list
				// scrolls.
				scrollPos = GUI.BeginScrollView (guiRects ["scrollView"], scrollPos, guiRects ["selectionBox"]);
				selectedFile = GUI.SelectionGrid (guiRects ["selectionBox"], selectedFile, levels, 1);
				GUI.EndScrollView ();
				if (GUI.Button (guiRects ["playButton"], "Play!")) {
					currentState = GameState.game;
					titleHolder.SetActive(false);
					Application.LoadLevel (1);
				}
				
				//Button for our quick tutorial text box.
				if (GUI.Button (guiRects ["instructions"], "Instructions")){
					currentState = GameState.legend;
					titleHolder.SetActive(false);
					legendHolder.SetActive(true);
				}
				break;
			case GameState.legend:
				//Exit the window on any key press or mouse click.
				if(Input.GetMouseButtonDown(0) || Input.anyKeyDown){
					currentState = GameState.menu;
					titleHolder.SetActive(true);
					legendHolder.SetActive(false);
				}
				break;
			case GameState.victory:
				//We only win the game once we exit the window.
				if(Input.anyKeyDown){
					currentState = GameState.goBack;
				}
				break;
			case GameState.goBack:
				//Buttons will appear and give the user the option to play again or return to menu.
				if(GUI.Button(guiRects["playagain"], "Play Again")){
					victoryText.SetActive(false);
					currentState = GameState.game;
					// gameOver was set to true by Victory, so toggling it here makes it false
					// again for the new round.
					gameOver = !gameOver;
					// Reloads the current scene so the same level is generated again.
					Application.LoadLevel(Application.loadedLevel);
				}
				if(GUI.Button(guiRects["goback"], "Menu")){
					victoryText.SetActive(false);
					titleHolder.SetActive(true);
					currentState = GameState.menu;
					// Toggled back to false here too; skipping this would leave players frozen in
					// the next game.
					gameOver = !gameOver;
					Application.LoadLevel(2);
				}
				break;
			default:
				break;
			}
		}
	}//End of OnGUI()
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// All rects depend on the screen size when this runs, so they do not follow later resizes.
	/// </summary>
	void SetRects(){
		guiRects = new Dictionary<string, Rect>();
		// Centred horizontally, with the top 150 px above 70% of the screen height; for example,
		// on an 800x600 screen x is 300 and y is 270.
		guiRects.Add("scrollView", new Rect(Screen.width/2-100, Screen.height*0.7f-150, 220, 300));
		guiRects.Add("selectionBox", new Rect(Screen.width/2-100, Screen.height*0.7f-150, 200, 600));
		guiRects.Add("playButton", new Rect(Screen.width/2, Screen.height*0.7f+160, 100, 50));
		guiRects.Add("instructions", new Rect(Screen.width/2-100, Screen.height*0.7f+160, 100, 50));
		guiRects.Add("playagain", new Rect(Screen.width/2-100, Screen.height/2+50, 100, 50));
		guiRects.Add("goback", new Rect(Screen.width/2, Screen.height/2+50, 100, 50));
	}
	
	//A quick and hacky victory GUI
	public void Victory(string tmpString){
		// Set, not toggled, so both players reaching the candy in one frame still freezes them.
		gameOver = true;
		currentState = GameState.victory;
		switch (tmpString) {
		case ("p1"):
			victoryString = "Player 1";
			break;
		case ("p2"):
			victoryString = "Player 2";
			break;
		// Any other string keeps the previous winner's name, or null on the first call.
		default:
			break;
		}
		victoryString = "Congratulations "+victoryString+"!";
		victoryText.guiText.text = victoryString;
		victoryText.SetActive (true);
	}





}//End of class GUIScript
