using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scenes that example/ builds, as a player would: input for a frame, clicks, frames run.</summary>
public abstract class Game
{
    protected Game()
    {
        Time.timeScale = 1;
        Engine.quit = false;
        Input.axes.Clear();
        Input.mousePosition = new Vector3(400, 300, 0);
        Scenes.Start();
        Run(1);
    }

    /// <summary>Loads a scene by name, as the scripts do, and runs its first frame.</summary>
    protected static void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        Run(1);
        Run(1);
    }

    protected static void Run(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame(0.02f);
    }

    protected static void RunUntil(System.Func<bool> done)
    {
        for (int i = 0; i < 1000 && !done(); i++) Run(1);
        Assert.True(done());
    }

    protected static void Hold(float horizontal, float vertical, int frames)
    {
        (Input.axes["Horizontal"], Input.axes["Vertical"]) = (horizontal, vertical);
        Run(frames);
        Input.axes.Clear();
    }

    protected static void Press(string button, int frames = 1)
    {
        Input.buttons.Add(button);
        Run(frames);
    }

    protected static void Escape()
    {
        Input.keys.Add(KeyCode.Escape);
        Run(1);
    }

    protected static void Click(string method, params object[] args) => Engine.Send(Find<starGame>(), method, args);

    /// <summary>Points the mouse at a world point, through the camera.</summary>
    protected static void Aim(float x, float y) => Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));

    protected static T Find<T>() => Object.FindObjectOfType<T>();
    protected static T[] All<T>() => Object.FindObjectsOfType<T>();
    protected static PlayerMovement Andy => Find<PlayerMovement>();
    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static float Fill<T>() where T : Component => Find<T>().GetComponent<Image>().fillAmount;
    protected static void Put(Component thing, float x, float y) => thing.transform.position = new Vector3(x, y, 0);

    /// <summary>Aims at a point and fires the given number of shots, a few frames apart.</summary>
    protected static void Shoot(float x, float y, int shots)
    {
        Aim(x, y);
        Run(2);
        for (int i = 0; i < shots; i++) Press("Fire1", 4);
    }

    protected static GameObject Spawn(GameObject prefab, float x, float y, float angle = 0) =>
        Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.Euler(0, 0, angle));

    protected static GameObject EnemyShot => Find<rangedEnemy>().enemyBullet;

    protected static void Near(float expected, float actual) => Assert.Equal(expected, actual, 0.02f);

    protected static void Near(Vector2 expected, Vector2 actual)
    {
        Near(expected.x, actual.x);
        Near(expected.y, actual.y);
    }
}
