/*
 * Edits the wave slices of one pattern, pin by pin. On load the pin table of pattFile is bound to
 * dViewPin, the period is read through the FormMain held in Tag, and grouped pins other than each
 * group's first are hidden. Selecting a pin loads that pin's slice table into dViewPinWave, swaps
 * two columns for drop-downs and, when preview is checked, draws the pin in a chart inside
 * fPanel1. Each edit action changes the bound DataTable, renumbers Address and pushes the table
 * back through UpdatePinWaveSlice, which writes it to pattFile, pads it to the period and copies
 * it to the pin's group mates. pattFile, strDirectory, PatternName and Tag must be set before the
 * form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CommonLib.PatternFile;
using System.Windows.Forms.DataVisualization.Charting;
using CommonLib.UserDB;
using CommonLib.Windows;
using CommonLib.LOG;

namespace PGEDITOR3
{
    public partial class FormAnyWave : Form
    {
        public PGWrapper.PG_Wrapper drv = null;
        /// <summary>
        /// Pattern model shared with the caller; Load binds its PatternTable, and every slice edit,
        /// preview and validity check goes through it.
        /// </summary>
        public PatternAnyWaveFile pattFile = null;
        /// <summary>
        /// Pin groups read in CombineRow; DicCombineArray maps each group to its pin names, and the
        /// first name of a group is the one left visible and edited.
        /// </summary>
        CombinePIN combPIN = null;


        public FormAnyWave()
        {
            this.InitializeComponent();
        }

        public bool IsAdmin { get; set; }

        /// <summary>
        /// Used both as the file name when saving and as the key for reading and writing the period
        /// through the driver.
        /// </summary>
        public string PatternName { get; set; }
        public string exampleName { get; set; }
        /// <summary>
        /// Sub-folder under .\mtp that holds the period data and the pin group JSON for this
        /// pattern.
        /// </summary>
        public string strDirectory { get; set; }

        private void FormAnyWave_Load(object sender, EventArgs e)
        {
            // Binding comes first because CombineRow scans the rows of dViewPin by their pin-name
            // cell.
            this.dViewPin.DataSource = pattFile.PatternTable;
            this.dViewPin.AutoColumnSize(true);
            this.dViewPin.EnableColumnSort(false);
            FormMain form = this.Tag as FormMain;

            // Period is read from .\mtp\<strDirectory> for this pattern name and shown as text;
            // later steps parse it back from the box.
            this.textBoxCycle.Text = form.drv.LoadPeriodInfo(@".\mtp\" + this.strDirectory, this.PatternName).ToString();
            this.textPatternName.Text = this.PatternName;
            // Runs last, after the grid holds one row per pin.
            CombineRow();
        }

        /// <summary>
        /// Hides rows in two passes: first, repeated rows of the same pin name after the first
        /// occurrence; second, every group member after the group's first name. Example: a group
        /// [A, B, C] leaves row A visible and hides rows B and C.
        /// </summary>
        private void CombineRow()
        {
            try
            {
                // Group file OMF8910_PIN_GROUP.json is read from the MTP sub-folder named by
                // strDirectory.
                string strMateConfigPath = System.IO.Path.Combine(@".\", "MTP", this.strDirectory, "OMF8910_PIN_GROUP.json");

                combPIN = CombinePIN.InitConfig(strMateConfigPath);
                //界面处理
                foreach (var item in combPIN.DicCombineArray)
                {
                    for (int i = 0; i < item.Value.Count; i++)
                    {
                        // Per name, the first matching row is skipped and kept; any later row with
                        // the same name is hidden.
                        bool b = true;
                        for (int j = 0; j < dViewPin.Rows.Count; j++)
                        {
                            // Cell 1 holds the pin name; a null cell here throws and ends
                            // CombineRow through the catch below.
                            if (dViewPin.Rows[j].Cells[1].Value.ToString() == item.Value[i])
                            {
                                if (b)
                                {
                                    b = false;
                                    continue;
                                }
                                else
                                {
                                    dViewPin.Rows[j].Visible = false;
                                }
                            }
                        }
                    }
                }

                // A bound grid cannot hide its current row, so a row that stays shown becomes current first.
                var hidden = combPIN.DicCombineArray.Values.SelectMany(v => v.Skip(1)).ToList();
                // hidden lists every group member after the first; the current cell is moved to
                // the first row that stays visible.
                var shown = dViewPin.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Visible && !hidden.Contains(r.Cells[1].Value.ToString()));
                // When no such row exists the current cell is left where it is.
                if (shown != null) dViewPin.CurrentCell = shown.Cells[1];

                foreach (var item in combPIN.DicCombineArray)
                {
                    // Starts at 1 so each group's first pin stays visible and receives the edits.
                    for (int i = 1; i < item.Value.Count; i++)
                    {
                        for (int k = dViewPin.Rows.Count - 1; k >= 0; k--)
                        {
                            if (dViewPin.Rows[k].Cells[1].Value.ToString() == item.Value[i])
                            {
                                dViewPin.Rows[k].Visible = false;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Failures are only logged at Trace level; Load goes on with whatever rows were
                // hidden before the error.
                LogStorage.Logs.Add(LogLevel.Trace, string.Format("{0} \n {1}", ex.Message, ex.StackTrace));
            }


        }


        /// <summary>
        /// 将滚轮事件传递给父控件处理，避免flowlayoutpanel消息中处理自己的滚动事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FlpChart_MouseWheel(object sender, MouseEventArgs e)
        {
            // Only HandledMouseEventArgs can be marked handled; for other argument types the chart
            // keeps its own wheel handling.
            HandledMouseEventArgs mouseEvent = e as HandledMouseEventArgs;
            if (mouseEvent != null)
            {
                mouseEvent.Handled = true;

            }
        }



        /// <summary>
        /// Saves the pattern under the name in the box, then stores the period through the driver
        /// and writes the driver's file; each failure, including an empty name, ends in a message
        /// box.
        /// </summary>
        public void saveFile()
        {
            FormMain form = this.Tag as FormMain;
            PatternName = textPatternName.Text;
            pattFile.strFileName = PatternName;
            try
            {
                if (PatternName == "")
                    throw new Exception("PatternName为空");

                // The pattern file is written before the period is parsed, so a Cycle text that
                // does not parse still leaves the pattern saved but the period unset.
                pattFile.save();

                // Convert.ToSingle throws on text that is not a number; the catch shows that
                // message.
                float i = Convert.ToSingle(textBoxCycle.Text);
                form.drv.SetPeriod(i, PatternName);
                form.drv.SaveXmlOledFile();
                MessageBox.Show(this.PatternName + ".JsonPattern 保存完毕");
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Rebuilds the slice grid for the first selected pin and redraws its preview.
        /// </summary>
        private void dViewPin_SelectionChanged(object sender, EventArgs e)
        {
            //avoid load error in design mode
            if (this.dViewPin.SelectedRows.Count == 0)
                return;

            // The grid row index is used as the pin index in pattFile, so grid order must match
            // PatternTable order; sorting is switched off on load for this reason.
            int rowIndex = this.dViewPin.SelectedRows[0].Index;

            DataTable dt = pattFile.GetPinWaveDataTable(rowIndex);

            // The drop-downs of the last pin are not generated columns and would stay in front of
            // the new ones, so grid and table indexes would no longer match.
            this.dViewPinWave.DataSource = null;
            this.dViewPinWave.Columns.Clear();
            this.dViewPinWave.DataSource = dt;
            this.dViewPinWave.AutoColumnSize(true);
            this.dViewPinWave.EnableColumnSort(false);
            // Must follow the rebinding, since it replaces two of the freshly generated columns.
            MakeComboBox();
            PreViewWave();
        }

        private void PreViewWave()
        {
            // Nothing is drawn while the preview box is unchecked; existing charts stay as they
            // were.
            if (this.chkPreView.Checked)
            {
                foreach (DataGridViewRow item in this.dViewPin.SelectedRows)
                {
                    // Rows with an empty pin name are skipped.
                    string strPinname = item.Cells[1].Value.ToString();
                    int pinIndex = item.Index;
                    if (strPinname == "")
                        continue;
                    else
                        ShowOneLine(pinIndex);
                }
            }
        }
        /// <summary>
        /// Builds the points of one pin from the current period and draws them in the chart named
        /// "&lt;cell 0&gt;-&lt;cell 1&gt;" of that PatternTable row, for example "3-VDD" for values
        /// 3 and VDD.
        /// </summary>
        private void ShowOneLine(int PinIndex)
        {
            string name = string.Empty;
            try
            {
                // A Cycle box that does not parse throws here; the catch shows the message and
                // logs it.
                float period = Convert.ToSingle(textBoxCycle.Text);
                List<DataPoint> plist = this.pattFile.GetWaveScriptList(PinIndex, period);

                name = (pattFile.PatternTable.Rows[PinIndex]).ItemArray[0] + "-" + (pattFile.PatternTable.Rows[PinIndex]).ItemArray[1];

                ShowOneLine(name, plist);
            }
            catch (Exception e)
            {
                string line = string.Format("{0} {1} \n{2}", name, e.Message, e.StackTrace);
                MessageBox.Show(name + e.Message);
                LogStorage.Logs.Add(LogLevel.Trace, line);
            }
        }

        /// <summary>
        /// Reuses the chart whose Name equals name and replaces its data; otherwise creates a chart
        /// with the shared context menu and wheel handler and adds it to fPanel1.
        /// </summary>
        private void ShowOneLine(string name, List<DataPoint> points)
        {
            List<MyChartX> list = this.fPanel1.Controls.OfType<MyChartX>().ToList();
            MyChartX chartInfo = list.Where(info => info.Name == name).FirstOrDefault();

            if (chartInfo == null)
            {
                chartInfo = new MyChartX();
                chartInfo.Name = name;
                chartInfo.MouseDown += UserChart_Click;
                chartInfo.Dock = DockStyle.None;
                chartInfo.MouseWheel += FlpChart_MouseWheel;
                chartInfo.ContextMenuStrip = this.contextMenuStrip1;
                chartInfo.AddData(points, name);

                // New charts take the panel width minus 25 and their own default height minus 25;
                // the size is set after the chart is added to the panel.
                Size oneSize = chartInfo.Size;
                int w = fPanel1.Width - 25;
                int h = oneSize.Height - 25;

                this.fPanel1.Controls.Add(chartInfo);
                chartInfo.Size = new Size(w, h);
                chartInfo.Focus();
            }
            else
            {
                chartInfo.ClearData();
                chartInfo.AddData(points, name);
                chartInfo.Focus();
            }

        }
        private void UserChart_Click(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Replaces a generated text column with a drop-down column bound to the same data property
        /// at the same position, so grid column indexes keep matching DataTable column indexes.
        /// </summary>
        private void MakeComboBox(string ColName, string[] dropList)
        {
            // Looked up by column name and removed by DataPropertyName; generated columns carry
            // the same string for both.
            string headName = this.dViewPinWave.Columns[ColName].DataPropertyName;
            // Position is saved before removal so the drop-down is inserted back in the same
            // place.
            int i = this.dViewPinWave.GetColumnIndex(headName);

            this.dViewPinWave.Columns.Remove(headName);

            DataGridViewComboBoxColumn colWave = new DataGridViewComboBoxColumn();
            if (colWave != null)
            {
                colWave.DataPropertyName = headName;
                colWave.HeaderText = headName;
                colWave.Name = headName;
                // Cell values not in this list raise DataError, which dViewPinWave_DataError
                // ignores.
                colWave.Items.AddRange(dropList);
            }
            this.dViewPinWave.Columns.Insert(i, colWave);
        }

        /// <summary>
        /// Two columns get drop-downs: Wave Type, listing the keys of dicWaveSliceType, and
        /// voltageType, listing the named voltages in DicVoltage.
        /// </summary>
        private void MakeComboBox()
        {
            string colName = "Wave Type";
            string[] drpList = this.pattFile.dicWaveSliceType.Keys.ToArray();
            MakeComboBox(colName, drpList);

            colName = "voltageType";
            drpList = this.pattFile.DicVoltage.Keys.ToArray();
            MakeComboBox(colName, drpList);
        }

        #region 波形编辑区
        /// <summary>
        /// New wave slice
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnNew_Click(object sender, EventArgs e)
        {
            // Appends an empty slice at the end, renumbers, then writes the table back to the
            // selected pin.
            DataTable dt = this.dViewPinWave.DataSource as DataTable;
            DataRow dr = dt.NewRow();
            dt.Rows.Add(dr);

            // With two rows before the add, the new row gets Address 3; renumAddress then sets all
            // rows 1 to n in table order.
            dr["Address"] = dt.Rows.Count;
            renumAddress(dt);

            UpdatePinWaveSlice();
        }

        /// <summary>
        /// Gives rows Address values 1, 2, 3 and so on in table order; tables without an Address
        /// column are left unchanged.
        /// </summary>
        private void renumAddress(DataTable dt)
        {
            if (dt.Columns.Contains("Address"))
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    dt.Rows[i]["Address"] = i + 1;
                }
            }
        }

        /// <summary>
        /// Remove wave slice
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDel_Click(object sender, EventArgs e)
        {
            DataTable dt = this.dViewPinWave.DataSource as DataTable;
            if (this.dViewPinWave.SelectedRows.Count == 0)
                return;

            // Only the first selected row is removed. The grid index equals the table index
            // because the grid is neither sorted nor filtered.
            int index = this.dViewPinWave.SelectedRows[0].Index;
            if (index >= dt.Rows.Count)
                return;

            dt.Rows.RemoveAt(index);

            renumAddress(dt);

            UpdatePinWaveSlice();
        }

        /// <summary>
        /// Move upper wave slice
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnUp_Click(object sender, EventArgs e)
        {

            // Row order is changed by DataRowUp; renumbering afterwards makes Address follow the
            // new order before the write-back.
            DataTableOperation.DataRowUp(dViewPinWave);
            DataTable dt = this.dViewPinWave.DataSource as DataTable;
            renumAddress(dt);
            UpdatePinWaveSlice();
        }

        /// <summary>
        /// Move down wave slice
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDown_Click(object sender, EventArgs e)
        {
            DataTable dt = this.dViewPinWave.DataSource as DataTable;
            DataTableOperation.DataRowDown(dViewPinWave);
            renumAddress(dt);
            UpdatePinWaveSlice();
        }

        /// <summary>
        /// Clear wave slice
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClear_Click(object sender, EventArgs e)
        {
            // Removes every slice of the selected pin; the empty table is still written back and
            // padded to the period.
            DataTable dt = this.dViewPinWave.DataSource as DataTable;
            dt.Rows.Clear();

            UpdatePinWaveSlice();
        }


        /// <summary>
        /// copy wave slice
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCopy_Click(object sender, EventArgs e)
        {
            DataTable dt = this.dViewPinWave.DataSource as DataTable;
            // A copy is kept so later edits to this pin do not change what Paste Pin inserts.
            dtSRC = dt.Copy();

        }
        /// <summary>
        /// Copy Pin clipboard; null until Copy Pin is first used.
        /// </summary>
        DataTable dtSRC = null;

        /// <summary>
        /// paste wave slice
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPaste_Click(object sender, EventArgs e)
        {
            if (this.dtSRC == null)
                return;

            // Copied again on each paste, so one clipboard can be pasted into several pins without
            // them sharing a table.
            DataTable dt = this.dtSRC.Copy();

            UpdatePinWaveSlice(dt);
            // Shows the pasted slices as selecting the pin does, drop-downs and column order included.
            dViewPin_SelectionChanged(sender, e);
        }

        /// <summary>
        /// auto make step 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnStep_Click(object sender, EventArgs e)
        {
            // Start voltage defaults to 0; with a slice selected it is the last point voltage of
            // that slice. A selected pin row is needed here.
            int rowIndex = 0;
            int waveIndex = 0;
            float v1 = 0;
            rowIndex = this.dViewPin.SelectedRows[0].Index;
            if (this.dViewPinWave.SelectedRows.Count != 0)
            {
                waveIndex = this.dViewPinWave.SelectedRows[0].Index;
                v1 = pattFile.GetLastPointVoltage(rowIndex, waveIndex);
            }

            using (FormAutoStep fStep = new FormAutoStep())
            {
                Dictionary<string, object> dicPro = fStep.dicStepWav;
                dicPro["StartVoltage"] = v1;  //last step voltage as start voltage

                DialogResult res = fStep.ShowDialog();
                if (res == DialogResult.OK)
                {
                    DataTable dt = this.dViewPinWave.DataSource as DataTable;

                    DataRow dr = dt.NewRow();
                    dt.Rows.Add(dr);


                    PatternAnyWaveFile.eWaveSliceType tWavSliceType = fStep.wavesliceType;
                    // Reverse lookup of the display key whose value is the chosen slice type; when
                    // no key matches, FirstOrDefault gives a default pair whose Key is null.
                    string waveType = pattFile.dicWaveSliceType.AsEnumerable()
                          .Where(pair => pair.Value == tWavSliceType)
                          .FirstOrDefault().Key;

                    dr["Wave Type"] = waveType;
                    // A step slice has no named voltage; its start value goes in Voltage.
                    dr["voltageType"] = "";
                    dr["K_Step"] = dicPro["StepVoltage(V)"];
                    dr["Voltage"] = dicPro["StartVoltage"];

                    // H Cnt is set to 0, and Time comes from the dialog's step time.
                    dr["H Cnt"] = 0;
                    dr["Repeat Time"] = dicPro["StepCount"];
                    dr["Time"] = dicPro["StepTime(us)"];
                    // Comment is the increasing label when the slice type name contains INC,
                    // otherwise the decreasing label.
                    dr["Comment"] = (fStep.wavesliceType.ToString().Contains("INC")) ? "递增" : "递减";

                    renumAddress(dt);
                    UpdatePinWaveSlice();
                }
            }




        }

        /// <summary>
        /// Left empty so the grid does not show its own error dialog, for example for a drop-down
        /// value missing from its list.
        /// </summary>
        private void dViewPinWave_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
        /// <summary>
        /// Commits the edit, fills dependent columns of the same row, then writes the table back
        /// and redraws the preview.
        /// </summary>
        private void dViewPinWave_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.dViewPinWave.EndEdit();

                DataTable dtWav = this.dViewPinWave.DataSource as DataTable;
                // Grid column index is used as the table column index; this holds because
                // drop-downs are reinserted at their original positions.
                string colname = dtWav.Columns[e.ColumnIndex].ColumnName;
                switch (colname)
                {
                    // Time becomes H Time × H Cnt; the default H Time 13.77 with H Cnt 4 gives
                    // 55.08. Either text that does not parse counts as 0.
                    case "H Cnt":
                        string h = this.textBoxHTime.Text;
                        double highTime = 0;
                        double.TryParse(h, out highTime);

                        string hc = dtWav.Rows[e.RowIndex][e.ColumnIndex].ToString();
                        int hCnt = 0;
                        int.TryParse(hc, out hCnt);

                        dtWav.Rows[e.RowIndex]["Time"] = highTime * hCnt;
                        break;

                    case "voltageType":
                        string volType = dtWav.Rows[e.RowIndex][e.ColumnIndex].ToString();
                        if (pattFile.DicVoltage.ContainsKey(volType))
                        {
                            float volValue = pattFile.DicVoltage[volType];
                            // DataTable finds "voltage" in the Voltage column since column lookup
                            // falls back to a case-insensitive match. Unknown names leave Voltage
                            // unchanged.
                            dtWav.Rows[e.RowIndex]["voltage"] = volValue;
                        }
                        break;
                    case "Voltage":
                        // Typing a voltage by hand clears the voltage name, so a name never stays
                        // next to a value it no longer gives.
                        dtWav.Rows[e.RowIndex]["voltageType"] = "";
                        break;

                }

                UpdatePinWaveSlice();
                PreViewWave();
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(string.Format("{0} \n {1}", ex.Message, ex.StackTrace));
            }
        }

        #endregion

        /// <summary>
        /// Checks that the name is not empty, that the cycle parses and that pattFile passes
        /// ValidCheck; only then is DialogResult set to OK, which closes a modally shown form.
        /// </summary>
        private void BtnSave_Click(object sender, EventArgs e)
        {
            if (this.textPatternName.Text == "")
            {
                MessageBox.Show("PatternName不得为空");
                return;
            }
            string strCycle = this.textBoxCycle.Text;
            float Period = 0;
            bool res = float.TryParse(strCycle, out Period);
            if (!res)
            {
                MessageBox.Show("Cycle不是正常的数字");
                return;
            }

            // A failed ValidCheck leaves the form open with no message here.
            if (pattFile.ValidCheck())
            {
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void UpdatePinWaveSlice()
        {
            // Uses the table currently bound to the slice grid.
            DataTable dt = this.dViewPinWave.DataSource as DataTable;
            UpdatePinWaveSlice(dt);
        }

        /// <summary>
        /// Order matters. The slices are written to the pin first, then padded to the period by
        /// AutoCompleteTime, and only then copied to the pin's group members, so the members
        /// receive the completed rows.
        /// </summary>
        private void UpdatePinWaveSlice(DataTable dt)
        {
            //avoid error 
            if (this.dViewPin.SelectedRows.Count == 0)
                return;

            // The first selected pin receives the slices; hidden group members are updated through
            // CopyRowToMate below.
            int rowIndex = this.dViewPin.SelectedRows[0].Index;
            pattFile.UpdatePinWaveSlice(rowIndex, dt);

            // A Cycle box that does not parse gives 0, so nothing is padded.
            float.TryParse(this.textBoxCycle.Text, out float period);
            //max use time cycle 
            pattFile.AutoCompleteTime(rowIndex, period);

            // Group mates are found through the DicCombineArray read in CombineRow.
            pattFile.CopyRowToMate(rowIndex, combPIN.DicCombineArray);
        }

        private void dViewPinWave_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset:
                    break;
                case ListChangedType.ItemAdded:
                    break;
                case ListChangedType.ItemDeleted:
                    break;
                case ListChangedType.ItemMoved:
                    break;
                case ListChangedType.ItemChanged:
                    break;

            }
        }

        private void BtnCopyRow_Click(object sender, EventArgs e)
        {
            DataTable dt = this.dViewPinWave.DataSource as DataTable;
            if (dt == null || this.dViewPinWave.SelectedRows.Count == 0)
                return;

            // ItemArray returns a new array of values, so later edits to the row do not change
            // what Paste Row inserts.
            rowSRC = dt.Rows[this.dViewPinWave.SelectedRows[0].Index].ItemArray;
        }
        /// <summary>
        /// Copy Row clipboard holding one slice's values; null until Copy Row is first used.
        /// </summary>
        object[] rowSRC = null;

        private void BtnPasteRow_Click(object sender, EventArgs e)
        {
            DataTable dt = this.dViewPinWave.DataSource as DataTable;
            if (dt == null || this.rowSRC == null)
                return;

            // The pasted row goes to the end of the table, and its copied Address is replaced by
            // the renumbering.
            dt.Rows.Add(this.rowSRC);
            renumAddress(dt);

            UpdatePinWaveSlice(dt);
        }

        /// <summary>
        /// A single chart fills the panel minus 10 pixels each way; with several charts only the
        /// width follows the panel, minus 25.
        /// </summary>
        private void FormAnyWave_SizeChanged(object sender, EventArgs e)
        {
            List<MyChartX> list = this.fPanel1.Controls.OfType<MyChartX>().ToList();

            if (list.Count == 1)
            {
                list[0].Width = this.fPanel1.Width - 10;
                list[0].Height = this.fPanel1.Height - 10;

            }
            else
            {
                foreach (MyChartX item in list)
                {
                    item.Width = this.fPanel1.Width - 25;
                }
            }
        }

        private void dViewPin_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgdView = sender as DataGridView;
            // Only cells in the column headed Inv react; other clicks do nothing.
            if (dgdView.Columns[e.ColumnIndex].HeaderText == "Inv")
            {
                DataTable dt = dgdView.DataSource as DataTable;
                string inv = dt.Rows[e.RowIndex][e.ColumnIndex].ToString();
                bool invValue = false;
                // Text that does not parse as a boolean counts as false, so the click sets it to
                // true.
                bool.TryParse(inv, out invValue);
                dt.Rows[e.RowIndex][e.ColumnIndex] = !invValue;

                // The toggled value is saved into pattFile for that pin right away.
                pattFile.UpdatePinInfo(e.RowIndex, dt);
            }

        }

        private void tsmTop_Click(object sender, EventArgs e)
        {
            // The menu opens on the ZedGraph control that sits three Parent levels inside a
            // MyChartX; that chart is the one moved.
            var chartX = (this.contextMenuStrip1.SourceControl as ZedGraph.ZedGraphControl).Parent.Parent.Parent as MyChartX;
            // Child index 0 is the first position in the panel's bottom-up flow.
            this.fPanel1.Controls.SetChildIndex(chartX, 0);
            chartX.Focus();
        }

        private void tsmBottom_Click(object sender, EventArgs e)
        {
            var chartX = (this.contextMenuStrip1.SourceControl as ZedGraph.ZedGraphControl).Parent.Parent.Parent as MyChartX;
            // Moves the chart to the last index among the charts in the panel.
            this.fPanel1.Controls.SetChildIndex(chartX, fPanel1.Controls.OfType<MyChartX>().ToList().Count - 1);
            chartX.Focus();
        }

        private void tsmPrevious_Click(object sender, EventArgs e)
        {
            var chartX = (this.contextMenuStrip1.SourceControl as ZedGraph.ZedGraphControl).Parent.Parent.Parent as MyChartX;
            int index = this.fPanel1.Controls.GetChildIndex(chartX);
            // A chart already at index 0 is not moved.
            if (index > 0)
            {
                this.fPanel1.Controls.SetChildIndex(chartX, index - 1);
                chartX.Focus();
            }

        }

        private void tsmNext_Click(object sender, EventArgs e)
        {
            var chartX = (this.contextMenuStrip1.SourceControl as ZedGraph.ZedGraphControl).Parent.Parent.Parent as MyChartX;
            int index = this.fPanel1.Controls.GetChildIndex(chartX);

            // A chart already at the last index is not moved.
            if (index < this.fPanel1.Controls.OfType<MyChartX>().ToList().Count - 1)
            {
                this.fPanel1.Controls.SetChildIndex(chartX, index + 1);
                chartX.Focus();
            }
        }

        private void tsmDeleteAll_Click(object sender, EventArgs e)
        {
            // Controls are copied to a list first because disposing a control removes it from the
            // collection being iterated.
            foreach (Control chart in this.fPanel1.Controls.Cast<Control>().ToList()) chart.Dispose();
            this.fPanel1.Controls.Clear();
            // Shared chart colour map keyed by chart name is cleared with the charts.
            common.dictColor.Clear();
            // An empty Default chart filling the panel keeps the panel from being left blank.
            MyChartX chartInfo = new MyChartX();
            chartInfo.Name = "Default";
            chartInfo.Size = new Size(fPanel1.Width - 10, fPanel1.Height - 10);
            this.fPanel1.Controls.Add(chartInfo);
            chartInfo.MouseWheel += FlpChart_MouseWheel;
        }

        private void tsmDeleteChart_Click(object sender, EventArgs e)
        {
            MyChartX chartX = (this.contextMenuStrip1.SourceControl as ZedGraph.ZedGraphControl).Parent.Parent.Parent as MyChartX;
            if (chartX != null)
            {
                RemoveChart(chartX);
            }
        }

        /// <summary>
        /// Removes the chart and its colour entry, then disposes it. An empty panel gets a Default
        /// chart, and a single remaining chart is grown to fill the panel.
        /// </summary>
        private void RemoveChart(MyChartX userChart)
        {
            this.fPanel1.Controls.Remove(userChart);
            if (common.dictColor.ContainsKey(userChart.Name))
            {
                common.dictColor.Remove(userChart.Name);
            }
            userChart.Dispose();
            if (this.fPanel1.Controls.OfType<MyChartX>().ToList().Count == 0)
            {
                userChart = new MyChartX();
                userChart.Name = "Default";
                userChart.Size = new Size(this.fPanel1.Width - 10, this.fPanel1.Height - 10);
                this.fPanel1.Controls.Add(userChart);
                userChart.MouseWheel += FlpChart_MouseWheel;
            }
            else if (this.fPanel1.Controls.OfType<MyChartX>().ToList().Count == 1)
            {
                this.fPanel1.Controls.OfType<MyChartX>().ToList()[0].Size = new Size(fPanel1.Width - 10, fPanel1.Height - 10);
            }

        }

        private void BtnConstVolt_Click(object sender, EventArgs e)
        {
            // The dialog gets pattFile's voltage table and the list of pin names; nothing further
            // is done here when it returns OK.
            using (FormConstVoltage fConstVolt = new FormConstVoltage())
            {
                fConstVolt.DicVoltage = this.pattFile.DicVoltage;
                fConstVolt.ListVoltageName = this.pattFile.GetAllOLEDPinName();

                if (fConstVolt.ShowDialog() == DialogResult.OK)
                {
                }
            }

        }

        /// <summary>
        /// Enforces a time bound whenever a Wave Type or Voltage cell is formatted. High slices
        /// with Time of 0.7 or more become 0.69; other types with a non-zero Time below 0.7 become
        /// 0.7. Example: High with 1.2 gives 0.69, another type with 0.3 gives 0.7, and 0 stays 0.
        /// </summary>
        private void dViewPinWave_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataTable dt = this.dViewPinWave.DataSource as DataTable;
            string colname = dt.Columns[e.ColumnIndex].ColumnName;
            int index = e.RowIndex;
            // The grid row and column indexes are used directly on the table, relying on unsorted
            // rows and columns kept in table order.
            string WaveType = dt.Rows[index]["Wave Type"].ToString();
            string Time = dt.Rows[index]["Time"].ToString();

            float T = 0;
            float.TryParse(Time, out T);
            switch (colname)
            {
                case "Wave Type":
                case "volType":
                case "Voltage":
                    // Wave types missing from dicWaveSliceType, such as an empty cell, are not
                    // adjusted.
                    if (pattFile.dicWaveSliceType.ContainsKey(WaveType))
                    {
                        if (pattFile.dicWaveSliceType[WaveType] == PatternAnyWaveFile.eWaveSliceType.High)
                        {
                            if (T >= 0.7f)
                            {
                                dt.Rows[index]["Time"] = Math.Round(0.69f, 2);
                            }
                        }
                        else
                        {
                            if (T < 0.7f && T != 0)
                            {
                                dt.Rows[index]["Time"] = 0.7f;
                            }
                        }
                    }
                    break;
            }
        }
    }
}
