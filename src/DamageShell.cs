/*
 * Breakable object that loses 20 health per trigger contact with a NormalBullet-tagged object and
 * is destroyed at zero or below.
 */
using UnityEngine;

public class DamageShell : MonoBehaviour
{
    public float health, maxHealth;
   
    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "NormalBullet")
        {
           
            health = health - 20f;
            
            
            if(health <= 0)
            {
                Destroy(this.gameObject);
            }
        }
    }
}
