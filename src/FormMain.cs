/*
 * The folder chosen in comboDir sets PatternDir, LoadRecipe builds one recipe row per pattern name
 * of drv, and every row change is written back to Recipe.xml. The toolbar opens the editing
 * dialogs, switches power and steps patterns. A one-second timer hands the current pattern's
 * recipe row, plus the PG's power and signal readings, to cc. Resetting lastPattern to
 * uint.MaxValue makes the next tick call UpdatePattern again.
 */
using System;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using CommonLib.LOG;
using CommonLib.PatternFile;
using CommonLib.Windows;
using PGWrapper;

namespace PGEDITOR3
{
    /// <summary>
    /// The main window: the pattern folder under .\mtp\, its recipe, and the PG's run loop.
    /// </summary>
    public partial class FormMain : Form
    {
        public static ConfigParam configParam = ConfigParam.InitConfig();
        /// <summary>
        /// It is opened in Load only when EnCtrlPort is set, and power changes then drive its RTS
        /// line.
        /// </summary>
        public static SerialPort port = new SerialPort(configParam.ComPort, 9600);
        public PG_Wrapper drv = new PG_Wrapper();
        public bool IsAdmin { get; set; }

        ConstantCurrent cc = new ConstantCurrent();
        DataTable dtSelectRecipe = new DataTable("Recipe");
        string strDirectory = string.Empty;
        bool powerOn = false;
        /// <summary>
        /// uint.MaxValue is never below PatternNames.Length, so the next tick treats the current
        /// pattern as new.
        /// </summary>
        uint lastPattern = uint.MaxValue;
        /// <summary>
        /// This is true while LoadRecipe fills the table, so the RowChanged handler does not save
        /// half-built contents.
        /// </summary>
        bool loadingRecipe = false;

        public FormMain()
        {
            InitializeComponent();
            dtSelectRecipe.Columns.Add("Name", typeof(string));
            dtSelectRecipe.Columns.Add("Time", typeof(string));
            dtSelectRecipe.Columns.Add("恒流模式", typeof(bool));
            dtSelectRecipe.Columns.Add("恒流电流", typeof(float));
            dtSelectRecipe.Columns.Add("UCPCurrent", typeof(float));
            // Every added or edited row rewrites the whole recipe file.
            dtSelectRecipe.RowChanged += (s, e) => SaveRecipe();
            cc.drv = drv;
            cc.dtSelectRecipe = dtSelectRecipe;
        }

        public static void AutoColumnSize(DataGridView grid)
        {
            grid.AutoColumnSize(true);
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            if (configParam.EnCtrlPort)
            {
                try
                {
                    port.Open();
                }
                catch (Exception ex)
                {
                    LogStorage.Logs.Add(LogLevel.ERROR, "控制端口打开失败: " + ex.Message);
                }
            }
            dataGridRecipe.DataSource = dtSelectRecipe;
            if (Directory.Exists(@".\mtp"))
                comboDir.Items.AddRange(Directory.GetDirectories(@".\mtp").Select(d => Path.GetFileName(d.Replace('\\', '/'))).OrderBy(d => d).ToArray());
            // Selecting the first folder raises SelectedIndexChanged, which loads that folder's
            // recipe.
            if (comboDir.Items.Count > 0) comboDir.SelectedIndex = 0;
            ShowState();
        }

        private string PatternDir => @".\mtp\" + strDirectory;

        private void comboDir_SelectedIndexChanged(object sender, EventArgs e)
        {
            strDirectory = comboDir.Text;
            LoadRecipe();
            cc.CombPinFileName = Path.Combine(PatternDir, "OMF8910_PIN_GROUP.json");
        }

        /// <summary>
        /// One recipe row a pattern of the folder, with the values kept in its Recipe.xml.
        /// </summary>
        private void LoadRecipe()
        {
            drv.PatternDirectory = PatternDir;
            lastPattern = uint.MaxValue;
            // Clone copies only the columns, giving ReadXml the typed schema without touching the
            // shown rows.
            DataTable saved = dtSelectRecipe.Clone();
            string file = Path.Combine(PatternDir, "Recipe.xml");
            if (File.Exists(file)) saved.ReadXml(file);
            loadingRecipe = true;
            dtSelectRecipe.Rows.Clear();
            foreach (string name in drv.PatternNames)
            {
                // Rows are matched by pattern name. A saved row is reused whole, and a new pattern
                // gets time 00:00:00, constant current off and zero currents. Saved rows for names
                // no longer listed are dropped.
                DataRow old = saved.AsEnumerable().FirstOrDefault(r => r.Field<string>("Name") == name);
                dtSelectRecipe.Rows.Add(old?.ItemArray ?? new object[] { name, "00:00:00", false, 0f, 0f });
            }
            loadingRecipe = false;
        }

        private void SaveRecipe()
        {
            if (loadingRecipe || strDirectory == "") return;
            dtSelectRecipe.WriteXml(Path.Combine(PatternDir, "Recipe.xml"), XmlWriteMode.WriteSchema);
        }

        private void BtnPinMap_Click(object sender, EventArgs e)
        {
            using (var f = new FormPinMap { Tag = this, strDirectory = strDirectory, IsAdmin = IsAdmin })
                f.ShowDialog(this);
            LoadRecipe();
        }

        private void BtnEdit_Click(object sender, EventArgs e)
        {
            if (dataGridRecipe.CurrentRow == null) return;
            string name = dataGridRecipe.CurrentRow.Cells["Name"].Value.ToString();
            string fileName = PatternDir + "\\" + name + ".JsonPattern";
            var pattFile = new PatternAnyWaveFile(fileName);
            // A pattern without its own file starts from the pin definitions in
            // Pattern.EXAMPLE.xml.
            if (!File.Exists(fileName)) pattFile.LoadPindef(PatternDir + "\\Pattern.EXAMPLE.xml");
            using (var f = new FormAnyWave { Tag = this, drv = drv, pattFile = pattFile, PatternName = name, strDirectory = strDirectory, IsAdmin = IsAdmin })
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    // The pattern is saved and the recipe reloaded only when the editor returns
                    // OK.
                    f.saveFile();
                    LoadRecipe();
                }
            }
        }

        private void BtnSignal_Click(object sender, EventArgs e)
        {
            new FormSignal { drv = drv, strDirectory = strDirectory }.Show(this);
        }

        private void BtnSetup_Click(object sender, EventArgs e)
        {
            using (var f = new FormSetup())
                f.ShowDialog(this);
        }

        private void BtnPower_Click(object sender, EventArgs e)
        {
            powerOn = !powerOn;
            // Passes a mask with all bits set when turning on, and zero when turning off.
            drv.Power_SW(powerOn ? ulong.MaxValue : 0);
            cc.Power_sw(powerOn);
            if (configParam.EnCtrlPort && port.IsOpen)
                port.RtsEnable = (powerOn == configParam.ONHighLevel);
            // the pattern's constant-current mode is read again after power on
            lastPattern = uint.MaxValue;
            ShowState();
        }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            drv.Pattern_next();
            ShowState();
        }

        private void chkConstCurrent_CheckedChanged(object sender, EventArgs e)
        {
            cc.EN = chkConstCurrent.Checked;
            // Forces the next tick to apply the current pattern again under the new setting.
            lastPattern = uint.MaxValue;
        }

        private void timerLoop_Tick(object sender, EventArgs e)
        {
            try
            {
                // A pattern index outside PatternNames is skipped and retried on each tick.
                if (drv.Pattern != lastPattern && drv.Pattern < drv.PatternNames.Length)
                {
                    lastPattern = drv.Pattern;
                    cc.UpdatePattern(dtSelectRecipe, drv.PatternNames[drv.Pattern]);
                }
                // These run every tick, unlike UpdatePattern, which runs only when the pattern
                // changes.
                cc.ConstCurrent(drv.PowerInfo, drv.SignalInfo);
                cc.AutoChangePattern();
            }
            catch (Exception ex)
            {
                // Errors are logged and the timer keeps running, and the status line still
                // updates.
                LogStorage.Logs.Add(LogLevel.ERROR, ex.Message + ex.StackTrace);
            }
            ShowState();
        }

        private void ShowState()
        {
            // An out-of-range index shows an empty pattern name.
            string pattern = drv.Pattern < drv.PatternNames.Length ? drv.PatternNames[drv.Pattern] : "";
            labelState.Text = string.Format("目录: {0}   Pattern: {1}   电源: {2}", strDirectory, pattern, powerOn ? "ON" : "OFF");
        }
    }
}
