// Stand-in for the Unity player: it makes the start scene's object with the game's start component
// (GlobalController), runs frames with simulated time, and in place of a screen and a finger reads
// commands from standard input:
//   tap PATH        tap the visible UI object at the end of the name path (names split by '/'),
//                   once it shows and nothing is on top of it (waiting up to 10 simulated seconds)
//   type PATH TEXT  type text into the input at PATH
//   wait SECONDS    let simulated seconds pass
//   waitfor PATH [SECONDS]  let time pass until the object at PATH shows (at most SECONDS, 30 by default)
//   print           print the visible UI tree
//   quit            end the game
// Arguments: --data FOLDER (the player's data folder, kept between starts; default ./playerdata).
using System;
using System.IO;
using System.Reflection;
using FairyGUI;
using UnityEngine;

namespace UnityPlayer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = "playerdata";
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--data")
                {
                    data = args[i + 1];
                }
            }
            Application.persistentDataPath = Path.GetFullPath(data);
            var game = Assembly.Load("Program");
            Application.version = game.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            new GameObject("GlobalController").AddComponent(game.GetType("GlobalController", true));
            Player.Frame();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 0)
                {
                    continue;
                }
                switch (parts[0])
                {
                    case "tap":
                        if (parts.Length > 1)
                        {
                            WaitFor(() => GRoot.inst.CanTap(parts[1]), TapWait);
                        }
                        Console.WriteLine(parts.Length > 1 ? GRoot.inst.Tap(parts[1]) : "tap PATH");
                        Player.Run(0.5f);
                        break;
                    case "type":
                        if (parts.Length > 1)
                        {
                            WaitFor(() => GRoot.inst.Find(parts[1]) != null, TapWait);
                        }
                        Console.WriteLine(parts.Length > 2 ? GRoot.inst.Type(parts[1], parts[2]) : "type PATH TEXT");
                        Player.Run(0.5f);
                        break;
                    case "wait":
                        float seconds;
                        Player.Run(parts.Length > 1 && float.TryParse(parts[1], out seconds) ? seconds : 1f);
                        break;
                    case "waitfor":
                        float limit;
                        if (parts.Length < 2 || !WaitFor(() => GRoot.inst.Find(parts[1]) != null, parts.Length > 2 && float.TryParse(parts[2], out limit) ? limit : 30f))
                        {
                            Console.WriteLine("not found: " + (parts.Length > 1 ? parts[1] : "PATH"));
                        }
                        break;
                    case "print":
                        Console.Write(GRoot.inst.Print());
                        break;
                    case "quit":
                        Player.Quit();
                        return 0;
                    default:
                        Console.WriteLine("commands: tap PATH, type PATH TEXT, wait SECONDS, waitfor PATH [SECONDS], print, quit");
                        break;
                }
            }
            Player.Quit();
            return 0;
        }

        /// <summary>Simulated seconds that a tap waits, as a player would, for its target to show and be free to touch.</summary>
        const float TapWait = 10f;

        static bool WaitFor(Func<bool> ready, float seconds)
        {
            for (float waited = 0; !ready(); waited += 0.25f)
            {
                if (waited >= seconds)
                {
                    return false;
                }
                Player.Run(0.25f);
            }
            return true;
        }
    }
}
