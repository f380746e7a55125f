using UnityEngine;

/// <summary>
/// Marker for the candy object, which players detect by the name "Candy".
/// </summary>
public class CandyScript : MonoBehaviour {

	// Use this for initialization
	private void Start () {
	
	}
	
	// Update is called once per frame
	private void Update () {
	
	}
}
