/*
 * Standard projectile: it damages any Enemy it touches, and unless the contact is tagged Health it
 * spawns an explosion, plays its hit sound through the AudioSource found at start at volume 0.3
 * and destroys itself.
 */
using UnityEngine;

public class NormalBullet : Bullet
{
    public float damage = 20f;
    public GameObject explosion;



    private void OnTriggerEnter2D(Collider2D hitInfo)
    {  
       Enemy enemy = hitInfo.GetComponent<Enemy>();
        if (enemy != null)
        {
            enemy.TakeDamage(damage, "normalBullet");
        }

        if (hitInfo.tag != "Health") { 

            Invoke("DestroyProjectile", 0f);
        }
        
    }

    void DestroyProjectile()
    {
        Instantiate(explosion, transform.position, Quaternion.identity);
        
        Audio.volume = 0.3f;
        Audio.PlayOneShot(BulletSound, 1f);
        Destroy(gameObject);
    }
}
