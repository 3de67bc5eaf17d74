/*
 * Drives a side-scrolling runner on a 2D rigidbody. Each physics step sets a fixed forward speed,
 * adds lift while Fire1 is held, and refreshes the grounded flag that the animator, audio and
 * collision handlers read. Trigger contacts collect bottles, resolve kicks against enemies or kill
 * the character. Once it is dead, OnGUI offers a restart after the body lands.
 */
using UnityEngine;

public class MouseController : MonoBehaviour
{

	public Transform groundCheckTrandform;
	private bool grounded;
	private bool dead;
	public LayerMask groundCheckLayerMask;
	private uint bottleCount = 0;
	public Texture2D bottleIconTexture;
	public GUIStyle restartButtonStyle;

	public float jetpackForce=25f;
	public float forwardMovementSped=3f;

	public AudioClip bottleCollectSound;
	public AudioSource jetpackAudio, footstepsAudio;

	public AudioSource playerDeath;

	public GameObject endPanel;

	private Animator animator;

	void  Start ()
	{
		animator=GetComponent<Animator>();

	}

	/// <summary>
	/// Setting the time scale to zero halts physics and scaled time while the end panel and
	/// interstitial are shown.
	/// </summary>
	void GameOver(){

		endPanel.SetActive (true);

		Time.timeScale = 0;

		ADS.Instance.ShowInterstitial ();
	}

	void FixedUpdate()
	{
		// After death, each physics step mutes both loops and schedules GameOver one second later
		// instead of moving the character.
		if (dead) {
			jetpackAudio.mute = true;
			footstepsAudio.mute = true;
			Invoke("GameOver", 1.0f);
			return;
		}

		bool jetpackActive = Input.GetButton("Fire1");	
		jetpackActive = jetpackActive && !dead;

		if(jetpackActive) 
		{
			rigidbody2D.AddForce(new Vector2(0, jetpackForce));
		}

		if(!dead)
		{
			// Only x is overwritten, so gravity and jetpack force still shape the vertical
			// velocity.
			Vector2 newVelocity = rigidbody2D.velocity;
			newVelocity.x = forwardMovementSped;
			rigidbody2D.velocity = newVelocity;
		}

		UpdateGroundedStatus();
		AdjustFootstepsAndJetpackSound(jetpackActive);
	}

	void  UpdateGroundedStatus (){

		// The character counts as grounded when a circle of radius 0.1 at the check point overlaps
		// any collider on the ground layers.
		grounded = Physics2D.OverlapCircle (groundCheckTrandform.position,0.1f,groundCheckLayerMask);
		animator.SetBool ("grounded" , grounded);

	}

	void OnTriggerEnter2D (Collider2D collider){

		if(collider.gameObject.CompareTag("Bottle"))
		{
			CollectBottle(collider);
		}
		else if(collider.gameObject.CompareTag("Knife_Guy")){
			KickKnifeGuy(collider);	
		}
		else if(collider.gameObject.CompareTag("Man")){
			KickMan(collider);	
		}
		else
		{
			HitByLaser(collider);
		}
	}

	void  HitByLaser ( Collider2D laserCollider  ){

		if (!dead){
			laserCollider.gameObject.audio.Play();	
		}

		dead = true;
		animator.SetBool ("dead",true);
	}

	void  KickKnifeGuy ( Collider2D knifeGuyCollider){

		// Hitting the enemy while airborne knocks it away and destroys it after two seconds, but
		// touching it on the ground kills the character.
		if(!grounded)
		{
			knifeGuyCollider.gameObject.audio.Play();
			knifeGuyCollider.gameObject.rigidbody2D.AddForce(new Vector2(20, 0),ForceMode2D.Impulse);
			knifeGuyCollider.GetComponent<KnifeRotate>().isDead=true;
			knifeGuyCollider.rigidbody2D.AddTorque(Random.Range(150,600));
			Destroy(knifeGuyCollider.gameObject, 2);
		}
		else
		{
			playerDeath.Play();
			dead = true;
			animator.SetBool ("dead",true);
			Debug.Log("lal");
		}
	}

	void KickMan( Collider2D manCollider){
		
		if(!grounded)
		{			
			manCollider.gameObject.audio.Play();
			manCollider.gameObject.rigidbody2D.AddForce(new Vector2(1000, 0));
			manCollider.rigidbody2D.fixedAngle=false;
			manCollider.rigidbody2D.AddTorque(Random.Range(300,500));
			manCollider.GetComponent<Animator>().SetBool("dead",true);
			Destroy(manCollider.gameObject, 2);
			manCollider.enabled = false;

		}
		else
		{
			playerDeath.Play();
			dead = true;
			animator.SetBool ("dead",true);
			Debug.Log("lal");
			manCollider.GetComponent<Animator>().SetBool("dead",true);
			manCollider.enabled = false;
		}
	}

	void  CollectBottle ( Collider2D bottleCollider  ){

		bottleCount++;
		Destroy (bottleCollider.gameObject);
		AudioSource.PlayClipAtPoint (bottleCollectSound, transform.position);
	}

	void DisplayBottleCount ()
	{
		// The count label starts at the icon's right edge, so x is 10 + 32 = 42 at the same y, and
		// it is 60 wide.
		Rect bottleIconRectHolder = new Rect (10,10,32,32);
		GUI.DrawTexture (bottleIconRectHolder, bottleIconTexture);
		GUIStyle bottleCountStyle = new GUIStyle ();
		bottleCountStyle.fontSize = 30;
		bottleCountStyle.fontStyle = FontStyle.Bold;
		bottleCountStyle.normal.textColor = Color.blue;
		Rect bottleCountRectHolder = new Rect (bottleIconRectHolder.xMax, bottleIconRectHolder.y, 60, 32); 
		GUI.Label (bottleCountRectHolder, bottleCount.ToString(), bottleCountStyle);
	}

	void DisplayRestartButton (){
			
		if(dead && grounded)
		{
			// The button spans 35% to 65% of the screen width, which centres it horizontally, and
			// 45% to 55% of the height.
			Rect buttonRect = new Rect (Screen.width*0.35f,Screen.height*0.45f,Screen.width*0.3f,Screen.height*0.1f);

			if(GUI.Button(buttonRect,"Tap to resatrt!"))
			{
				Application.LoadLevel (Application.loadedLevelName);
			}
		}
	}

	void OnGUI()
	{
		DisplayBottleCount ();
		DisplayRestartButton ();
	}
	
	void AdjustFootstepsAndJetpackSound( bool jetpackActive )
	{
		// Footsteps play only while alive on the ground and the jetpack loop only while alive in
		// the air; its volume halves when Fire1 is released.
		footstepsAudio.enabled = !dead && grounded;

		jetpackAudio.enabled = !dead && !grounded;
		
		jetpackAudio.volume = jetpackActive ? 1.0f : 0.5f;
	}

}
