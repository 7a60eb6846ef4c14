using System;
using System.IO;
using System.Linq;
using Player;

/// <summary>Starts the game as the Player does and types its commands.</summary>
static class Farm
{
    /// <summary>A new start on the given save folder (a new empty one when none is given), its random numbers seeded so a run repeats.</summary>
    public static string Start(string dir = null)
    {
        dir = dir ?? TestData.NewDir();
        new Session(dir);
        UnityEngine.Random.InitState(0);
        return dir;
    }

    /// <summary>Runs the commands one by one and returns what the Player printed for them.</summary>
    public static string Run(params string[] commands)
    {
        return string.Join("\n", commands.Select(Commands.Run));
    }

    /// <summary>What the game wrote to standard output while the commands ran.</summary>
    public static string Log(params string[] commands)
    {
        TextWriter before = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Run(commands);
        }
        finally
        {
            Console.SetOut(before);
        }
        return log.ToString();
    }

    public static string Save(string dir, string dicName)
    {
        return File.ReadAllText(Path.Combine(dir, dicName + ".json"));
    }
}
