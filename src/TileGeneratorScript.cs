using UnityEngine;

/// <summary>
/// Builds the grid, two players and the candy from the selected level's text.
/// </summary>
public class TileGeneratorScript : MonoBehaviour {

	public TextAsset textFile;
	public string[] mapData;
	public Material[] tileMaterials;
	public GameObject racoonPrefab;
	public GameObject tilePrefab;
	public GameObject candyPrefab;



	// Use this for initialization
	void Start () {
		TextParser();
		Generate();
	}
	
	// Update is called once per frame
	void Update () {

	}

	//Method to parse our text document
	void TextParser(){
	//	Messy, but parses the level we are currently looking at.
		GUIScript guiClass = GameObject.Find("Menu GUI").GetComponent<GUIScript>();
		// The level is read from the menu's selection, so the menu must have run first.
		textFile = Resources.Load("Levels/" + guiClass.levels[guiClass.selectedFile]) as TextAsset;
		string lvlDataString = textFile.ToString();
		char[] separator = {' ', '\r', '\n'};

		// The file is a stream of whitespace-separated numbers with no line structure.
		mapData = lvlDataString.Split(separator, System.StringSplitOptions.RemoveEmptyEntries);
	}
	
	//Method to generate actual level.
	void Generate(){
        int moveSpaces = 0;
        //Try to access the map data. There is the possibility that this will fail.
        try
        {
            // The first token is the size N, which also becomes the camera's orthographic size.
            moveSpaces = int.Parse(mapData[0]);
            Camera.main.orthographicSize = moveSpaces;
        }
        //This means our map data hasn't been defined yet, or its size is not a number.
        catch (System.Exception sme) when (sme is System.IndexOutOfRangeException || sme is System.FormatException)
        {
            //Not defined yet, camera orthographic size will be 5.
            Camera.main.orthographicSize = 5;
            Debug.Log("WRONG DATA!");
        }

		//For floors, we need the horizontal, and the vertical.
		int v_horzBound = ((2*moveSpaces) + (Mathf.FloorToInt((moveSpaces/2f))));
		// The height is 2N - 1; for N = 5 that is 9, so 108 tiles.
		int v_vertBound = 2*moveSpaces-1;

		// From here on, moveSpaces is the tile count, so the tokens after it are positions.
		moveSpaces = v_horzBound*v_vertBound;


		// The top-left tile sits at 7.5% and 87.5% of the viewport, and each tile is 1 world unit.
		Vector3 basePosition = Camera.main.ViewportToWorldPoint(new Vector3(0.075f, 0.875f, 10f));

		Debug.Log (moveSpaces);

		//WHO NEEDS HEADERS FOR EACH LEVEL!?
		GameObject tmpObject;
		//Start on [0] +1, because we skipped it earlier to save inflated camera orthographic size.
		int index = 1;
		// Row-major order: tokens 1 to count are tile ids, read left to right and then down.
		for (int y = 0; y < v_vertBound; y++){
			for(int x = 0; x < v_horzBound; x++){
				//Basically, this is an id check per tile to determine what tile it is.
				tmpObject =  Instantiate(tilePrefab,new Vector3(basePosition.x+x, basePosition.y-y, basePosition.z), Quaternion.identity) as GameObject;
				tmpObject.name = "Tile";

				// Ids outside 0-7 become grass in SetType, but indexing tileMaterials with them
				// can throw first.
				tmpObject.GetComponent<TileScript>().SetType(int.Parse(mapData[index]));
				
				//Pass in and set the material type of the tiles to their designated value
				tmpObject.renderer.material = tileMaterials[int.Parse(mapData[index])];

					index++;
			}
		}

        //Because this occurs after, put it in a try catch block to catch exceptions for racoon moving incorrectly.
        try
        {
            //Next we will instantiate our racoons.
            for (int i = 0; i < 3; i += 2)
            {
                // With i = 0 the tokens are count+1 and count+2 (x, y); with i = 2 they are
                // count+3 and count+4.
                Vector3 position = new Vector3(basePosition.x + int.Parse(mapData[(moveSpaces + (i + 1))]),
                                               basePosition.y - int.Parse(mapData[(moveSpaces + (i + 2))]), basePosition.z);

                tmpObject = Instantiate(racoonPrefab, position, Quaternion.identity) as GameObject;
                tmpObject.name = "Player" + Mathf.FloorToInt(i / 2f + 1).ToString();
                // Material slots 8 and 9 are the player colours, so tileMaterials needs at least
                // 10 entries.
                tmpObject.renderer.material = tileMaterials[8 + Mathf.FloorToInt(i / 2f)];
                if (i == 0)
                {
                    tmpObject.GetComponent<RaccoonScript>().v_player = RaccoonScript.player.p1;
                }
                else
                {
                    tmpObject.GetComponent<RaccoonScript>().v_player = RaccoonScript.player.p2;
                }

            }
        }
        //This would be a bunch of try catch exceptions for new maps, everything's going in a big generic try catch
        //It is at the moment literally the WORST handling of exceptions you will ever see in Unity. Gross, I know.
        //Rolling out defective layouts, don't do this at home.
        catch (System.Exception exc)
        {
            // Missing or non-numeric position tokens place the players left and right of centre
            // instead, keeping a Player1 already placed; other exceptions are swallowed.
            if (exc is System.NullReferenceException || exc is System.IndexOutOfRangeException || exc is System.FormatException)
            {
                Vector3 position = Camera.main.ViewportToWorldPoint(new Vector3(0.1f, 0.5f, 10));
                tmpObject = GameObject.Find("Player1") ?? Instantiate(racoonPrefab, position, Quaternion.identity) as GameObject;
                tmpObject.name = "Player1";
                tmpObject.renderer.material = tileMaterials[8];
                tmpObject.GetComponent<RaccoonScript>().v_player = RaccoonScript.player.p1;

                position = Camera.main.ViewportToWorldPoint(new Vector3(0.9f, 0.5f, 10));
                tmpObject = Instantiate(racoonPrefab, position, Quaternion.identity) as GameObject;
                tmpObject.name = "Player2";
                tmpObject.renderer.material = tileMaterials[9];
                tmpObject.GetComponent<RaccoonScript>().v_player = RaccoonScript.player.p2;
            }
        }
        


        //Finally, we will instantiate our candy. Yum
        //Once again, try catch block in case we run into any errors, such as null reference or invalid value passed in.
        try
        {
            // Candy x and y are the tokens at count+5 and count+6.
            print(mapData[moveSpaces + 5 + 1] + " " + mapData[moveSpaces + 4 + 1]);
            Vector3 position = new Vector3(basePosition.x + int.Parse(mapData[moveSpaces + 5]),
                                           basePosition.y - int.Parse(mapData[moveSpaces + 6]), basePosition.z);

            tmpObject = Instantiate(candyPrefab, position, Quaternion.identity) as GameObject;
            tmpObject.name = "Candy";

        }
        //Candy wasn't found or there was an issue with the candy.
        catch (System.Exception exc)
        {
            if (exc is System.NullReferenceException || exc is System.IndexOutOfRangeException || exc is System.FormatException)
            {
                // With missing or non-numeric candy tokens, the candy goes to the world origin, just
                // in front at z -0.1.
                tmpObject = Instantiate(candyPrefab, new Vector3(0, 0, -0.1f), Quaternion.identity) as GameObject;
                tmpObject.name = "Candy";
            }
        }
	}



}
