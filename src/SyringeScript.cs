/*
 * Spins the object about its own position around the z axis at rotationSpeed degrees per second.
 */
using UnityEngine;

public class SyringeScript : MonoBehaviour {

	public float rotationSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
	
		transform.RotateAround(transform.position,Vector3.forward,rotationSpeed * Time.fixedDeltaTime);
	}

}
