// The start: runs the game's server stand-in, loads WeiXinDengLu and runs frames, reading
// commands on stdin in place of touch and screen:
//   click Type.Method [arg]   call a wired button's method on the live component
//   tap x y                   press and release the pointer at world point x,y
//   wait seconds              run frames for that much game time
//   show                      print the scene, the active panels and every active text
//   prefs                     print PlayerPrefs
//   quit
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main()
    {
        using var server = new GameServer.Server();
        Environment.SetEnvironmentVariable("WEB_BASE_URL", server.BaseUrl);
        bool verbose = Environment.GetEnvironmentVariable("VERBOSE") == "1";
        UnityEngine.Debug.Sink = line =>
        {
            if (line.StartsWith("[") || line.StartsWith("EXCEPTION") || line.StartsWith("ERROR")) Console.WriteLine(line);
            else if (verbose) Console.Error.WriteLine(line);
        };
        Console.WriteLine("server " + server.BaseUrl);
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "" || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            if (line == "quit") break;
            try { Console.Write(Host.Command(line)); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message + (verbose ? "\n" + e : "")); }
        }
        return 0;
    }
}
