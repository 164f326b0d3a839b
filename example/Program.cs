// The start: plays Unity's part. It builds each scene when it loads (Scenes.cs) and takes the player's taps as typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Set by Application.quitting; the loop then stops before it reads another line.
bool quit = false;
Application.quitting += () => quit = true;
Host.Start();
string line;
while (!quit && (line = Console.ReadLine()) != null) Host.Command(line);

public static class Host
{
    public static void Start()
    {
        // Scenes are built only from this handler, which fires when a frame applies a pending
        // load, so it must be hooked before the first load.
        SceneManager.sceneLoaded += (scene, mode) => Scenes.Build(scene.name);
        Command("load Cover");
    }

    public static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        // Runs round(seconds × 60) frames of 1/60 s each, so wait 0.28 gives 17 frames.
        if (words[0] == "wait")
            for (int i = 0; i < Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); i++) Engine.Frame(1 / 60f);
        else if (words[0] == "load") { SceneManager.LoadScene(words[1]); Engine.Frame(1 / 60f); }
        else if (words[0] == "look")
            foreach (var g in GameObject.all)
                Console.WriteLine(g.name + (g.activeInHierarchy ? " active" : " inactive") + (g.GetComponent<Text>() is Text t ? $" text \"{t.text}\"" : "")
                    + (g.GetComponent<Slider>() is Slider s ? $" value {s.value}" : "") + (g.GetComponent<Renderer>() is Renderer r ? $" colour {r.material.color}" : "")
                    + $" scale {g.transform.localScale} at {g.transform.position} turned {g.transform.eulerAngles}"
                        .Replace(" scale (1.00, 1.00, 1.00)", "").Replace(" at (0.00, 0.00, 0.00)", "").Replace(" turned (0.00, 0.00, 0.00)", ""));
        else Tap(line, words);
    }

    // Type.Method args: calls that public method on the active component of that type, as a tap would, then runs one frame.
    static void Tap(string line, string[] words)
    {
        var name = words[0].Split('.');
        // Looks the type up in the game's assembly, the one holding Cover; an unknown name gives
        // null and the command is refused below.
        var type = typeof(Cover).Assembly.GetType(name[0]);
        var args = words.Skip(1).ToArray();
        // Takes the first public method of that name whose parameter count fits the arguments,
        // with optional parameters allowed to be left out.
        var method = type?.GetMethods().FirstOrDefault(m => m.Name == name.Last() && args.Length <= m.GetParameters().Length && args.Length >= m.GetParameters().Count(p => !p.IsOptional));
        // Inactive objects are skipped, so an inactive component can't be tapped; the first match
        // in GameObject.all order is used.
        var target = GameObject.all.SelectMany(g => g.GetComponentsInChildren<Component>()).FirstOrDefault(c => type?.IsInstanceOfType(c) == true);
        if (method == null || target == null && !method.IsStatic)
        {
            Console.WriteLine("No such command, method or active component: " + line);
            return;
        }
        // Left-out arguments take their defaults, a Transform[] is a comma list of active object
        // names, and the rest convert with invariant culture.
        var values = method.GetParameters().Select((p, i) => i >= args.Length ? p.DefaultValue
            : p.ParameterType == typeof(Transform[]) ? args[i].Split(',').Select(n => GameObject.Find(n).transform).ToArray()
            : Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture));
        var result = method.Invoke(target, values.ToArray());
        if (result != null) Console.WriteLine(result);
        Engine.Frame(1 / 60f);
    }
}
