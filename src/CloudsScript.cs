/*
 * Scrolls the material texture sideways at 0.05 per second. Wrapping the offset into the 0–1 range
 * makes the loop repeat every 20 seconds.
 */
using UnityEngine;

public class CloudsScript : MonoBehaviour
{
    private Material myMaterial;
    private float offset;
    private float scrollSpeed = 0.05f;

    void Awake()
    {
        myMaterial = GetComponent<Renderer>().material;
    }

    void Update()
    {
        offset = (Time.time * scrollSpeed);
        offset = offset % 1;
        myMaterial.mainTextureOffset = new Vector2(offset,0f);
    }
}
