/*
 * Ranged boss that turns to face its target every frame, walks toward it until within
 * stopDistance, then fires a three-bullet volley and a sound each time its timeAttacks cooldown
 * runs out. Update drives movement and the cooldown, RangedAttack aims and spawns the bullets, and
 * RotateTowardsTarget turns the body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BigBoss : Enemy
{
    public float stopDistance;

    public Transform shotPoint;
    public Transform shotPoint1;
    public Transform shotPoint2;
    /// <summary>
    /// Next allowed volley time; it starts at 0, so the first volley fires as soon as the boss is
    /// in range.
    /// </summary>
    private float attackTime;
    public GameObject enemyBullet;
    public float damage;

    public AudioClip attackSound;
    public AudioSource EnemyAudio;
    // Update is called once per frame
    void Update()
    {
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
                    // Stamped before firing: with timeAttacks 2 and Time.time 10, no further
                    // volley fires until 12.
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
        // Each shot point's right axis is turned toward the target, because the bullet's Start
        // sends it along transform.right; a difference of (3, 3) gives 45 degrees.
        Vector2 difference = target.position - shotPoint.position;
        float rotateZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        shotPoint.rotation = Quaternion.AngleAxis(rotateZ, Vector3.forward);

        Instantiate(enemyBullet, shotPoint.position, shotPoint.rotation);


        difference = target.position - shotPoint1.position;
        rotateZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        shotPoint1.rotation = Quaternion.AngleAxis(rotateZ, Vector3.forward);

        Instantiate(enemyBullet, shotPoint1.position, shotPoint1.rotation);

        difference = target.position - shotPoint2.position;
        rotateZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        shotPoint2.rotation = Quaternion.AngleAxis(rotateZ, Vector3.forward);

        Instantiate(enemyBullet, shotPoint2.position, shotPoint2.rotation);

    }

    IEnumerator stopAttack()
    {
        yield return new WaitForSeconds(1f); // let the animation catch up
    }


    void RotateTowardsTarget()
    {


        // The sprite's front is its local up axis, hence the 90 degree subtraction: a target
        // directly to the right gives Atan2 0 and a rotation of -90.
        Vector2 offset = new Vector2(target.position.x - transform.position.x, target.position.y - transform.position.y);
        offset.Normalize();
        // Converts to euler angles using Atan2(float y, float x) => Returns the angle in radians whose Tan is y/x
        float rotateZ = Mathf.Atan2(offset.y, offset.x) * Mathf.Rad2Deg - 90f;
        // Converts from euler to Quaternion
        transform.rotation = Quaternion.Euler(Vector3.forward * rotateZ);

    }
}
