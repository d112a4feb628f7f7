/*
 * Drives FormAnyWave, the pin-wave editor, and PatternAnyWaveFile headlessly through Ui, on copies
 * of the sample patterns in the Demo folder. Most tests open the form with Open, pick a pin in
 * dViewPin so its slice table becomes dViewPinWave's DataSource, and call button handlers by name.
 * They then check the DataTable that the grid and pattFile share. Some tests call Groups.Write
 * first, because copying to group mates and hiding pins depend on the saved pin groups. Dialogs
 * such as FormAutoStep and FormConstVoltage are answered from Ui.WhenShown callbacks, which are
 * registered before the click that opens them.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonLib.PatternFile;
using Xunit;

namespace PGEDITOR3.Tests
{
    public class AnyWaveTests
    {
        /// <summary>
        /// Setting CurrentCell to the row's first visible column is what moves the grid's current
        /// row and fires its selection handling; setting Selected alone leaves CurrentCell
        /// elsewhere. The handlers then read the selection.
        /// </summary>
        static void Select(DataGridView grid, int row)
        {
            grid.ClearSelection();
            grid.CurrentCell = grid.Rows[row].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index];
            grid.Rows[row].Selected = true;
        }

        [Fact]
        public void Edit_AddsSliceAndRamp_PadsToPeriod_CopiesToMate_SavesUnderNewName() => Ui.Run(() =>
        {
            // With no arguments, all ten sample panels are grouped, so R1 and R2 share group R.
            Groups.Write();
            var main = new FormMain();
            main.Show();
            var recipe = Ui.Get<DataGridView>(main, "dataGridRecipe");
            recipe.CurrentCell = recipe.Rows[0].Cells[0];
            string saidSaved = null;
            Ui.WhenShown<FormAnyWave>(f =>
            {
                var pins = Ui.Get<DataGridView>(f, "dViewPin");
                var waves = Ui.Get<DataGridView>(f, "dViewPinWave");
                Select(pins, 0);
                var dt = (DataTable)waves.DataSource;
                // Gray's R1 starts with two slices: 7 V held for 100 us, then a StepDEC of four 10
                // us steps, 140 us in all.
                Assert.Equal(2, dt.Rows.Count);

                Ui.Call(f, "BtnNew_Click");
                // the new slice, then the padding to the period at the new slice's (empty) voltage
                Assert.Equal(4, dt.Rows.Count);
                Assert.Equal("Level", dt.Rows[3]["Wave Type"]);
                // The padding row fills the rest of the period: 16665.6 − 140 = 16525.6.
                Assert.Equal(16665.6f - 140, float.Parse(dt.Rows[3]["Time"].ToString()), 2);
                dt.Rows[2]["Wave Type"] = "High";
                dt.Rows[2]["Voltage"] = "5";
                dt.Rows[2]["Time"] = "0.5";

                // The ramp starts from the selected slice, row 1, the StepDEC.
                Select(waves, 1);
                Ui.WhenShown<FormAutoStep>(step =>
                {
                    step.Controls.Find("textStepVoltage", true)[0].Text = "0.2";
                    step.Controls.Find("textStepCount", true)[0].Text = "5";
                    step.Controls.Find("textStepTime", true)[0].Text = "2";
                    Ui.Press(step, "BtnOK");
                });
                Ui.Call(f, "BtnStep_Click");
                DataRow ramp = dt.Rows[4];
                // The ramp's start voltage is 5.5, the last voltage of the selected StepDEC (7 − 3
                // × 0.5). It is appended as address 5 with the dialog's 0.2 V step, five steps and
                // 2 per step.
                Assert.Equal(new object[] { "5", "StepINC", "", "0.2", "5.5", "0", "5", "2", "递增" }, ramp.ItemArray);

                // R2 stands in the group R with R1
                Assert.Equal(5, f.pattFile.GetPinWaveDataTable(3).Rows.Count);

                f.Controls.Find("textPatternName", true)[0].Text = "Gray2";
                var message = Ui.AnswerMessageBox();
                Ui.Call(f, "BtnSave_Click");
                // The check below waits on this value until FormMain is shown again and the
                // answered message box text is stored.
                saidSaved = "pending";
                Ui.WhenShown(x => x is FormMain, x => saidSaved = message());
            });
            Ui.Call(main, "BtnEdit_Click");
            // The Edit click blocks in the modal FormAnyWave, so everything above runs from the
            // WhenShown callback. The pump then waits for the save message.
            Ui.Pump(() => saidSaved != "pending");

            Assert.Contains("Gray2.JsonPattern", saidSaved);
            var back = new PatternAnyWaveFile(Ui.Demo("Gray2.JsonPattern"));
            Assert.Equal(new object[] { "5", "StepINC", "", "0.2", "5.5", "0", "5", "2", "递增" }, back.GetPinWaveDataTable(0).Rows[4].ItemArray);
            Assert.Equal(5, back.GetPinWaveDataTable(3).Rows.Count);
            // Saving under a new name adds Gray2 to the recipe, next to Gray and W.
            Assert.Equal(3, Ui.Get<DataTable>(main, "dtSelectRecipe").Rows.Count);
        });

        /// <summary>
        /// FormAnyWave on a pattern of the sample folder, as FormMain's Edit opens it.
        /// </summary>
        static FormAnyWave Open(string name = "Gray")
        {
            var main = new FormMain();
            // Fills the same fields that FormMain's Edit sets. Tag points back to the main form,
            // and drv and pattFile are shared with it.
            var f = new FormAnyWave { Tag = main, drv = main.drv, pattFile = new PatternAnyWaveFile(Ui.Demo(name + ".JsonPattern")), PatternName = name, strDirectory = "Demo" };
            f.Show();
            return f;
        }

        static string[] Column(DataTable dt, string col) => dt.AsEnumerable().Select(r => r[col].ToString()).ToArray();

        [Fact]
        public void GroupMates_AreHidden_WhenTheGridsFirstPinIsNotFirstInItsGroup() => Ui.Run(() =>
        {
            // Group R becomes R2, R1, R3, so R1 is not the first of its group.
            Groups.Write(2, 1, 3);
            var pins = Ui.Get<DataGridView>(Open(), "dViewPin");
            // R1, G1 and B1 hidden, R2, G2 and B2 shown
            Assert.Equal(new[] { false, false, false, true, true, true }, pins.Rows.Cast<DataGridViewRow>().Take(6).Select(r => r.Visible));
        });

        [Fact]
        public void MoveUpAndDown_SwapSlices_NothingAtTheEdges_NoPaddingWithoutACycle() => Ui.Run(() =>
        {
            var f = Open();
            var waves = Ui.Get<DataGridView>(f, "dViewPinWave");
            Select(Ui.Get<DataGridView>(f, "dViewPin"), 0);
            var dt = (DataTable)waves.DataSource;
            Select(waves, 0);
            // Up on the first row moves nothing. The handler still pads the table to the period,
            // which gives the third Level row.
            Ui.Call(f, "BtnUp_Click");
            // not moved, then padded to the period
            Assert.Equal(new[] { "Level", "StepDEC", "Level" }, Column(dt, "Wave Type"));
            Ui.Call(f, "BtnDown_Click");
            // moved, renumbered, still selected
            Assert.Equal(new[] { "StepDEC", "Level", "Level" }, Column(dt, "Wave Type"));
            Assert.Equal(new[] { "1", "2", "3" }, Column(dt, "Address"));
            Assert.Equal(1, waves.SelectedRows[0].Index);
            Select(waves, 2);
            // Down on the last row leaves the order unchanged.
            Ui.Call(f, "BtnDown_Click");
            Assert.Equal(new[] { "StepDEC", "Level", "Level" }, Column(dt, "Wave Type"));
            // With the cycle box empty there is no period, so New adds only its own slice: three
            // rows plus one gives four.
            f.Controls.Find("textBoxCycle", true)[0].Text = "";
            Ui.Call(f, "BtnNew_Click");
            Assert.Equal(4, f.pattFile.GetPinWaveDataTable(0).Rows.Count);
        });

        [Fact]
        public void WaveRules_StaircaseAndLastVoltageOfSteps_Padding_ValidCheck() => Ui.Run(() =>
        {
            var patt = new PatternAnyWaveFile(Ui.Demo("Gray.JsonPattern"));
            // 7 V for 100 us, then a decreasing step from 7 V by 0.5 V, 4 × 10 us
            var points = patt.GetWaveScriptList(0, 200).Select(p => (p.XValue, p.YValues[0])).ToArray();
            // Each of the four 10 us steps holds one level: 7, 6.5, 6 and 5.5. The first step is
            // the start voltage itself, and the last level is held to the end time of 200.
            Assert.Equal(new[] { (0.0, 7.0), (100, 7), (100, 7), (110, 7), (110, 6.5), (120, 6.5), (120, 6), (130, 6), (130, 5.5), (140, 5.5), (200, 5.5) }, points);
            Assert.Equal(5.5f, patt.GetLastPointVoltage(0, 1));
            DataTable dt = patt.GetPinWaveDataTable(0);
            dt.Rows[1]["Wave Type"] = "StepINC";
            // The same step made increasing ends at 7 + 3 × 0.5 = 8.5. GetLastPointVoltage reads
            // the live table, so no reload is needed.
            Assert.Equal(8.5f, patt.GetLastPointVoltage(0, 1));
            Assert.Equal(8.5, patt.GetWaveScriptList(0, 200).Last().YValues[0]);

            patt.AutoCompleteTime(0, 200);
            // Padding to 200 adds address 3: a Level at the last voltage, 8.5, lasting 200 − 140 =
            // 60.
            Assert.Equal(new[] { "3", "Level", "", "", "8.5", "", "", "60", "" }, dt.Rows[2].ItemArray.Select(x => x.ToString()));
            patt.AutoCompleteTime(0, 300);
            // Raising the period to 300 adds a fourth row rather than lengthening the third. A
            // second call at the same period adds nothing.
            Assert.Equal(4, dt.Rows.Count);
            patt.AutoCompleteTime(0, 300);
            Assert.Equal(4, dt.Rows.Count);
            patt.AutoCompleteTime(3, 300);
            // A pin with no slices gets no padding.
            Assert.Equal(0, patt.GetPinWaveDataTable(3).Rows.Count);

            Assert.True(patt.ValidCheck());
            dt.Rows[1]["Time"] = "x";
            var message = Ui.AnswerMessageBox();
            Assert.False(patt.ValidCheck());
            // The failure message names the pin and the address of the row whose Time is not a
            // number.
            Assert.Contains("R1 Address 2", message());
        });

        [Fact]
        public void ConstVoltage_NameIsOfferedByVoltageType_AndItsVoltsWrittenIntoVoltage() => Ui.Run(() =>
        {
            var f = Open();
            var pins = Ui.Get<DataGridView>(f, "dViewPin");
            Select(pins, 0);
            Ui.WhenShown<FormConstVoltage>(c =>
            {
                var dt = Ui.Get<DataTable>(c, "dt");
                dt.Rows.Add("R1", "6.5");
                dt.Rows.Add("", "1");
                // Of these three rows, only R1 is kept next to the pattern's existing VGH. The row
                // with no name and the row whose voltage is not a number are dropped.
                dt.Rows.Add("X", "abc");
                Ui.Press(c, "BtnOK");
            });
            Ui.Call(f, "BtnConstVolt_Click");
            Assert.Equal(new[] { "VGH", "R1" }, f.pattFile.DicVoltage.Keys);

            Select(pins, 1);
            // Selecting another pin and then R1 again rebuilds the wave grid, so the voltageType
            // combo lists the new name.
            Select(pins, 0);
            var waves = Ui.Get<DataGridView>(f, "dViewPinWave");
            var combo = (DataGridViewComboBoxColumn)waves.Columns["voltageType"];
            Assert.Contains("R1", combo.Items.Cast<string>());
            var slices = (DataTable)waves.DataSource;
            // EndEdit first, so that no pending cell edit overwrites the value set in the table
            // directly.
            waves.EndEdit();
            slices.Rows[0]["voltageType"] = "R1";
            Ui.Call(f, "dViewPinWave_CellEndEdit", null, new DataGridViewCellEventArgs(combo.Index, 0));
            Assert.Equal("6.5", slices.Rows[0]["Voltage"]);
            // a typed voltage drops the name
            slices.Rows[0]["Voltage"] = "3";
            Ui.Call(f, "dViewPinWave_CellEndEdit", null, new DataGridViewCellEventArgs(waves.Columns["Voltage"].Index, 0));
            Assert.Equal("", slices.Rows[0]["voltageType"]);
        });

        [Fact]
        public void ChartMenu_MovesToTop_DeletesOne_DeleteAllLeavesDefault() => Ui.Run(() =>
        {
            var f = Open();
            var pins = Ui.Get<DataGridView>(f, "dViewPin");
            Ui.Get<CheckBox>(f, "chkPreView").Checked = true;
            Select(pins, 0);
            Select(pins, 1);
            var panel = Ui.Get<FlowLayoutPanel>(f, "fPanel1");
            var charts = panel.Controls.OfType<CommonLib.Windows.MyChartX>().ToList();
            // Each pin selected while preview is on adds a chart named signal pin and OLED pin.
            Assert.Equal(new[] { "DA_1-R1", "DB_1-G1" }, charts.Select(c => c.Name));

            void Menu(Control chart, string item)
            {
                var graph = chart.Controls[0].Controls[0].Controls[0];
                var menu = Ui.Get<ContextMenuStrip>(f, "contextMenuStrip1");
                Assert.Same(menu, graph.ContextMenuStrip);
                // a right click on the graph
                var click = Message.Create(graph.Handle, 0x7B, graph.Handle, (System.IntPtr)(graph.PointToScreen(new System.Drawing.Point(5, 5)).Y << 16 | graph.PointToScreen(new System.Drawing.Point(5, 5)).X));
                typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(graph, new object[] { click });
                Assert.Same(graph, menu.SourceControl);
                Ui.Call(f, item);
                menu.Close();
            }
            Menu(charts[1], "tsmTop_Click");
            Assert.Equal(0, panel.Controls.GetChildIndex(charts[1]));
            Menu(charts[1], "tsmDeleteChart_Click");
            Assert.Equal(new[] { "DA_1-R1" }, panel.Controls.Cast<Control>().Select(c => c.Name));
            Menu(charts[0], "tsmDeleteAll_Click");
            // Deleting every chart leaves the panel with a single chart named Default.
            Assert.Equal(new[] { "Default" }, panel.Controls.Cast<Control>().Select(c => c.Name));
        });

        [Fact]
        public void CopyAndPasteRow_AddsTheSliceToTheShownPin_PastePinKeepsTheGridsColumns() => Ui.Run(() =>
        {
            var f = Open();
            var pins = Ui.Get<DataGridView>(f, "dViewPin");
            var waves = Ui.Get<DataGridView>(f, "dViewPinWave");
            Select(pins, 3);
            Ui.Call(f, "BtnPasteRow_Click");
            // Before anything is copied, Paste Row adds no slice to R2.
            Assert.Equal(0, ((DataTable)waves.DataSource).Rows.Count);
            Select(pins, 0);
            Select(waves, 1);
            Ui.Call(f, "BtnCopyRow_Click");
            Select(pins, 3);
            Ui.Call(f, "BtnPasteRow_Click");
            DataTable dt = f.pattFile.GetPinWaveDataTable(3);
            Assert.Same(dt, waves.DataSource);
            // The copied StepDEC is renumbered to address 1 in R2's table. The grid shows that
            // same table object.
            Assert.Equal(new object[] { "1", "StepDEC", "", "0.5", "7", "0", "4", "10", "递减" }, dt.Rows[0].ItemArray);
            Assert.Equal(2, dt.Rows.Count);

            Ui.Call(f, "BtnCopy_Click");
            Select(pins, 6);
            Ui.Call(f, "BtnPaste_Click");
            var pasted = (DataTable)waves.DataSource;
            // Pasting a whole pin replaces the DataSource. The grid columns must still bind
            // one-to-one to the table's columns, and voltageType must stay a combo column.
            Assert.Equal(pasted.Columns.Cast<DataColumn>().Select(c => c.ColumnName), waves.Columns.Cast<DataGridViewColumn>().Select(c => c.DataPropertyName));
            Assert.IsType<DataGridViewComboBoxColumn>(waves.Columns["voltageType"]);
        });
    }
}
