using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: starts the game at scene 0, feeds it typed input a frame at a time and reads
/// what is on screen. The console and the tests drive the game through the same calls.
/// </summary>
public static class Host
{
    public const float FrameTime = 1f / 30;
    private static readonly string[] SceneNames = { "boot", "main menu", "intro", "biome", "race tutorial", "race" };
    private static List<(object key, string line, int depth, object shownIn)> screen = new List<(object, string, int, object)>();

    /// <summary>
    /// A fresh start: the engine is cleared, scene 0 loads and hands on to the main menu.
    /// </summary>
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene(0);
        Frames(1);
        screen.Clear();
    }

    /// <summary>
    /// Runs frames; while the last one loads a scene, one more runs so that its scripts start.
    /// </summary>
    public static void Frames(int count)
    {
        for (int i = 0; i < count && !Application.quitRequested; i++)
        {
            int scene = SceneManager.GetActiveScene().buildIndex;
            Engine.Frame(FrameTime);
            if (i == count - 1 && scene != SceneManager.GetActiveScene().buildIndex)
            {
                count++;
            }
        }
    }

    public static void Wait(float seconds)
    {
        Frames((int)Math.Round(seconds / FrameTime));
    }

    /// <summary>
    /// The pointer goes down over the active object NAME (or over no UI) for one frame; as it
    /// comes up, the nearest Button on it or its parents is clicked if interactable, and a frame
    /// runs.
    /// </summary>
    public static bool Click(string name = null)
    {
        GameObject target = name == null ? null : GameObject.Find(name);
        if (name != null && target == null)
        {
            return false;
        }
        EventSystem.pointerOver = target;
        Input.mouseButtonDown = true;
        Input.mousePosition = new Vector3(480, 270, 0);
        Button button = null;
        for (Transform t = target?.transform; t != null && button == null; t = t.parent)
        {
            button = t.GetComponent<Button>();
        }
        Frames(1);
        if (button != null && button.interactable)
        {
            button.onClick.Invoke();
        }
        Frames(1);
        return true;
    }

    public static void Key(KeyCode key)
    {
        Input.keysDown.Add(key);
        Frames(1);
    }

    /// <summary>
    /// A touch that begins, then ends a frame later, in that direction.
    /// </summary>
    public static bool Swipe(string direction)
    {
        Vector2 start = new Vector2(480, 270);
        Vector2 move = direction == "up" ? new Vector2(0, 200) : direction == "left" ? new Vector2(-200, 0) : direction == "right" ? new Vector2(200, 0) : new Vector2(0, 0);
        if (move.x == 0 && move.y == 0)
        {
            return false;
        }
        Input.touches.Add(new Touch { phase = TouchPhase.Began, position = start });
        Frames(1);
        Input.touches.Add(new Touch { phase = TouchPhase.Ended, position = start + move });
        Frames(1);
        return true;
    }

    public static bool Slide(string name, float value)
    {
        Slider slider = GameObject.Find(name)?.GetComponent<Slider>();
        if (slider == null)
        {
            return false;
        }
        slider.value = value;
        Frames(1);
        return true;
    }

    /// <summary>
    /// The whole screen: the scene, the music, the last sound, and each text, button, slider,
    /// panel and sprite that is shown, indented under its parents.
    /// </summary>
    public static List<string> Show()
    {
        screen = Read();
        return screen.Select(s => new string(' ', 2 * s.depth) + s.line).ToList();
    }

    /// <summary>
    /// What changed since the last look: + shown, - hidden (a hidden panel hides what it holds),
    /// ~ changed.
    /// </summary>
    public static List<string> Changes()
    {
        List<(object key, string line, int depth, object shownIn)> now = Read();
        Dictionary<object, string> before = screen.ToDictionary(s => s.key, s => s.line);
        Dictionary<object, string> after = now.ToDictionary(s => s.key, s => s.line);
        List<string> changes = new List<string>();
        foreach ((object key, string line, int depth, object shownIn) in screen.Where(s => !after.ContainsKey(s.key)))
        {
            if (shownIn == null || after.ContainsKey(shownIn))
            {
                changes.Add("- " + line);
            }
        }
        foreach ((object key, string line, int depth, object shownIn) in now)
        {
            if (!before.TryGetValue(key, out string old))
            {
                changes.Add("+ " + line);
            }
            else if (old != line)
            {
                changes.Add("~ " + line);
            }
        }
        screen = now;
        return changes;
    }

    static List<(object, string, int, object)> Read()
    {
        List<(object, string, int, object)> lines = new List<(object, string, int, object)>();
        Dictionary<GameObject, string> described = new Dictionary<GameObject, string>();
        int scene = SceneManager.GetActiveScene().buildIndex;
        lines.Add(("scene", "scene " + scene + (scene >= 0 ? " (" + SceneNames[scene] + ")" : ""), 0, null));
        StaticManager manager = StaticManager.Instance;
        if (manager != null)
        {
            AudioSource music = manager.musicSource;
            lines.Add(("music", music.isPlaying ? "music: " + music.clip?.name + " at volume " + music.volume.ToString("0.##") : "music: none", 0, null));
            if (manager.sfxSource.lastOneShot != null)
            {
                lines.Add(("sound", "sound: " + manager.sfxSource.lastOneShot.name + " at volume " + manager.sfxSource.lastOneShotVolume.ToString("0.##"), 0, null));
            }
        }
        foreach (GameObject o in Engine.Objects)
        {
            string line = Describe(o);
            if (line != null)
            {
                described[o] = line;
                int depth = 0;
                GameObject shownIn = null;
                for (Transform t = o.transform.parent; t != null; t = t.parent)
                {
                    depth++;
                    shownIn = shownIn ?? (described.ContainsKey(t.gameObject) ? t.gameObject : null);
                }
                lines.Add((o, line, depth, shownIn));
            }
        }
        return lines;
    }

    static string Describe(GameObject o)
    {
        List<string> parts = new List<string>();
        TextMeshProUGUI text = o.GetComponent<TextMeshProUGUI>();
        if (text != null && text.text.Trim() != "")
        {
            parts.Add("\"" + text.text.Trim().Replace("\n", " / ") + "\"" + (text.fontSize != 36 ? " (size " + text.fontSize + ")" : ""));
        }
        Button button = o.GetComponent<Button>();
        if (button != null)
        {
            parts.Add(button.interactable ? "[button]" : "[button, disabled]");
        }
        Slider slider = o.GetComponent<Slider>();
        if (slider != null)
        {
            parts.Add("[slider " + slider.value.ToString("0.##") + "]");
        }
        if (o.GetComponent<SpriteRenderer>() != null)
        {
            parts.Add("at (" + (int)Math.Round(o.transform.position.x) + ", " + (int)Math.Round(o.transform.position.y) + ")");
        }
        ParticleSystem particles = o.GetComponent<ParticleSystem>();
        if (particles != null && particles.isPlaying)
        {
            parts.Add("(particles playing)");
        }
        if (parts.Count == 0 && (o.GetComponent<Canvas>() != null || o.GetComponent<Image>() != null))
        {
            parts.Add("shown");
        }
        Animator animator = o.GetComponent<Animator>();
        if (parts.Count > 0 && animator != null && animator.lastTrigger != null)
        {
            parts.Add("(" + animator.lastTrigger + ")");
        }
        return parts.Count == 0 ? null : o.name + ": " + string.Join(" ", parts);
    }
}
