/*
 * Drives the pin map form end to end. Each test opens it on a folder under mtp in the fresh run
 * folder Ui makes, reaches its private fields and handlers by reflection, then checks the grids,
 * the driver's channel voltages or the files the form writes. Open sets Tag to the main form and
 * IsAdmin before Show, so the form loads with both already set. Modal dialogs (the PG type prompt,
 * CombineEdit, FormImport, the file dialog and message boxes) are answered by Ui.WhenShown timers,
 * and each timer must be armed before the call that shows its dialog.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonLib.PatternFile;
using Newtonsoft.Json.Linq;
using Xunit;

namespace PGEDITOR3.Tests
{
    public class PinMapTests
    {
        /// <summary>
        /// Tag carries the FormMain whose drv the voltage tests read afterwards. The folder is a
        /// subfolder of mtp: "Empty" is created as mtp/Empty, and "Demo" matches Ui.Demo's
        /// mtp/Demo.
        /// </summary>
        static FormPinMap Open(FormMain main, string folder = "Demo")
        {
            var pinMap = new FormPinMap { Tag = main, strDirectory = folder, IsAdmin = true };
            pinMap.Show();
            return pinMap;
        }

        /// <summary>
        /// Looks for the private instance field on the base type first and then on the type itself.
        /// A null from the first lookup, whether the field is absent or its value is null, sends it
        /// to the second lookup, which throws if the name is absent there too.
        /// </summary>
        static object Field(object target, string name) =>
            target.GetType().BaseType.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(target)
            ?? target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(target);

        /// <summary>
        /// Finds the control by name anywhere in the form's tree and takes the first match, so a
        /// misspelt name throws IndexOutOfRangeException on the empty result.
        /// </summary>
        static string Text(Form form, string box) => form.Controls.Find(box, true)[0].Text;

        static void SetText(Form form, string box, string text) => form.Controls.Find(box, true)[0].Text = text;

        [Fact]
        public void Load_ShowsPinNamesColourPinsBalanceFileAndVoltages_WritingOledDefWhenMissing() => Ui.Run(() =>
        {
            // Deleting the definition first makes the load take the path that creates it, and the
            // File.Exists check below confirms the load wrote it.
            File.Delete(Ui.Demo("OLEDDef.xml"));
            var pinMap = Open(new FormMain());
            var grid = Ui.Get<DataGridView>(pinMap, "DataGridPinName");
            Assert.Equal(50, grid.Rows.Count);
            Assert.Equal("DA_1", grid.Rows[0].Cells[0].Value);
            Assert.Equal("R1", grid.Rows[0].Cells[1].Value);
            Assert.True(File.Exists(Ui.Demo("OLEDDef.xml")));
            // The two colour sets are in different orders: set 1 is 39, 38, 37 and set 2 is 38,
            // 37, 39. The flash test relies on this difference.
            Assert.Equal(new[] { "39", "38", "37", "38", "37", "39" }, new[] { "textBoxRED1", "textBoxGreen1", "textBoxBlue1", "textBoxRED2", "textBoxGreen2", "textBoxBlue2" }.Select(b => Text(pinMap, b)));
            Assert.Equal("W.pattern", Text(pinMap, "textBoxBalanceFile"));
            Assert.Equal("0", Text(pinMap, "textVGH"));
            Assert.Equal(20, Ui.Get<DataGridView>(pinMap, "dataGridViewPowerPIN").Rows.Count);
        });

        [Fact]
        public void Load_OnAFolderWithNoPinFiles_LeavesTheTableEmpty() => Ui.Run(() =>
        {
            // The folder holds no pin files, so the grid stays empty, but the form still writes an
            // OLEDDef.xml into it.
            Directory.CreateDirectory(Path.Combine("mtp", "Empty"));
            var pinMap = Open(new FormMain(), "Empty");
            Assert.Equal(0, Ui.Get<DataGridView>(pinMap, "DataGridPinName").Rows.Count);
            Assert.True(File.Exists(Path.Combine("mtp", "Empty", "OLEDDef.xml")));
        });

        [Fact]
        public void Apply_WritesTheDefinitionAndOledValues_AndRewritesEveryPattern() => Ui.Run(() =>
        {
            var main = new FormMain();
            var pinMap = Open(main);
            // The edit goes to the backing table rather than to the grid cell, so the save reads
            // the new OLED name from dtSignalPIN.
            Ui.Get<DataTable>(pinMap, "dtSignalPIN").Rows[0]["OLED_PinName"] = "RED1";
            SetText(pinMap, "textBoxRED1", "40");
            SetText(pinMap, "textVGH", "12");
            Ui.Call(pinMap, "BtnSave_Click");

            // A pattern line is pin, OLED name, voltage. The rename of DA_1 reaches W.pattern
            // while its 5.0 stays as it was.
            Assert.Equal("DA_1,RED1,5.0", File.ReadLines(Ui.Demo("W.pattern")).First());
            // The JSON pattern is rewritten as well: its first row takes the new name, and the
            // wave data of pin 0 keeps its 2 rows.
            var gray = new PatternAnyWaveFile(Ui.Demo("Gray.JsonPattern"));
            Assert.Equal("RED1", gray.PatternTable.Rows[0]["Name"]);
            Assert.Equal(2, gray.GetPinWaveDataTable(0).Rows.Count);
            var ds = new DataSet();
            ds.ReadXml(Ui.Demo("Pattern.EXAMPLE.xml"));
            // The definition file holds exactly two tables, in this order: the signal table named
            // after the PG type, then the power pin table.
            Assert.Equal(new[] { "OMF8910", "PG_POWER_PIN" }, ds.Tables.Cast<DataTable>().Select(t => t.TableName));
            Assert.Equal("RED1", ds.Tables[0].Rows[0]["OLED_PinName"]);
            string def = File.ReadAllText(Ui.Demo("OLEDDef.xml"));
            Assert.Contains("<Red1>40</Red1>", def);
            Assert.Contains("<VGH>12</VGH>", def);
        });

        [Fact]
        public void Save_OfAFolderWithPatternFilesOnly_ShowsTheSamePinsWhenOpenedAgain() => Ui.Run(() =>
        {
            // The folder holds only a copy of W.pattern, so the save has no definition to start
            // from and prompts for the PG type.
            Directory.CreateDirectory(Path.Combine("mtp", "Pats"));
            File.Copy(Ui.Demo("W.pattern"), Path.Combine("mtp", "Pats", "W.pattern"));
            var main = new FormMain();
            // the PG type, asked for the definition and then for OLEDDef.xml
            Action<Form> pgType = box => { box.Controls["combo"].Text = "OMF8910"; box.DialogResult = DialogResult.OK; };
            // The second answer is armed from inside the first, so it waits for the prompt that
            // comes next rather than matching the one already on screen.
            Ui.WhenShown(f => f.Text == "请输入PG类型", box => { pgType(box); Ui.WhenShown(f => f.Text == "请输入PG类型", pgType); });
            Ui.Call(Open(main, "Pats"), "BtnSave_Click");

            // Reopening the folder reloads what the save wrote, which gives 30 rows here against
            // the 50 of the Demo folder.
            var pinMap = Open(main, "Pats");
            var grid = Ui.Get<DataGridView>(pinMap, "DataGridPinName");
            Assert.Equal(30, grid.Rows.Count);
            Assert.Equal("R1", grid.Rows[0].Cells[1].Value);
            // one row a cell of the driver's PowerMap [20, 2]
            Assert.Equal(40, Ui.Get<DataGridView>(pinMap, "dataGridViewPowerPIN").Rows.Count);
        });

        [Fact]
        public void WriteVoltage_SetsTheColourPins_AndFlashAlternatesTheTwoSets() => Ui.Run(() =>
        {
            var main = new FormMain();
            var pinMap = Open(main);
            SetText(pinMap, "textBoxR", "3");
            SetText(pinMap, "textBoxG", "4");
            SetText(pinMap, "textBoxB", "5");
            SetText(pinMap, "textBoxR2", "6");
            Ui.Call(pinMap, "BtnWriteVoltage_Click");
            // vol_cur is indexed by channel number, the same numbers the colour text boxes hold.
            var v = main.drv.SignalInfo.vol_cur;
            // OLEDDef.xml: Red2, Green2 and Blue2 on channels 38, 37 and 39
            Assert.Equal(new[] { 3f, 4f, 5f }, new[] { v[38].Voltage, v[37].Voltage, v[39].Voltage });

            // Checking the box enables timerFlash. The test then calls Tick itself instead of
            // waiting for the timer to fire.
            Ui.Get<CheckBox>(pinMap, "ChkFlash").Checked = true;
            Assert.True(pinMap.timerFlash.Enabled);
            Ui.Call(pinMap, "timerFlash_Tick");
            // Each tick switches to the other set: the first tick puts R2's 6 on channel 38, and
            // the next tick restores R's 3.
            Assert.Equal(6f, v[38].Voltage);
            Ui.Call(pinMap, "timerFlash_Tick");
            Assert.Equal(3f, v[38].Voltage);
            // an emptied second set is logged, not thrown out of the timer
            SetText(pinMap, "textBoxG2", "");
            // With G2 empty, channel 38 stays at 3 instead of taking R2's 6, so nothing of the
            // second set is written.
            Ui.Call(pinMap, "timerFlash_Tick");
            Assert.Equal(3f, v[38].Voltage);
        });

        [Fact]
        public void WritePowerVoltage_ReachesTheDriver() => Ui.Run(() =>
        {
            var main = new FormMain();
            var pinMap = Open(main);
            // The power grid is left as loaded, so the 4 V on channel 51 and the -4 V on channel
            // 52 come from the Demo folder's power pin data.
            Ui.Call(pinMap, "BtnwritePowerVoltage_Click");
            Assert.Equal(4f, main.drv.SignalInfo.vol_cur[51].Voltage);
            Assert.Equal(-4f, main.drv.SignalInfo.vol_cur[52].Voltage);
        });

        [Fact]
        public void PowerPinRows_AddAndRemove() => Ui.Run(() =>
        {
            var pinMap = Open(new FormMain());
            var grid = Ui.Get<DataGridView>(pinMap, "dataGridViewPowerPIN");
            var dt = (DataTable)grid.DataSource;
            // Row 3 becomes the insert point, and EndEdit commits the cell so that the handler
            // sees the current selection.
            grid.CurrentCell = grid.Rows[3].Cells[0];
            grid.EndEdit();
            Ui.Call(pinMap, "BtnAddPIN_Click");
            Assert.Equal(21, grid.Rows.Count);
            // The new row goes in at index 3 with two blank cells and "4". The rows below it shift
            // down, which pushes the last of the original 20, VSS10, to index 20.
            Assert.Equal(new[] { " ", " ", "4" }, dt.Rows[3].ItemArray);
            Assert.Equal("VSS10", dt.Rows[20]["PowerPINName"]);

            // Sorting reorders the grid view but not dt, so the remove has to act on the selected
            // row's bound item. VSS4 still being present shows that the row at the same table
            // index was kept.
            grid.Sort(grid.Columns["PowerPINName"], ListSortDirection.Ascending);
            grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[0].Value.ToString() == "VDD7").Cells[0];
            grid.EndEdit();
            Ui.Call(pinMap, "BtnRemovePIN_Click");
            Assert.Equal(20, dt.Rows.Count);
            var names = dt.AsEnumerable().Select(r => r["PowerPINName"]).ToList();
            Assert.DoesNotContain("VDD7", names);
            Assert.Contains("VSS4", names);
        });

        [Fact]
        public void CombPin_SavesTheGroupsWithTheirPgPinIndexes() => Ui.Run(() =>
        {
            var pinMap = Open(new FormMain());
            // Armed before the click, because BtnCombPIN_Click shows CombineEdit modally and does
            // not return until the dialog closes.
            Ui.WhenShown<CombineEdit>(edit =>
            {
                var free = Ui.Get<ListBox>(edit, "listFreePins");
                foreach (var (group, pins) in new[] { ("R", new[] { "R1", "R2" }), ("VDD", new[] { "ELVDD1" }), ("VSS", new[] { "ELVSS1" }) })
                {
                    // Each group is named in the combo and added, and then its pins are moved out
                    // of the free list one at a time.
                    Ui.Get<ComboBox>(edit, "comboGroupName").Text = group;
                    Ui.Press(edit, "BtnAddGroup");
                    foreach (string pin in pins)
                    {
                        free.SelectedItem = pin;
                        Ui.Press(edit, "BtnAddPin");
                    }
                }
                Assert.DoesNotContain("R1", free.Items.Cast<string>());
                Ui.Press(edit, "BtnOK");
            });
            Ui.Call(pinMap, "BtnCombPIN_Click");

            // The groups are saved to a JSON file named after the PG type, next to the pattern
            // files.
            var json = JObject.Parse(File.ReadAllText(Ui.Demo("OMF8910_PIN_GROUP.json")));
            Assert.Equal(new[] { "R1", "R2" }, json["DicCombineArray"]["R"].ToObject<string[]>());
            // DA_1 and DA_2 in the PG8910C map; POWER1 and POWER2 as power pins 0 and 1
            Assert.Equal(new[] { 40, 41 }, json["RGBPINArray"][0].ToObject<int[]>().Take(2));
            // no G group: the default layout, DB_1..DB_10 of the PG8910C map
            Assert.Equal(Enumerable.Range(50, 10), json["RGBPINArray"][1].ToObject<int[]>());
            // PowerPINArray is indexed first by power group, so the first pin of the VDD group and
            // of the VSS group land at 0 and 1.
            Assert.Equal(0, (int)json["PowerPINArray"][0][0][0]);
            Assert.Equal(1, (int)json["PowerPINArray"][1][0][0]);
        });

        [Fact]
        public void CombPin_ResetsEveryGroup_WhenAGroupedPinIsGone() => Ui.Run(() =>
        {
            Groups.Write();
            var pinMap = Open(new FormMain());
            // Renaming pin 0 to RX leaves the stored groups naming a pin that the table no longer
            // has.
            Ui.Get<DataTable>(pinMap, "dtSignalPIN").Rows[0]["OLED_PinName"] = "RX";
            BindingList<string> freePins = null;
            int groups = -1;
            Ui.WhenShown<CombineEdit>(edit =>
            {
                // The dialog state is captured before cancelling. An empty group list and all 50
                // pins free, RX among them, show that the stored groups were dropped.
                groups = Ui.Get<ListBox>(edit, "listGroups").Items.Count;
                freePins = edit.combPins.pins;
                Ui.Press(edit, "BtnCancel");
            });
            Ui.Call(pinMap, "BtnCombPIN_Click");
            Assert.Equal(0, groups);
            Assert.Equal(50, freePins.Count);
            Assert.Contains("RX", freePins);
        });

        /// <summary>
        /// Both dialogs are modal, so both answers are armed before the click, and each timer fires
        /// only once its own form is visible.
        /// </summary>
        static void Import(FormPinMap pinMap, string file)
        {
            Ui.WhenShown<FormImport>(f => Ui.Press(f, "BtnOK"));
            // Mono's file dialog: its form's owner holds the file name box and the Open button
            Ui.WhenShown(f => f.GetType().Name == "DialogForm", f =>
            {
                object dialog = Field(f, "owner");
                ((ComboBox)Field(dialog, "fileNameComboBox")).Text = file;
                ((Button)Field(dialog, "openSaveButton")).PerformClick();
            });
            Ui.Call(pinMap, "BtnImport_Click");
        }

        [Fact]
        public void Import_FromAPatternFile_TakesItsPinNames_FromADefinitionShowsItAndApplyWritesIt() => Ui.Run(() =>
        {
            // The third line has no OLED name field.
            File.WriteAllLines(Ui.Demo("Other.pattern"), new[] { "SA1,VGH,1", "SA2,VGL,0", "SA3" });
            var pinMap = Open(new FormMain());
            // Armed before the import. A null text afterwards means that no message box matched.
            var message = Ui.AnswerMessageBox();
            Import(pinMap, Ui.Demo("Other.pattern"));
            var names = Ui.Get<DataTable>(pinMap, "dtSignalPIN").AsEnumerable().Select(r => r["OLED_PinName"]);
            Assert.Null(message());
            // a pin with no OLED name gets an empty one
            Assert.Equal(new[] { "VGH", "VGL", "" }, names);

            // another folder's definition, its first pin renamed and its first power pin gone
            var ds = new DataSet();
            ds.ReadXml(Ui.Demo("Pattern.EXAMPLE.xml"));
            ds.Tables[0].Rows[0]["OLED_PinName"] = "RX";
            ds.Tables[1].Rows.RemoveAt(0);
            Directory.CreateDirectory(Path.Combine("mtp", "Other"));
            ds.WriteXml(Path.Combine("mtp", "Other", "Pattern.EXAMPLE.xml"));
            Import(pinMap, Path.Combine(Environment.CurrentDirectory, "mtp", "Other", "Pattern.EXAMPLE.xml"));
            Assert.Equal("RX", Ui.Get<DataGridView>(pinMap, "DataGridPinName").Rows[0].Cells[1].Value);
            // 19 power rows remain, so the import replaced the power table rather than merging it
            // into the loaded one.
            Assert.Equal(19, Ui.Get<DataGridView>(pinMap, "dataGridViewPowerPIN").Rows.Count);
            // The save writes the imported definition into Demo's own Pattern.EXAMPLE.xml, over
            // what that file held.
            Ui.Call(pinMap, "BtnSave_Click");
            ds = new DataSet();
            ds.ReadXml(Ui.Demo("Pattern.EXAMPLE.xml"));
            Assert.Equal("RX", ds.Tables[0].Rows[0]["OLED_PinName"]);
            Assert.Equal(19, ds.Tables[1].Rows.Count);
        });
    }
}
