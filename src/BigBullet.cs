/*
 * Heavy projectile that damages any Enemy it touches, and on every trigger contact, enemy or not,
 * spawns an explosion and destroys itself.
 */
using UnityEngine;

public class BigBullet : Bullet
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

        Invoke("DestroyProjectile", 0f);

    }

    void DestroyProjectile()
    {
         Instantiate(explosion, transform.position, Quaternion.identity);
         Destroy(gameObject);
    }
}
