using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float speed;
    public Rigidbody2D rb;
    public AudioClip BulletSound;
    public AudioSource Audio;
    // Start is called before the first frame update
    void Start()
    {
        
        // Bullets fly along their local right axis, so the spawn rotation sets their direction.
        rb.velocity = transform.right * speed;
        // Replaces any inspector value with an AudioSource found in the scene.
        Audio = GameObject.FindObjectOfType<AudioSource>();
    }

  
}
