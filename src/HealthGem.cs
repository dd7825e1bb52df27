/*
 * Heal pickup: when the object named Andy with a PlayerMovement touches it, it plays the pickup
 * sound, adds healthInc through IncreaseHealth and destroys itself.
 */
using UnityEngine;

public class HealthGem : MonoBehaviour
{
    public float healthInc = 20f;
    public AudioClip pickUpSound;
    public AudioSource Audio;
    
    
    void OnTriggerEnter2D (Collider2D other)
    {
        if(other.name == "Andy")
        {
            PlayerMovement andys = other.GetComponent<PlayerMovement>();

            if(andys != null)
            {
                Audio.PlayOneShot(pickUpSound, 1f);
                andys.IncreaseHealth(healthInc);
                Destroy(this.gameObject);
            }
        }

    }
}
