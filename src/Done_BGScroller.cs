/*
 * Scrolls the object left in a loop, jumping back after each tileSizeZ.
 */
using UnityEngine;

public class Done_BGScroller : MonoBehaviour
{
    public float scrollSpeed;
    public float tileSizeZ;

    private Vector3 startPosition;

    void Start()
    {
        startPosition = transform.position;
    }

    void Update()
    {
        // Wraps into the range 0 to tileSizeZ. For example, speed 2, tile 10 and time 7 give 14,
        // which wraps to 4.
        float newPosition = Mathf.Repeat(Time.time * scrollSpeed, tileSizeZ);
        transform.position = startPosition + Vector3.left * newPosition;
    }
}
