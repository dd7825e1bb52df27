/*
 * Checks Andy's movement, aiming, shooting, pickups, HUD and camera in the "Andy" scene, which the
 * constructor reopens for each test. Input is held for a number of 0.02 s frames with Hold, and
 * Put places Andy on pickups so they trigger.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayerTests : Game
{
    public PlayerTests() => Open("Andy");

    [Fact]
    public void Move_AtHisSpeed_DiagonalNoFaster_AndWalksWhileHeld()
    {
        // One frame first, so the measurement starts with him already moving.
        Hold(1, 0, 1);
        Vector2 from = Andy.transform.position;
        Hold(1, 0, 10);
        // 10 frames is 0.2 s, so one unit of travel means 5 units per second.
        Near(from + new Vector2(1, 0), Andy.transform.position);
        Hold(1, 1, 1);
        from = Andy.transform.position;
        // The axes are set directly so isWalking can be read while input is still held; with both
        // at 1 he must still cover only 1 unit.
        Input.axes["Vertical"] = Input.axes["Horizontal"] = 1;
        Run(10);
        Assert.True(Andy.anim.GetBool("isWalking"));
        Near(1, Vector2.Distance(from, Andy.transform.position));
        Hold(0, 0, 1);
        Assert.False(Andy.anim.GetBool("isWalking"));
    }

    [Fact]
    public void Aim_FacesTheMouse()
    {
        Aim(-5, -5);
        Run(2);
        // His facing is (0, 1) turned by his rotation, and toward (-5, -5) that is the unit
        // diagonal, about -0.707 on each axis.
        Near(new Vector2(-0.707f, -0.707f), Andy.transform.rotation * new Vector3(0, 1, 0));
    }

    [Fact]
    public void Shoot_FiresTheChosenBulletAlongHisFacing()
    {
        Shoot(5, 0, 1);
        var normal = Assert.Single(All<NormalBullet>());
        Near(new Vector2(1, 0), normal.rb.velocity.normalized);
        // The bullet must start ahead of him, beyond x = 1.
        Assert.True(normal.transform.position.x > 1);
        var weapon = Andy.GetComponent<Weapon>();
        weapon.setBig();
        Press("Fire1");
        Assert.Single(All<BigBullet>());
        weapon.setGreen();
        Press("Fire1");
        // One green shot must add three bullets whose names start with Green.
        Assert.Equal(3, All<NormalBullet>().Count(b => b.name.StartsWith("Green")));
    }

    [Fact]
    public void Pickups_AmmoAndBulletKinds_OnlyForAndy()
    {
        var weapon = Andy.GetComponent<Weapon>();
        var icons = Find<UsingBullet>();
        // Renamed, Andy must not pick up the ammo at (0, 3).
        Andy.name = "Bob";
        Put(Andy, 0, 3);
        Run(2);
        Assert.Equal(100, weapon.ammoNum);
        // He is moved off first so the return is a fresh touch.
        Put(Andy, 0, 0);
        Run(1);
        Andy.name = "Andy";
        Put(Andy, 0, 3);
        Run(2);
        // Ammo goes from 100 to 150, and the power-up is used up.
        Assert.Equal(150, weapon.ammoNum);
        Assert.Null(Find<AmmoPowerUp>());
        // The pickups at x = 3, 6 and -3 switch to big, green and normal bullets, and each switch
        // must swap the matching icon too.
        Put(Andy, 3, 3);
        Run(2);
        Assert.True(weapon.Big && icons.Big.activeSelf && !weapon.normal && !icons.Normal.activeSelf);
        Put(Andy, 6, 3);
        Run(2);
        Assert.True(weapon.green && icons.Green.activeSelf && !weapon.Big && !icons.Big.activeSelf);
        Put(Andy, -3, 3);
        Run(2);
        Assert.True(weapon.normal && icons.Normal.activeSelf && !weapon.green && !icons.Green.activeSelf);
    }

    [Fact]
    public void HealthGem_Heals20_UpToMaxHealth_NothingAt100()
    {
        var gem = Find<Enemy>().Health;
        // At full health the gem is still used up, but health stays 100.
        Put(Andy, -6, 3);
        Run(2);
        Assert.Equal(100, Andy.health);
        Assert.Null(Find<HealthGem>());
        Andy.health = 50;
        Spawn(gem, -6, 3);
        Run(2);
        // A gem heals 20, and from 90 it stops at 100.
        Assert.Equal(70, Andy.health);
        Andy.health = 90;
        Spawn(gem, -6, 3);
        Run(2);
        Assert.Equal(100, Andy.health);
    }

    [Fact]
    public void Hud_BarsFollowHealthAndCounts()
    {
        Spawn(EnemyShot, 0, 0);
        Run(2);
        // One enemy shot leaves 80 health, so the bar shows 0.8.
        Near(0.8f, Fill<healthBar>());
        var counter = Find<enemyCounter>();
        counter.decrementThem();
        counter.BossesKilled();
        Run(1);
        // One enemy kill and one boss kill must give fills of 0.75 and 0.5.
        Near(0.75f, Fill<enemyCounter>());
        Near(0.5f, Fill<BossCounter>());
    }

    [Fact]
    public void Camera_FollowsAndy()
    {
        Put(Andy, 5, -2);
        // 60 frames give the camera time to catch up with Andy.
        Run(60);
        Near(new Vector2(5, -2), Camera.main.transform.position);
    }

    [Fact]
    public void Hint_GoesWhenAndyTouchesIt()
    {
        // A bullet spawned on the hint must not remove it; only Andy touching it does.
        Spawn(Andy.GetComponent<Weapon>().bulletPrefab2, 0, -3);
        Run(2);
        Assert.NotNull(Find<removeInstruction>());
        Put(Andy, 0, -3);
        Run(2);
        Assert.Null(Find<removeInstruction>());
    }
}
