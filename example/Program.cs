// The host's start: makes the managers, loads the menu, then reads commands, one a line, and turns
// them into frames, clicks and contacts.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Each simulated frame moves time on by 1/30 s, so one second of Wait is 30 frames.
    /// </summary>
    public const float FrameLength = 1f / 30;
    const string Usage = "commands: click OBJECT METHOD [ARG] | wait SECONDS | touch OBJECT enter|stay|exit|hit FROM | pick DROPDOWN INDEX | answer [TEXT] | show OBJECT | prefs | net on|off | quit";

    public static void Main()
    {
        Start();
        Console.WriteLine(Usage);
        // The loop ends at end of input or at a line that reads quit once trimmed. An exception
        // from a command is printed, and reading goes on.
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    public static void Start()
    {
        Host.Reset();
        Scenes.Register();
        Scenes.Managers();
        Host.Load(SceneNames.Menu);
        // FrameLength / FrameLength rounds to 1, so this runs exactly one frame after the menu is
        // loaded.
        Wait(FrameLength);
    }

    public static void Wait(float seconds)
    {
        // The frame count is seconds / FrameLength rounded to a whole number: 0.5 s gives 15
        // frames, 0.01 s gives round(0.3) = 0, and zero or negative seconds give none.
        for (int i = 0; i < Math.Round(seconds / FrameLength); i++) Host.Frame(FrameLength);
    }

    /// <summary>
    /// The match is exact and case-sensitive. When several objects share a name, the first in
    /// Host.Objects is taken; when none has it, the result is null.
    /// </summary>
    public static GameObject Find(string name) => Host.Objects.FirstOrDefault(g => g.name == name);

    // Runs one command, then one frame so that what it started goes on.
    public static void Run(string line)
    {
        // The line splits into at most four words, so the fourth keeps the rest of the line with
        // its spaces, as a click argument with spaces needs.
        var words = line.Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        var target = words.Length > 1 ? Find(words[1]) : null;
        // A command whose when-guard fails, such as click on an unknown object, falls through to
        // default and prints the usage.
        switch (words.FirstOrDefault())
        {
            case "click" when target != null && words.Length > 2: Click(target, words[2], words.ElementAtOrDefault(3)); break;
            // wait, show, prefs, net and the usage return rather than break, so they skip the
            // extra frame. wait has already run its own frames.
            case "wait" when words.Length == 2 && float.TryParse(words[1], out var seconds): Wait(seconds); return;
            case "touch" when target != null && words.Length == 4 && Find(words[3]) is GameObject other:
                var message = words[2] switch { "enter" => "OnTriggerEnter", "stay" => "OnTriggerStay", "exit" => "OnTriggerExit", "hit" => "OnCollisionEnter", _ => null };
                // An unknown contact kind, or Host.Touch returning false, prints no contact; the
                // frame still runs.
                if (message == null || !Host.Touch(target, message, other)) Console.WriteLine("no contact"); break;
            // The index must lie in 0 to options.Count - 1. With the menu dropdown's two options,
            // pick LanguageDropdown 1 sets value 1, and pick LanguageDropdown 2 prints the usage.
            case "pick" when target?.GetComponent<Dropdown>() is Dropdown dropdown && int.TryParse(words.ElementAtOrDefault(2), out var option) && option >= 0 && option < dropdown.options.Count: dropdown.value = option; break;
            case "answer" when NativeDialog.IsOpen:
                // The trimmed line starts with "answer " (seven characters), so Substring(7)
                // leaves the typed text, which is trimmed again: "answer  FREECASH" gives
                // "FREECASH". A bare answer cancels the dialog, and with no dialog open the
                // command prints the usage.
                if (words.Length > 1) NativeDialog.Answer(line.Trim().Substring(7).Trim()); else NativeDialog.Cancel(); break;
            case "show" when target != null: Show(target); return;
            case "prefs": foreach (var pref in PlayerPrefs.All) Console.WriteLine(pref.Key + " = " + pref.Value); return;
            case "net" when words.Length == 2 && (words[1] == "on" || words[1] == "off"):
                Application.internetReachability = words[1] == "on" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; return;
            default: Console.WriteLine(Usage); return;
        }
        Host.Frame(FrameLength);
    }

    // Calls the public method on the first script of the object that has it; an argument is
    // converted to the parameter's type, a missing one takes the parameter's default.
    static void Click(GameObject target, string method, string arg)
    {
        foreach (var script in target.GetComponents<MonoBehaviour>())
        {
            // GetMethod throws AmbiguousMatchException when the name is overloaded, and Main
            // prints that as an error.
            var m = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
            if (m == null || m.GetParameters().Length > 1) continue;
            var p = m.GetParameters();
            // Convert.ChangeType turns the text into the parameter's type, so "3" becomes 3 for an
            // int parameter. A method with no parameters gets null as its argument array.
            m.Invoke(script, p.Length == 0 ? null : new[] { arg == null ? p[0].DefaultValue : Convert.ChangeType(arg, p[0].ParameterType) });
            return;
        }
        Console.WriteLine("no public method " + method + " on " + target.name);
    }

    static void Show(GameObject target)
    {
        Console.WriteLine(target.name + (target.activeInHierarchy ? " (active)" : " (inactive)") + " at " + target.transform.position);
        // Selects the target and every object under it: the object must share the target's root,
        // and IsIn must meet the target while walking up the parents.
        foreach (var g in Host.Objects.Where(g => g.transform.root == target.transform.root && IsIn(g.transform, target.transform)))
        {
            // Text is preferred; TextMesh is read only when the object has no Text.
            var text = g.GetComponent<Text>()?.text ?? g.GetComponent<TextMesh>()?.text;
            if (text != null) Console.WriteLine("  " + g.name + ": \"" + text + "\"" + (g.activeInHierarchy ? "" : " (inactive)"));
            if (g.GetComponent<Button>() is Button b && !b.interactable) Console.WriteLine("  " + g.name + ": not interactable");
        }
    }

    static bool IsIn(Transform t, Transform root) => t == root || (t.parent != null && IsIn(t.parent, root));
}
