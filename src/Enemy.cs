/*
 * Shared base for enemies: it holds the health, movement and attack settings that subclasses read,
 * and handles taking damage and dying. TakeDamage updates the health bar and hurt animation; on
 * the killing hit it reports a Titan-tagged kill to the enemyCounter, loads the AfterTut scene for
 * a TutBoss, and starts death, which a second later counts the enemy off, drops a Health prefab
 * and removes the enemy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Enemy : MonoBehaviour
{
    public float speed = 4;
    public Transform target;
    public Transform enemy;
    public bool isFacing = true;
    public float health, maxHealth;
    /// <summary>
    /// Cooldown in seconds between attacks, read by the subclasses' Update loops.
    /// </summary>
    public float timeAttacks;
    public Animator anim;
    public GameObject Ammo;
    public GameObject Health;
    public enemyHealth healthBar;
    public enemyCounter counter;
    public string type;
    
    
    void Start()
    {
        healthBar.SetHealth(health, maxHealth);
        counter = GameObject.FindObjectOfType<enemyCounter>();
        Debug.Log(counter.enemies);
        
    }

    /// <summary>
    /// Flips the enemy transform to face the other way and records the side in isFacing.
    /// </summary>
    public void rotate()
    {
        isFacing = !isFacing;
        enemy.Rotate(180, 180, 0);
    }


   public void TakeDamage(float damageAmount, string info)
    {
        // A dead enemy takes no more hits, so its death counts once.
        if (health <= 0) return;
        health -= damageAmount;
        
        healthBar.SetHealth(health, maxHealth);
        anim.SetBool("isHurting", true);

        StartCoroutine(stopHurt());
            
            
        if (health <= 0)
        {
            anim.SetBool("isHurting", true);

            if(enemy.tag == "Titan")
            {
                Debug.Log("Titan down!!!");
                counter.BossesKilled();
            }
            if (enemy.tag == "TutBoss")
            {
                SceneManager.LoadScene("AfterTut");
            }

            StartCoroutine(death());

        }
    }

    IEnumerator death()
    {
        yield return new WaitForSeconds(1f); // let the animation catch up

        counter.decrementThem();
        Instantiate(Health, transform.position, transform.rotation);
        Destroy(gameObject);
    }

    IEnumerator stopHurt()
    {
        
        yield return new WaitForSeconds(1f); // let the animation catch up
        anim.SetBool("isHurting", false);
    }
}
