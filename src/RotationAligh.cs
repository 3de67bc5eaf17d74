using UnityEngine;

public class RotationAligh : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Starts unrotated, whatever rotation the scene gave it.
		transform.rotation=Quaternion.identity;


	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
