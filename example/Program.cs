using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: builds the menu scene at build index 1, runs frames and takes typed
/// input, printing after each line what a player would see.
/// </summary>
public static class Example
{
    /// <summary>The objects a player can see, in the order they were made.</summary>
    static List<GameObject> shown;

    public static void Main()
    {
        Build();
        Console.WriteLine(View());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Run(line);
            Console.WriteLine(View());
        }
    }

    /// <summary>Builds the scene, wires every field and runs its first frame.</summary>
    public static void Build()
    {
        // Only the menu scene is loaded by name.
        Engine.Reset(new[] { "", "main menui" }, 1);
        shown = new List<GameObject>();
        Add(typeof(GameManager));
        Add(typeof(GUIManager));
        SoundManager sound = (SoundManager)Add(typeof(SoundManager));
        sound.s1 = Sources("s1", 8);
        sound.m1 = Sources("m1", 2);
        sound.c1 = new AudioClip[0];
        Add(typeof(ScoreManager));
        Add(typeof(energymenager));
        Wire(Obj("zoomManager").AddComponent<zoommanager>()).Slider.AddComponent<Scrollbar>();
        Add(typeof(Guns));
        Add(typeof(GunHanddle));
        Obj("joystick").AddComponent<CnControls.SimpleJoystick>();
        Add(typeof(AdsManager));
        foreach (string name in new[] { "startObj", "musciOffButton", "soundOffButton", "Health1", "Health2", "zoomManager", "Player" })
            Obj(name).SetActive(true);
        Engine.Frame();
    }

    /// <summary>A manager on its own object, with its fields wired.</summary>
    static Component Add(Type type)
    {
        return Wire(new GameObject(type.Name).AddComponent(type));
    }

    /// <summary>Each public GameObject field gets the scene object of that name, hidden at first;
    /// each component field gets an object of its own holding that component.</summary>
    static T Wire<T>(T behaviour) where T : Component
    {
        foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(behaviour, Obj(field.Name));
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
                field.SetValue(behaviour, new GameObject(field.Name).AddComponent(field.FieldType));
        }
        return behaviour;
    }

    static GameObject Obj(string name)
    {
        GameObject o = shown.Find(g => g.name == name);
        if (o == null)
        {
            o = new GameObject(name);
            o.SetActive(false);
            shown.Add(o);
        }
        return o;
    }

    static AudioSource[] Sources(string array, int count)
    {
        return Enumerable.Range(0, count).Select(i => new GameObject(array + "[" + i + "]").AddComponent<AudioSource>()).ToArray();
    }

    /// <summary>esc, wait S, Type.Method [args] or Type.field value.</summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        try
        {
            if (words[0] == "esc")
            {
                Engine.Press(KeyCode.Escape);
                Engine.Frame();
                return;
            }
            if (words[0] == "wait")
            {
                Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            }
            string[] parts = words[0].Split('.');
            Component target = Engine.Objects.SelectMany(o => o.Components).First(c => c.GetType().Name == parts[0]);
            FieldInfo field = target.GetType().GetField(parts[1]);
            if (field != null)
                field.SetValue(target, Convert.ChangeType(words[1], field.FieldType, CultureInfo.InvariantCulture));
            else
            {
                MethodInfo method = target.GetType().GetMethod(parts[1]);
                object[] args = method.GetParameters().Select((p, i) => Convert.ChangeType(words[i + 1], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                object result = method.Invoke(target, args);
                if (method.ReturnType != typeof(void))
                    Console.WriteLine("returned: " + result);
            }
            Engine.Frame();
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
        }
    }

    public static string View()
    {
        SoundManager sound = SoundManager.Instance;
        IEnumerable<AudioSource> sources = sound.s1.Concat(sound.m1);
        return "state " + GameManager.Instance.mainstate + ", build index " + Application.loadedLevel
            + "\n  active: " + string.Join(" ", shown.Where(o => o.activeSelf))
            + "\n  texts: " + string.Join(", ", Engine.Objects.Select(o => o.GetComponent<Text>()).Where(t => t != null && t.text != "").Select(t => t.name + " \"" + t.text + "\""))
            + "\n  playing: " + string.Join(" ", sources.Where(s => s.isPlaying))
            + "\n  muted: " + string.Join(" ", sources.Where(s => s.mute))
            + "\n  prefs: " + string.Join(" ", Engine.prefs.Select(p => p.Key + "=" + p.Value));
    }
}
