using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Player;

/// <summary>Starts the game as the Player does and types its commands.</summary>
static class Farm
{
    /// <summary>
    /// The tests run with the local clock near 10 o'clock (TZ): not an hour the merchant comes
    /// (7, 12, 21; a test that wants him brings him in), and after 5, when a new day's carnival is made.
    /// </summary>
    [ModuleInitializer]
    internal static void AtTen()
    {
        int hours = (10 - DateTime.UtcNow.Hour + 36) % 24 - 12;
        Environment.SetEnvironmentVariable("TZ", "Etc/GMT" + (hours > 0 ? "-" : "+") + Math.Abs(hours));
        TimeZoneInfo.ClearCachedData();
    }

    /// <summary>A new start on the given save folder (a new empty one when none is given), its random numbers seeded so a run repeats.</summary>
    public static string Start(string dir = null)
    {
        dir = dir ?? TestData.NewDir();
        Open(dir);
        return dir;
    }

    /// <summary>A new start on the save folder with the tests' fixed random seed.</summary>
    public static Session Open(string dir)
    {
        Session session = new Session(dir);
        UnityEngine.Random.InitState(0);
        return session;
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
