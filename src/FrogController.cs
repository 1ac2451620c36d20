/*
 * Steers the frog from joystick input and breaks it apart on death. FrogDie turns eight children
 * into physics debris, makes the left wall a trigger and sets moveLeft. After that, steering stops
 * and Update carries the frog with the ground until it is destroyed.
 */
using UnityEngine;

public class FrogController : MonoBehaviour {
	private Joystick joystick;

	private float h;
	private float v;

	public float maxSpeed = 10f;

	private GameObject WallLeft;
	private GameObject Ground;
	private bool moveLeft = false;

	// Use this for initialization
	void Start () {
		LevelSelector.FrogIsAlive = true;
		string playerControl = PlayerPrefs.HasKey("Joystick") ? PlayerPrefs.GetString("Joystick") : "Left";

		// With the None setting there is no joystick, so h and v stay 0 and FixedUpdate never sets
		// velocity from input.
		if( playerControl == "None" ) {
			joystick  = null;
		}
		else{
			joystick  = GameObject.Find("Joystick").GetComponent<Joystick>();
		}

		WallLeft  = GameObject.Find("WallLeft");
		Ground    = GameObject.Find("Ground"); 

		// For example, NextLevel 16 gives a maxSpeed of 10.
		maxSpeed  = 8f + LevelSelector.NextLevel/8f;

		ScoreCounter.Add( 0 );
	
		WallLeft.GetComponent<BoxCollider2D>().isTrigger = false;
	}

	public void FrogDie(){
		LevelSelector.FrogIsAlive = false;
		for ( int i = 1; i <= 8; i++ ) {
			GameObject o = transform.GetChild( i ).gameObject;
			o.layer = 17;

			Animator ani = o.GetComponent<Animator>();

			if( ani != null ){
				Destroy( ani );
			}
			o.AddComponent<Rigidbody2D>();
			BoxCollider2D col = o.GetComponent<BoxCollider2D>();
			if( col != null ){
				col.isTrigger = false;
			}
			
			// Each piece has an even chance of an upward push of 100 to 350 or a downward push of
			// -100 to -200, alongside a sideways force of 350 to 600.
			float rot = Random.Range( 0, 2 ) == 0 ? Random.Range( 100f, 350f ) : Random.Range( -200f, -100f );
			Rigidbody2D rb =  o.GetComponent<Rigidbody2D>();

			if( rb != null ){
				rb.AddForce( new Vector2( Random.Range( 350f, 600f ), rot ) );
				rb.AddTorque( 10 );
			}
		}
		WallLeft.GetComponent<BoxCollider2D>().isTrigger = true;
		moveLeft = true;
		transform.GetChild(1).gameObject.GetComponent<AudioSource>().Play();
	}

	void Update(){
		if( joystick != null ){
			h =  joystick.position.x;
			v =  joystick.position.y;
		}

		if( moveLeft && !LevelSelector.LevelFreeze ){
			Vector3 mvmt = Ground.GetComponent<Ground>().speed * Ground.GetComponent<Ground>().factor;

			transform.position += mvmt * Time.deltaTime; 
			if( transform.position.x < -22 ){
				Destroy( gameObject );
			}
		}
	}

	void FixedUpdate () {
		if(moveLeft || LevelSelector.LevelFreeze)
			return;

		// Only a nonzero axis overwrites velocity, so a released axis keeps whatever physics gives
		// it.
		if( Mathf.Abs( h ) > 0 ){
			GetComponent<Rigidbody2D>().velocity = new Vector2( h * maxSpeed  , GetComponent<Rigidbody2D>().velocity.y );
		}
		
		if( Mathf.Abs( v ) > 0 ){
			GetComponent<Rigidbody2D>().velocity = new Vector2( GetComponent<Rigidbody2D>().velocity.x, v * maxSpeed );
		}
		
		float rotation = 0;
		if( GetComponent<Rigidbody2D>().velocity.y > 0 )
		{
			// Tilt follows vertical speed, with Lerp clamping at 50: a vertical speed of 25 gives
			// 45 degrees.
			rotation = Mathf.Lerp(0f, 90f, GetComponent<Rigidbody2D>().velocity.y/50f);
		}
		else if ( GetComponent<Rigidbody2D>().velocity.y < 0 )
		{
			rotation = Mathf.Lerp(0f, -90f, -(GetComponent<Rigidbody2D>().velocity.y/50f));
		}
			
		transform.rotation = Quaternion.Euler(0, 0, rotation);
	}


	
}
