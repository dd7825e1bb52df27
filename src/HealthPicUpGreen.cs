/*
 * Switches the player to the green bullet when the object named Andy enters it: the UsingBullet
 * display and the player's Weapon both change to green, the pickup sound plays and the pickup is
 * destroyed.
 */
using UnityEngine;

public class HealthPicUpGreen : MonoBehaviour
{
    public float healthInc = 20f;
    public AudioClip pickUpSound;
    public AudioSource Audio;

    public Weapon weapon;
    public UsingBullet activeBullet;
    
    
     /// <summary>
     /// Finds the scene's UsingBullet and the first AudioSource found, replacing any values set for
     /// these fields in the inspector.
     /// </summary>
     void Start()
        {
            activeBullet = GameObject.FindObjectOfType<UsingBullet>();
            Audio = GameObject.FindObjectOfType<AudioSource>();
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.name == "Andy")
            {
                PlayerMovement andys = other.GetComponent<PlayerMovement>();
                weapon = other.GetComponent<Weapon>();

                if (andys != null)
                {
                    Audio.PlayOneShot(pickUpSound, 1f);
                    activeBullet.setGreen();
                    weapon.setGreen();
                    Destroy(this.gameObject);
                }
            }

        }
}
