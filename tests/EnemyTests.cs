/*
 * Checks enemy behaviour in the "Andy" scene through the shared Game helpers: Shoot aims and
 * fires, Put moves objects, and Run or RunUntil advance 0.02 s frames, so frame counts below
 * convert to seconds by multiplying by 0.02. xUnit builds a new instance for each test, so the
 * constructor reopens the scene before every test body.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Game
{
    public EnemyTests() => Open("Andy");

    [Fact]
    public void Kill_BulletsTakeHealthAndShowTheBar_DeadASecondLater_DropsAGem_LowersTheEnemyBar()
    {
        var ranged = Find<rangedEnemy>();
        Assert.False(ranged.healthBar.Slider.gameObject.activeSelf);
        Shoot(-16, 0, 1);
        RunUntil(() => ranged.health < 100);
        // One bullet takes 20 of the 100 health, and the bar only appears once health has dropped.
        Assert.Equal(80, ranged.health);
        Assert.True(ranged.healthBar.Slider.gameObject.activeSelf);
        // Four more shots bring the total damage to 100.
        Shoot(-16, 0, 4);
        RunUntil(() => ranged.health <= 0);
        // 45 frames is 0.9 s after death, so the enemy must still exist; 10 more frames (1.1 s in
        // total) must see it destroyed.
        Run(45);
        Assert.True(ranged != null);
        // The position is read before destruction because the gem is expected to drop exactly
        // there.
        Vector2 at = ranged.transform.position;
        Run(10);
        Assert.True(ranged == null);
        Assert.Contains(All<HealthGem>(), gem => Vector2.Distance(gem.transform.position, at) < 0.01f);
        // 0.75 means this one kill took a quarter off the enemy bar.
        Near(0.75f, Fill<enemyCounter>());
    }

    [Fact]
    public void Titan_Killed_LowersTheBossBarOnce()
    {
        var boss = Find<BossAnt>();
        Shoot(18, 0, 10);
        RunUntil(() => boss.health <= 0);
        // A further shot after death must not lower the boss bar a second time, so the fill stays
        // at 0.5.
        Shoot(18, 0, 1);
        RunUntil(() => boss == null);
        Near(0.5f, Fill<BossCounter>());
    }

    [Fact]
    public void Melee_ChasesWithin15_StopsAtStopDistance_HitsOnceEachTimeAttacks()
    {
        var melee = Find<MeleeEnemy>();
        // 20 frames (0.4 s) with Andy out of range: the melee enemy must stay at its start.
        Run(20);
        Near(new Vector2(18, -12), melee.transform.position);
        // Moving it close to Andy puts it within chase range.
        Put(melee, 5, 0);
        RunUntil(() => Andy.health < 100);
        Assert.Equal(90, Andy.health);
        var hit = Time.time;
        Run(30);
        // 30 frames after the first hit it should have stopped 1.1 to 1.2 units from Andy.
        Assert.InRange(Vector2.Distance(melee.transform.position, Andy.transform.position), 1.1f, 1.2f);
        RunUntil(() => Andy.health < 90);
        Assert.Equal(80, Andy.health);
        // The second hit comes about 1 s (50 frames) after the first.
        Assert.InRange(Time.time - hit, 0.98f, 1.03f);
    }

    [Fact]
    public void Melee_StopsOnTouchingOtherThings_GoesOnAfterANormalBullet()
    {
        var melee = Find<MeleeEnemy>();
        Put(melee, 8, 0);
        // The power-up sits just off the line from the enemy to Andy, so the enemy runs into it
        // and stops.
        Put(Find<AmmoPowerUp>(), 6, 0.8f);
        Run(60);
        var stopped = melee.transform.position.x;
        Assert.InRange(stopped, 6.4f, 6.7f);
        // After a normal bullet reaches it, the test expects the enemy to move on past x = 6.
        Shoot(stopped, 0, 1);
        Run(30);
        Assert.True(melee.transform.position.x < 6);
    }

    [Fact]
    public void Ranged_FacesAndy_WalksToStopDistance_FiresThere_OnceEachTimeAttacks()
    {
        var ranged = Find<rangedEnemy>();
        // Both bosses are sent far away so only the ranged enemy's bullets and hits count.
        Put(Find<BossAnt>(), 100, 0);
        Put(Find<BigBoss>(), -100, 0);
        Run(30);
        // Turning (0, 1) by its rotation gives its facing, which must point along +x toward Andy.
        Near(new Vector2(1, 0), ranged.transform.rotation * new Vector3(0, 1, 0));
        Assert.Empty(All<enemyBullet>());
        Assert.InRange(ranged.transform.position.x, -14, -13);
        RunUntil(() => Andy.health < 100);
        // The first hit lands when it is about 8 units from Andy, at 20 damage per hit.
        Assert.InRange(Vector2.Distance(ranged.transform.position, Andy.transform.position), 7.9f, 8.01f);
        Assert.Equal(80, Andy.health);
        var hit = Time.time;
        RunUntil(() => Andy.health < 80);
        Assert.Equal(60, Andy.health);
        // The next hit comes 1.5 s (75 frames) later.
        Assert.InRange(Time.time - hit, 1.48f, 1.53f);
    }

    [Fact]
    public void Bosses_WalkToStopDistance_FireThreeBulletsAVolley()
    {
        // The ranged enemy is sent off so every enemyBullet seen comes from a boss.
        Put(Find<rangedEnemy>(), -100, 0);
        RunUntil(() => All<enemyBullet>().Length > 0);
        // Three bullets make one volley; BossAnt fires the first from about 10 units, and BigBoss
        // brings the count to six from the same distance.
        Assert.Equal(3, All<enemyBullet>().Length);
        Assert.InRange(Vector2.Distance(Find<BossAnt>().transform.position, Andy.transform.position), 9.9f, 10.01f);
        RunUntil(() => All<enemyBullet>().Length > 3);
        Assert.Equal(6, All<enemyBullet>().Length);
        Assert.InRange(Vector2.Distance(Find<BigBoss>().transform.position, Andy.transform.position), 9.9f, 10.01f);
    }

    [Fact]
    public void TutorialBoss_ShootsAtAndy_ItsDeathLoadsAfterTut()
    {
        Open("Tut Level");
        var boss = Find<EndTut>();
        Put(boss, -6, 0);
        // 50 frames is 1 s, and exactly one 20-damage hit is expected in that time.
        Run(50);
        Assert.Equal(80, Andy.health);
        Put(boss, -12, 0);
        // Five shots kill the tutorial boss, and its death switches the scene.
        Shoot(-12, 0, 5);
        RunUntil(() => Scene == "AfterTut");
    }

    [Fact]
    public void EnemyBullet_HitsAndyForItsDamageAndEnds_AtZeroDeathMenu()
    {
        // A shot spawned on Andy must take 20 health and be destroyed within 2 frames.
        var shot = Spawn(EnemyShot, 0, 0);
        Run(2);
        Assert.Equal(80, Andy.health);
        Assert.True(shot == null);
        // Four more shots take the remaining 80, and zero health loads the death menu.
        for (int i = 0; i < 4; i++) Spawn(EnemyShot, 0, 0);
        Run(1);
        Assert.Equal("deathmenu", Scene);
    }

    [Fact]
    public void Bullets_PassThroughTheirOwnTags_EndOnAnythingElse()
    {
        var weapon = Andy.GetComponent<Weapon>();
        // These two health gems act as targets that some bullets must pass through.
        Spawn(Find<Enemy>().Health, 12, 8);
        Spawn(Find<Enemy>().Health, 12, -8);
        var still = Spawn(weapon.bulletPrefab, 10, 5);
        // With speed 0 this player bullet stays at (10, 5) as an obstacle.
        still.GetComponent<NormalBullet>().speed = 0;
        // These must survive 5 frames: a player bullet spawned inside a gem, and enemy shots
        // spawned at other spots, one of them next to the still bullet.
        GameObject[] through = { Spawn(weapon.bulletPrefab, 12, 8), Spawn(EnemyShot, -6, 3), Spawn(EnemyShot, -16, 0), Spawn(EnemyShot, 9.5f, 5) };
        // These must be gone, including a bulletPrefab2 shot spawned on the second gem, where the
        // first prefab passes through.
        GameObject[] ended = { Spawn(weapon.bulletPrefab, 0, -3), Spawn(weapon.bulletPrefab2, 12, -8), Spawn(EnemyShot, 0, -3), still };
        Run(5);
        Assert.All(through, bullet => Assert.True(bullet != null));
        Assert.All(ended, bullet => Assert.True(bullet == null));
    }

    [Fact]
    public void DamageShell_BreaksOnTheThirdNormalBullet_BigOnesLeaveIt()
    {
        var shell = Find<DamageShell>();
        var weapon = Andy.GetComponent<Weapon>();
        // A big bullet lowers the shell's health to 60 without breaking it.
        weapon.setBig();
        Shoot(-4, -3, 1);
        Run(40);
        Assert.Equal(60, shell.health);
        weapon.setNormal();
        // Two normal bullets leave the shell standing, and the third destroys it.
        Shoot(-4, -3, 2);
        Run(30);
        Assert.True(shell != null);
        Shoot(-4, -3, 1);
        Run(30);
        Assert.True(shell == null);
    }
}
