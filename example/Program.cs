/*
 * Reads commands from standard input until it ends and sends each one to GameHost. An exception in
 * a command is reported and the loop goes on, so one bad line does not stop a script.
 */
using System;
using System.Globalization;

namespace Example
{
    /// <summary>
    /// Plays the game from typed commands, one frame after each:
    /// click PATH, press PATH, release PATH, toggle PATH, mouse X Y, wait SECONDS, show [PATH], # comment.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            GameHost host = GameHost.Boot();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Splitting into at most two parts keeps spaces inside the argument: "click A B/c"
                // gives "click" and "A B/c".
                string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                {
                    continue;
                }
                // With no argument this is null, so "show" prints every active root.
                string arg = words.Length > 1 ? words[1].Trim() : null;
                try
                {
                    switch (words[0])
                    {
                        case "click": host.Click(arg); break;
                        case "press": host.Press(arg); break;
                        case "release": host.Release(arg); break;
                        case "toggle": host.Toggle(arg); break;
                        // The invariant culture makes "0.5" parse the same on every machine.
                        case "wait": host.Wait(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                        case "show": Console.Write(host.Show(arg)); break;
                        case "mouse":
                            string[] xy = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                            host.Mouse(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
                            break;
                        default: Console.WriteLine("unknown command: " + words[0]); break;
                    }
                }
                catch (Exception e)
                {
                    // Standard output gets only the message. The full exception goes to standard
                    // error.
                    Console.WriteLine("error: " + e.Message);
                    Console.Error.WriteLine(e);
                }
            }
        }
    }
}
