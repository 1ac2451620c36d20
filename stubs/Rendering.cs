// Stand-in for the Unity engine's camera, screen and renderers: nothing is drawn. A renderer has the
// size its scene gives it, and the animator only records the last trigger.
using System.Linq;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
	}

	public class Camera : Component
	{
		public float orthographicSize = 5f;

		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main { get { return Scene.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null); } }

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / halfWidth + 1) / 2 * Screen.width, ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;
	}

	public class Renderer : Component
	{
		/// <summary>Not Unity's: the unscaled size of the art, which the scene gives.</summary>
		public Vector2 size = new Vector2(1, 1);
		public int sortingLayerID, sortingOrder;

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds { center = transform.position, size = new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), 0) };
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class MeshRenderer : Renderer { }

	public class Mesh
	{
		public Vector3[] vertices = new Vector3[0];
		public Color[] colors = new Color[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Animator : Component
	{
		/// <summary>Not Unity's: the last trigger set, since there are no clips to play.</summary>
		public string lastTrigger;
		public void SetTrigger(string name) { lastTrigger = name; }
	}
}
