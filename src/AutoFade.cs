using System.Collections;
using UnityEngine;

/// <summary>
/// Fades to a colour, loads a scene and fades back. The fader survives the load and removes
/// itself when done. It only holds the colour; nothing here draws it.
/// </summary>
public class AutoFade : MonoBehaviour {
	public Color color;

	// Not null while a fade runs; the fader is destroyed when it ends.
	private static AutoFade instance;

	public static void LoadLevel( int level, float fadeOutTime, float fadeInTime, Color color ){
		if( instance != null )
			return;

		instance       = new GameObject( "AutoFade" ).AddComponent<AutoFade>();
		instance.color = color;
		DontDestroyOnLoad( instance.gameObject );
		instance.StartCoroutine( instance.Fade( level, fadeOutTime, fadeInTime ) );
	}

	private IEnumerator Fade( int level, float fadeOutTime, float fadeInTime ){
		for ( float t = 0; t < fadeOutTime; t += Time.deltaTime ) {
			color.a = t / fadeOutTime;
			yield return null;
		}
		color.a = 1;

		Application.LoadLevel( level );

		for ( float t = 0; t < fadeInTime; t += Time.deltaTime ) {
			color.a = 1 - t / fadeInTime;
			yield return null;
		}
		color.a = 0;

		Destroy( gameObject );
	}
}
