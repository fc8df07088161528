/*
 * Runs the game from the console. It starts the host and prints the whole screen, then turns each
 * input line into one Host call. After each call it prints any usage error, followed by the screen
 * changes the call caused.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The console start: reads one command a line and prints what changed on screen after each.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Start();
        Host.Show().ForEach(Console.WriteLine);
        string line;
        // The loop ends at the end of input, when ReadLine gives null, or once the game has asked
        // to quit.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected)
            {
                // Input from a file or pipe does not appear on the console, so it is echoed to
                // keep each command beside its output.
                Console.WriteLine("> " + line);
            }
            // Splits into at most two parts, the command and the rest; e.g. "slide MusicSlider
            // 0.5" gives "slide" and "MusicSlider 0.5".
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            string argument = words.Length > 1 ? words[1] : null;
            string error = null;
            switch (words[0])
            {
                case "click":
                    error = Host.Click(argument) ? null : "nothing named " + argument + " is on screen";
                    break;
                case "key":
                    if (Enum.TryParse(argument, true, out KeyCode key))
                    {
                        Host.Key(key);
                    }
                    else
                    {
                        error = "keys: " + string.Join(", ", Enum.GetNames(typeof(KeyCode)));
                    }
                    break;
                case "swipe":
                    error = Host.Swipe(argument) ? null : "swipe up, left or right";
                    break;
                case "slide":
                    string[] slide = (argument ?? "").Split(' ');
                    // The invariant culture makes "0.5" parse the same on every locale, and Slide
                    // runs only once both the part count and the number check pass.
                    error = slide.Length == 2 && float.TryParse(slide[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value) && Host.Slide(slide[0], value) ? null : "slide NAME VALUE, with a slider on screen";
                    break;
                case "wait":
                    if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
                    {
                        Host.Wait(seconds);
                    }
                    else
                    {
                        error = "wait SECONDS";
                    }
                    break;
                case "show":
                    Host.Show().ForEach(Console.WriteLine);
                    // Skips Changes, since Show has just made the current screen the baseline and
                    // there would be nothing to list.
                    continue;
                case "quit":
                    return;
                default:
                    error = "commands: click [NAME], key NAME, swipe up|left|right, slide NAME VALUE, wait SECONDS, show, quit";
                    break;
            }
            if (error != null)
            {
                Console.WriteLine(error);
            }
            Host.Changes().ForEach(Console.WriteLine);
        }
    }
}
