// The start program: builds what the game's first scene holds (Scene.Build), then runs the player
// loop with the console on standard input (commands: see the README).
// Usage: dotnet run --project Start [BUILD_TARGET]   (a GameManager.BuildTargetTypes name;
// default UnityEditor, the inspector's default). The library's API address is PLAYERIO_API, by
// default the stand-in server's http://127.0.0.1:8180/api.
using System;
using UnityEngine;

class Program
{
    static int Main(string[] args)
    {
        if (args.Length > 0 && !Enum.TryParse(args[0], true, out Scene.buildTarget))
        {
            Console.Error.WriteLine("unknown build target " + args[0] + "; one of: " + string.Join(", ", Enum.GetNames(typeof(GameManager.BuildTargetTypes))));
            return 2;
        }
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PLAYERIO_API")))
            Environment.SetEnvironmentVariable("PLAYERIO_API", "http://127.0.0.1:8180/api");
        Engine.Reset();
        Scene.Build();
        Engine.Run(Console.In);
        return 0;
    }
}
