// Does the Unity player's part: lays out the scene that the scripts expect, runs frames,
// and hands on the keys, clicks and typed text that come a line at a time on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

// Builds the scene, then runs one frame per pass with the line read since the last pass, if any,
// printing the screen's text under a "---" line only when it changes. Reading runs on a background
// task, so without input a frame still comes about every 20 ms and timed coroutines advance; the
// loop ends once the scene stops or standard input ends.
Task<string> next = Task.Run(Console.ReadLine);
Player player = new Player();
string shown = null, line = null;
while (true)
{
    string shows = player.Run(line);
    if (shows != shown)
        Console.WriteLine("---\n" + (shown = shows));
    if (!Scene.running || next.IsCompleted && next.Result == null)
        break;
    // On a timeout the same read keeps waiting and this frame gets null; only a line that arrived
    // starts the next read.
    line = next.Wait(20) ? next.Result : null;
    if (line != null)
        next = Task.Run(Console.ReadLine);
}

public class Player
{
    readonly Dictionary<string, Action> commands = new Dictionary<string, Action>();
    readonly List<GameObject> ui = new List<GameObject>();
    readonly GameObject field;
    readonly MinMaxSettings settings;

    public Player()
    {
        // Load empties the scene's object list, so it must come before any GameObject is created
        // here.
        Scene.Load();
        foreach (KeyCode key in Enum.GetValues<KeyCode>())
            commands[key.ToString()] = () => Input.Press(key);
        new GameObject("Main Camera").AddComponent<Camera>();
        Text title = Show("Title").AddComponent<Text>();
        Text description = Show("Description").AddComponent<Text>();
        GameObject pressN = Show("Press N");
        pressN.AddComponent<Text>().text = "Press \"N\" for your next prompt";
        GameObject game = new GameObject("Game");
        Fill(game.AddComponent<timer>(), "stateText", title, "descriptionText", description,
            "clips", Enumerable.Range(1, 3).Select(i => new AudioClip { name = "clip " + i }).ToArray());
        // These lambdas read settings when clicked, so it being assigned only below is fine.
        GameObject[] modes = { Button("Manual", () => settings.ModeSelect(true)), Button("Timer", () => settings.ModeSelect(false)) };
        field = Show("Input field");
        field.AddComponent<InputField>();
        settings = field.AddComponent<MinMaxSettings>();
        Fill(settings, "ModeSelectObjects", modes, "MinMaxInputObjects", new[] { field }, "pressNText", pressN,
            "resetButton", Button("Reset", () => settings.Reset()), "descriptionText", description, "bigText", title);
        Button("Quit", game.AddComponent<quit>().QuitGame);
        field.SetActive(false);
        settings.Reset();
    }

    // One frame, after the line typed for it, if any; returns what shows.
    public string Run(string line)
    {
        if (line != null && commands.TryGetValue(line, out Action command))
            command();
        else if (line != null && field.activeSelf)
        {
            field.GetComponent<InputField>().text = line;
            settings.SetValue(line);
        }
        Scene.Frame();
        // Active UI objects in creation order: a Text gives its text, any other object its name in
        // brackets, such as "[Reset]".
        return string.Join("\n", ui.Where(g => g.activeSelf).Select(g => g.GetComponent<Text>()?.text ?? $"[{g.name}]"));
    }

    GameObject Show(string name)
    {
        GameObject g = new GameObject(name);
        ui.Add(g);
        return g;
    }

    GameObject Button(string name, Action click)
    {
        GameObject button = Show(name);
        // A hidden button ignores its command, as it could not be clicked.
        commands[name] = () => { if (button.activeSelf) click(); };
        return button;
    }

    // As Unity's scene loading fills [SerializeField] fields: by name.
    static void Fill(MonoBehaviour script, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
            script.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, fields[i + 1]);
    }
}
