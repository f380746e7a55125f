using UnityEngine;

/// <summary>
/// A grid cell whose type sets a per-axis movement factor and whether it blocks.
/// </summary>
public class TileScript : MonoBehaviour {
	public enum type {grass, rocks, mud, ice, forest, water, sand, windpath};
	public type v_type;//We can define enumerations to matter, because they are simple numbers that mean something to us/can be set in the editor.
	/// <summary>
	/// A negative component reverses movement on that axis.
	/// </summary>
	private Vector2 v_speed; //This defines the "value x, value y" speed, these are what define the speed, ice being fast and mud being slow, etc..
	public Vector2 V_speed{
		get{ return v_speed;}
		set{ v_speed = value;}
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once every frame
	void Update () {
	}

    //Convert our string from file to an actual readable integer
    public void SetType(int typeValue)
    {   
        // The numbers match the order of the enum; unknown values become grass.
        switch(typeValue)
        {
            case 0:
                v_type = type.grass;
                break;
            case 1:
                v_type = type.rocks;
                break;
            case 2:
                v_type = type.mud;
                break;
            case 3:
                v_type = type.ice;
                break;
            case 4:
                v_type = type.forest;
                break;
            case 5:
                v_type = type.water;
                break;
            case 6:
                v_type = type.sand;
                break;
            case 7:
                v_type = type.windpath;
                break;
            default:
                v_type = type.grass;
                break;
        }
        // The speed must be set after the type, since SetSpeed reads v_type.
        SetSpeed();
    }


	//Set the speed factor of the tile, this is a vector 2 that defines the x and y speed factor
	private void SetSpeed(){
		//Switch statement based on the type from above to determine the speed factor.
		switch(v_type){
		case(type.forest):
				v_speed = new Vector2(1, 1);
				// Forest and water become solid colliders, so players cannot enter them.
				gameObject.collider2D.isTrigger = false;
				break;
		case(type.grass):
				v_speed = new Vector2(1, 1);
				break;
		case(type.ice):
				v_speed = new Vector2(2, 2);
				break;
		case(type.mud):
				v_speed = new Vector2(.2f, .2f);
				break;
		case(type.rocks):
				v_speed = new Vector2(.7f, .7f);
				break;
		case(type.sand):
				// Sand reverses horizontal input.
				v_speed = new Vector2(-1, 1);
				break;
		case(type.water):
				v_speed = new Vector2(1, 1);
				gameObject.collider2D.isTrigger = false;
				break;
		case(type.windpath):
				// Windpath reverses vertical input.
				v_speed = new Vector2(1, -1); 
				break;
		default:
				v_speed = new Vector3(1, 1);
				break;
		}
	}
}
