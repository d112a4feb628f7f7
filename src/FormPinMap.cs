/*
 * Edits the pin map for one pattern directory under .\mtp, relative to the current directory. It
 * holds a signal table that pairs PG pin names with OLED pin names and groups, and a power pin
 * table; both are bound to grids and stay in memory until saved. On load the form takes drv from
 * the FormMain in its Tag and fills the signal table from the first definition file it finds. It
 * then reads the colour pins, VGH/VGL/REF and the balance file through drv, writing a default
 * OLEDDef.xml first if none exists. Save and Apply write both tables into one XML file, push the
 * edited OLED values to drv, then rewrite every pattern file in the directory against that XML.
 * Other controls send RGB and DC voltages straight to drv, and a timer alternates between two RGB
 * voltage sets.
 */
using CommonLib;
using CommonLib.IO;
using CommonLib.LOG;
using CommonLib.PatternFile;
using CommonLib.Windows;
using PGEDITOR3.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PGWrapper;

namespace PGEDITOR3
{
    public class FormPinMap : Form
    {

        /// <summary>
        /// Copied from the owning FormMain in Load. The OLED definition, the colour and DC pins,
        /// the PG name and the live voltage writes all go through this object.
        /// </summary>
        public PG_Wrapper drv;


        /// <summary>
        /// Read only in Load, where true enables Save and Apply. Both buttons start disabled, so
        /// this must be set before the form is shown.
        /// </summary>
        public bool IsAdmin { get; internal set; }
        public FormPinMap()
        {
            InitializeComponent();
            LogStorage.Logs.HookAllCtrlLogHandler(this);
        }

        /// <summary>
        /// Folder name under .\mtp joined into every file path here. An empty value makes
        /// LoadPatternPinName skip loading.
        /// </summary>
        public string strDirectory { get; internal set; }

        /// <summary>
        /// PG type taken from the loaded signal table's name. SaveOledDefInfo prompts for a new one
        /// when this is not in PGTypes.
        /// </summary>
        string PGName = "";
       /// <summary>
       /// Combined XML definition in the pattern directory. Save writes it, and UpdateAllPattern
       /// hands its path to each pattern file.
       /// </summary>
       public string PG_PIN_DEF_FILE_EXAMPLE = "Pattern.EXAMPLE.xml";

        /// <summary>
        /// Comma-separated definition. LoadPatternPinName prefers it over the XML, so
        /// WritePINDefToXML deletes it after each save.
        /// </summary>
        string PG_PIN_OLD_DEF_FILE_EXAMPLE = "Pattern.example";

        string OLED_DEF_FILE = "OLEDDef.xml";

        /// <summary>
        /// Bound to DataGridPinName. Its key is the pair of PG and OLED names, so adding a second
        /// row with the same pair throws.
        /// </summary>
        DataTable dtSignalPIN = new DataTable();
        /// <summary>
        /// Bound to dataGridViewPowerPIN. Each column defaults to a single space.
        /// </summary>
        DataTable dtPowerPIN = new DataTable();

        /// <summary>
        /// Order matters: the tables need their columns before a file is loaded into them. The grid
        /// is bound before its Pin_Group column is swapped and before SetGridColor, which indexes
        /// grid rows.
        /// </summary>
        private void FormPinMap_Load(object sender, EventArgs e)
        {

            // A Tag that is not a FormMain gives null here, and the next line throws.
            FormMain formMain = (this.Tag as FormMain);
            drv = formMain.drv;

            InitDtPGPINColumn();
            InitDTPGPowerPINColumn();
            LoadPatternPinName();

            GetOledDefInfo();

            DataGridPinName.DataSource = dtSignalPIN;

            // Swaps a bound text column for a combo box column at the same position. It finds the
            // column through its DataPropertyName and removes it by that same string as a name.
            // The header and binding are copied, so the combo column edits the same table field.
            Action<string, object[]> addCB = (string ColName, object[] dropList) =>
            {
                string HeadField = DataGridPinName.Columns[ColName].DataPropertyName;
                int index = CustomWindows.GetColumnIndex(DataGridPinName, HeadField);

                DataGridPinName.Columns.Remove(HeadField);

                DataGridViewComboBoxColumn col = new DataGridViewComboBoxColumn();
                if (col != null)
                {
                    col.DataPropertyName = HeadField;
                    col.HeaderText = HeadField;
                    col.Name = HeadField;

                    // A cell value outside this list raises DataError, which
                    // DataGridPinName_DataError logs.
                    col.Items.AddRange(dropList);
                }
                DataGridPinName.Columns.Insert(index, col);
            };

            // Offers the group values "0" to "10" as strings, matching the string column in
            // dtSignalPIN.
            addCB("Pin_Group", new object[] { "0", "1", 
                                             "2",
                                             "3",
                                             "4","5","6",
                                             "7",
                                             "8",
                                             "9",
                                             "10",
            });

            // Index 0 and 1 are PG_PinName and OLED_PinName in the order InitDtPGPINColumn added
            // them. The combo column was reinserted at Pin_Group's old index, so these positions
            // still hold.
            DataGridPinName.Columns[0].HeaderText = "PG Pin Name";
            DataGridPinName.Columns[1].HeaderText = "OLED Pin Name";

            DataGridPinName.ColumnHeadersVisible = true;
            DataGridPinName.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            DataGridPinName.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;

            FormMain.AutoColumnSize(DataGridPinName);

            SetGridColor();

            if (IsAdmin)
            {
                BtnSave.Enabled = true;
                BtnApply.Enabled = true;
            }

            // Bound last. When the XML definition was loaded, ReadPinDefFromXML has already filled
            // this table.
            dataGridViewPowerPIN.DataSource = dtPowerPIN;
            FormMain.AutoColumnSize(dataGridViewPowerPIN);
        }

        /// <summary>
        /// Colours the first cell in bands: rows 0–39 cyan, 40–49 dark blue, 50–57 sea green. A
        /// missing row throws and the catch ends the colouring. With 45 rows, rows 0–39 turn cyan,
        /// 40–44 dark blue, and the green band is skipped.
        /// </summary>
        private void SetGridColor()
        {
            try
            {
                for (int i = 0; i < 40; i++)
                {
                    DataGridPinName.Rows[i].Cells[0].Style.BackColor = Color.Cyan;
                }
                for (int i = 40; i < 50; i++)
                {
                    DataGridPinName.Rows[i].Cells[0].Style.BackColor = Color.DarkBlue;
                    DataGridPinName.Rows[i].Cells[0].Style.ForeColor = Color.White;
                }

                for (int i = 50; i < 58; i++)
                {
                    DataGridPinName.Rows[i].Cells[0].Style.BackColor = Color.SeaGreen;
                    DataGridPinName.Rows[i].Cells[0].Style.ForeColor = Color.White;
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Making both names the key also makes them non-null, so every loader must set
        /// OLED_PinName on each row.
        /// </summary>
        private void InitDtPGPINColumn()
        {
            DataColumn dcPin_Name = new DataColumn("PG_PinName");
            DataColumn dcOLED_PinName = new DataColumn("OLED_PinName");
            DataColumn dcPin_Group = new DataColumn("Pin_Group");

            dtSignalPIN.Columns.Add(dcPin_Name);
            dtSignalPIN.Columns.Add(dcOLED_PinName);
            dtSignalPIN.Columns.Add(dcPin_Group);

            dtSignalPIN.PrimaryKey = new DataColumn[] { dcPin_Name, dcOLED_PinName };
        }

        /// <summary>
        /// The space default means rows added by BtnAddPIN start with non-null cells in every
        /// column.
        /// </summary>
        private void InitDTPGPowerPINColumn()
        {


            string[] sColumnName = new string[] { "PowerPINName", "PG_PinName", "PowerPINIndex" };

            foreach (var item in sColumnName)
            {
                DataColumn dcPower = new DataColumn(item);
                dcPower.DefaultValue = " ";
                dtPowerPIN.Columns.Add(dcPower);
            }
        }

        /// <summary>
        /// Reads the PG_Pin and Name columns of the JSON pattern's table. The table is cleared
        /// first, so an exception leaves only the rows added before it, and a message box shows the
        /// error.
        /// </summary>
        private void LoadAnyWavePatternPinName(string fileName)
        {
            try
            {
                PatternAnyWaveFile patternAnyWaveFile = new PatternAnyWaveFile(fileName);
                dtSignalPIN.Rows.Clear();

                foreach (DataRow dr in patternAnyWaveFile.PatternTable.Rows)
                {
                    string PG_Pin_Name = dr["PG_Pin"].ToString();
                    string OLED_PinName = dr["Name"].ToString();

                    DataRow drNew = dtSignalPIN.NewRow();
                    drNew.SetField<string>("PG_PinName", PG_Pin_Name);
                    drNew.SetField<string>("OLED_PinName", OLED_PinName);


                    dtSignalPIN.Rows.Add(drNew);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Each line gives the PG name in field 0 and the OLED name in field 1; further fields are
        /// ignored. A blank line makes a row with both names empty. A second blank line repeats
        /// that key and stops the load with a message.
        /// </summary>
        private void LoadOldPatternPinName(string strFileName)
        {
            try
            {
                string[] strLine = File.ReadAllLines(strFileName);
                dtSignalPIN.Rows.Clear();
                foreach (string line in strLine)
                {
                    string[] sPIN = line.Split(',');

                    DataRow drNew = dtSignalPIN.NewRow();
                    drNew.SetField<string>("PG_PinName", sPIN[0]);

                    // The OLED name is part of the key, so a line without one gets an empty name.
                    drNew.SetField<string>("OLED_PinName", sPIN.Count() > 1 ? sPIN[1] : string.Empty);

                    dtSignalPIN.Rows.Add(drNew);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Loads the XML definition, shown by the callers here as files ending in .xml.
        /// </summary>
        private void LoadNewPatternPinName(string strFileName)
        {
            try
            {
                ReadPinDefFromXML(strFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Search order: the old .example file, then Pattern.EXAMPLE.xml, then the first *.pattern
        /// file returned, read in the old comma format. If none is found, the signal table stays
        /// empty.
        /// </summary>
        private void LoadPatternPinName()
        {
            if (strDirectory == "") return;

            if (File.Exists(@".\mtp\" + strDirectory + "\\" + PG_PIN_OLD_DEF_FILE_EXAMPLE))
            {
                LoadOldPatternPinName(@".\mtp\" + strDirectory + "\\" + PG_PIN_OLD_DEF_FILE_EXAMPLE);
            }
            else
            {

                if (File.Exists(@".\mtp\" + strDirectory + "\\" + PG_PIN_DEF_FILE_EXAMPLE))
                {
                    LoadNewPatternPinName(@".\mtp\" + strDirectory + "\\" + PG_PIN_DEF_FILE_EXAMPLE);

                }
                else
                {

                    var listFiles = CommonFile.GetAllFilesInDirectory(@".\mtp\" + strDirectory + "\\", "*.pattern");

                    if (listFiles.Count > 0) LoadOldPatternPinName(listFiles[0].FullName);

                }

                if (!dtSignalPIN.Columns.Contains("Pin_Group"))
                {
                    DataColumn dcPin_Group = new DataColumn("Pin_Group");
                    dcPin_Group.DefaultValue = "0";
                    dtSignalPIN.Columns.Add(dcPin_Group);
                }
            }
        }

        /// <summary>
        /// Fills the signal table with generated names. Each name joins a prefix, the counter and
        /// the text "1": signal i=0 gives SA01 and i=12 gives SA121. Power rows alternate by parity
        /// with i/2 in integer division, giving VDD01, VSS01, VDD11.
        /// </summary>
        private void MakePINdef(uint signal_cnt, uint gap1_count, uint power_cnt, uint gap2_count = 0)
        {
            uint i = 0;
            DataRow dr = null;
            dtSignalPIN.Rows.Clear();


            for (i = 0; i < signal_cnt; i++)
            {
                dr = dtSignalPIN.NewRow();
                dr.SetField<string>("PG_PinName", "SA" + i + (1).ToString());

                dtSignalPIN.Rows.Add(dr);
            }

            for (i = 0; i < gap1_count; i++)
            {
                dr = dtSignalPIN.NewRow();

                dr.SetField<string>("PG_PinName", "GAP1_" + i + (1).ToString());
                dr.SetField<string>("OLED_PinName", "NO_CONN");

                dtSignalPIN.Rows.Add(dr);
            }

            for (i = 0; i < power_cnt; i++)
            {
                dr = dtSignalPIN.NewRow();

                if(i % 2 == 0)
                {
                    dr.SetField<string>("PG_PinName", "VDD" + i / 2 + (1).ToString());
                }
                else
                {
                    dr.SetField<string>("PG_PinName", "VSS" + i / 2 + (1).ToString());
                }

                dtSignalPIN.Rows.Add(dr);
            }

            for (i = 0; i < gap2_count; i++)
            {
                dr = dtSignalPIN.NewRow();

                dr.SetField<string>("PG_PinName", "GAP2_" + i + (1).ToString());
                dr.SetField<string>("PG_PinName", "GAP1_" + i + (1).ToString());

                dtSignalPIN.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Errors are only logged, so the form still opens with the text boxes left empty. drv
        /// reads from the absolute directory built from the current directory, while the existence
        /// checks use the relative path.
        /// </summary>
        private void GetOledDefInfo()
        {
            try
            {
                if (!System.IO.File.Exists(@".\mtp\" + strDirectory + "\\OLEDDef.xml"))
                {

                    // Default document with PIN, PERIOD and WhitePattern elements, written so the
                    // drv load below finds a file.
                    string sXmlDef = @"<?xml version = ""1.0"" encoding = ""utf-8"" ?>
<ROOT><PIN><Red1>39</Red1><Green1>38</Green1><Blue1>37</Blue1><Red2>38</Red2><Green2>37</Green2><Blue2>39</Blue2></PIN>
<PERIOD>16665.6</PERIOD>
<WhitePattern>W.pattern</WhitePattern>
</ROOT> 
   ";

                    System.IO.File.WriteAllText(@".\mtp\" + strDirectory + "\\" + OLED_DEF_FILE, sXmlDef);

                }

                if (System.IO.File.Exists(@".\mtp\" + strDirectory + "\\" + OLED_DEF_FILE))
                {
                    string currentDirectory = Environment.CurrentDirectory;
                    string pattern_dir = currentDirectory + "\\mtp\\" + strDirectory;
                    drv.LoadOLEDDefXMLInfo(pattern_dir);

                    string BalanceFile = string.Empty;

                    // Returns six colour pins in the order R1, G1, B1, R2, G2, B2, and passes the
                    // balance file name out through BalanceFile.
                    uint[] color_pin = drv.LoadBalancePINInfo(Environment.CurrentDirectory + "\\mtp\\" + strDirectory, ref BalanceFile);

                    textBoxRED1.Text = color_pin[0].ToString();
                    textBoxGreen1.Text = color_pin[1].ToString();
                    textBoxBlue1.Text = color_pin[2].ToString();

                    textBoxRED2.Text = color_pin[3].ToString();
                    textBoxGreen2.Text = color_pin[4].ToString();
                    textBoxBlue2.Text = color_pin[5].ToString();
                    textBoxBalanceFile.Text = BalanceFile;


                    // Three values, shown in the order VGH, VGL, REF. SaveOledDefInfo writes them
                    // back in the same order.
                    uint[] vghVglRef = drv.VGHVGLREF;

                    textVGH.Text = vghVglRef[0].ToString();
                    textVGL.Text = vghVglRef[1].ToString();
                    textREF.Text = vghVglRef[2].ToString();
                }
                else
                {
                    string sLog = @".\mtp\" + strDirectory + "\\OLEDDef.xml不存在";
                    LogStorage.Logs.Add(LogLevel.ERROR, sLog);
                }

            }
            catch (Exception ex)
            {
                LogStorage.Logs.Add(LogLevel.ERROR, ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Does nothing when OLEDDef.xml is missing. Each box is parsed as an unsigned integer, so
        /// empty, negative or non-numeric text throws and shows a message. Any drv setters already
        /// called stay applied: a bad VGL value, for example, comes after SetRGBPin has run.
        /// </summary>
        private void SaveOledDefInfo()
        {
            try
            {
                if (System.IO.File.Exists(@".\\mtp\\" + strDirectory + "\\OLEDDef.xml"))
                {
                    uint[] ColorPin = new uint[6];

                    ColorPin[0] = Convert.ToUInt32(textBoxRED1.Text);
                    ColorPin[1] = Convert.ToUInt32(textBoxGreen1.Text);
                    ColorPin[2] = Convert.ToUInt32(textBoxBlue1.Text);

                    ColorPin[3] = Convert.ToUInt32(textBoxRED2.Text);
                    ColorPin[4] = Convert.ToUInt32(textBoxGreen2.Text);
                    ColorPin[5] = Convert.ToUInt32(textBoxBlue2.Text);

                    drv.SetRGBPin(ColorPin);


                    uint[] vghVglRef = new uint[3];


                    vghVglRef[0] = Convert.ToUInt32(textVGH.Text);
                    vghVglRef[1] = Convert.ToUInt32(textVGL.Text);
                    vghVglRef[2] = Convert.ToUInt32(textREF.Text);

                    drv.VGHVGLREF = vghVglRef;

                    string BalanceFile = textBoxBalanceFile.Text;

                    drv.SetBalanceFile(BalanceFile);

                    // Prompts only when the current PG name is not one of PGTypes. The choice is
                    // kept in PGName and saved through drv.
                    if (!PGTypes.Contains(PGName))
                    {
                        PGName = CustomWindows.ComboBoxInputBox("请输入PG类型", PGTypes, PGName);
                        drv.SavePGName(PGName);
                    }

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// PG types offered by both prompts. Matching against them is exact and case-sensitive.
        /// </summary>
        string[] PGTypes = { "OMF6901", "OMF6902", "OMF6904", "OMF6908", "OMF8910" };

        /// <summary>
        /// Returns false only when the PG type prompt is cancelled. The local DataSetPG is a new
        /// object on each call; it keeps the tables only on the first save, when they have no
        /// DataSet yet.
        /// </summary>
        private bool WritePINDefToXML()
        {
            DataSet DataSetPG = new DataSet();

            // The form's table joins a DataSet at its first save; after that it already belongs
            // to one and cannot be added to a second.
            if (dtSignalPIN.DataSet == null)
            {
                DataSetPG.Tables.Add(dtSignalPIN);
            }

            // The table name is the PG type and becomes an element name in the XML. A cancelled
            // prompt returns null, nothing is written and false tells the save to stop.
            if (!PGTypes.Contains(dtSignalPIN.TableName))
            {
                var strPGType = CustomWindows.ComboBoxInputBox("请输入PG类型", PGTypes, "");
                if (strPGType == null) return false;
                dtSignalPIN.TableName = strPGType;
            }


            // Power pins join the signal table's DataSet, so one XML file holds both tables in the
            // order ReadPinDefFromXML expects.
            if (dtPowerPIN.DataSet == null)
            {
                dtSignalPIN.DataSet.Tables.Add(dtPowerPIN);
            }

            if (dtPowerPIN.TableName == "Table1")
            {
                dtPowerPIN.TableName = "PG_POWER_PIN";
            }


            // Element names in the file come from the table names set above.
            dtSignalPIN.DataSet.WriteXml(@".\mtp\" + strDirectory + "\\" + PG_PIN_DEF_FILE_EXAMPLE);

            if (File.Exists(@".\mtp\" + strDirectory + "\\" + PG_PIN_OLD_DEF_FILE_EXAMPLE))
            {
                File.Delete(@".\mtp\" + strDirectory + "\\" + PG_PIN_OLD_DEF_FILE_EXAMPLE);
            }

            return true;
        }

        /// <summary>
        /// Appends one row per cell of drv.PowerMap without clearing first. Names alternate by
        /// parity, and the index is one-based: i=0 gives VDD1 and 1, i=1 gives VSS1 and 2, i=2
        /// gives VDD2 and 3.
        /// </summary>
        public void InitPowerPinMap()
        {
            int total = drv.PowerMap.GetLength(0) * drv.PowerMap.GetLength(1);
            for (int i = 0; i < total; i++)
            {
                DataRow dr = dtPowerPIN.NewRow();
                dr[0] = (i % 2 == 0 ? "VDD" : "VSS") + (i / 2 + 1).ToString();
                dr[1] = (i % 2 == 0 ? "VDD" : "VSS") + (i / 2 + 1).ToString();
                dr[2] = i + 1;

                dtPowerPIN.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Errors are shown, not thrown, and true is returned in every case.
        /// </summary>
        private bool ReadPinDefFromXML(string strFileName)
        {
            try
            {
                DataSet DataSetPG = new DataSet();
                DataSetPG.ReadXml(strFileName);

                // A saved definition holds two tables, signal pins first and power pins second. A
                // file with the signal table alone builds the power map from drv.PowerMap instead.
                if (DataSetPG.Tables.Count > 0)
                {
                    // Loaded into the tables the grids are bound to, so an import is shown and
                    // Apply writes what is shown.
                    dtSignalPIN.Clear(); dtSignalPIN.Merge(DataSetPG.Tables[0]);
                    dtSignalPIN.TableName = DataSetPG.Tables[0].TableName;
                    PGName = dtSignalPIN.TableName;

                    // Only a PG type containing 8910 shows the pin-combining button. The designer
                    // leaves the button visible, so it stays visible when no XML definition is
                    // loaded.
                    if (!PGName.Contains("8910"))
                    {
                        BtnCombPIN.Visible = false;
                    }
                    else
                    {
                        BtnCombPIN.Visible = true;
                    }
                }
                if (DataSetPG.Tables.Count > 1)
                {
                    dtPowerPIN.Clear(); dtPowerPIN.Merge(DataSetPG.Tables[1]);
                }
                else
                {
                    dtPowerPIN.Clear(); InitPowerPinMap();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Must run after the XML is written, since each file reads its pin definition from it.
        /// Exceptions are not caught here: files before the failing one are already rewritten, and
        /// the rest are left unchanged.
        /// </summary>
        void UpdateAllPattern()
        {
            string pattern_dir = @".\mtp\" + strDirectory + "\\";

            var lstFiles = CommonFile.GetAllFilesInDirectory(pattern_dir, "*.pattern");

            foreach (var file in lstFiles)
            {
                var p = new PatternFile(file.FullName);

         
                    p.LoadPindef(pattern_dir + PG_PIN_DEF_FILE_EXAMPLE);
                    p.save();
                
            }


            var lstAnyWaveFiles = CommonFile.GetAllFilesInDirectory(pattern_dir, "*.JsonPattern");

                     

            foreach (var file in lstAnyWaveFiles)
            {
                var p = new PatternAnyWaveFile(file.FullName);


                p.LoadPindef(pattern_dir + PG_PIN_DEF_FILE_EXAMPLE);
                p.save();

            }
        }

        /// <summary>
        /// The designer wires both Save and Apply here. Save also carries DialogResult.OK, which
        /// closes a modally shown form; Apply leaves it open. The steps run in order so that a
        /// cancelled PG type prompt stops everything before the OLED values or patterns change.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            try
            {
                //Save Power PIN

                if (!WritePINDefToXML()) return; //Save PG PIN 
                SaveOledDefInfo();


                //Updata all pattern 
                UpdateAllPattern();

                var dir = drv.PatternDirectory;

                // Writes back the value the property already holds, so any work its setter does
                // runs again after the save.
                drv.PatternDirectory = dir;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Keeps only the chosen file's name, without its folder, as the balance file.
        /// </summary>
        private void buttonDir_Click(object sender, EventArgs e)
        {
            using (var od = new OpenFileDialog())
            {

                var curDir = Environment.CurrentDirectory;

                od.InitialDirectory = curDir + "\\mtp\\" + strDirectory;
                od.Filter = "图片文件|*.jsonpattern|图片文件|*.pattern|所有文件|*.*";
                if (od.ShowDialog() == DialogResult.OK)
                {
                    var fileName = Path.GetFileName(od.FileName);
                    textBoxBalanceFile.Text = fileName;
                }
            }
        }

        /// <summary>
        /// Import only changes the in-memory tables; nothing reaches disk until Save or Apply.
        /// </summary>
        private void BtnImport_Click(object sender, EventArgs e)
        {
          
            FormImport formImport = new FormImport();

            if (formImport.ShowDialog() == DialogResult.OK)
            {

                if (formImport.radioBtn == formImport.radBtnFromPattern)
                {
                    OpenFileDialog openFile = new OpenFileDialog();

                    openFile.InitialDirectory = @".\mtp\" + strDirectory;
                    openFile.SupportMultiDottedExtensions = true;

                    openFile.Filter = "图片文件|*.pattern|图片模板文件|*.example|图片模板文件|*.EXAMPLE.xml|所有文件|*.*";
                    if (openFile.ShowDialog() == DialogResult.OK)
                    {
                        // GetExtension returns only the last part, so Pattern.EXAMPLE.xml gives
                        // ".xml". Lowercasing lets .JsonPattern match, chosen through the
                        // all-files filter. Any other extension does nothing.
                        string extFile = Path.GetExtension(openFile.FileName).ToLower();
                        switch (extFile)
                        {
                            case ".xml":
                                LoadNewPatternPinName(openFile.FileName);
                                break;
                            case ".pattern":
                                LoadOldPatternPinName(openFile.FileName);
                                break;
                            case ".example":
                                LoadOldPatternPinName(openFile.FileName);
                                break;
                            case ".jsonpattern":
                                LoadAnyWavePatternPinName(openFile.FileName);
                                break;
                        }
                    }
                    openFile.Dispose();
                }
                else
                {
                    FormImportFromPGFile formImportFromPGFile = new FormImportFromPGFile();
                    if (formImportFromPGFile.ShowDialog() == DialogResult.OK)
                    {

                    }
                    formImportFromPGFile.Dispose();
                }
            }
            formImport.Dispose();
        }

        /// <summary>
        /// Sends voltage set 1 at once, separately from saving. timerFlash_Tick also calls this on
        /// alternate ticks.
        /// </summary>
        private void BtnWriteVoltage_Click(object sender, EventArgs e)
        {
            try
            {
                float voltageR = Convert.ToSingle(textBoxR.Text);
                float voltageG = Convert.ToSingle(textBoxG.Text);
                float voltageB = Convert.ToSingle(textBoxB.Text);

                FormMain FMain = this.Tag as FormMain;

                FMain.drv.Set_RGB_V(voltageR, voltageG, voltageB);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Flips the timer rather than reading Checked. The interval is set after the flip, so bad
        /// text shows an error with the timer already switched. "0" also throws here, because a
        /// timer interval must be at least 1.
        /// </summary>
        private void ChkFlash_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                timerFlash.Enabled = !timerFlash.Enabled;

                timerFlash.Interval = Convert.ToInt32(textBoxFlashTime.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }

        }
        /// <summary>
        /// Chooses which set the next tick writes: true writes set 1, false writes set 2. It starts
        /// false and is not reset when flashing stops.
        /// </summary>
        bool voltageState = false;

        /// <summary>
        /// With the default interval of 50 ms, the first tick writes set 2, the next writes set 1,
        /// and so on, so each set is held for one interval.
        /// </summary>
        private void timerFlash_Tick(object sender, EventArgs e)
        {

            if (voltageState)
                BtnWriteVoltage_Click(sender, e);
            else
            {
                try
                {
                    var formMain = (this.Tag as FormMain);
                    float voltageR2 = Convert.ToSingle(textBoxR2.Text);
                    float voltageG2 = Convert.ToSingle(textBoxG2.Text);
                    float voltageB2 = Convert.ToSingle(textBoxB2.Text);
                    formMain.drv.Set_RGB_V(voltageR2, voltageG2, voltageB2);
                }
                catch (Exception ex)
                {
                    // Logged, not shown: the timer goes on ticking under a message box.
                    LogStorage.Logs.Add(LogLevel.ERROR, ex.Message + ex.StackTrace);
                }
            }

            voltageState = !voltageState;

        }

        /// <summary>
        /// Runs on every keystroke. Clearing the box to retype a value shows a format error for the
        /// empty text.
        /// </summary>
        private void textBoxFlashTime_TextChanged(object sender, EventArgs e)
        {
            try
            {
                timerFlash.Interval = Convert.ToInt32(textBoxFlashTime.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Channels are parsed as unsigned, so negative channel text throws, while voltages may be
        /// negative (VEE defaults to -4). Channels and voltages go out as parallel arrays, VCC
        /// first.
        /// </summary>
        private void BtnwritePowerVoltage_Click(object sender, EventArgs e)
        {
            FormMain formMain = this.Tag as FormMain;
            try
            {

                float vCCVoltage = Convert.ToSingle(textBoxVCCVoltage.Text);
                float vEEVoltage = Convert.ToSingle(textBoxVEEVoltage.Text);

                uint vCCChanel = Convert.ToUInt32(textBoxVCCChanel.Text);
                uint vEEChanel = Convert.ToUInt32(textBoxVEEChanel.Text);

                formMain.drv.SetDCVoltage(new int[] { (int)vCCChanel, (int)vEEChanel }, new float[] { vCCVoltage, vEEVoltage });
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);

            }
        }

        /// <summary>
        /// Removes the table row behind the grid's current row. Nothing happens without a current
        /// row, and the remaining index values are not renumbered.
        /// </summary>
        private void BtnRemovePIN_Click(object sender, EventArgs e)
        {

            if (dataGridViewPowerPIN.CurrentRow != null)
            {
                DataRow row = ((DataRowView)dataGridViewPowerPIN.CurrentRow.DataBoundItem).Row;
                DataTable dt = (DataTable)dataGridViewPowerPIN.DataSource;

                dt.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Inserts a blank row at the current row's position and numbers it position+1. With the
        /// cursor on row 3, the new row takes position 3 and index 4. Rows below keep their old
        /// numbers, so two rows can then read 4.
        /// </summary>
        private void BtnAddPIN_Click(object sender, EventArgs e)
        {

            int AddPos = 0;
            DataRow dr = dtPowerPIN.NewRow();

            if (dataGridViewPowerPIN.Rows.Count == 0)
            {
                dtPowerPIN.Rows.InsertAt(dr, 0);
            }
            else
            {
                AddPos = dataGridViewPowerPIN.CurrentRow.Index;
                dtPowerPIN.Rows.InsertAt(dr, AddPos);
            }

            dr[2] = AddPos + 1;
        }

        private void BtnCombPIN_Click(object sender, EventArgs e)
        {
            try
            {
                // Folder case differs from the .\mtp paths elsewhere, but Windows paths ignore
                // case, so this is the same directory. The file is read only if it exists;
                // otherwise editing starts from an empty CombinePIN.
                var pinCombFile = Path.Combine(@".\", "MTP", strDirectory, "OMF8910_PIN_GROUP.json");

                var combPin = new CombinePIN();

                if (File.Exists(pinCombFile))
                {
                    combPin = CombinePIN.InitConfig(pinCombFile);
                }

                using (var f = new CombineEdit())
                {

                    BindingList<string> pins = new BindingList<string>();

                    // Keeps one row per OLED name in first-appearance order. The loop below drops
                    // null and empty names.
                    var dr = dtSignalPIN.AsEnumerable().GroupBy(x => x.Field<string>("OLED_PinName")).Select(x => x.First()).ToArray();

                    foreach (DataRow item in dr)
                    {
                        var oledPinName = item["OLED_PinName"].ToString();

                        if(!string.IsNullOrEmpty(oledPinName))
                            pins.Add(oledPinName);
                    }


                    combPin.pins = pins;

                    f.combPins = combPin;
                    combPin.dtSignalPIN = dtSignalPIN;
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        combPin.SaveConfig(pinCombFile);
                    }
                }
            }
            catch (Exception ex)
            {
                LogStorage.Logs.Add(LogLevel.ERROR, ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Handling this event stops the grid's own error dialog. Row and column are reported
        /// one-based.
        /// </summary>
        private void DataGridPinName_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            string strDisplay = string.Format("{0}行,{1}列出现数据错误 ", e.RowIndex + 1, e.ColumnIndex + 1);
            LogStorage.Logs.Add(LogLevel.ERROR, strDisplay);

        }

        /// <summary>
        /// Owns timerFlash, which is created with this container.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Designer layout. Save and Apply both start disabled and share BtnSave_Click; Exit
        /// carries DialogResult.Cancel. The voltage boxes get default text, and the flash interval
        /// defaults to 50.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPinMap));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panelEx1 = new Panel();
            this.BtnCombPIN = new Button();
            this.groupBox4 = new GroupBox();
            this.textVGL = new TextBox();
            this.textVGH = new TextBox();
            this.label10 = new Label();
            this.label11 = new Label();
            this.textREF = new TextBox();
            this.label12 = new Label();
            this.BtnAddPIN = new Button();
            this.BtnRemovePIN = new Button();
            this.groupBox3 = new GroupBox();
            this.BtnwritePowerVoltage = new Button();
            this.label7 = new Label();
            this.textBoxVEEVoltage = new TextBox();
            this.textBoxVCCVoltage = new TextBox();
            this.label6 = new Label();
            this.textBoxVEEChanel = new TextBox();
            this.textBoxVCCChanel = new TextBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.BtnApply = new Button();
            this.groupBox2 = new GroupBox();
            this.label9 = new Label();
            this.label8 = new Label();
            this.textBoxB2 = new TextBox();
            this.textBoxR2 = new TextBox();
            this.textBoxG2 = new TextBox();
            this.ChkFlash = new CheckBox();
            this.textBoxB = new TextBox();
            this.textBoxR = new TextBox();
            this.textBoxFlashTime = new TextBox();
            this.textBoxG = new TextBox();
            this.label1 = new Label();
            this.BtnWriteVoltage = new Button();
            this.label3 = new Label();
            this.label2 = new Label();
            this.BtnImport = new Button();
            this.labelWhite = new Label();
            this.BtnSave = new Button();
            this.textBoxBalanceFile = new TextBox();
            this.BtnExit = new Button();
            this.buttonDir = new Button();
            this.groupBox1 = new GroupBox();
            this.labelPINGREEN2 = new Label();
            this.labelPINBLUE2 = new Label();
            this.textBoxRED1 = new TextBox();
            this.labelPINBLUE1 = new Label();
            this.textBoxRED2 = new TextBox();
            this.textBoxGreen1 = new TextBox();
            this.labelPINGREEN1 = new Label();
            this.textBoxGreen2 = new TextBox();
            this.labelPINRED2 = new Label();
            this.textBoxBlue1 = new TextBox();
            this.labelPINRED1 = new Label();
            this.textBoxBlue2 = new TextBox();
            this.panelEx2 = new Panel();
            this.GrpPowerPINMap = new GroupBox();
            this.dataGridViewPowerPIN = new DataGridView();
            this.DataGridPinName = new DataGridView();
            this.DataSetPG = new DataSet();
            this.timerFlash = new Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.GrpPowerPINMap.SuspendLayout();
            ((ISupportInitialize)(this.dataGridViewPowerPIN)).BeginInit();
            ((ISupportInitialize)(this.DataGridPinName)).BeginInit();
            ((ISupportInitialize)(this.DataSetPG)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 253F));
            this.tableLayoutPanel1.Controls.Add(this.panelEx1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelEx2, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(965, 594);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.BtnCombPIN);
            this.panelEx1.Controls.Add(this.groupBox4);
            this.panelEx1.Controls.Add(this.BtnAddPIN);
            this.panelEx1.Controls.Add(this.BtnRemovePIN);
            this.panelEx1.Controls.Add(this.groupBox3);
            this.panelEx1.Controls.Add(this.BtnApply);
            this.panelEx1.Controls.Add(this.groupBox2);
            this.panelEx1.Controls.Add(this.BtnImport);
            this.panelEx1.Controls.Add(this.labelWhite);
            this.panelEx1.Controls.Add(this.BtnSave);
            this.panelEx1.Controls.Add(this.textBoxBalanceFile);
            this.panelEx1.Controls.Add(this.BtnExit);
            this.panelEx1.Controls.Add(this.buttonDir);
            this.panelEx1.Controls.Add(this.groupBox1);
            this.panelEx1.Dock = DockStyle.Right;
            this.panelEx1.Location = new Point(715, 3);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new Size(247, 588);
            this.panelEx1.TabIndex = 0;
            // 
            // BtnCombPIN
            // 
            this.BtnCombPIN.Location = new Point(172, 172);
            this.BtnCombPIN.Name = "BtnCombPIN";
            this.BtnCombPIN.Size = new Size(63, 23);
            this.BtnCombPIN.TabIndex = 51;
            this.BtnCombPIN.Text = "CombPIN";
            this.BtnCombPIN.UseVisualStyleBackColor = true;
            this.BtnCombPIN.Click += new EventHandler(this.BtnCombPIN_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.textVGL);
            this.groupBox4.Controls.Add(this.textVGH);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.textREF);
            this.groupBox4.Controls.Add(this.label12);
            this.groupBox4.Location = new Point(6, 323);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(232, 91);
            this.groupBox4.TabIndex = 50;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "DC PIN";
            // 
            // textVGL
            // 
            this.textVGL.Location = new Point(93, 39);
            this.textVGL.Name = "textVGL";
            this.textVGL.Size = new Size(54, 21);
            this.textVGL.TabIndex = 21;
            // 
            // textVGH
            // 
            this.textVGH.Location = new Point(93, 12);
            this.textVGH.Name = "textVGH";
            this.textVGH.Size = new Size(54, 21);
            this.textVGH.TabIndex = 16;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(9, 72);
            this.label10.Name = "label10";
            this.label10.Size = new Size(23, 12);
            this.label10.TabIndex = 20;
            this.label10.Text = "REF";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(9, 45);
            this.label11.Name = "label11";
            this.label11.Size = new Size(23, 12);
            this.label11.TabIndex = 19;
            this.label11.Text = "VGL";
            // 
            // textREF
            // 
            this.textREF.Location = new Point(93, 66);
            this.textREF.Name = "textREF";
            this.textREF.Size = new Size(54, 21);
            this.textREF.TabIndex = 17;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(9, 18);
            this.label12.Name = "label12";
            this.label12.Size = new Size(23, 12);
            this.label12.TabIndex = 18;
            this.label12.Text = "VGH";
            // 
            // BtnAddPIN
            // 
            this.BtnAddPIN.Location = new Point(6, 529);
            this.BtnAddPIN.Name = "BtnAddPIN";
            this.BtnAddPIN.Size = new Size(75, 23);
            this.BtnAddPIN.TabIndex = 49;
            this.BtnAddPIN.Text = "Add PIN";
            this.BtnAddPIN.UseVisualStyleBackColor = true;
            this.BtnAddPIN.Click += new EventHandler(this.BtnAddPIN_Click);
            // 
            // BtnRemovePIN
            // 
            this.BtnRemovePIN.Location = new Point(6, 500);
            this.BtnRemovePIN.Name = "BtnRemovePIN";
            this.BtnRemovePIN.Size = new Size(75, 23);
            this.BtnRemovePIN.TabIndex = 48;
            this.BtnRemovePIN.Text = "Remove PIN";
            this.BtnRemovePIN.UseVisualStyleBackColor = true;
            this.BtnRemovePIN.Click += new EventHandler(this.BtnRemovePIN_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.BtnwritePowerVoltage);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.textBoxVEEVoltage);
            this.groupBox3.Controls.Add(this.textBoxVCCVoltage);
            this.groupBox3.Controls.Add(this.label6);
            this.groupBox3.Controls.Add(this.textBoxVEEChanel);
            this.groupBox3.Controls.Add(this.textBoxVCCChanel);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Location = new Point(5, 400);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(233, 99);
            this.groupBox3.TabIndex = 47;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Power Voltage";
            // 
            // BtnwritePowerVoltage
            // 
            this.BtnwritePowerVoltage.Location = new Point(158, 42);
            this.BtnwritePowerVoltage.Name = "BtnwritePowerVoltage";
            this.BtnwritePowerVoltage.Size = new Size(63, 23);
            this.BtnwritePowerVoltage.TabIndex = 51;
            this.BtnwritePowerVoltage.Text = "Write";
            this.BtnwritePowerVoltage.UseVisualStyleBackColor = true;
            this.BtnwritePowerVoltage.Click += new EventHandler(this.BtnwritePowerVoltage_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(92, 17);
            this.label7.Name = "label7";
            this.label7.Size = new Size(47, 12);
            this.label7.TabIndex = 50;
            this.label7.Text = "Voltage";
            // 
            // textBoxVEEVoltage
            // 
            this.textBoxVEEVoltage.Location = new Point(94, 72);
            this.textBoxVEEVoltage.Name = "textBoxVEEVoltage";
            this.textBoxVEEVoltage.Size = new Size(54, 21);
            this.textBoxVEEVoltage.TabIndex = 49;
            this.textBoxVEEVoltage.Text = "-4";
            // 
            // textBoxVCCVoltage
            // 
            this.textBoxVCCVoltage.Location = new Point(94, 42);
            this.textBoxVCCVoltage.Name = "textBoxVCCVoltage";
            this.textBoxVCCVoltage.Size = new Size(54, 21);
            this.textBoxVCCVoltage.TabIndex = 48;
            this.textBoxVCCVoltage.Text = "4";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(28, 17);
            this.label6.Name = "label6";
            this.label6.Size = new Size(47, 12);
            this.label6.TabIndex = 47;
            this.label6.Text = "Channel";
            // 
            // textBoxVEEChanel
            // 
            this.textBoxVEEChanel.Location = new Point(30, 72);
            this.textBoxVEEChanel.Name = "textBoxVEEChanel";
            this.textBoxVEEChanel.Size = new Size(54, 21);
            this.textBoxVEEChanel.TabIndex = 46;
            this.textBoxVEEChanel.Text = "52";
            // 
            // textBoxVCCChanel
            // 
            this.textBoxVCCChanel.Location = new Point(30, 42);
            this.textBoxVCCChanel.Name = "textBoxVCCChanel";
            this.textBoxVCCChanel.Size = new Size(54, 21);
            this.textBoxVCCChanel.TabIndex = 45;
            this.textBoxVCCChanel.Text = "51";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(7, 72);
            this.label5.Name = "label5";
            this.label5.Size = new Size(23, 12);
            this.label5.TabIndex = 42;
            this.label5.Text = "VEE";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(7, 42);
            this.label4.Name = "label4";
            this.label4.Size = new Size(23, 12);
            this.label4.TabIndex = 41;
            this.label4.Text = "VCC";
            // 
            // BtnApply
            // 
            this.BtnApply.Enabled = false;
            this.BtnApply.Location = new Point(151, 500);
            this.BtnApply.Name = "BtnApply";
            this.BtnApply.Size = new Size(75, 23);
            this.BtnApply.TabIndex = 46;
            this.BtnApply.Text = "Apply";
            this.BtnApply.UseVisualStyleBackColor = true;
            this.BtnApply.Click += new EventHandler(this.BtnSave_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.textBoxB2);
            this.groupBox2.Controls.Add(this.textBoxR2);
            this.groupBox2.Controls.Add(this.textBoxG2);
            this.groupBox2.Controls.Add(this.ChkFlash);
            this.groupBox2.Controls.Add(this.textBoxB);
            this.groupBox2.Controls.Add(this.textBoxR);
            this.groupBox2.Controls.Add(this.textBoxFlashTime);
            this.groupBox2.Controls.Add(this.textBoxG);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.BtnWriteVoltage);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new Point(5, 201);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(233, 116);
            this.groupBox2.TabIndex = 45;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Write Color Voltage";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(96, 17);
            this.label9.Name = "label9";
            this.label9.Size = new Size(53, 12);
            this.label9.TabIndex = 52;
            this.label9.Text = "Voltage2";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(28, 17);
            this.label8.Name = "label8";
            this.label8.Size = new Size(53, 12);
            this.label8.TabIndex = 51;
            this.label8.Text = "Voltage1";
            // 
            // textBoxB2
            // 
            this.textBoxB2.Location = new Point(94, 90);
            this.textBoxB2.Name = "textBoxB2";
            this.textBoxB2.Size = new Size(54, 21);
            this.textBoxB2.TabIndex = 49;
            this.textBoxB2.Text = "7";
            // 
            // textBoxR2
            // 
            this.textBoxR2.Location = new Point(94, 33);
            this.textBoxR2.Name = "textBoxR2";
            this.textBoxR2.Size = new Size(54, 21);
            this.textBoxR2.TabIndex = 47;
            this.textBoxR2.Text = "7";
            // 
            // textBoxG2
            // 
            this.textBoxG2.Location = new Point(94, 63);
            this.textBoxG2.Name = "textBoxG2";
            this.textBoxG2.Size = new Size(54, 21);
            this.textBoxG2.TabIndex = 48;
            this.textBoxG2.Text = "7";
            // 
            // ChkFlash
            // 
            this.ChkFlash.AutoSize = true;
            this.ChkFlash.Location = new Point(158, 66);
            this.ChkFlash.Name = "ChkFlash";
            this.ChkFlash.Size = new Size(54, 16);
            this.ChkFlash.TabIndex = 46;
            this.ChkFlash.Text = "Flash";
            this.ChkFlash.UseVisualStyleBackColor = true;
            this.ChkFlash.CheckedChanged += new EventHandler(this.ChkFlash_CheckedChanged);
            // 
            // textBoxB
            // 
            this.textBoxB.Location = new Point(30, 90);
            this.textBoxB.Name = "textBoxB";
            this.textBoxB.Size = new Size(54, 21);
            this.textBoxB.TabIndex = 44;
            this.textBoxB.Text = "7";
            // 
            // textBoxR
            // 
            this.textBoxR.Location = new Point(30, 33);
            this.textBoxR.Name = "textBoxR";
            this.textBoxR.Size = new Size(54, 21);
            this.textBoxR.TabIndex = 37;
            this.textBoxR.Text = "7";
            // 
            // textBoxFlashTime
            // 
            this.textBoxFlashTime.Location = new Point(155, 90);
            this.textBoxFlashTime.Name = "textBoxFlashTime";
            this.textBoxFlashTime.Size = new Size(63, 21);
            this.textBoxFlashTime.TabIndex = 45;
            this.textBoxFlashTime.Text = "50";
            this.textBoxFlashTime.TextChanged += new EventHandler(this.textBoxFlashTime_TextChanged);
            // 
            // textBoxG
            // 
            this.textBoxG.Location = new Point(30, 63);
            this.textBoxG.Name = "textBoxG";
            this.textBoxG.Size = new Size(54, 21);
            this.textBoxG.TabIndex = 39;
            this.textBoxG.Text = "7";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 90);
            this.label1.Name = "label1";
            this.label1.Size = new Size(17, 12);
            this.label1.TabIndex = 42;
            this.label1.Text = "VB";
            // 
            // BtnWriteVoltage
            // 
            this.BtnWriteVoltage.Location = new Point(155, 31);
            this.BtnWriteVoltage.Name = "BtnWriteVoltage";
            this.BtnWriteVoltage.Size = new Size(63, 23);
            this.BtnWriteVoltage.TabIndex = 43;
            this.BtnWriteVoltage.Text = "Write";
            this.BtnWriteVoltage.UseVisualStyleBackColor = true;
            this.BtnWriteVoltage.Click += new EventHandler(this.BtnWriteVoltage_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(8, 36);
            this.label3.Name = "label3";
            this.label3.Size = new Size(17, 12);
            this.label3.TabIndex = 40;
            this.label3.Text = "VR";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(8, 63);
            this.label2.Name = "label2";
            this.label2.Size = new Size(17, 12);
            this.label2.TabIndex = 41;
            this.label2.Text = "VG";
            // 
            // BtnImport
            // 
            this.BtnImport.Location = new Point(5, 172);
            this.BtnImport.Name = "BtnImport";
            this.BtnImport.Size = new Size(63, 23);
            this.BtnImport.TabIndex = 36;
            this.BtnImport.Text = "Import";
            this.BtnImport.UseVisualStyleBackColor = true;
            this.BtnImport.Click += new EventHandler(this.BtnImport_Click);
            // 
            // labelWhite
            // 
            this.labelWhite.AutoSize = true;
            this.labelWhite.Location = new Point(11, 116);
            this.labelWhite.Name = "labelWhite";
            this.labelWhite.Size = new Size(137, 12);
            this.labelWhite.TabIndex = 28;
            this.labelWhite.Text = "WhiteBlancePatternFile";
            // 
            // BtnSave
            // 
            this.BtnSave.DialogResult = DialogResult.OK;
            this.BtnSave.Enabled = false;
            this.BtnSave.Location = new Point(151, 529);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new Size(75, 23);
            this.BtnSave.TabIndex = 24;
            this.BtnSave.Text = "SAVE";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new EventHandler(this.BtnSave_Click);
            // 
            // textBoxBalanceFile
            // 
            this.textBoxBalanceFile.Location = new Point(15, 131);
            this.textBoxBalanceFile.Name = "textBoxBalanceFile";
            this.textBoxBalanceFile.Size = new Size(147, 21);
            this.textBoxBalanceFile.TabIndex = 26;
            // 
            // BtnExit
            // 
            this.BtnExit.DialogResult = DialogResult.Cancel;
            this.BtnExit.Location = new Point(151, 558);
            this.BtnExit.Name = "BtnExit";
            this.BtnExit.Size = new Size(75, 23);
            this.BtnExit.TabIndex = 25;
            this.BtnExit.Text = "EXIT";
            this.BtnExit.UseVisualStyleBackColor = true;
            // 
            // buttonDir
            // 
            this.buttonDir.Location = new Point(172, 131);
            this.buttonDir.Name = "buttonDir";
            this.buttonDir.Size = new Size(63, 23);
            this.buttonDir.TabIndex = 32;
            this.buttonDir.Text = "...";
            this.buttonDir.UseVisualStyleBackColor = true;
            this.buttonDir.Click += new EventHandler(this.buttonDir_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelPINGREEN2);
            this.groupBox1.Controls.Add(this.labelPINBLUE2);
            this.groupBox1.Controls.Add(this.textBoxRED1);
            this.groupBox1.Controls.Add(this.labelPINBLUE1);
            this.groupBox1.Controls.Add(this.textBoxRED2);
            this.groupBox1.Controls.Add(this.textBoxGreen1);
            this.groupBox1.Controls.Add(this.labelPINGREEN1);
            this.groupBox1.Controls.Add(this.textBoxGreen2);
            this.groupBox1.Controls.Add(this.labelPINRED2);
            this.groupBox1.Controls.Add(this.textBoxBlue1);
            this.groupBox1.Controls.Add(this.labelPINRED1);
            this.groupBox1.Controls.Add(this.textBoxBlue2);
            this.groupBox1.Location = new Point(5, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(230, 100);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "ColorPIN";
            // 
            // labelPINGREEN2
            // 
            this.labelPINGREEN2.AutoSize = true;
            this.labelPINGREEN2.Location = new Point(130, 53);
            this.labelPINGREEN2.Name = "labelPINGREEN2";
            this.labelPINGREEN2.Size = new Size(17, 12);
            this.labelPINGREEN2.TabIndex = 14;
            this.labelPINGREEN2.Text = "G2";
            // 
            // labelPINBLUE2
            // 
            this.labelPINBLUE2.AutoSize = true;
            this.labelPINBLUE2.Location = new Point(130, 80);
            this.labelPINBLUE2.Name = "labelPINBLUE2";
            this.labelPINBLUE2.Size = new Size(17, 12);
            this.labelPINBLUE2.TabIndex = 16;
            this.labelPINBLUE2.Text = "B2";
            // 
            // textBoxRED1
            // 
            this.textBoxRED1.Location = new Point(44, 17);
            this.textBoxRED1.Name = "textBoxRED1";
            this.textBoxRED1.Size = new Size(54, 21);
            this.textBoxRED1.TabIndex = 5;
            // 
            // labelPINBLUE1
            // 
            this.labelPINBLUE1.AutoSize = true;
            this.labelPINBLUE1.Location = new Point(8, 80);
            this.labelPINBLUE1.Name = "labelPINBLUE1";
            this.labelPINBLUE1.Size = new Size(17, 12);
            this.labelPINBLUE1.TabIndex = 15;
            this.labelPINBLUE1.Text = "B1";
            // 
            // textBoxRED2
            // 
            this.textBoxRED2.Location = new Point(155, 17);
            this.textBoxRED2.Name = "textBoxRED2";
            this.textBoxRED2.Size = new Size(54, 21);
            this.textBoxRED2.TabIndex = 6;
            // 
            // textBoxGreen1
            // 
            this.textBoxGreen1.Location = new Point(44, 44);
            this.textBoxGreen1.Name = "textBoxGreen1";
            this.textBoxGreen1.Size = new Size(54, 21);
            this.textBoxGreen1.TabIndex = 7;
            // 
            // labelPINGREEN1
            // 
            this.labelPINGREEN1.AutoSize = true;
            this.labelPINGREEN1.Location = new Point(8, 53);
            this.labelPINGREEN1.Name = "labelPINGREEN1";
            this.labelPINGREEN1.Size = new Size(17, 12);
            this.labelPINGREEN1.TabIndex = 13;
            this.labelPINGREEN1.Text = "G1";
            // 
            // textBoxGreen2
            // 
            this.textBoxGreen2.Location = new Point(155, 44);
            this.textBoxGreen2.Name = "textBoxGreen2";
            this.textBoxGreen2.Size = new Size(54, 21);
            this.textBoxGreen2.TabIndex = 8;
            // 
            // labelPINRED2
            // 
            this.labelPINRED2.AutoSize = true;
            this.labelPINRED2.Location = new Point(130, 26);
            this.labelPINRED2.Name = "labelPINRED2";
            this.labelPINRED2.Size = new Size(17, 12);
            this.labelPINRED2.TabIndex = 12;
            this.labelPINRED2.Text = "R2";
            // 
            // textBoxBlue1
            // 
            this.textBoxBlue1.Location = new Point(44, 71);
            this.textBoxBlue1.Name = "textBoxBlue1";
            this.textBoxBlue1.Size = new Size(54, 21);
            this.textBoxBlue1.TabIndex = 9;
            // 
            // labelPINRED1
            // 
            this.labelPINRED1.AutoSize = true;
            this.labelPINRED1.Location = new Point(8, 26);
            this.labelPINRED1.Name = "labelPINRED1";
            this.labelPINRED1.Size = new Size(17, 12);
            this.labelPINRED1.TabIndex = 11;
            this.labelPINRED1.Text = "R1";
            // 
            // textBoxBlue2
            // 
            this.textBoxBlue2.Location = new Point(155, 71);
            this.textBoxBlue2.Name = "textBoxBlue2";
            this.textBoxBlue2.Size = new Size(54, 21);
            this.textBoxBlue2.TabIndex = 10;
            // 
            // panelEx2
            // 
            this.panelEx2.Controls.Add(this.GrpPowerPINMap);
            this.panelEx2.Controls.Add(this.DataGridPinName);
            this.panelEx2.Dock = DockStyle.Fill;
            this.panelEx2.Location = new Point(3, 3);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new Size(706, 588);
            this.panelEx2.TabIndex = 1;
            // 
            // GrpPowerPINMap
            // 
            this.GrpPowerPINMap.Controls.Add(this.dataGridViewPowerPIN);
            this.GrpPowerPINMap.Dock = DockStyle.Fill;
            this.GrpPowerPINMap.Location = new Point(0, 339);
            this.GrpPowerPINMap.Name = "GrpPowerPINMap";
            this.GrpPowerPINMap.Size = new Size(706, 249);
            this.GrpPowerPINMap.TabIndex = 24;
            this.GrpPowerPINMap.TabStop = false;
            this.GrpPowerPINMap.Text = "Power PIN Map";
            // 
            // dataGridViewPowerPIN
            // 
            this.dataGridViewPowerPIN.AllowUserToAddRows = false;
            this.dataGridViewPowerPIN.AllowUserToResizeColumns = false;
            this.dataGridViewPowerPIN.AllowUserToResizeRows = false;
            this.dataGridViewPowerPIN.BackgroundColor = SystemColors.ButtonHighlight;
            this.dataGridViewPowerPIN.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPowerPIN.Dock = DockStyle.Fill;
            this.dataGridViewPowerPIN.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataGridViewPowerPIN.Location = new Point(3, 17);
            this.dataGridViewPowerPIN.Name = "dataGridViewPowerPIN";
            this.dataGridViewPowerPIN.RowHeadersVisible = false;
            dataGridViewCellStyle1.Font = new Font("SimSun", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.dataGridViewPowerPIN.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewPowerPIN.RowTemplate.Height = 23;
            this.dataGridViewPowerPIN.Size = new Size(700, 229);
            this.dataGridViewPowerPIN.TabIndex = 24;
            // 
            // DataGridPinName
            // 
            this.DataGridPinName.AllowUserToAddRows = false;
            this.DataGridPinName.AllowUserToResizeColumns = false;
            this.DataGridPinName.AllowUserToResizeRows = false;
            this.DataGridPinName.BackgroundColor = SystemColors.ButtonHighlight;
            this.DataGridPinName.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridPinName.Dock = DockStyle.Top;
            this.DataGridPinName.EditMode = DataGridViewEditMode.EditOnEnter;
            this.DataGridPinName.Location = new Point(0, 0);
            this.DataGridPinName.Name = "DataGridPinName";
            this.DataGridPinName.RowHeadersVisible = false;
            dataGridViewCellStyle2.Font = new Font("SimSun", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.DataGridPinName.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.DataGridPinName.RowTemplate.Height = 23;
            this.DataGridPinName.Size = new Size(706, 339);
            this.DataGridPinName.TabIndex = 23;
            this.DataGridPinName.DataError += new DataGridViewDataErrorEventHandler(this.DataGridPinName_DataError);
            // 
            // DataSetPG
            // 
            this.DataSetPG.DataSetName = "PG_PIN_DEF";
            // 
            // timerFlash
            // 
            this.timerFlash.Tick += new EventHandler(this.timerFlash_Tick);
            // 
            // FormPinMap
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(965, 594);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormPinMap";
            this.Text = "FormPinMap";
            this.Load += new EventHandler(this.FormPinMap_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.GrpPowerPINMap.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridViewPowerPIN)).EndInit();
            ((ISupportInitialize)(this.DataGridPinName)).EndInit();
            ((ISupportInitialize)(this.DataSetPG)).EndInit();
            this.ResumeLayout(false);

        }

        private TableLayoutPanel tableLayoutPanel1;
        private Panel panelEx1;
        private Panel panelEx2;
        private Label labelWhite;
        private Button BtnSave;
        private TextBox textBoxBalanceFile;
        private Button BtnExit;
        private Button buttonDir;
        private GroupBox groupBox1;
        private Label labelPINGREEN2;
        private Label labelPINBLUE2;
        private TextBox textBoxRED1;
        private Label labelPINBLUE1;
        private TextBox textBoxRED2;
        private TextBox textBoxGreen1;
        private Label labelPINGREEN1;
        private TextBox textBoxGreen2;
        private Label labelPINRED2;
        private TextBox textBoxBlue1;
        private Label labelPINRED1;
        private TextBox textBoxBlue2;
        private DataGridView DataGridPinName;
        /// <summary>
        /// Designer DataSet named PG_PIN_DEF. WritePINDefToXML uses its own local DataSet of the
        /// same field name, not this one.
        /// </summary>
        private DataSet DataSetPG;
        private Button BtnImport;
        private TextBox textBoxG;
        private TextBox textBoxR;
        private Label label1;
        private Label label2;
        private Label label3;
        private Button BtnWriteVoltage;
        private TextBox textBoxB;
        private GroupBox groupBox2;
        private Button BtnApply;
        private CheckBox ChkFlash;
        private TextBox textBoxFlashTime;
        /// <summary>
        /// Public, so code outside the form can reach the flash timer.
        /// </summary>
        public Timer timerFlash;
        private TextBox textBoxB2;
        private TextBox textBoxR2;
        private TextBox textBoxG2;
        private GroupBox groupBox3;
        private TextBox textBoxVEEChanel;
        private TextBox textBoxVCCChanel;
        private Label label5;
        private Label label4;
        private Label label7;
        private TextBox textBoxVEEVoltage;
        private TextBox textBoxVCCVoltage;
        private Label label6;
        private Label label9;
        private Label label8;
        private Button BtnwritePowerVoltage;
        private GroupBox GrpPowerPINMap;
        private DataGridView dataGridViewPowerPIN;
        private Button BtnAddPIN;
        private Button BtnRemovePIN;
        private GroupBox groupBox4;
        private TextBox textVGL;
        private TextBox textVGH;
        private Label label10;
        private Label label11;
        private TextBox textREF;
        private Label label12;
        /// <summary>
        /// Shown or hidden by ReadPinDefFromXML according to the PG type.
        /// </summary>
        private Button BtnCombPIN;
    }
}
