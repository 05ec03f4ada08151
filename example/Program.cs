// The start, the engine's host part: builds the scenes, runs frames from typed lines, prints the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene("MainMenu");
Print();
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length > 0 && words[0].Contains('.'))
    {
        // Object.Method [number]: a button, the slider or a selection.
        var target = words[0].Split('.');
        GameObject.Find(target[0])?.SendMessage(target[1], words.Length > 1 ? float.Parse(words[1]) : null);
    }
    else
    {
        // [count] keys: frames of 1/60 s holding those keys.
        bool counted = words.Length > 0 && char.IsDigit(words[0][0]);
        var keys = words.Skip(counted ? 1 : 0).Select(Enum.Parse<KeyCode>).ToArray();
        for (int i = counted ? int.Parse(words[0]) : 1; i > 0 && !Application.hasQuit; i--)
        {
            Engine.Frame(1 / 60f, keys);
        }
    }
    Print();
}

// The objects in view, what their components show and the scripts' flags that are on.
static void Print()
{
    var scene = SceneManager.GetActiveScene();
    Console.WriteLine($"== {scene.name}  time {Time.time:F2}  timeScale {Time.timeScale}");
    foreach (var o in Engine.objects.Where(o => o.activeSelf && Math.Abs(o.transform.position.x) <= 12))
    {
        var shown = o.GetComponents<Component>().Select(c => c.ToString()).Where(s => s != null)
            .Concat(o.GetComponents<MonoBehaviour>().SelectMany(b => b.GetType().GetFields().Where(f => f.GetValue(b) is true).Select(f => f.Name)));
        Console.WriteLine($"{o.name} {(Vector2)o.transform.position} {string.Join("; ", shown)}");
    }
    if (scene.name == "MainMenu" && Scenes.mixer.GetFloat("volume", out var volume))
    {
        Console.WriteLine($"Mixer volume {volume}");
    }
}
