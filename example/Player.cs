/*
 * Drives a scene from text commands. Start registers the scene builders, clears Engine.quit, loads
 * the scene and runs one frame; Main then hands each input line to Do until input ends or the game
 * quits. Do picks the command by its first word. Find resolves object names for click and call,
 * and Call reaches script methods by reflection. screen prints each active root tree through Show,
 * and a failing command prints its message while the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads a scene, then reads commands, one a line, until input ends or the game
/// quits. click NAME, call NAME METHOD [ARGS], key KEYCODE, wait SECONDS, screen.
/// NAME#n is the n-th object of that name, counted from 0.
/// </summary>
public static class Player
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "logo");
        string line;
        // Engine.quit is tested before reading, so a command that quits ends the loop without
        // waiting for another line.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                // Any exception, such as a missing word giving an index error or an unknown name
                // from Find, is only printed, and the next line is read.
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    public static void Start(string scene)
    {
        Scenes.Register();
        Engine.quit = false;
        Engine.Load(scene);
        // One frame runs here so the scene's Start methods have run before the first command.
        Engine.Frame();
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "click":
                Button button = Find(words[1]).GetComponent<Button>();
                // An inactive or non-interactable button is skipped without any message; an object
                // with no Button fails with a null reference error.
                if (button.gameObject.activeInHierarchy && button.interactable)
                {
                    button.onClick.Invoke();
                }
                break;
            case "call":
                // words[3..] is empty when the line has three words, which matches a method with
                // no parameters.
                Call(Find(words[1]), words[2], words[3..]);
                break;
            case "key":
                Engine.Key(Enum.Parse<KeyCode>(words[1], true));
                break;
            case "wait":
                // The invariant culture makes 0.5 parse with a dot on any locale; Run turns the
                // seconds into a whole number of frames.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "screen":
                foreach (GameObject go in Engine.objects)
                {
                    if (go.transform.parent == null)
                    {
                        Show(go, 0);
                    }
                }
                break;
            default:
                Console.WriteLine("commands: click NAME, call NAME METHOD [ARGS], key KEYCODE, wait SECONDS, screen");
                break;
        }
    }

    public static GameObject Find(string name)
    {
        string[] parts = name.Split('#');
        // A name without # means the first match; a non-number after # throws a FormatException.
        int n = parts.Length > 1 ? int.Parse(parts[1]) : 0;
        foreach (GameObject go in Engine.objects)
        {
            // Example: Cell#2 gives name Cell and n 2; && skips n-- for other names, so only Cell
            // objects count down, and the third Cell in Engine.objects order, inactive ones
            // included, is returned.
            if (go.name == parts[0] && n-- == 0)
            {
                return go;
            }
        }
        throw new ArgumentException("no object " + name);
    }

    /// <summary>
    /// Calls the first public method of that name and arity whose arguments convert.
    /// </summary>
    static void Call(GameObject go, string method, string[] args)
    {
        foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
        {
            foreach (MethodInfo m in script.GetType().GetMethods())
            {
                ParameterInfo[] parameters = m.GetParameters();
                // Methods are matched by name and argument count only; any overloads are tried in
                // the order GetMethods gives.
                if (m.Name != method || parameters.Length != args.Length)
                {
                    continue;
                }
                object[] values = new object[args.Length];
                try
                {
                    for (int i = 0; i < args.Length; i++)
                    {
                        // Each word is converted to the parameter's type; a FormatException moves
                        // on to the next candidate, while other conversion errors end the command.
                        values[i] = Convert.ChangeType(args[i], parameters[i].ParameterType, CultureInfo.InvariantCulture);
                    }
                }
                catch (FormatException)
                {
                    continue;
                }
                // DoNotWrapExceptions lets the method's own exception reach Main, so its message
                // is printed rather than a TargetInvocationException's.
                object result = m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, values, null);
                if (m.ReturnType != typeof(void))
                {
                    Console.WriteLine(result);
                }
                // Only the first method that converts is called, even if a later script on the
                // object has one of the same name.
                return;
            }
        }
        throw new ArgumentException("no method " + method + " with " + args.Length + " arguments on " + go.name);
    }

    /// <summary>
    /// The renderer's plain stand-in: each active object, indented under its parent, with what it
    /// shows.
    /// </summary>
    static void Show(GameObject go, int depth)
    {
        // An inactive object is skipped with all its children, whatever their own state.
        if (!go.activeSelf)
        {
            return;
        }
        List<string> parts = new List<string>();
        Text text = go.GetComponent<Text>();
        if (text != null)
        {
            parts.Add("text=\"" + text.text + "\" textcolor=" + text.color);
        }
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            parts.Add("color=" + image.color + (image.fillAmount == 1 ? "" : " fill=" + image.fillAmount) + (image.sprite == null ? "" : " sprite=" + image.sprite.name));
        }
        Button button = go.GetComponent<Button>();
        if (button != null)
        {
            parts.Add("interactable=" + button.interactable);
        }
        Renderer renderer = go.GetComponent<Renderer>();
        if (renderer != null)
        {
            parts.Add("material=" + renderer.material + " at " + go.transform.localPosition);
        }
        Camera camera = go.GetComponent<Camera>();
        if (camera != null)
        {
            parts.Add("size=" + camera.orthographicSize + " facing " + go.transform.eulerAngles);
        }
        if (go.transform.eulerAngles.z != 0)
        {
            parts.Add("angle=" + go.transform.eulerAngles.z);
        }
        // Two spaces per level: a child of a root is indented by two, its own children by four.
        Console.WriteLine(new string(' ', depth * 2) + go.name + (parts.Count > 0 ? ": " + string.Join(" ", parts) : ""));
        foreach (Transform child in go.transform)
        {
            Show(child.gameObject, depth + 1);
        }
    }
}
