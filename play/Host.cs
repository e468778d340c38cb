/*
 * Drives the stub engine from text commands and renders the scene as text. Start installs
 * Scenes.Build as the engine's scene builder, queues StartMenu and runs frames until nothing is
 * pending. Execute turns "key X", "Type.Method" or "Type.field=value" into a held key, a call or a
 * field set on the first active component of that type, then runs frames again. Screen reads the
 * scene those frames left behind.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part for the scripts: loads the first scene, sends each command (a button click,
/// a value set as in the inspector, a held key) to the scene, runs frames until nothing is pending
/// and shows the screen as text.
/// </summary>
public static class Host
{
    /// <summary>
    /// The load happens at the end of the first Step inside Run, so StartMenu is built and started
    /// before Start returns; the tests call it again to begin from a fresh StartMenu.
    /// </summary>
    public static void Start()
    {
        // Must be set before the load, since Engine.Load calls SceneBuilder to fill the cleared
        // scene.
        Engine.SceneBuilder = Scenes.Build;
        Engine.QuitRequested = false;
        SceneManager.LoadScene("StartMenu");
        Engine.Run();
    }

    /// <summary>
    /// Runs one command and the frames after it; returns the line that says why it could not run,
    /// or null.
    /// </summary>
    public static string Execute(string command)
    {
        if (command.StartsWith("key "))
        {
            KeyCode key;
            if (!Enum.TryParse(command.Substring(4).Trim(), out key))
            {
                return "Unknown key: " + command.Substring(4).Trim();
            }
            // The key is held for exactly one Step, so Input.GetKey sees it only during that
            // frame. It is cleared before Run, so later frames see it released. "key W" holds
            // KeyCode.W once.
            Engine.HeldKeys.Add(key);
            Engine.Step();
            Engine.HeldKeys.Clear();
            Engine.Run();
            return null;
        }

        // The type name before the first dot is looked up in the assembly holding Test. A leading
        // dot or no dot at all gives "Unknown command".
        int dot = command.IndexOf('.');
        Type type = dot > 0 ? typeof(Test).Assembly.GetType(command.Substring(0, dot)) : null;
        if (type == null)
        {
            return "Unknown command: " + command;
        }
        // The component is looked up before the member is read. A type with no active instance is
        // reported as such even when the member name is also wrong.
        Component target = Find(type);
        if (target == null)
        {
            return "No active " + type.Name + " in " + Engine.SceneName + ".";
        }

        string member = command.Substring(dot + 1);
        int equals = member.IndexOf('=');
        if (equals >= 0)
        {
            FieldInfo field = type.GetField(member.Substring(0, equals).Trim(), BindingFlags.Public | BindingFlags.Instance);
            if (field == null)
            {
                return "Unknown command: " + command;
            }
            object value;
            try
            {
                // The invariant culture makes a float read with a dot. "Test.EnemyIndex = 9" gives
                // the int 9, since the name and value are trimmed; "x" for an int field gives "Bad
                // value".
                value = Convert.ChangeType(member.Substring(equals + 1).Trim(), field.FieldType, CultureInfo.InvariantCulture);
            }
            catch (Exception exception) when (exception is FormatException || exception is InvalidCastException || exception is OverflowException)
            {
                return "Bad value: " + command;
            }
            field.SetValue(target, value);
        }
        else
        {
            // Only a public instance method without parameters matches; overloads taking arguments
            // are never chosen.
            MethodInfo method = type.GetMethod(member.Trim(), BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes);
            if (method == null)
            {
                return "Unknown command: " + command;
            }
            // A script exception is logged by Engine.Invoke and the command still returns null.
            Engine.Invoke(target, method);
        }
        // Coroutines, delayed calls and scene loads started by the command finish before the
        // screen is read.
        Engine.Run();
        return null;
    }

    // The first active component of that type or a subclass.
    public static Component Find(Type type)
    {
        // Objects are searched in creation order, and inactive ones are skipped entirely.
        foreach (GameObject gameObject in Engine.Objects)
        {
            if (gameObject.activeSelf)
            {
                Component found = gameObject.Components.Find(type.IsInstanceOfType);
                if (found != null)
                {
                    return found;
                }
            }
        }
        return null;
    }

    public static string Screen()
    {
        StringBuilder screen = new StringBuilder("== " + Engine.SceneName + " ==\n");
        List<string> shown = new List<string>();
        foreach (GameObject gameObject in Engine.Objects)
        {
            // This runs before the active check, so a hidden object's animations are still
            // reported. Clearing them makes each change appear on one screen only.
            Animator animator = gameObject.GetComponent<Animator>();
            if (animator != null && animator.Changes.Count > 0)
            {
                screen.Append(gameObject.name + " animates: " + string.Join(", ", animator.Changes) + "\n");
                animator.Changes.Clear();
            }
            if (!gameObject.activeSelf)
            {
                continue;
            }
            Text text = gameObject.GetComponent<Text>();
            Image image = gameObject.GetComponent<Image>();
            AudioSource audio = gameObject.GetComponent<AudioSource>();
            // An object with a Text, Image or AudioSource is never listed under Shown, even with
            // empty text or silent audio. Other active objects appear only by name in the Shown
            // line.
            if (text != null || image != null || audio != null)
            {
                if (text != null && !string.IsNullOrEmpty(text.text))
                {
                    // Trailing newlines are dropped and inner lines indented: "a\nb\n" on
                    // battleText prints "battleText: a", then "    b".
                    screen.Append(gameObject.name + ": " + text.text.TrimEnd('\n').Replace("\n", "\n    ") + "\n");
                }
                if (image != null)
                {
                    screen.Append(gameObject.name + ": fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + "\n");
                }
                if (audio != null && audio.isPlaying)
                {
                    screen.Append(gameObject.name + " plays\n");
                }
            }
            else
            {
                shown.Add(gameObject.name);
            }
        }
        screen.Append("Shown: " + string.Join(", ", shown));
        return screen.ToString();
    }
}
