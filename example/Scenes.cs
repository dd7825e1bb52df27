// The game's scenes, built in code as the Unity scenes would hold them, with the inspector's values.
// Art is blank: clips hold no sound.
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[] list = { "start", "Tut Level", "AfterTut", "Andy", "AndyLevel2", "deathmenu" };

    /// <summary>The mixer is an asset, shared by every scene.</summary>
    public static readonly AudioMixer mixer = new AudioMixer();

    /// <summary>Makes the engine load the game's scenes, from the first.</summary>
    public static void Start()
    {
        Engine.scenes = list;
        Engine.build = Build;
        Engine.Load(list[0]);
    }

    public static void Build(string name)
    {
        Make("Main Camera", 0, 0).AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        var menu = Make("Menu", 0, 0);
        var game = menu.AddComponent<starGame>();
        game.MenuAudio = menu.AddComponent<AudioSource>();
        game.AudioSource = menu.AddComponent<AudioSource>();
        game.ClickSound = new AudioClip();
        game.audioMixer = mixer;
        game.pauseMenuUI = Panel("Pause Menu");
        if (name.StartsWith("Tut") || name.StartsWith("Andy")) Level(name == "Tut Level");
    }

    static void Level(bool tutorial)
    {
        var andy = Make("Andy", 0, 0, "Player");
        var player = andy.AddComponent<PlayerMovement>();
        player.rb = andy.AddComponent<Rigidbody2D>();
        andy.AddComponent<Collider2D>();
        player.anim = andy.AddComponent<Animator>();
        andy.AddComponent<AudioSource>();
        (player.speed, player.health, player.maxHealth) = (5, 100, 100);
        player.Player = andy.transform;
        player.cam = Camera.main;
        player.healthBar = HealthBar(andy);
        var weapon = andy.AddComponent<Weapon>();
        weapon.anim = player.anim;
        weapon.firePoint = Point(andy, 0, 1, 90);
        weapon.firePoint1 = Point(andy, -0.5f, 1, 105);
        weapon.firePoint2 = Point(andy, 0.5f, 1, 75);
        var explosion = Prefab(new GameObject("Explosion"));
        weapon.bulletPrefab = Bullet<NormalBullet>("Normal Bullet", "NormalBullet", 15, explosion);
        weapon.bulletPrefab2 = Bullet<BigBullet>("Big Bullet", "Untagged", 10, explosion);
        weapon.bulletPrefab3 = Bullet<NormalBullet>("Green Bullet", "NormalBullet", 15, explosion);
        var enemyShot = Bullet<enemyBullet>("Enemy Bullet", "Untagged", 8, explosion);
        var follow = Camera.main.gameObject.AddComponent<CameraFollow>();
        (follow.playerTransform, follow.speed) = (andy.transform, 0.1f);

        var gem = Prefab(Make("Health Gem", 0, 0, "Health"));
        var gemPickup = Pickup<HealthGem>(gem);
        gemPickup.Audio = player.GetComponent<AudioSource>();
        Pickup<HealthGem>(Make("Health Gem", -6, 3, "Health")).Audio = gemPickup.Audio;
        Pickup<healthPickup>(Make("Normal Bullets", -3, 3));
        Pickup<AmmoPowerUp>(Make("Ammo", 0, 3));
        Pickup<HealthPicUpBig>(Make("Big Bullets", 3, 3));
        Pickup<HealthPicUpGreen>(Make("Green Bullets", 6, 3));
        Pickup<removeInstruction>(Make("Hint", 0, -3));
        var shell = Pickup<DamageShell>(Make("Shell", -4, -3));
        (shell.health, shell.maxHealth) = (60, 60);

        Enemy[] enemies = tutorial
            ? new Enemy[] { Shooter(Enemy<EndTut>("Tutorial Boss", "TutBoss", -16, 0, 100, 8, 1.5f, andy, gem), enemyShot) }
            : new Enemy[]
            {
                Enemy<MeleeEnemy>("Melee", "Enemy", 18, -12, 100, 1.2f, 1, andy, gem),
                Shooter(Enemy<rangedEnemy>("Ranged", "Enemy", -16, 0, 100, 8, 1.5f, andy, gem), enemyShot),
                Shooter(Enemy<BossAnt>("Boss Ant", "Titan", 18, 0, 200, 10, 2, andy, gem), enemyShot),
                Shooter(Enemy<BigBoss>("Big Boss", "Titan", -12, -14, 300, 10, 2, andy, gem), enemyShot),
            };
        if (enemies[0] is MeleeEnemy melee) (melee.damage, melee.attackSpeed, melee.speed) = (10, 2, 3);

        Bar<healthBar>("Health Bar");
        var counter = Bar<enemyCounter>("Enemy Bar");
        counter.enemies = counter.numberEnemies = enemies.Length;
        var bosses = Bar<BossCounter>("Boss Bar");
        bosses.enemies = bosses.numberEnemies = enemies.Count(e => e.tag != "Enemy");
        var icons = Make("Bullet Icons", 0, 0).AddComponent<UsingBullet>();
        (icons.Normal, icons.Big, icons.Green) = (Panel("Normal"), Panel("Big"), Panel("Green"));
        icons.Normal.SetActive(true);
        var end = Make("End", 0, 0).AddComponent<endGame>();
        (end.enemy, end.Bosses, end.EndMenuUI) = (counter, bosses, Panel("End Menu"));
    }

    static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    /// <summary>A prefab is an asset: it stays out of the scene until it is instantiated.</summary>
    static GameObject Prefab(GameObject asset)
    {
        Engine.Forget(asset);
        return asset;
    }

    static GameObject Panel(string name)
    {
        var panel = Make(name, 0, 0);
        panel.SetActive(false);
        return panel;
    }

    static Transform Point(GameObject owner, float x, float y, float angle)
    {
        var point = Make(owner.name + " Point", 0, 0).transform;
        point.parent = owner.transform;
        point.position = owner.transform.position + owner.transform.rotation * new Vector3(x, y, 0);
        point.rotation = owner.transform.rotation * Quaternion.Euler(0, 0, angle);
        return point;
    }

    static GameObject Bullet<T>(string name, string tag, float speed, GameObject explosion) where T : Bullet, new()
    {
        var asset = Prefab(Make(name, 0, 0, tag));
        dynamic bullet = asset.AddComponent<T>();
        (bullet.speed, bullet.rb, bullet.BulletSound, bullet.explosion) = (speed, asset.AddComponent<Rigidbody2D>(), new AudioClip(), explosion);
        var body = asset.AddComponent<Collider2D>();
        (body.radius, body.isTrigger) = (0.05f, true);
        return asset;
    }

    static T Pickup<T>(GameObject item) where T : MonoBehaviour, new()
    {
        item.AddComponent<Collider2D>().isTrigger = true;
        return item.AddComponent<T>();
    }

    static T Enemy<T>(string name, string tag, float x, float y, float health, float stopDistance, float timeAttacks, GameObject andy, GameObject gem) where T : Enemy, new()
    {
        var body = Make(name, x, y, tag);
        var enemy = body.AddComponent<T>();
        enemy.anim = body.AddComponent<Animator>();
        body.AddComponent<Collider2D>().radius = tag == "Titan" ? 1 : 0.5f;
        (enemy.target, enemy.enemy, enemy.Health) = (andy.transform, body.transform, gem);
        (enemy.health, enemy.maxHealth, enemy.timeAttacks) = (health, health, timeAttacks);
        enemy.healthBar = HealthBar(body);
        ((dynamic)enemy).stopDistance = stopDistance;
        return enemy;
    }

    /// <summary>Gives a shooting enemy its bullet, its sound and its shot points, in front of it and clear of its body.</summary>
    static Enemy Shooter(dynamic enemy, GameObject bullet)
    {
        (enemy.enemyBullet, enemy.EnemyAudio, enemy.attackSound) = (bullet, enemy.gameObject.AddComponent<AudioSource>(), new AudioClip());
        GameObject body = enemy.gameObject;
        if (enemy is EndTut) enemy.shotPoint = Point(body, 0.8f, 0, 0);
        else if (enemy is rangedEnemy) enemy.shotPoint = Point(body, 0, 0.8f, 0);
        else (enemy.shotPoint, enemy.shotPoint1, enemy.shotPoint2) = (Point(body, 0, 1.5f, 0), Point(body, -2, 1.2f, 0), Point(body, 2, 1.2f, 0));
        return enemy;
    }

    /// <summary>A health bar over its owner: a holder with enemyHealth, a slider, and the slider's fill.</summary>
    static enemyHealth HealthBar(GameObject owner)
    {
        var holder = Make("Health Bar", 0, 0);
        holder.transform.parent = owner.transform;
        var bar = holder.AddComponent<enemyHealth>();
        (bar.Low, bar.High, bar.Offset) = (new Color(1, 0, 0), new Color(0, 1, 0), new Vector3(0, 1, 0));
        var slider = Make("Slider", 0, 0);
        slider.transform.parent = holder.transform;
        bar.Slider = slider.AddComponent<Slider>();
        var fill = Make("Fill", 0, 0);
        fill.transform.parent = slider.transform;
        fill.AddComponent<Image>();
        bar.Slider.fillRect = fill.transform;
        return bar;
    }

    static T Bar<T>(string name) where T : MonoBehaviour, new()
    {
        var bar = Make(name, 0, 0);
        bar.AddComponent<Image>();
        return bar.AddComponent<T>();
    }
}
