// The start: does the Unity player's part and no more. It opens the main scene by asking for the
// game's root behaviour, runs frames, and reads commands from standard input, one a line:
//   click PATH             press the UI button at that scene path
//   wait SECONDS           run that many game seconds
//   key NAME [SECONDS]     hold a key (the name may have spaces) for that many game seconds, or a frame
//   axis NAME VALUE        set an input axis until it is set again
//   type PATH TEXT         put the text into the input field at that path
//   tap PATH               press the pointer on the object at that path for a frame
//   where PATH             print the object's world position (each one's, numbered, when the path names several)
//   screen                 print every active text on the screen
//   place PATH CLASS [X Y Z]        add a component by its class name, as the scene held it
//   move PATH X Y Z                 put a scene object there
//   set PATH CLASS FIELD VALUE      set a field (or FIELD[N], an element) as the scene's inspector held it
//   quit
// A PATH may end in #N: the N-th object at that path, in the scene's order.
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
    static bool Number(string word, out float value)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    static float Seconds(string[] words, int i, float otherwise)
    {
        float value;
        return words.Length > i && Number(words[i], out value) ? value : otherwise;
    }

    // The last three words as a position, when they are numbers; the words before them are kept in words.
    static Vector3? Position(ref string[] words)
    {
        float x, y, z;
        int n = words.Length;
        if (n < 4 || !Number(words[n - 3], out x) || !Number(words[n - 2], out y) || !Number(words[n - 1], out z))
            return null;
        Array.Resize(ref words, n - 3);
        return new Vector3(x, y, z);
    }

    static void Main()
    {
        GameObject.Find("/Main").GetComponent<Yandere.Main>();
        Host.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string rest = line.Trim().Substring(words[0].Length).Trim();
            try
            {
                switch (words[0])
                {
                    case "click": Host.Click(rest); Host.Frame(); break;
                    case "wait": Host.RunSeconds(Seconds(words, 1, 1f)); break;
                    case "key":
                        float held = Time.deltaTime;
                        bool timed = words.Length > 2 && Number(words[words.Length - 1], out held);
                        if (!timed) held = Time.deltaTime;
                        Host.HoldKey(string.Join(" ", words, 1, words.Length - (timed ? 2 : 1)), held);
                        Host.RunSeconds(held);
                        break;
                    case "axis": Host.SetAxis(string.Join(" ", words, 1, words.Length - 2), Seconds(words, words.Length - 1, 0f)); break;
                    case "type": Host.Type(words[1], rest.Substring(words[1].Length).Trim()); break;
                    case "tap": Host.Tap(rest); Host.Frame(); break;
                    case "where": Console.Write(Host.WhereAll(rest)); break;
                    case "screen": Console.Write(Host.Screen()); break;
                    case "place":
                    {
                        Vector3? at = Position(ref words);
                        Host.Place(string.Join(" ", words, 1, words.Length - 2), words[words.Length - 1], at);
                        break;
                    }
                    case "move":
                    {
                        Vector3? to = Position(ref words);
                        Host.Move(string.Join(" ", words, 1, words.Length - 1), to.Value);
                        break;
                    }
                    case "set": Host.Set(words[1], words[2], words[3], string.Join(" ", words, 4, words.Length - 4)); break;
                    case "quit": return;
                    default: Console.WriteLine("unknown command: " + line); break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(line + ": " + e.Message);
            }
        }
    }
}
