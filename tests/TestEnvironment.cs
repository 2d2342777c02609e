using System;
using System.IO;

namespace zennorex.Tests
{
    /// <summary>
    /// Points the settings, accounts and database of the app at one fresh folder per test run.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string DataDir = Create();

        static string Create()
        {
            var dir = Path.Combine(Path.GetTempPath(), "zennorex-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("ZENNOREX_DATA_DIR", dir);
            return dir;
        }
    }
}
