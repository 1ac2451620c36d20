/*
 * Colours a sky mesh with a two-colour gradient and scales it to cover the orthographic camera's
 * view; MainMenu calls Refresh again after a width change.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sky : MonoBehaviour {

    public Color startColor = new Color32(23, 200, 244, 255);
    public Color endColor = new Color32(135, 224, 244, 255);

    public int sortingLayer;

	// Use this for initialization
	void Start ()
    {
        Refresh();
        GetComponent<Renderer>().sortingLayerID = sortingLayer;
        GetComponent<Renderer>().sortingOrder = 0;
    }

    public void Refresh()
    {
        Mesh mesh = GetComponent<MeshFilter>().mesh;
        // Only the first four vertices are coloured, alternating start and end, so the mesh needs
        // at least four, and the gradient follows their order.
        Color[] colors = new Color[mesh.vertices.Length];
        colors[0] = startColor;
        colors[1] = endColor;
        colors[2] = startColor;
        colors[3] = endColor;
        mesh.colors = colors;

        float cameraHeight = Camera.main.orthographicSize * 2.0f;
        // Orthographic size 5 on a 1920 by 1080 screen gives a scale of about 17.8 by 10.
        float cameraWidth = cameraHeight * Screen.width / Screen.height;       
        transform.localScale = new Vector3(cameraWidth, cameraHeight, 1);
    }
}
