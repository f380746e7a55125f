using UnityEngine;

/// <summary>
/// Player creature: it moves, takes the tile speed, stays on screen and can reverse the other
/// player.
/// </summary>
public class RaccoonScript : MonoBehaviour {

	/*Enumeration preset numbers for internal use.
	 * 0, 1 for player number.
	 */
	public enum player {p1, p2};
	/// <summary>
	/// Its name, "p1" or "p2", picks the input axes and is passed to Victory.
	/// </summary>
	public player v_player;

	private float z;

	private Vector3[] screenLimits;
	private GameObject[] objectLimits;

	private GameObject currentTile;
	private TileScript ctc;

	private GUIScript guiClass;

	/// <summary>
	/// Either 1 or -1; -1 reverses both movement axes.
	/// </summary>
	private float directionSwapper = 1;
	/*
	 * Pass in -1* speedFactor for opposite directions.
	 * 
	 */

	// Use this for initialization
	void Start () {
		//We can hard set the Z position to 9/leave it.
		z = transform.position.z;

		// Needs the persistent menu object; without it, this throws.
		guiClass = GameObject.Find("Menu GUI").GetComponent<GUIScript>();
		//Method to get our extreme limits
		GetLimits ();
	}
	
	// Update is called once per frame
	void Update () {
		// All movement and input stop while the game-over flag is true.
		if (!guiClass.gameOver) {
			//Are we player 1, if so, are they hitting any of the Player 2 keys?
			if (v_player == player.p1) {
				// Player 1's keys reverse Player 2; each player can only hit the other.
				if (Input.GetKeyDown (KeyCode.Delete) || Input.GetKeyDown (KeyCode.Joystick1Button5)) {
					// Relies on the generator naming the creatures "Player1" and "Player2".
					GameObject.Find ("Player2").GetComponent<RaccoonScript> ().Flip ();
				}
			}
			//Are we player 2, if so, are they hitting any of the Player 1 keys?
			else {
				if (Input.GetKeyDown (KeyCode.LeftControl) || Input.GetKeyDown (KeyCode.Joystick1Button4)) {
					GameObject.Find ("Player1").GetComponent<RaccoonScript> ().Flip ();
				}
			}
			Movement ();
			PushBounds ();
		}
	}//END OF UPDATE

	//Method to swap the direction of the players.
	public void Flip(){
		// Each press flips the sign, so two presses restore normal controls.
		directionSwapper *= -1;
	}

	//A method to test whether or not we have been triggered by an object.
	void OnTriggerEnter2D(Collider2D trigger){
		//We will reload level or congratulate the player after succesfully hitting the candy.
		if(trigger.name == "Candy"){
			// Passes "p1" or "p2", the strings that Victory expects.
			guiClass.Victory(v_player.ToString());
			Debug.Log("Victory!");
		}
	}

	//A method to test whether or not we are currently on a triggered tile.
	void OnTriggerStay2D(Collider2D trigger){
		//Find the current tile we are on to get our speed factor.
		if (trigger.name == "Tile") {
			Debug.Log("triggered");
				// The last tile reported each frame wins, so overlapping tiles can alternate.
				currentTile = trigger.gameObject;
				ctc = currentTile.GetComponent<TileScript>();
		}
	}
	/* Method to get our limits:
	 * These limits are based on two seperate issues;
	 * 
	 * The screen limits which are the possible movement
	 * region for the racoon character.
	 * 
	 * The object limits which are defined in our prefab transform,
	 * Four ridge points which are based on the width and height of the 
	 * sprite.
	 */
	void GetLimits(){
		//We have two screen limits, a top left and bottom right.
		screenLimits = new Vector3[2];
		//There are four object limits.
		objectLimits = new GameObject[4];
		//We will limit the camera.
		screenLimits [0] = Camera.main.ViewportToWorldPoint (new Vector3 (.01f, .01f, 0));
		// 1% inset on every side of the viewport, in world coordinates.
		screenLimits[1] = Camera.main.ViewportToWorldPoint(new Vector3(.99f, .99f, 0));
		/*We will check all for limitations, but
		 * they need to be edited in the prefab for the racoon.
		 */
		for(int i = 0; i < 4; i++){
			// The prefab must have children named Limit1 to Limit4, or .gameObject throws.
			objectLimits[i] = transform.FindChild("Limit" + (i+1).ToString()).gameObject;
		}

	}

	/*
	 * 
	 * We will call this method to test whether or not we are going outside the limits.
	 * If any limit point lies beyond the screen limits, we will pushback.
	 */
	void PushBounds(){
		// Each out-of-bounds limit point pushes by 0.1, so a sprite past an edge moves back over
		// several frames.
		foreach(GameObject obj in objectLimits){
				//On both sides, pushback.

		if(obj.transform.position.x < screenLimits[0].x){
			// Translate uses the z field as a per-frame offset, so any nonzero z would also drift
			// the depth.
			transform.Translate (new Vector3 (.1f, 0, z));
		}
		if(obj.transform.position.x > screenLimits[1].x){
			transform.Translate (new Vector3 (-.1f, 0, z));
		}
		if(obj.transform.position.y < screenLimits[0].y){
			transform.Translate (new Vector3 (0, .1f, z));
		}
		if(obj.transform.position.y > screenLimits[1].y){
			transform.Translate (new Vector3 (0, -.1f, z));
		}
		}



	}

	//Method to move our racoon with his player keys.
	void Movement(){
		// Axis input is reduced to -1, 0 or 1, so analog tilt does not change speed.
		float horzMove, vertMove;
		Vector2 directionFacing = GetSpeedFactor();
		Debug.Log(directionFacing);
		if(Input.GetAxis("Horizontal"+v_player.ToString()) == 0){
			horzMove = 0;
		}
		else{
			horzMove = Mathf.Sign(Input.GetAxis("Horizontal"+v_player.ToString()));
		}
		
		if(Input.GetAxis("Vertical"+v_player.ToString()) == 0){
			vertMove = 0;
		}
		else{
			vertMove = Mathf.Sign(Input.GetAxis("Vertical"+v_player.ToString()));
		}

		// The base step is 0.1 * 0.2 = 0.02 units per frame, times the tile factor; on ice that is
		// 0.04 and on mud 0.004.
		transform.Translate(new Vector3(horzMove * 0.1f * directionFacing.x*0.2f*directionSwapper, 
		                                vertMove * 0.1f * directionFacing.y*0.2f*directionSwapper, z));
	}

	/// <summary>
	/// Until a tile has been touched, ctc is null, and the factor is (1,1).
	/// </summary>
	Vector2 GetSpeedFactor(){
		try{
		return ctc.V_speed;
		}
		catch(System.NullReferenceException nre){
			return new Vector2(1,1);
		}
	}
}
