/*
 * Builds a small scene in the engine stubs and drives it by fixed physics steps. Level wipes the
 * live object list and creates named objects, each with a collider, body and audio source, and
 * wires the mouse's MouseController to its own transform, the ground's layer and its sounds. Fly,
 * Run and Meet place the mouse, advance time, and hand a named collider to the controller's
 * trigger handler.
 */
using UnityEngine;

public static class Program {

	public static MouseController mouse;

	static GameObject Thing (string name) {
		var thing = new GameObject { name = name, tag = name };
		thing.AddComponent<Collider2D> ();
		thing.AddComponent<Rigidbody2D> ();
		thing.AddComponent<AudioSource> ();
		return thing;
	}

	public static void Level () {
		GameObject.live.Clear ();
		Thing ("ground").layer = 8;
		var body = Thing ("mouse");
		body.AddComponent<Animator> ();
		mouse = body.AddComponent<MouseController> ();
		mouse.groundCheckTrandform = body.transform;
		// 1 << 8 is 256, the bit for the layer 8 given to the ground above.
		mouse.groundCheckLayerMask = new (1 << 8);
		mouse.bottleCollectSound = new AudioClip { name = "bottle" };
		// body.audio gives the first AudioSource, the one Thing added, so the two added below are
		// separate sources.
		mouse.jetpackAudio = body.audio;
		mouse.footstepsAudio = body.AddComponent<AudioSource> ();
		mouse.playerDeath = body.AddComponent<AudioSource> ();
		mouse.endPanel = new GameObject { activeSelf = false };
		Thing ("Bottle");
		Thing ("Bottle");
		Thing ("Knife_Guy").AddComponent<KnifeRotate> ().rotationSpeed = 90;
		Thing ("Man").AddComponent<Animator> ();
		Thing ("laser").AddComponent<RotationAligh> ().transform.rotation.eulerAngles.z = 45;
		Thing ("syringe").AddComponent<SyringeScript> ().rotationSpeed = 180;
		// This step also runs every Start that AddComponent queued.
		Fly (1);
	}

	public static void Fly (float height) {
		mouse.groundCheckTrandform.position = new Vector3 (0, height);
		Run (1);
	}

	public static void Run (int steps) {
		while (steps-- > 0)
			Time.Step ();
	}

	/// <summary>
	/// Find gives the first match, so with two Bottles the earlier one is met first.
	/// </summary>
	public static void Meet (string name) => mouse.SendMessage ("OnTriggerEnter2D", GameObject.Find (name).GetComponent<Collider2D> ());

	static void Main () {
		Level ();
		Input.held.Add ("Fire1");
		Run (50);
		Debug.Log (mouse.rigidbody2D.velocity);
		Input.held.Clear ();
		Meet ("Bottle");
		Run (1);
		Meet ("Bottle");
		mouse.SendMessage ("OnGUI");
		Meet ("Knife_Guy");
		Fly (0);
		Meet ("Man");
		Run (60);
		Input.held.Add ("Fire1");
		mouse.SendMessage ("OnGUI");
	}
}
