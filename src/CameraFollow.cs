/*
 * Keeps the camera on the player: it snaps there at start, then each frame moves a fixed fraction,
 * speed, of the remaining gap.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform playerTransform;
    public float speed;

    private void Start()
    {
        transform.position = playerTransform.position;
    }

    void Update()
    {
        if(playerTransform != null)
        {
            transform.position = Vector2.Lerp(transform.position, playerTransform.position, speed);
        }
        
    }
}
