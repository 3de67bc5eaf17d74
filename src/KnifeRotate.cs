/*
 * Turns the object about z by rotationSpeed per second each physics step unless isDead is set.
 */
using UnityEngine;

public class KnifeRotate : MonoBehaviour {

	public float rotationSpeed;
	public bool isDead;

	void FixedUpdate () {
	
		if (!isDead)
			transform.RotateAround(transform.position,Vector3.forward,rotationSpeed * Time.fixedDeltaTime);
	}

}
