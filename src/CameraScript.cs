/*
 * Keeps the visible width fixed at about 5.62 world units for any aspect ratio, then shifts the
 * camera vertically.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

    void Start()
    {
        // Half-height is 2.8111 times height/width, so the half-width is always 2.8111; for
        // example, 1080×1920 gives about 5.0.
        Camera.main.orthographicSize = 2.8111f / Screen.width * Screen.height;
        float shiftY = 5f + Camera.main.ScreenToWorldPoint(Vector2.zero).y;
        transform.Translate(new Vector3(0f, shiftY, 0f));
    }
}
