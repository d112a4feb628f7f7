// Stand-in for the PG (pattern generator) device driver PGWrapper: a device is not rebuilt here.
// It keeps the voltages that are set and reads them back, simulates the power pins, and reads and
// writes the folder's OLEDDef.xml as the real driver does, so the editor's code runs without a PG.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace PGWrapper
{
    public class VolCur
    {
        public float Voltage;
        public float Current;
    }

    public class PowerInfo
    {
        public uint Packet_pwr_count;
        public VolCur[] vol_cur;

        public PowerInfo(int count)
        {
            Packet_pwr_count = (uint)count;
            vol_cur = Enumerable.Range(0, count).Select(i => new VolCur()).ToArray();
        }
    }

    public class PG_Wrapper
    {
        private static readonly string[] SignalNames = Enumerable.Range(1, 40).Select(i => "SA" + i)
            .Concat("ABCDEFG".SelectMany(c => Enumerable.Range(1, 10).Select(i => "D" + c + "_" + i)))
            .Concat(new[] { "NUL_1", "NUL_2" }).ToArray();
        private static readonly string[] ColorTags = { "Red1", "Green1", "Blue1", "Red2", "Green2", "Blue2" };

        public event EventHandler EventSignalUpdate;
        public PowerInfo SignalInfo { get; } = new PowerInfo(SignalNames.Length);
        public PowerInfo PowerInfo { get; } = new PowerInfo(40);
        public Dictionary<string, int> SignalMap { get; } = new Dictionary<string, int>();
        public int[,] PowerMap { get; } = new int[20, 2];
        public uint[] PowerStage { get; } = new uint[2];
        public string[] PatternNames { get; private set; } = new string[0];
        public uint Pattern { get; set; }

        private readonly float?[] setVoltages;
        private readonly Timer timer;
        private string patternDirectory;
        private string oledDir;
        private XDocument oledDef;

        public PG_Wrapper()
        {
            for (int i = 0; i < SignalNames.Length; i++) SignalMap.Add(SignalNames[i], i);
            for (int i = 0; i < 40; i++) PowerMap[i / 2, i % 2] = i;
            setVoltages = new float?[SignalNames.Length];
            timer = new Timer(s => { Refresh(); EventSignalUpdate?.Invoke(this, EventArgs.Empty); }, null, 500, 500);
        }

        public string PatternDirectory
        {
            get { return patternDirectory; }
            set
            {
                patternDirectory = value;
                PatternNames = new[] { "*.pattern", "*.JsonPattern" }
                    .SelectMany(p => Directory.Exists(value) ? Directory.GetFiles(value, p) : new string[0])
                    .Select(f => Path.GetFileNameWithoutExtension(f.Replace('\\', '/')))
                    .Distinct().OrderBy(n => n, StringComparer.Ordinal).ToArray();
                Pattern = 0;
            }
        }

        public void Pattern_next()
        {
            Pattern = Pattern + 1 < PatternNames.Length ? Pattern + 1 : 0;
        }

        public void Power_SW(ulong mask)
        {
            PowerStage[0] = (uint)mask;
            PowerStage[1] = (uint)(mask >> 32);
            Refresh();
        }

        public void SetDCVoltage(int[] pins, float[] volts)
        {
            lock (setVoltages)
                for (int i = 0; i < pins.Length && i < volts.Length; i++)
                    if (pins[i] >= 0 && pins[i] < setVoltages.Length) setVoltages[pins[i]] = volts[i];
            Refresh();
        }

        public void Set_RGB_V(float r, float g, float b)
        {
            uint[] pins = ColorPins();
            SetDCVoltage(pins.Select(p => (int)p).ToArray(), new[] { r, g, b, r, g, b });
        }

        private void Refresh()
        {
            float mean;
            lock (setVoltages)
            {
                var set = setVoltages.Where(v => v.HasValue).Select(v => v.Value).ToList();
                mean = set.Count == 0 ? 7 : set.Average();
                for (int i = 0; i < setVoltages.Length; i++) SignalInfo.vol_cur[i].Voltage = setVoltages[i] ?? 0;
            }
            // Readings are computed from the settings here rather than measured. A switched-on
            // even channel reads 4.6 V and an odd one −3.0 V. Only odd channels draw current: −20
            // × (7 − mean), where mean is the average of every set signal voltage, or 7 when none
            // is set. At 5 V everywhere this gives −40, and a switched-off channel gives 0.
            for (int j = 0; j < PowerInfo.vol_cur.Length; j++)
            {
                bool on = (PowerStage[j / 32] >> (j % 32) & 1) != 0;
                bool vdd = j % 2 == 0;
                PowerInfo.vol_cur[j].Voltage = on ? (vdd ? 4.6f : -3.0f) : 0;
                PowerInfo.vol_cur[j].Current = on && !vdd ? -20f * (7 - mean) : 0;
            }
        }

        // OLEDDef.xml of the pattern folder
        private XDocument Def
        {
            get
            {
                if (oledDef == null) LoadOLEDDefXMLInfo(oledDir ?? patternDirectory ?? ".");
                return oledDef;
            }
        }

        public void LoadOLEDDefXMLInfo(string dir)
        {
            oledDir = dir;
            string file = Path.Combine(dir, "OLEDDef.xml");
            oledDef = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("ROOT"));
        }

        private XElement Element(params string[] path)
        {
            XElement e = Def.Root;
            foreach (string name in path)
            {
                if (e.Element(name) == null) e.Add(new XElement(name));
                e = e.Element(name);
            }
            return e;
        }

        private string Read(params string[] path)
        {
            XElement e = Def.Root;
            foreach (string name in path) e = e?.Element(name);
            return e?.Value;
        }

        public void SaveXmlOledFile()
        {
            Def.Save(Path.Combine(oledDir ?? patternDirectory ?? ".", "OLEDDef.xml"));
        }

        private uint[] ColorPins()
        {
            return ColorTags.Select(t => { uint.TryParse(Read("PIN", t), out uint v); return v; }).ToArray();
        }

        public uint[] LoadBalancePINInfo(string dir, ref string file)
        {
            LoadOLEDDefXMLInfo(dir);
            file = Read("WhitePattern") ?? string.Empty;
            return ColorPins();
        }

        public void SetRGBPin(uint[] pins)
        {
            for (int i = 0; i < ColorTags.Length; i++) Element("PIN", ColorTags[i]).Value = pins[i].ToString();
            SaveXmlOledFile();
        }

        public uint[] VGHVGLREF
        {
            get { return new[] { "VGH", "VGL", "REF" }.Select(t => { uint.TryParse(Read(t), out uint v); return v; }).ToArray(); }
            set
            {
                Element("VGH").Value = value[0].ToString();
                Element("VGL").Value = value[1].ToString();
                Element("REF").Value = value[2].ToString();
                SaveXmlOledFile();
            }
        }

        public void SetBalanceFile(string name)
        {
            Element("WhitePattern").Value = name;
            SaveXmlOledFile();
        }

        public void SavePGName(string name)
        {
            Element("PGName").Value = name ?? string.Empty;
            SaveXmlOledFile();
        }

        public float LoadPeriodInfo(string dir, string pattern)
        {
            LoadOLEDDefXMLInfo(dir);
            string text = Def.Root.Elements("PatternPeriod").FirstOrDefault(e => (string)e.Attribute("Name") == pattern)?.Value ?? Read("PERIOD");
            float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float period);
            return period;
        }

        public void SetPeriod(float period, string pattern)
        {
            XElement e = Def.Root.Elements("PatternPeriod").FirstOrDefault(x => (string)x.Attribute("Name") == pattern);
            if (e == null) Def.Root.Add(e = new XElement("PatternPeriod", new XAttribute("Name", pattern)));
            e.Value = period.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
