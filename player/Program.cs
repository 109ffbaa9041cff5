// The player: Unity's part for the game's scripts. It builds the scenes (Scenes.cs), loads the loader scene,
// and then reads a command a line from standard input, running one frame after each.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "commands: tap Type[#n] Method [value] | drag x1 y1 x2 y2 | wait seconds | screen";

    public static void Main()
    {
        // Scenes must be added before any of them can be loaded by name.
        Scenes.Add();
        SceneManager.LoadScene("loader");
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            // The echo "> command" marks where each command's output starts in a piped transcript,
            // and the tests split their output on it.
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            // A frame runs after every line, even an empty, unknown or failing one.
            Engine.Frame();
        }
        Engine.Quit();
    }

    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static void Run(string[] words)
    {
        // A bad number, enum name or conversion prints the usage and the loop goes on. An
        // exception thrown inside a tapped method is reported by Tap instead.
        try
        {
            if (words.Length == 0) return;
            // A wait runs 60 frames per second, rounded: "wait 1.5" runs 90 frames and "wait 0.9"
            // runs 54.
            if (words[0] == "tap" && words.Length >= 3) Tap(words);
            else if (words[0] == "drag" && words.Length == 5) Drag(new Vector3(Number(words[1]), Number(words[2])), new Vector3(Number(words[3]), Number(words[4])));
            else if (words[0] == "wait" && words.Length == 2) for (int i = 0; i < Math.Round(Number(words[1]) * 60); i++) Engine.Frame();
            else if (words[0] == "screen") Print();
            else Console.WriteLine(Usage);
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException) { Console.WriteLine(Usage); }
    }

    // Press at from, move to to over a few frames, and release there (the command's own frame sees the release).
    static void Drag(Vector3 from, Vector3 to)
    {
        // This is seven pressed frames, from "from" to "to" in sixths. For "drag 900 500 740 460"
        // x steps by about 26.7. The release comes with the frame Main runs next.
        for (int i = 0; i <= 6; i++)
        {
            Input.SetMouse(from + (to - from) * (i / 6f), true);
            Engine.Frame();
        }
        Input.SetMouse(to, false);
    }

    static bool IsA(Type type, string name)
    {
        // This matches the type or any base class by simple name. Interfaces are not checked.
        for (; type != null; type = type.BaseType) if (type.Name == name) return true;
        return false;
    }

    // Calls a public method of the n-th active component of a type, as the button or toggle wired to it would.
    static void Tap(string[] words)
    {
        string[] target = words[1].Split('#');
        // n counts from 1, so "#2" skips one match.
        int n = target.Length > 1 ? int.Parse(target[1]) : 1;
        Component component = Engine.ActiveComponents().Where(c => IsA(c.GetType(), target[0])).Skip(n - 1).FirstOrDefault();
        // The first public instance method with this name whose required parameter count is at
        // most the given words, and whose total count is at least that. Property setters such as
        // set_enabled count as methods.
        MethodInfo method = component?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == words[2] && m.GetParameters().Count(p => !p.IsOptional) <= words.Length - 3 && m.GetParameters().Length >= words.Length - 3);
        if (method == null)
        {
            Console.WriteLine("tap: no active " + words[1] + " with a method " + words[2]);
            return;
        }
        // Missing trailing arguments take their defaults. Enums are parsed by name, and other
        // types go through Convert with the invariant culture, so "1.4" parses the same
        // everywhere.
        object[] args = method.GetParameters().Select((p, i) => i + 3 >= words.Length ? p.DefaultValue
            : p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, words[i + 3])
            : Convert.ChangeType(words[i + 3], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        // An exception from the called method is printed by its inner type and message, and the
        // player keeps running.
        try
        {
            object result = method.Invoke(component, args);
            if (method.ReturnType != typeof(void)) Console.WriteLine("= " + result);
        }
        catch (TargetInvocationException e) { Console.WriteLine("[exception] " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
    }

    // Each active dialog, and each active Text with its text ("(off)" when its button can't be pressed).
    static void Print()
    {
        foreach (Component c in Engine.ActiveComponents())
        {
            // Dialogs are found only by the type name ending in "Dialog". Texts are printed
            // indented beneath them in the order they are found.
            if (c.GetType().Name.EndsWith("Dialog"))
                Console.WriteLine("[" + c.GetType().Name + "]");
            else if (c is Text text)
            {
                // "(off)" comes from the nearest Button on the Text or its parents. A Text with no
                // Button never shows it.
                Button button = text.GetComponentInParent<Button>();
                Console.WriteLine("  " + text.name + ": " + text.text + (button != null && !button.interactable ? " (off)" : ""));
            }
        }
    }
}
