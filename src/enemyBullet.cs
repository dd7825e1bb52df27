/*
 * Enemy projectile: hitting a Player-tagged object with PlayerMovement deals damage and destroys
 * the bullet; otherwise it explodes on anything except objects tagged NormalBullet, Enemy or
 * Health, which it passes through.
 */
using UnityEngine;

public class enemyBullet : Bullet
{
    public int damage = 20;
    public GameObject explosion;



    private void OnTriggerEnter2D(Collider2D hitInfo)
    {
        if (hitInfo.tag == "Player")
        {
            PlayerMovement andys = hitInfo.GetComponent<PlayerMovement>();

            if (andys != null)
            {
                 andys.takeDamage(damage, "spiderBullet");
                 Invoke("DestroyProjectile", 0f);
                 // Returning stops the check below, which a Player tag also passes, from spawning
                 // a second explosion.
                 return;
            }
        }

        if (hitInfo.tag != "NormalBullet" && hitInfo.tag != "Enemy" && hitInfo.tag != "Health")
        {

            Invoke("DestroyProjectile", 0f);
        }
       
    }

    void DestroyProjectile()
    {
        Instantiate(explosion, transform.position, Quaternion.identity);

        Destroy(gameObject);
    }
}
