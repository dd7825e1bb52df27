// The start: plays the game in a terminal on the Unity stand-in. Each line read is the input for a run of
// frames, after which one status line tells what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        Console.WriteLine(Status());
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
        {
            Play(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            Console.WriteLine(Status());
        }
    }

    /// <summary>Words: w a s d (axes held), fire, esc, mouse X Y, click NAME [VALUE], and a count of frames.</summary>
    static void Play(string[] words)
    {
        int frames = 1;
        Input.axes["Horizontal"] = Input.axes["Vertical"] = 0;
        for (int i = 0; i < words.Length; i++)
        {
            var word = words[i];
            if (word == "w" || word == "s") Input.axes["Vertical"] += word == "w" ? 1 : -1;
            else if (word == "d" || word == "a") Input.axes["Horizontal"] += word == "d" ? 1 : -1;
            else if (word == "fire") Input.buttons.Add("Fire1");
            else if (word == "esc") Input.keys.Add(KeyCode.Escape);
            else if (word == "mouse" && i + 2 < words.Length && Number(words[i + 1], out var x) && Number(words[i + 2], out var y))
            {
                Input.mousePosition = new Vector3(x, y, 0);
                i += 2;
            }
            else if (word == "click" && i + 1 < words.Length) i += Click(words, i + 1);
            else if (int.TryParse(word, out var count)) frames = count;
            else Console.WriteLine($"unknown word: {word}");
        }
        for (int f = 0; f < frames && !Engine.quit; f++) Engine.Frame(0.02f);
    }

    /// <summary>Presses the UI control that calls starGame's public method; returns the words it used.</summary>
    static int Click(string[] words, int at)
    {
        var method = typeof(starGame).GetMethod(words[at]);
        var game = Object.FindObjectOfType<starGame>();
        if (method == null || game == null)
        {
            Console.WriteLine($"unknown button: {words[at]}");
            return 1;
        }
        if (method.GetParameters().Length == 0)
        {
            Engine.Send(game, words[at]);
            return 1;
        }
        if (at + 1 < words.Length && Number(words[at + 1], out var value)) Engine.Send(game, words[at], value);
        else Console.WriteLine($"{words[at]} needs a value");
        return 2;
    }

    static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    public static string Status()
    {
        var line = $"[{SceneManager.GetActiveScene().name} t={Time.time:0.00}]";
        var andy = Object.FindObjectOfType<PlayerMovement>();
        if (andy != null)
        {
            var up = andy.transform.rotation * new Vector3(0, 1, 0);
            var icons = Object.FindObjectOfType<UsingBullet>();
            var icon = new[] { icons.Normal, icons.Big, icons.Green }.FirstOrDefault(i => i.activeSelf)?.name;
            line += $" Andy {(Vector2)andy.transform.position} facing {Mathf.Atan2(up.y, up.x) * Mathf.Rad2Deg:0} health {andy.health}"
                + $" ammo {andy.GetComponent<Weapon>().ammoNum} bullet {icon}"
                + $" | bars: health {Fill<healthBar>():0.00} enemies {Fill<enemyCounter>():0.00} bosses {Fill<BossCounter>():0.00}";
        }
        var shown = new[] { ("pause", Object.FindObjectOfType<starGame>()?.pauseMenuUI), ("end", Object.FindObjectOfType<endGame>()?.EndMenuUI) }
            .Where(panel => panel.Item2 != null && panel.Item2.activeSelf).Select(panel => panel.Item1);
        line += $" | panels: {string.Join(" ", shown.DefaultIfEmpty("none"))}";
        foreach (var enemy in Object.FindObjectsOfType<Enemy>())
            line += $" | {enemy.name} {(Vector2)enemy.transform.position} health {enemy.health}";
        return line;
    }

    static float Fill<T>() where T : Component => Object.FindObjectOfType<T>().GetComponent<Image>().fillAmount;
}
