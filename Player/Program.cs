// The start of the game: `dotnet run --project Player`. Builds scene 0, then reads one command a
// line from standard input and prints what it did (see Commands.cs). Saves go to FARM_DATA_DIR.
using System;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Session session = new Session(Environment.GetEnvironmentVariable("FARM_DATA_DIR"));
            Console.WriteLine("started: scene " + session.SceneName + " (type wait/click/tap/drag/show/pause/quit)");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length > 0) Console.WriteLine(session.Run(line));
                if (line.Trim() == "quit") break;
            }
            return 0;
        }
    }
}
