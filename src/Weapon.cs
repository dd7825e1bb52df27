/*
 * Player gun: each Fire1 press spawns bullets for the selected type and sets the isShooting
 * animation flag, which a coroutine clears one second later. The Big, normal and green flags pick
 * the type; the set methods, called by the pickups, leave exactly one of them true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public Transform firePoint, firePoint1, firePoint2;
    public GameObject bulletPrefab, bulletPrefab2, bulletPrefab3;
    public float ammoNum = 100f, ammo = 100f;
    public removeInstruction rec;
    public Animator anim;

    //bullet chosen
    public bool Big;
    public bool normal = true;
    public bool green;

    // Update is called once per frame
    void Update()
    {
       
        if (Input.GetButtonDown("Fire1"))
        {
            if (normal)
            {
                ShootNormal();
                anim.SetBool("isShooting", true);

            }

            if (Big)
            {
                ShootBig();
                anim.SetBool("isShooting", true);
            }

            if (green)
            {
                ShootGreen();
                anim.SetBool("isShooting", true);
            }

            // Started on every press, even when no type flag is set; each run clears isShooting
            // one second after its own press.
            StartCoroutine(animation());
            
            
        }

        
    }

    //shooting normal
    void ShootNormal()
    {
        Instantiate(bulletPrefab, firePoint.position, firePoint.rotation);
    }

    //shooting big
    void ShootBig()
    {
        // Big bullets use their own prefab but the same single firePoint as normal shots.
        Instantiate(bulletPrefab2, firePoint.position, firePoint.rotation);
    }

    //shooting green
    void ShootGreen()
    {
        // Green fires a spread of three, one from each fire point, each along that point's
        // rotation.
        Instantiate(bulletPrefab3, firePoint.position, firePoint.rotation);
        Instantiate(bulletPrefab3, firePoint1.position, firePoint1.rotation);
        Instantiate(bulletPrefab3, firePoint2.position, firePoint2.rotation);
    }

    //increases ammo
    public void AmmoInc(float num)
    {
        ammoNum = ammoNum + num;
    }

    IEnumerator animation()
    {
        yield return new WaitForSeconds(1f); // let the animation catch up
        anim.SetBool("isShooting", false);
        
    }

    public void setBig()
    {
        Big = true;
        normal = false;
        green = false;
        

    }

    public void setNormal()
    {
        Big = false;
        normal = true;
        green = false;

    }

    public void setGreen()
    {
        Big = false;
        normal = false;
        green = true;
    }


}
