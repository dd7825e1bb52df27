/*
 * Melee enemy that acts only while its target is closer than 15 units: it then turns toward the
 * target, walks until within stopDistance, and on each cooldown hits the target and lunges at it.
 * Attack deals the damage up front and then plays the lunge, and the trigger handler can halt
 * walking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MeleeEnemy : Enemy
{
    /// <summary>
    /// Cleared on touching anything not tagged Player, Enemy or NormalBullet, and set again only by
    /// touching one of those; while false the enemy neither walks nor attacks.
    /// </summary>
    public bool move = true;
    

    public float rotationSpeed = 3f;

    public float stopDistance;

    public float damage;
    public float attackSpeed;
    private float attackTime; 


    // Update is called once per frame
    void Update()
    {

        if (target != null && Vector2.Distance(transform.position, target.position) < 15f)
        {// distance from the target, if target close enough to come towards the player
            RotateTowardsTarget();

            if (move == true)
            {
                if (Vector2.Distance(transform.position, target.position) > stopDistance)
                {
                    anim.SetBool("isWalking", true);

                    transform.position = Vector2.MoveTowards(this.transform.position, target.position, speed * Time.deltaTime);
                }
                else
                {
                    anim.SetBool("isWalking", false);
                    if (Time.time >= attackTime)
                    {
                        StartCoroutine(Attack());
                        attackTime = Time.time + timeAttacks;
                    }
                }

            }

            // Flips when isFacing is true and the target is to the right, or false and to the
            // left, so each crossing flips once.
            if (isFacing == true && target.position.x > enemy.position.x)
            {
                rotate();
            }
            else if (isFacing == false && target.position.x < enemy.position.x)
            {
                rotate();
            }
        }


    }




    IEnumerator Attack()
    {

        target.GetComponent<PlayerMovement>().takeDamage(damage, "melee");

        Vector2 originPosition = transform.position;
        Vector2 targetPosition = target.position;

        float percent = 0;

        // The lunge lasts 1/attackSpeed seconds: 4*(p - p^2) rises from 0 to 1 at p = 0.5 and
        // falls back to 0 at p = 1, so the enemy reaches the target's old spot halfway and
        // returns; with attackSpeed 2 the peak comes at 0.25 s. Lerp clamps the slightly negative
        // last value, ending at the origin.
        while (percent <= 1)
        {
            percent += Time.deltaTime * attackSpeed;
            float formula = (-Mathf.Pow(percent, 2) + percent) * 4;
            transform.position = Vector2.Lerp(originPosition, targetPosition, formula);


            yield return null;

        }

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
       if (collision.tag != "Player" && collision.tag != "Enemy" && collision.tag != "NormalBullet")
        {
            move = false;
        }
        else {
             move = true;
        }

    }

    void RotateTowardsTarget()
    {
        float angleOffset = -90f;
        Vector2 offset = target.position - transform.position;
        offset.Normalize();
        // Converts to euler angles using Atan2(float y, float x) => Returns the angle in radians whose Tan is y/x
        float rotateZ = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg;
        // Converts from euler to Quaternion
        transform.rotation = Quaternion.Euler(Vector3.forward * (rotateZ + angleOffset));

    }
}
