// The start: does the Unity player's part and no more. It opens the main scene by asking for the
// game's root behaviour, runs frames, and reads commands from standard input, one a line:
//   click PATH   press the UI button at that scene path
//   wait SECONDS run that many game seconds
//   key NAME SECONDS hold a key for that many game seconds
//   screen       print every active text on the screen
//   quit
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
    static float Seconds(string[] words, int i, float otherwise)
    {
        return words.Length > i ? float.Parse(words[i], CultureInfo.InvariantCulture) : otherwise;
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
            switch (words[0])
            {
                case "click": Host.Click(words[1]); Host.Frame(); break;
                case "wait": Host.RunSeconds(Seconds(words, 1, 1f)); break;
                case "key":
                    float held = Seconds(words, 2, Time.deltaTime);
                    Host.HoldKey(words[1], held);
                    Host.RunSeconds(held);
                    break;
                case "screen": Console.Write(Host.Screen()); break;
                case "quit": return;
                default: Console.WriteLine("unknown command: " + line); break;
            }
        }
    }
}
