// The start: does Unity's part. It loads the scenes of the build order, runs frames of 1/60 s and
// takes the player's input as one command a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    public static void Main(string[] args)
    {
        // The optional first argument is the scene index to open; a word that is not an integer
        // makes int.Parse throw before anything is loaded.
        Console.Write(Start(args.Length > 0 ? int.Parse(args[0]) : 0));
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.Write(Do(line));
    }

    /// <summary>Loads a scene and plays its first frame, as Unity plays the open scene.</summary>
    public static string Start(int level)
    {
        // Engine.Load calls buildScene at once, so both must be set first; levels lets
        // Application.LoadLevel find a scene by name and bounds the indices it accepts.
        Engine.levels = Scenes.names;
        Engine.buildScene = Scenes.Build;
        Engine.Load(level);
        return $"scene {level} {Scenes.names[level]}\n" + Frames(1);
    }

    static string Frames(int count)
    {
        var said = "";
        // A frame that loads another scene is followed by one more, uncounted frame, so the new
        // scene's scripts get Start and Update before the reply: frames 3 with a load in the
        // second frame runs four frames and prints one scene line.
        for (int i = 0; i < count && !Engine.quit; i++)
            if (Engine.Frame())
            {
                said += $"scene {Application.loadedLevel} {Scenes.names[Application.loadedLevel]}\n";
                Engine.Frame();
            }
        return said + (Engine.quit ? "quit\n" : "");
    }

    /// <summary>
    /// Invariant culture, so 1.5 parses the same in any locale; bad text throws and Do reports it.
    /// </summary>
    static float F(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// GameObject.Find sees only active objects in the scene, so a hidden panel or a prefab gives
    /// this error too.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no object " + name);

    /// <summary>Carries out one command; each but show and frames then runs one frame.</summary>
    public static string Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        try
        {
            // A missing argument throws an index error that the catch turns into an error line;
            // errors and unknown commands return before the frame at the end, so they run no
            // frame.
            switch (words[0])
            {
                case "show": return Show();
                case "frames": return Frames(int.Parse(words[1]));
                case "click": Click(words[1], words.ElementAtOrDefault(2)); break;
                case "key": Engine.keys.Add(Enum.Parse<KeyCode>(words[1])); break;
                // The rest of the line is the label that GUI.Button compares during the next
                // frame's OnGUI; Frame clears it afterwards, so a label not drawn in that frame
                // has no effect.
                case "gui": Engine.guiClick = string.Join(" ", words.Skip(1)); break;
                case "speed": Find(words[1]).GetComponent<Rigidbody2D>().velocity = new Vector2(F(words[2]), F(words[3])); break;
                case "move": Find(words[1]).transform.position = new Vector3(F(words[2]), F(words[3]), Find(words[1]).transform.position.z); break;
                // Sets the z angle only and resets x and y to 0; the Transform stores it wrapped
                // into 0 to 360, so turn -90 shows as turned 270.
                case "turn": Find(words[1]).transform.eulerAngles = new Vector3(0, 0, F(words[2])); break;
                // Each side gets the other's first Collider2D, or null if it has none.
                case "touch": Touch(Find(words[1]), Find(words[2]), "OnTriggerEnter2D", g => g.GetComponent<Collider2D>()); break;
                case "hit": Touch(Find(words[1]), Find(words[2]), "OnCollisionEnter2D", g => new Collision2D()); break;
                default: return "unknown command " + words[0] + "\n";
            }
        }
        catch (Exception e)
        {
            return "error: " + e.Message + "\n";
        }
        return Frames(1);
    }

    /// <summary>As a Unity button's OnClick: the public method of a script in the scene, with its Button.</summary>
    static void Click(string handler, string button)
    {
        // DeclaredOnly skips methods a script inherits, so only its own class counts; scripts are
        // tried in the order Show lists objects, and the first match wins.
        var script = Engine.Active().SelectMany(g => g.GetComponents<MonoBehaviour>())
            .FirstOrDefault(s => s.GetType().GetMethod(handler, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null) ?? throw new ArgumentException("no handler " + handler);
        // Send passes the Button only when the handler takes a parameter; without a button name it
        // gets null.
        Engine.Send(script, handler, button == null ? null : Find(button).GetComponent<Button>());
    }

    static void Touch(GameObject a, GameObject b, string message, Func<GameObject, object> with)
    {
        // Both objects receive the message, each given the other; Send skips scripts that lack the
        // method.
        foreach (var s in a.GetComponents<MonoBehaviour>()) Engine.Send(s, message, with(b));
        foreach (var s in b.GetComponents<MonoBehaviour>()) Engine.Send(s, message, with(a));
    }

    static string Show()
    {
        var text = new StringBuilder($"scene {Application.loadedLevel} {Scenes.names[Application.loadedLevel]}\n");
        foreach (var g in Engine.Active())
        {
            var t = g.transform;
            int depth = 0;
            // Depth counts ancestors, giving two spaces per level plus two: a child of a root
            // object is indented four spaces.
            for (var p = t.parent; p != null; p = p.parent) depth++;
            text.Append(new string(' ', 2 * depth + 2) + g.name);
            if (!(t is RectTransform)) text.Append($" at ({t.position.x:0.##}, {t.position.y:0.##}) turned {t.eulerAngles.z:0.##}");
            foreach (var c in g.components)
                text.Append(c switch
                {
                    Text x => $" \"{x.text}\"",
                    Image x => $" image {x.sprite?.name}" + (x.color.a < 1 ? $" alpha {x.color.a}" : ""),
                    SpriteRenderer x => $" sprite {x.sprite?.name}",
                    Slider x => $" value {x.value:0.##}",
                    AudioSource x => $" sound {(x.isPlaying ? "playing" : "stopped")} pitch {x.pitch:0.##} last {x.lastPlayed?.name}",
                    Animation x => $" animation {x.playing}",
                    Camera x => $" size {x.orthographicSize:0.##}",
                    Rigidbody2D x => $" velocity ({x.velocity.x:0.##}, {x.velocity.y:0.##})",
                    WheelJoint2D x => $" motor {x.motor.motorSpeed:0.##} torque {x.motor.maxMotorTorque:0.##}",
                    _ => ""
                });
            text.Append('\n');
        }
        if (Engine.gui.Count > 0) text.Append("gui " + string.Join(" ", Engine.gui) + "\n");
        text.Append("prefs " + string.Join(" ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)) + "\n");
        text.Append($"ads {AdManager.shown}" + (Engine.openedURL == null ? "" : " url " + Engine.openedURL) + "\n");
        // Scenes 1 to 5 are the race levels built by Scenes.Level, so their static race state is
        // printed only there.
        if (Application.loadedLevel >= 1 && Application.loadedLevel <= 5)
            text.Append($"race {LevelController.race} brake {LevelController.brake} paused {LevelController.isGamePaused} " +
                $"complete {LevelController.levelComplete} gotFuel {CarMovement.gotFuel} damaged {CarTopCollider.isCarDamaged} timeScale {Time.timeScale}\n");
        return text.ToString();
    }
}
