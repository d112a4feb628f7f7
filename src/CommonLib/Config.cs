/*
 * Reads and writes single settings in a Config.ini beside the executable, one name=value a line. A
 * lock keeps calls from different threads of the process from interleaving.
 */
using System;
using System.IO;
using System.Linq;

namespace CommonLib.Crypt
{
    /// <summary>
    /// Settings as plain key=value lines in Config.ini in the program's folder.
    /// </summary>
    public static class Config
    {
        private static readonly string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.ini");
        private static readonly object sync = new object();

        public static string ReadConfig(string name)
        {
            lock (sync)
            {
                if (!File.Exists(FileName)) return string.Empty;
                // Matches the prefix name plus "=", so line "Port=COM3" for name "Port" gives
                // "COM3"; a missing file or key gives an empty string.
                string line = File.ReadAllLines(FileName).FirstOrDefault(l => l.StartsWith(name + "="));
                return line == null ? string.Empty : line.Substring(name.Length + 1);
            }
        }

        public static void WriteConfig(string name, string value)
        {
            lock (sync)
            {
                // Every line for the key is dropped and one new line appended, so the setting
                // moves to the end of the file.
                var lines = File.Exists(FileName) ? File.ReadAllLines(FileName).Where(l => !l.StartsWith(name + "=")).ToList() : new System.Collections.Generic.List<string>();
                lines.Add(name + "=" + value);
                File.WriteAllLines(FileName, lines);
            }
        }
    }
}
