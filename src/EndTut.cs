/*
 * Single-gun ranged enemy: it walks toward its target until within stopDistance, then fires one
 * aimed bullet per timeAttacks seconds, plays a sound and holds the isAttacking animation flag for
 * one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EndTut : Enemy
{
    public float stopDistance;

    public Transform shotPoint;
    public float damage = 10f;
    /// <summary>
    /// Next allowed shot time; it starts at 0, so the first shot fires as soon as the enemy reaches
    /// range.
    /// </summary>
    private float attackTime;
    public AudioSource EnemyAudio;
    public GameObject enemyBullet;
    public AudioClip attackSound;
    public starGame sceneManage;
    void start()
    {
        type = "Ranged";
    }
    void Update()
    {

        // Walks toward the player until within stopDistance, then shoots.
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
        // Turns the shot point's right axis toward the target, since spawned bullets travel along
        // their right axis; a target straight above gives 90 degrees.
        Vector2 difference = target.position - shotPoint.position;
        float rotateZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        shotPoint.rotation = Quaternion.AngleAxis(rotateZ, Vector3.forward);

        Instantiate(enemyBullet, shotPoint.position, shotPoint.rotation);
        anim.SetBool("isAttacking", true);
    }

    IEnumerator stopAttack()
    {

        yield return new WaitForSeconds(1f); // let the animation catch up
        anim.SetBool("isAttacking", false);
    }
}
