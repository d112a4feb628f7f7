using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace CommonLib.PatternFile
{
    /// <summary>
    /// The old text pattern: one line a pin, "PG pin,OLED name[,more fields]".
    /// </summary>
    public class PatternFile
    {
        private readonly string fileName;
        private readonly List<string> lines;

        public PatternFile(string fileName)
        {
            this.fileName = fileName;
            lines = File.ReadAllLines(fileName).ToList();
        }

        /// <summary>
        /// Sets each line's OLED name to the one the definition gives its PG pin; other fields stay.
        /// </summary>
        public void LoadPindef(string xmlFile)
        {
            Dictionary<string, string> def = PatternAnyWaveFile.ReadPindef(xmlFile);
            for (int i = 0; i < lines.Count; i++)
            {
                List<string> fields = lines[i].Split(',').ToList();
                if (!def.TryGetValue(fields[0], out string oledName)) continue;
                if (fields.Count < 2) fields.Add(oledName);
                else fields[1] = oledName;
                lines[i] = string.Join(",", fields);
            }
        }

        public void save()
        {
            File.WriteAllLines(fileName, lines);
        }
    }
}
