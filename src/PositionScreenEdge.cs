/*
 * Fits boundary objects to the screen at Awake: Left and Right go one unit outside the side edges
 * at y 0, and Top and Bottom get box colliders as wide as the screen and 2 units tall.
 */
using UnityEngine;

public class PositionScreenEdge : MonoBehaviour {

    public GameObject Left, Right;
    public GameObject Top, Bottom;
    // Use this for initialization
    void Awake()
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        Left.transform.position = new Vector3(-pos.x - 1.0f, 0, 0);
        Right.transform.position = new Vector3(pos.x + 1.0f, 0, 0);
        Left.SetActive(true);
        Right.SetActive(true);
        ((BoxCollider2D)Top.GetComponent<Collider2D>()).size = new Vector2(2.0f * pos.x, 2.0f);
        ((BoxCollider2D)Bottom.GetComponent<Collider2D>()).size = new Vector2(2.0f * pos.x, 2.0f);
        Top.SetActive(true);
        Bottom.SetActive(true);
    }
}
