using System;
using UnityEngine;

// The host's part: `dotnet run --project example -- SCENE` builds that scene, then runs input lines from standard input.
public static class Program
{
    public static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "board";
        if (!Host.Build(scene)) { Console.Error.WriteLine("unknown scene: " + scene); return 2; }
        string line;
        while ((line = Console.ReadLine()) != null) Host.Run(line);
        return 0;
    }
}
