using UnityEngine;

/// <summary>
/// On-screen stick in a bottom corner of the view. position follows the finger that began on the
/// stick, each axis from -1 to 1, and returns to zero when that finger lifts.
/// </summary>
public class Joystick : MonoBehaviour {
	public Vector2 position;

	private float radius;
	// -1 while no finger is tracked.
	private int fingerId = -1;

	void Start () {
		Vector3 screenVector = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width, Screen.height, 0 ) );
		radius               = GetComponent<Renderer>().bounds.size.x / 2;

		// "Right" puts the stick on the right; anything else, or nothing saved, on the left.
		float x              = screenVector.x - 2 * radius;
		string side          = PlayerPrefs.HasKey( "Joystick" ) ? PlayerPrefs.GetString( "Joystick" ) : "Left";
		if( side != "Right" )
			x = -x;

		transform.position   = new Vector3( x, -screenVector.y + 2 * radius, transform.position.z );
	}
	
	void Update () {
		for ( int i = 0; i < Input.touchCount; i++ ) {
			Touch touch    = Input.GetTouch( i );
			// The touch's offset from the centre in radii.
			Vector2 offset = ( Camera.main.ScreenToWorldPoint( touch.position ) - transform.position ) / radius;

			if( touch.phase == TouchPhase.Began && offset.magnitude <= 1f )
				fingerId = touch.fingerId;

			if( touch.fingerId != fingerId )
				continue;

			if( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled ){
				position = Vector2.zero;
				fingerId = -1;
			} else {
				position = Vector2.ClampMagnitude( offset, 1f );
			}
		}
	}
}
