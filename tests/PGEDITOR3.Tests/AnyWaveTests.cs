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
        static void Select(DataGridView grid, int row)
        {
            grid.ClearSelection();
            grid.CurrentCell = grid.Rows[row].Cells[grid.Columns.Cast<DataGridViewColumn>().First(c => c.Visible).Index];
            grid.Rows[row].Selected = true;
        }

        [Fact]
        public void Edit_AddsSliceAndRamp_PadsToPeriod_CopiesToMate_SavesUnderNewName() => Ui.Run(() =>
        {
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
                Assert.Equal(2, dt.Rows.Count);

                Ui.Call(f, "BtnNew_Click");
                // the new slice, then the padding to the period at the new slice's (empty) voltage
                Assert.Equal(4, dt.Rows.Count);
                Assert.Equal("Level", dt.Rows[3]["Wave Type"]);
                Assert.Equal(16665.6f - 140, float.Parse(dt.Rows[3]["Time"].ToString()), 2);
                dt.Rows[2]["Wave Type"] = "High";
                dt.Rows[2]["Voltage"] = "5";
                dt.Rows[2]["Time"] = "0.5";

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
                Assert.Equal(new object[] { "5", "StepINC", "", "0.2", "5.5", "0", "5", "2", "递增" }, ramp.ItemArray);

                // R2 stands in the group R with R1
                Assert.Equal(5, f.pattFile.GetPinWaveDataTable(3).Rows.Count);

                f.Controls.Find("textPatternName", true)[0].Text = "Gray2";
                var message = Ui.AnswerMessageBox();
                Ui.Call(f, "BtnSave_Click");
                saidSaved = "pending";
                Ui.WhenShown(x => x is FormMain, x => saidSaved = message());
            });
            Ui.Call(main, "BtnEdit_Click");
            Ui.Pump(() => saidSaved != "pending");

            Assert.Contains("Gray2.JsonPattern", saidSaved);
            var back = new PatternAnyWaveFile(Ui.Demo("Gray2.JsonPattern"));
            Assert.Equal(new object[] { "5", "StepINC", "", "0.2", "5.5", "0", "5", "2", "递增" }, back.GetPinWaveDataTable(0).Rows[4].ItemArray);
            Assert.Equal(5, back.GetPinWaveDataTable(3).Rows.Count);
            Assert.Equal(3, Ui.Get<DataTable>(main, "dtSelectRecipe").Rows.Count);
        });
    }
}
