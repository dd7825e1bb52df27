/*
 * Adds 50 to the Weapon ammo count of the object named Andy when it enters this trigger, then
 * removes the pickup.
 */
using UnityEngine;

public class AmmoPowerUp : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "Andy")
        {
            Weapon andys = other.GetComponent<Weapon>();

            if (andys != null)
            {
                andys.AmmoInc(50f);
                Destroy(this.gameObject);
            }
        }

    }
}
