// A stand-in for the Unity engine: the built-in components, UI, scene manager and audio mixer that src/ uses.
// There is no screen or sound device: each keeps what it is told.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An orthographic camera centred on its own position.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public int pixelWidth = 800, pixelHeight = 600;

        public static Camera main => FindObjectOfType<Camera>();

        float unitsPerPixel => 2 * orthographicSize / pixelHeight;

        public Vector3 ScreenToWorldPoint(Vector3 position) => new Vector3(
            transform.position.x + (position.x - pixelWidth / 2f) * unitsPerPixel,
            transform.position.y + (position.y - pixelHeight / 2f) * unitsPerPixel,
            transform.position.z + position.z);

        public Vector3 WorldToScreenPoint(Vector3 position) => new Vector3(
            (position.x - transform.position.x) / unitsPerPixel + pixelWidth / 2f,
            (position.y - transform.position.y) / unitsPerPixel + pixelHeight / 2f,
            position.z - transform.position.z);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        internal Vector2? moveTo;

        public Vector2 position { get => transform.position; set => transform.position = value; }
        public float rotation { get => transform.rotation.zAngle; set => transform.rotation = Quaternion.Euler(0, 0, value); }

        /// <summary>Moves the body there in the next physics step.</summary>
        public void MovePosition(Vector2 position) => moveTo = position;
    }

    /// <summary>A circle around its object's position.</summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public Color color = new Color(1, 1, 1);
    }

    public class Slider : Behaviour
    {
        public float value, maxValue = 1;
        public Transform fillRect;
        public float normalizedValue => value / maxValue;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() =>
            new Scene { name = Engine.sceneName, buildIndex = System.Array.IndexOf(Engine.scenes, Engine.sceneName) };

        /// <summary>The scene loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.sceneToLoad = sceneName;
        public static void LoadScene(int sceneBuildIndex) => LoadScene(Engine.scenes[sceneBuildIndex]);
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}
