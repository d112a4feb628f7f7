/*
 * Holds an AnyWave pattern as a pin table plus one slice table per pin, read from and written to
 * JSON with Newtonsoft.Json. Row i of PatternTable is paired with slices[i] by index, and AddPin
 * adds to both at once. The waveform methods read slice fields through Number and Levels, so a
 * value that does not parse counts as 0. GetWaveScriptList turns a pin's slices into chart points,
 * AutoCompleteTime pads them to a period, and ValidCheck checks the fields these rely on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Newtonsoft.Json;

namespace CommonLib.PatternFile
{
    /// <summary>
    /// An AnyWave pattern (.JsonPattern): one row a pin, each pin with its wave slices.
    /// </summary>
    public class PatternAnyWaveFile
    {
        public enum eWaveSliceType { Level, High, StepINC, StepDEC }

        /// <summary>
        /// Columns of every slice table, all of type string, and the keys written for each slice on
        /// save.
        /// </summary>
        private static readonly string[] SliceColumns = { "Address", "Wave Type", "voltageType", "K_Step", "Voltage", "H Cnt", "Repeat Time", "Time", "Comment" };

        /// <summary>
        /// Maps each enum name to its value, so Wave Type text must match a name exactly, case
        /// included.
        /// </summary>
        public Dictionary<string, eWaveSliceType> dicWaveSliceType { get; } =
            Enum.GetValues(typeof(eWaveSliceType)).Cast<eWaveSliceType>().ToDictionary(t => t.ToString());

        public Dictionary<string, float> DicVoltage { get; private set; } = new Dictionary<string, float>();
        public DataTable PatternTable { get; } = new DataTable("Pin");
        public string strFileName { get; set; }

        private readonly string folder;
        private readonly List<DataTable> slices = new List<DataTable>();

        private class PinJson
        {
            public string PG_Pin;
            public string Name;
            public bool Inv;
            public List<Dictionary<string, string>> Slices = new List<Dictionary<string, string>>();
        }

        private class FileJson
        {
            public List<PinJson> Pins = new List<PinJson>();
            public Dictionary<string, float> DicVoltage = new Dictionary<string, float>();
        }

        public PatternAnyWaveFile(string fileName)
        {
            folder = Path.GetDirectoryName(fileName.Replace('\\', '/'));
            strFileName = Path.GetFileNameWithoutExtension(fileName.Replace('\\', '/'));
            PatternTable.Columns.Add("PG_Pin");
            PatternTable.Columns.Add("Name");
            PatternTable.Columns.Add("Inv", typeof(bool));
            // A missing file gives an empty pattern with only the three pin columns.
            if (!File.Exists(fileName)) return;
            var json = JsonConvert.DeserializeObject<FileJson>(File.ReadAllText(fileName));
            // Falls back to the empty dictionary when the JSON holds null for DicVoltage.
            DicVoltage = json.DicVoltage ?? DicVoltage;
            foreach (PinJson pin in json.Pins)
            {
                DataTable dt = AddPin(pin.PG_Pin, pin.Name, pin.Inv);
                foreach (var slice in pin.Slices)
                {
                    DataRow dr = dt.NewRow();
                    // Slice keys that are not columns are ignored; columns with no key stay
                    // DBNull, which save writes as an empty string.
                    foreach (var kv in slice.Where(kv => dt.Columns.Contains(kv.Key))) dr[kv.Key] = kv.Value;
                    dt.Rows.Add(dr);
                }
            }
        }

        private DataTable AddPin(string pgPin, string name, bool inv)
        {
            PatternTable.Rows.Add(pgPin, name, inv);
            var dt = new DataTable("Slice");
            foreach (string col in SliceColumns) dt.Columns.Add(col);
            slices.Add(dt);
            return dt;
        }

        public void save()
        {
            var json = new FileJson { DicVoltage = DicVoltage };
            for (int i = 0; i < PatternTable.Rows.Count; i++)
            {
                DataRow pin = PatternTable.Rows[i];
                // A DBNull or non-bool Inv is saved as false, and every slice is written with all
                // its columns as text.
                json.Pins.Add(new PinJson
                {
                    PG_Pin = pin["PG_Pin"].ToString(),
                    Name = pin["Name"].ToString(),
                    Inv = pin["Inv"] as bool? ?? false,
                    Slices = slices[i].AsEnumerable().Select(r => SliceColumns.ToDictionary(c => c, c => r[c].ToString())).ToList(),
                });
            }
            // The output is always strFileName plus .JsonPattern in the constructor's folder,
            // whatever extension the opened file had.
            File.WriteAllText(Path.Combine(folder, strFileName + ".JsonPattern"), JsonConvert.SerializeObject(json, Formatting.Indented));
        }

        /// <summary>
        /// PG pin name → OLED pin name, from the first table of a pin definition (Pattern.EXAMPLE.xml).
        /// </summary>
        internal static Dictionary<string, string> ReadPindef(string xmlFile)
        {
            var ds = new DataSet();
            ds.ReadXml(xmlFile);
            var def = new Dictionary<string, string>();
            // Only the first table is read; a repeated PG_PinName keeps the last OLED name, and
            // with no OLED_PinName column every name is empty.
            foreach (DataRow dr in ds.Tables[0].Rows)
                def[dr["PG_PinName"].ToString()] = ds.Tables[0].Columns.Contains("OLED_PinName") ? dr["OLED_PinName"].ToString() : string.Empty;
            return def;
        }

        /// <summary>
        /// Each pin takes the OLED name of its PG pin; a defined PG pin that the file lacks is added
        /// with no slices.
        /// </summary>
        public void LoadPindef(string xmlFile)
        {
            foreach (var kv in ReadPindef(xmlFile))
            {
                // The first pin row with this PG_Pin gets the name; an unknown PG pin becomes a
                // new pin with Inv false and an empty slice table.
                DataRow pin = PatternTable.AsEnumerable().FirstOrDefault(r => r["PG_Pin"].ToString() == kv.Key);
                if (pin != null) pin["Name"] = kv.Value;
                else AddPin(kv.Key, kv.Value, false);
            }
        }

        public DataTable GetPinWaveDataTable(int row)
        {
            return slices[row];
        }

        public void UpdatePinWaveSlice(int row, DataTable dt)
        {
            slices[row] = dt;
        }

        public void UpdatePinInfo(int row, DataTable dt)
        {
            // Reads dt at the same row index, so dt must list pins in PatternTable's order; slice
            // tables are left untouched.
            foreach (string col in new[] { "PG_Pin", "Name", "Inv" })
                PatternTable.Rows[row][col] = dt.Rows[row][col];
        }

        public List<string> GetAllOLEDPinName()
        {
            return PatternTable.AsEnumerable().Select(r => r["Name"].ToString()).Where(n => n != string.Empty).Distinct().ToList();
        }

        private static float Number(object value)
        {
            // Text that is not a number in the current culture, including the empty text of
            // DBNull, gives 0.
            float.TryParse(value.ToString(), out float f);
            return f;
        }

        /// <summary>
        /// The levels of a slice, one a repetition, each lasting Time µs: a step moves by K_Step
        /// each repetition, up for INC and down for DEC; the other types hold Voltage.
        /// </summary>
        private IEnumerable<float> Levels(DataRow slice)
        {
            // Repeat Time is truncated to a whole number with at least one level, so "2.7" gives 2
            // and an empty value or 0 gives 1.
            int count = Math.Max(1, (int)Number(slice["Repeat Time"]));
            float v = Number(slice["Voltage"]);
            float k = 0;
            // An unknown Wave Type, like Level and High, leaves k at 0, so every level equals
            // Voltage. With Voltage 1, K_Step 0.5 and Repeat Time 3, StepINC gives 1, 1.5, 2 and
            // StepDEC gives 1, 0.5, 0.
            if (dicWaveSliceType.TryGetValue(slice["Wave Type"].ToString(), out eWaveSliceType type))
                k = type == eWaveSliceType.StepINC ? Number(slice["K_Step"]) : type == eWaveSliceType.StepDEC ? -Number(slice["K_Step"]) : 0;
            return Enumerable.Range(0, count).Select(i => v + k * i);
        }

        private IEnumerable<DataRow> InAddressOrder(int row)
        {
            // Address sorts numerically, so "10" follows "9"; a non-numeric Address counts as 0,
            // and ties keep table order.
            return slices[row].AsEnumerable().OrderBy(r => Number(r["Address"]));
        }

        public float GetLastPointVoltage(int row, int slice)
        {
            // slice is a row position in the table, not an Address.
            return Levels(slices[row].Rows[slice]).Last();
        }

        /// <summary>
        /// The pin's waveform as a staircase: x = µs from 0, y = volts, the last voltage held to the period.
        /// </summary>
        public List<DataPoint> GetWaveScriptList(int row, float period)
        {
            var points = new List<DataPoint>();
            double t = 0;
            foreach (DataRow slice in InAddressOrder(row))
            {
                float time = Number(slice["Time"]);
                foreach (float v in Levels(slice))
                {
                    // Two points per level, at its start and end, draw flat steps joined by
                    // vertical edges. For example, Level 2 V for 10 µs, then StepINC from 0 V by 1
                    // V with Repeat Time 2 and 5 µs, gives (0,2) (10,2) (10,0) (15,0) (15,1)
                    // (20,1); with period 30, (30,1) follows.
                    points.Add(new DataPoint(t, v));
                    t += time;
                    points.Add(new DataPoint(t, v));
                }
            }
            // Nothing is added once the slices reach the period, and points beyond it are kept.
            if (points.Count > 0 && t < period)
                points.Add(new DataPoint(period, points.Last().YValues[0]));
            return points;
        }

        /// <summary>
        /// Fills the rest of the period with a level at the pin's last voltage.
        /// </summary>
        public void AutoCompleteTime(int row, float period)
        {
            DataTable dt = slices[row];
            if (dt.Rows.Count == 0) return;
            // Total time counts each repetition, regardless of address order; with period 100 and
            // slices summing to 70, a 30 µs level is added.
            float total = dt.AsEnumerable().Sum(r => Number(r["Time"]) * Levels(r).Count());
            if (total >= period) return;
            DataRow last = InAddressOrder(row).Last();
            DataRow pad = dt.NewRow();
            // Address is the row count plus one; K_Step, H Cnt, Repeat Time and Comment stay
            // DBNull, so the pad counts as one repetition.
            pad["Address"] = dt.Rows.Count + 1;
            pad["Wave Type"] = eWaveSliceType.Level.ToString();
            pad["voltageType"] = string.Empty;
            pad["Voltage"] = Levels(last).Last();
            pad["Time"] = period - total;
            dt.Rows.Add(pad);
        }

        /// <summary>
        /// Every other pin whose Name stands in a group with this pin's Name gets a copy of its slices.
        /// </summary>
        public void CopyRowToMate(int row, Dictionary<string, BindingList<string>> groups)
        {
            string name = PatternTable.Rows[row]["Name"].ToString();
            // A pin sharing several groups with this one is reached through each of them; Copy
            // gives every mate its own table, so later edits stay separate.
            foreach (var group in groups.Values.Where(g => g.Contains(name)))
                for (int i = 0; i < PatternTable.Rows.Count; i++)
                    if (i != row && group.Contains(PatternTable.Rows[i]["Name"].ToString()))
                        slices[i] = slices[row].Copy();
        }

        /// <summary>
        /// Every slice needs a known Wave Type and numbers in Voltage and Time; the first failure is shown.
        /// </summary>
        public bool ValidCheck()
        {
            // Pins are checked in table order and slices in row order; Address, K_Step and Repeat
            // Time are not checked.
            for (int i = 0; i < PatternTable.Rows.Count; i++)
                foreach (DataRow slice in slices[i].Rows)
                {
                    if (dicWaveSliceType.ContainsKey(slice["Wave Type"].ToString())
                        && float.TryParse(slice["Voltage"].ToString(), out _) && float.TryParse(slice["Time"].ToString(), out _))
                        continue;
                    MessageBox.Show(string.Format("{0} Address {1}: Wave Type, Voltage 或 Time 不正确", PatternTable.Rows[i]["Name"], slice["Address"]));
                    return false;
                }
            return true;
        }
    }
}
