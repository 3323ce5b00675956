/*
 * Fits colliders to the camera view at startup and each frame eases the object's roll toward the
 * device's tilt.
 */
using UnityEngine;

public class RotateCamera : MonoBehaviour
{
    float speed = 3f;

    void Start()
    {
        Vector2[] colliderPoints = new Vector2[4];

        float sizeY = Camera.main.orthographicSize; // * 2 for Height
        float sizeX = sizeY * Camera.main.aspect; // * 2 for Width

        // The four edge points leave the top side open; the 0.1-thick box collider centred on the
        // top edge closes it.
        colliderPoints[0] = new Vector2(-sizeX, sizeY);
        colliderPoints[1] = new Vector2(-sizeX, -sizeY);
        colliderPoints[2] = new Vector2(sizeX, -sizeY);
        colliderPoints[3] = new Vector2(sizeX, sizeY);
        GetComponent<EdgeCollider2D>().points = colliderPoints;


        GetComponent<BoxCollider2D>().size = new Vector2(2 * sizeX, 0.1f);
        GetComponent<BoxCollider2D>().offset = new Vector2(0f, sizeY);
    }

    void Update()
    {
        // A phone held upright reads acceleration (0,-1), which gives atan2 of -90 degrees and a
        // target roll of 0.
        transform.rotation = Quaternion.Slerp(transform.rotation,
            Quaternion.Euler(0, 0, (-(90 + 180 / Mathf.PI * Mathf.Atan2(Input.acceleration.y, Input.acceleration.x)))), Time.deltaTime * speed);
    }
}
