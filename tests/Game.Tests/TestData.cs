/*
 * Makes a new empty save folder with a random name under the temp path for each test.
 */
using System.IO;

static class TestData
{
    /// <summary>A new empty save folder.</summary>
    public static string NewDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "farm-tests", Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        return dir;
    }
}
