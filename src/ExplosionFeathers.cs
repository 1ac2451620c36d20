/*
 * Animates a feather burst, one particle per child, and destroys it once every feather is below y
 * -5.5. Awake pushes each child out by a random polar offset within explodeRadius and uses that
 * offset as its starting velocity. Each feather also gets a random tilt, spin and flip phase. Each
 * frame the whole burst moves by LevelSelector.sfeather times LevelSelector.factor. Each feather
 * then falls, slows sideways, drifts by movement, spins and flips.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExplosionFeathers : MonoBehaviour {
	public Vector3 movement = new Vector3(-3f, 0f, 0f);
	public Vector3 gravity  = new Vector3(1f, 1f, 0f);
	public Vector3 maxSpeed = new Vector3(0f, -3f, 0f);
	public Vector3 godModeSpeed = new Vector3(-40f, 0f, 0f);
	public float rotationDecay = 2f;
	public float scaleDecay = 2f;
	public float explodeRadius = 1f;
	public Color color = Color.red;
	
	private class Particle{
		public GameObject gameObject;
		public Vector3 velocity;
		public Vector3 rotation;
		public float rotationSpeed;
		public float scale;
		public bool scaleDir;
		public float scaleSpeed;
	}
	
	private List<Particle> children;
	
	void Awake(){
		children = new List<Particle>();
		
		for (int childCount = transform.childCount, index = 0; index < childCount; ++index) {
			float r   = Random.Range(0f, explodeRadius);
			float a   = Random.Range(0f, 2*Mathf.PI);

			float x   = r * Mathf.Cos(a);
			float y   = r * Mathf.Sin(a);
			
			// The x scale swings between -1 and 1 and back, mirroring the sprite; scaleDir starts
			// true for a positive value, so it first shrinks toward -1.
			float scale = Random.Range(-1f, 1f);
		
			transform.GetChild(index).position += new Vector3(x, y, 0f);
			transform.GetChild(index).Rotate(new Vector3(0, 0, Random.Range(-180f, 180f)));

			children.Add(new Particle {
				gameObject      = transform.GetChild(index).gameObject,
				velocity        = new Vector3(x, y, 0f),
				rotation        = new Vector3(0, 0, Random.Range(-180f, 180f)),
				rotationSpeed   = 6f,
				scale			= scale,
				scaleDir		= Mathf.Sign(scale) > 0,
				scaleSpeed		= Random.Range(0f, 3f)
			});
			
			transform.GetChild(index).GetComponent<SpriteRenderer>().color = color;
		}
	}
	
	public void UpdateColor(){
		foreach (Particle c in children) {
			c.gameObject.GetComponent<SpriteRenderer>().color = color;
		}
	}
	
	void Update () {
		transform.position    += LevelSelector.sfeather * LevelSelector.factor * Time.deltaTime;
		// The highest particle position on the Y axis
		float maxY = -10f;
		
		// Update all explosion particles
		foreach (Particle c in children) {
			float x = c.velocity.x;
			float y = c.velocity.y;
			
			// Gravity effect
			if (y > maxSpeed.y) {
				y -= gravity.y * Time.deltaTime;
			}

			// Horizontal speed decays toward zero by gravity.x per second from either side and is
			// clamped so it never crosses zero; with gravity.x 1, an initial 0.8 stops after 0.8
			// seconds.
			if( x > 0 ){
				x -= gravity.x * Time.deltaTime;
				if( x < 0 ){
					x = 0;
				}
			}

			if( x < 0 ){
				x += gravity.x * Time.deltaTime;
				if( x > 0 ){
					x = 0;
				}
			}

			if( c.scaleDir ){
				c.scale 			-= Time.deltaTime * c.scaleSpeed;
				if( c.scale < -1f ){
					c.scale		=  -1f;
					c.scaleDir      = false;
				}
			} else {
				c.scale 			+= Time.deltaTime * c.scaleSpeed;
				if( c.scale > 1f ){
					c.scale  		= 1f;
					c.scaleDir      = true;
				}
			}
			
			c.velocity = new Vector3(x, y, 0f);
			c.gameObject.transform.position += c.velocity * Time.deltaTime;
			c.gameObject.transform.position += movement * Time.deltaTime;
			
			c.gameObject.transform.Rotate(c.rotation * Time.deltaTime * c.rotationSpeed);
			c.gameObject.transform.localScale = new Vector3( c.scale, 1, 1 );
			// Spin speed falls from 6 by rotationDecay per second while above 1, about 2.5 seconds
			// at the default 2; flip speed likewise decays to 0.5.
			if( c.rotationSpeed > 1 )
				c.rotationSpeed -= Time.deltaTime * rotationDecay;
			if( c.scaleSpeed > 0.5f ){
				c.scaleSpeed   -= Time.deltaTime * scaleDecay;
			}
			// Updates the highest particle position on the Y axis
			if (c.gameObject.transform.position.y > maxY) {
				maxY = c.gameObject.transform.position.y;
			}
		}
		
		// If after the update we ended with all particles below the screen - we remove the explosion
		if (maxY < -5.5f) {
			Destroy(gameObject);
		}
	}
}
