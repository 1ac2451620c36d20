/*
 * Moves a coin left while play runs, and destroys it once it is 3 units beyond the negated
 * right-edge x. The first trigger contact while the frog lives shows child 1, counts the coin for
 * achievements and score, plays its sound and fires the die animation; killed stops repeats.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	public Vector3 speed = Vector3.zero;
	public float factor  = 1;
	private Vector3 screenVector = Vector3.zero;
	private bool killed = false;
	private Animator animator;
	// Use this for initialization
	void Start () {
		screenVector  = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width, Screen.height, 0 ) );
		animator = GetComponentInChildren<Animator>();
	}
	
	// Update is called once per frame
	void Update () {

		if( !LevelSelector.WarmupWait && !LevelSelector.LevelFreeze )
			transform.position += factor * speed * Time.deltaTime;
		if( transform.position.x < -screenVector.x - 3.0f ){
			Destroy( gameObject );
		}
	}

	void OnTriggerEnter2D( Collider2D collider ){
		if( !killed && LevelSelector.FrogIsAlive ){
			transform.GetChild( 1 ).gameObject.SetActive(true);
			Achievements.IncreaseCoin();
			ScoreCounter.Add( ScoreCounter.Coin );

			killed = true;
			GetComponent<AudioSource>().Play();	
			animator.SetTrigger("die");
		}
	}

	private void Remove(){
		Destroy( gameObject );
	}
}
