using System;
using System.IO;

namespace Excel_Norrelin.Tests
{
    /// <summary>A new empty folder for each test, so no two tests share file names.</summary>
    static class TestFolder
    {
        public static string Make()
        {
            string folder = Path.Combine(Path.GetTempPath(), "norrelin-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
