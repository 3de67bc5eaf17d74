/*
 * Each test gets a fresh constructor run that resets the time scale and input, sends console
 * output into log, and rebuilds the level, so assertions can compare the exact text Debug.Log
 * wrote. Time.time is not reset, so it keeps growing across tests.
 */
using UnityEngine;
using Xunit;
using static Program;

public class Tests {

	System.IO.StringWriter log = new ();

	public Tests () {
		// A test that ends the game leaves timeScale at 0, and Time.Step then does nothing.
		Time.timeScale = 1;
		Input.held.Clear ();
		System.Console.SetOut (log);
		Level ();
	}

	bool Is (string state) => mouse.GetComponent<Animator> ().GetBool (state);

	[Fact]
	public void RunsFliesAndLands () {
		Assert.True (mouse.jetpackAudio.enabled && mouse.jetpackAudio.volume == 0.5f);
		Input.held.Add ("Fire1");
		Run (1);
		Assert.Equal ((new Vector2 (3, 0.5f), 1f), (mouse.rigidbody2D.velocity, mouse.jetpackAudio.volume));
		Fly (0);
		Assert.True (Is ("grounded") && mouse.footstepsAudio.enabled && !mouse.jetpackAudio.enabled);
		// Layer 0 falls outside the 1 << 8 mask, so the ground is no longer found even at the same
		// spot.
		GameObject.Find ("ground").layer = 0;
		Run (1);
		Assert.False (Is ("grounded"));
	}

	[Fact]
	public void Bottles () {
		var bottle = GameObject.Find ("Bottle");
		Meet ("Bottle");
		// Destroy only sets destroyAt, and the object leaves the live list only on the next step,
		// which is when its bool cast turns false.
		Run (1);
		mouse.SendMessage ("OnGUI");
		Assert.Equal ((false, "bottle sound\n1\n"), ((bool) bottle, log.ToString ()));
	}

	[Theory, InlineData ("Knife_Guy", false), InlineData ("Knife_Guy", true), InlineData ("Man", false), InlineData ("Man", true)]
	public void KickedInTheAirKilledOnTheGround (string enemy, bool onGround) {
		var body = GameObject.Find (enemy).rigidbody2D;
		Fly (onGround ? 0 : 1);
		Meet (enemy);
		Assert.Equal ((onGround, onGround ? 0 : 20f, onGround ? "mouse sound\nlal\n" : enemy + " sound\n"), (Is ("dead"), body.velocity.x, log.ToString ()));
		// 101 steps move time on by 2.02 seconds, and by then a kicked enemy must be gone while
		// one met on the ground remains.
		Run (101);
		Assert.Equal (onGround, (bool) body.gameObject);
	}

	[Theory, InlineData (false), InlineData (true)]
	public void HazardKillsThenGameOverAndRestart (bool onGround) {
		Fly (onGround ? 0 : 1);
		Meet ("laser");
		Meet ("syringe");
		Run (50);
		Assert.False (mouse.endPanel.activeSelf);
		Run (5);
		Assert.True (mouse.endPanel.activeSelf && Time.timeScale == 0 && mouse.footstepsAudio.mute);
		Input.held.Add ("Fire1");
		mouse.SendMessage ("OnGUI");
		Assert.Equal ("laser sound\nADS: interstitial asked for\n0\n" + (onGround ? "Tap to resatrt!\nloading Level\n" : ""), log.ToString ());
	}

	/// <summary>
	/// Rounding absorbs the drift from adding 0.02-second float steps many times.
	/// </summary>
	double Turned (string name) => System.Math.Round (GameObject.Find (name).transform.rotation.eulerAngles.z, 2);

	[Fact]
	public void Spinners () {
		Meet ("Knife_Guy");
		Run (49);
		// The one step inside Level plus 49 more makes 50: the syringe turns 180 × 0.02 × 50 =
		// 180. The knife turns 90 × 0.02 = 1.8 only in the step before it is met.
		Assert.Equal ((0, 180, 1.8), (Turned ("laser"), Turned ("syringe"), Turned ("Knife_Guy")));
	}
}
