/*
 * Player controller: Update reads the movement keys and the mouse, and FixedUpdate applies them to
 * the Rigidbody2D, moving the player and turning it to face the cursor. takeDamage and
 * IncreaseHealth keep health and the health-bar display in step, and a drop to zero or below
 * removes the player and loads the deathmenu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerMovement : MonoBehaviour
{
    public float speed;
    public Rigidbody2D rb;
    public Animator anim;
    public Transform Player;
    
    public removeInstruction rec;
    private Vector2 moveInput, mousePos;
    public Camera cam;
    public float health = 100;

    public float dashSpeed;
    public float startDashTime;
    private float dashTime;
    private int direction;

    private bool direct = true;
    private bool directUp = true;

    AudioSource playerAudio;
    public AudioClip attackSound;
    public AudioClip hurtSound;

    private Vector2 moveAmount;
    private Collider2D enemyObject;
    public enemyHealth healthBar;
    public float maxHealth;

    

    // Start is called before the first frame update
    void Start()
    {
        playerAudio = GetComponent<AudioSource>();
        dashTime = startDashTime;

        healthBar.SetHealth(health, maxHealth);

    }

    // Update is called once per frame
    void Update()
    {
        moveInput = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
        // Normalizing keeps diagonal speed equal to straight speed: input (1, 1) becomes about
        // (0.71, 0.71) before scaling by speed.
        moveAmount = moveInput.normalized * speed;

        if (moveInput != Vector2.zero)
        {
            anim.SetBool("isWalking", true);
        }
        else
        {
            anim.SetBool("isWalking", false);
        }

        mousePos = cam.ScreenToWorldPoint(Input.mousePosition);

     
    }

    void FixedUpdate()
    {
        rb.MovePosition(rb.position + moveAmount * Time.fixedDeltaTime);
        Vector2 lookDir = mousePos - rb.position;
        // The sprite faces its local up axis, so 90 degrees come off: a cursor straight above
        // gives Atan2 90 and a rotation of 0.
        float angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg - 90f;
        rb.rotation = angle;

         

    }
    


    public void rotate()
    {

        direct = !direct;

        Player.Rotate(180,180,0);
    }


    public  void rotateUp()
    {

        directUp = !directUp;

        Player.Rotate(180, 180, 180);
    }

    public void takeDamage(float damage, string info)
    {

        health = health - damage;
        healthBar.SetHealth(health, maxHealth);
            anim.SetBool("isHurting", true);
            playerAudio.PlayOneShot(hurtSound, 1f);

        // Clears the hurt flag after one second; each hit starts its own timer.
        StartCoroutine(NoDamage());

        if (health <= 0)
        {
            Destroy(gameObject);
            SceneManager.LoadScene("deathmenu");
        }
    }

    IEnumerator NoDamage()
    {
         
        yield return new WaitForSeconds(1f); // let the animation catch up
       
        anim.SetBool("isHurting", false);
        
    }


    /// <summary>
    /// Remembers the last collider tagged Enemy that entered the player's trigger.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Enemy")
        {
            enemyObject = collision;

        }
    }

    
    void Dash()
    {
        
        anim.SetBool("isDashing", true);
        

    }

    void footstep()
    {

    }
    
    public void IncreaseHealth(float healthH)
    {

        // Clamps the heal to the room left: at health 90, maxHealth 100 and healthH 20 the sum 110
        // is too high, so healthH becomes 10 and health ends at 100.
        float tempHealth = health;

        tempHealth += healthH;

        if (tempHealth > maxHealth)
        {
            healthH = maxHealth - health;
        }

        // No healing happens at maxHealth or above.
        if (health < maxHealth)
        {
            health += healthH;
            healthBar.SetHealth(health, maxHealth);
        }
        
    }
    
    
}
