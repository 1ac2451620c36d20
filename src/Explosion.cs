using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Particles fly out with random sideways and upward speeds, then fall. The explosion destroys
/// itself once every particle is below y = -7.
/// </summary>
public class Explosion : MonoBehaviour {
	public Vector3 gravity = new Vector3(0f, 25f, 0f);
	public Vector3 maxSpeed = new Vector3(0f, -60f, 0f);
	public float xRange = 3f;
	public Color color = Color.red;
	
	private class Particle
	{
		public GameObject gameObject;
		public Vector3 velocity;
		public Vector3 rotation;
	}
	
	private List<Particle> children;
	
	void Awake()
	{
		children = new List<Particle>();
		
		// Starts at index 1, so the first child is neither moved nor recolored.
		for (int childCount = transform.childCount, index = 1; index < childCount; ++index) 
		{
			float x = Random.Range(-xRange, xRange);
			
			children.Add(new Particle 
			             {
				gameObject = transform.GetChild(index).gameObject,
				velocity = new Vector3(x, Random.Range(0f, 10f), 0f),
				rotation = new Vector3(0, 0, Mathf.Sign(x) * 520f)
			});
			
			transform.GetChild(index).GetComponent<SpriteRenderer>().color = color;
		}
	}
	
	
	/// <summary>
	/// Call this after changing color, because Awake applies the color only once.
	/// </summary>
	public void UpdateColor()
	{
		foreach (Particle c in children) 
		{
			c.gameObject.GetComponent<SpriteRenderer>().color = color;
		}
	}
	
	void Update () {
		// The highest particle position on the Y axis
		float maxY = -10f;
		
		// Update all explosion particles
		foreach (Particle c in children) 
		{
			float x = c.velocity.x;
			float y = c.velocity.y;
			
			// Gravity effect
			if (y > maxSpeed.y) 
			{
				// One step can overshoot maxSpeed.y by gravity.y * deltaTime.
				y -= gravity.y * Time.deltaTime;
			}
			
			c.velocity = new Vector3(x, y, 0f);
			c.gameObject.transform.position += c.velocity * Time.deltaTime;
			c.gameObject.transform.Rotate(c.rotation * Time.deltaTime);
			
			// Updates the highest particle position on the Y axis
			if (c.gameObject.transform.position.y > maxY) 
			{
				maxY = c.gameObject.transform.position.y;
			}
		}
		
		// If after the update we ended with all particles below the screen - we remove the explosion
		if (maxY < -7f) 
		{
			Destroy(gameObject);
		}
	}
}
