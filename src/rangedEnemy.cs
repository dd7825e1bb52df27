/*
 * Each frame the enemy turns to face its target, walks toward it until within stopDistance, then
 * fires enemyBullet from shotPoint at most once every timeAttacks seconds. Each shot plays
 * attackSound and sets the animator's isAttacking flag, which the stopAttack coroutine clears one
 * second later. attackTime holds the earliest Time.time at which the next shot may fire.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class rangedEnemy : Enemy
{
    public float stopDistance;


    public Transform shotPoint;

    /// <summary>
    /// Starts at 0, so the first time the target is in range the enemy fires at once.
    /// </summary>
    private float attackTime;

    public AudioSource EnemyAudio;

    public GameObject enemyBullet;

    public AudioClip attackSound;

    public float damage = 10f;

    // Update is called once per frame
    void Update()
    {
       
            // Called before the null check because RotateTowardsTarget returns early on a null
            // target itself.
            RotateTowardsTarget();

        if (target != null)
            {
                if (Vector2.Distance(transform.position, target.position) > stopDistance)
                {
                    transform.position = Vector2.MoveTowards(this.transform.position, target.position, speed * Time.deltaTime);
                }
                else
                {

                    if (Time.time >= attackTime)
                    {

                        // If timeAttacks is 2 and the shot fires at Time.time 5, the next shot
                        // waits until 7.
                        attackTime = Time.time + timeAttacks;
                        RangedAttack();
                        EnemyAudio.PlayOneShot(attackSound, 1f);
                        StartCoroutine(stopAttack());
                    }
                }
            }
        

    }

    public void RangedAttack()
    {
       
        var objectPos = target.position - shotPoint.position;
        // Atan2 gives the angle from the positive x axis, so a target straight above shotPoint
        // gives 90 degrees.
        shotPoint.rotation = Quaternion.AngleAxis(Mathf.Atan2(objectPos.y, objectPos.x) * Mathf.Rad2Deg, Vector3.forward);



        Instantiate(enemyBullet, shotPoint.position, shotPoint.rotation);
        anim.SetBool("isAttacking", true);
      

    }

    IEnumerator stopAttack() {
        yield return new WaitForSeconds(1);
        anim.SetBool("isAttacking", false);
    }
  

    void RotateTowardsTarget()
    {
        if (target == null)
        {
            return;
        }

        // Subtracting 90 degrees makes the object's local up axis, rather than its right axis,
        // point along the direction.
        float offset = -90f;
        Vector2 direction = target.position - transform.position;
        direction.Normalize();

        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(Vector3.forward * (angle + offset));
        

    }
    
}
