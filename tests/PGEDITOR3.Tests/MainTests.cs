/*
 * Runs FormMain against the simulated PG_Wrapper, whose readings come from the voltages that are
 * set. With its timer stopped, each call to timerLoop_Tick is one pass of the main loop. Start
 * groups the sample panels, fills every recipe row with the same time, constant-current target and
 * UCP limit, and puts all colour channels at 5 V. The tests then press Power and count the passes
 * needed for regulation, under-current cutoff or the automatic pattern change. The last test
 * covers Config.ini and FormSetup.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonLib.Crypt;
using NPOI.HSSF.UserModel;
using Xunit;

namespace PGEDITOR3.Tests
{
    public class MainTests
    {
        [Fact]
        public void Start_ShowsTheRunFolderAndOneRecipeRowAPattern() => Ui.Run(() =>
        {
            var main = new FormMain();
            main.Show();
            var recipe = Ui.Get<DataTable>(main, "dtSelectRecipe");
            // The recipe lists one row per pattern in the run folder, in the driver's ordinal
            // order.
            Assert.Equal(new[] { "Gray", "W" }, recipe.AsEnumerable().Select(r => r["Name"]));
            Assert.Equal(new[] { "Gray", "W" }, main.drv.PatternNames);
        });

        /// <summary>
        /// FormMain on the sample folder with its panels (all ten, or those given) grouped, the recipe's
        /// rows set, and every colour pin (DA_1..DC_10, channels 40..69) at 5 V, so each panel draws 40 mA.
        /// </summary>
        static FormMain Start(bool constCurrent, float target, float ucp, string time, params int[] panels)
        {
            Groups.Write(panels);
            var main = new FormMain();
            main.Show();
            // the test ticks the loop itself
            Ui.Get<System.Windows.Forms.Timer>(main, "timerLoop").Stop();
            // All five columns are overwritten: name, switch time, constant current flag, target
            // and UCP current.
            foreach (DataRow r in Ui.Get<DataTable>(main, "dtSelectRecipe").Rows)
                r.ItemArray = new object[] { r["Name"], time, constCurrent, target, ucp };
            // Signal channels 0..39 are SA1..SA40, so 40..69 are DA_1..DA_10, DB_1..DB_10 and
            // DC_1..DC_10. A mean of 5 V makes the stub's VSS channels read −20 × (7 − 5) = −40.
            main.drv.SetDCVoltage(Enumerable.Range(40, 30).ToArray(), Enumerable.Repeat(5f, 30).ToArray());
            return main;
        }

        static void Tick(FormMain main, int times = 1)
        {
            for (int i = 0; i < times; i++) Ui.Call(main, "timerLoop_Tick");
        }

        [Fact]
        public void ConstantCurrent_MovesColourVoltagesTowardTheTarget_LogsToXls_StopsAtPowerOff() => Ui.Run(() =>
        {
            var main = Start(true, 100, 0, "00:00:00", 1, 2, 3);
            // DA_3 of the third panel above 6 V, SA1 below 5 V: the mean stays 5 V
            main.drv.SetDCVoltage(new[] { 42, 0 }, new[] { 6.5f, 3.5f });
            Ui.Get<CheckBox>(main, "chkConstCurrent").Checked = true;
            Ui.Call(main, "BtnPower_Click");
            Tick(main, 2);
            // The first two passes do not regulate, so the voltage is still 5.
            Assert.Equal(5f, main.drv.SignalInfo.vol_cur[40].Voltage);
            Tick(main);
            // 60 mA short: each colour pin falls by 60 × 0.004 V
            Assert.Equal(4.76f, main.drv.SignalInfo.vol_cur[40].Voltage, 3);
            // DC_3 of the third panel; DC_10 of no panel
            Assert.Equal(4.76f, main.drv.SignalInfo.vol_cur[62].Voltage, 3);
            // a pin above 6 V can still be lowered
            Assert.Equal(6.26f, main.drv.SignalInfo.vol_cur[42].Voltage, 3);
            Assert.Equal(5f, main.drv.SignalInfo.vol_cur[69].Voltage);

            // The log file's name is built from today's long date, so the test looks for the file
            // the form writes on the same day.
            string xls = string.Format("{0}_恒流调节.xls", DateTime.Now.ToLongDateString());
            Ui.Pump(() => File.Exists(xls) && new FileInfo(xls).Length > 0);
            // The file is non-empty before the writer necessarily finishes, so the test waits
            // briefly before opening it.
            Thread.Sleep(300);
            using (var stream = File.OpenRead(xls))
            {
                var sheet = new HSSFWorkbook(stream).GetSheet("恒流");
                Assert.Equal("Pin1_V_0", sheet.GetRow(0).GetCell(0).StringCellValue);
                Assert.Equal("5.000", sheet.GetRow(1).GetCell(0).StringCellValue);
                Assert.Equal("40.0", sheet.GetRow(1).GetCell(3).StringCellValue);
                // Column 15 is empty for these settings; column 40 holds the row's status text.
                Assert.Equal("", sheet.GetRow(1).GetCell(15).StringCellValue);
                Assert.Equal("初始状态", sheet.GetRow(1).GetCell(40).StringCellValue);
            }

            Ui.Call(main, "BtnPower_Click");
            main.drv.Power_SW(ulong.MaxValue);
            Tick(main, 5);
            // After Power is pressed off, turning the channels back on through the driver does not
            // restart regulation: five passes leave 4.76.
            Assert.Equal(4.76f, main.drv.SignalInfo.vol_cur[40].Voltage, 3);
        });

        [Fact]
        public void Ucp_CutsThePowerOfLowChannels_AfterMoreThanUcpMaxCntLowPassesInARow() => Ui.Run(() =>
        {
            // the first panel on POWER33 and POWER34: power pins 32 and 33
            File.WriteAllText(Ui.Demo("Pattern.EXAMPLE.xml"), File.ReadAllText(Ui.Demo("Pattern.EXAMPLE.xml")).Replace(">POWER1<", ">POWER33<").Replace(">POWER2<", ">POWER34<"));
            var main = Start(false, 0, 100, "00:00:00");
            Ui.Call(main, "BtnPower_Click");
            // three passes of delay after the pattern is read, five low passes, one with no
            // channel under the limit, then six low passes
            Tick(main, 8);
            var recipe = Ui.Get<DataTable>(main, "dtSelectRecipe");
            // A limit of 0 leaves no channel below it, which resets the run of low passes.
            foreach (DataRow r in recipe.Rows) r["UCPCurrent"] = 0f;
            Tick(main);
            foreach (DataRow r in recipe.Rows) r["UCPCurrent"] = 100f;
            Tick(main, 6);
            // Six low passes in a row still leave every channel on.
            Assert.Equal(0xFFFFFFFFu, main.drv.PowerStage[0]);
            Tick(main);
            // The seventh cuts every grouped panel. Bits 2..19 go off, and only bits 0 and 1, now
            // used by no panel, stay on.
            Assert.Equal(3u, main.drv.PowerStage[0] & 0xFFFFF);
            Assert.Equal(0u, main.drv.PowerStage[1] & 3);
            // A switched-off channel reads 0 current in the stub.
            Assert.Equal(0f, main.drv.PowerInfo.vol_cur[33].Current);
        });

        [Fact]
        public void AutoChange_SwitchesAfterTheTime_WrapsAtTheLastOnlyWhilePowered() => Ui.Run(() =>
        {
            var main = Start(false, 0, 0, "00:00:01");
            Ui.Call(main, "BtnPower_Click");
            Tick(main);
            Assert.Equal(0u, main.drv.Pattern);
            Thread.Sleep(1100);
            Tick(main);
            // With a 1 s switch time, the 1.1 s wait moves to the next pattern.
            Assert.Equal(1u, main.drv.Pattern);
            main.drv.Power_SW(0);
            Thread.Sleep(1000);
            Tick(main);
            // While the channels are off, the elapsed time does not switch the pattern.
            Assert.Equal(1u, main.drv.Pattern);
            main.drv.Power_SW(ulong.MaxValue);
            Tick(main);
            // Once powered again the pattern wraps from the last, 1, back to 0, since the folder
            // has two patterns.
            Assert.Equal(0u, main.drv.Pattern);
        });

        [Fact]
        public void Setup_PolarityAndEnableReachTheSavedConfig_TestLabelFollowsRts() => Ui.Run(() =>
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.ini"));
            ConfigParam.InitConfig();
            // a missing key is written with its default
            Assert.Equal("COM1", Config.ReadConfig("ComPort"));

            var setup = new FormSetup();
            setup.Show();
            FormMain.port.RtsEnable = false;
            // The test sets RTS to false first, so that the Test click starts from a known state.
            Ui.Get<RadioButton>(setup, "radioLowLevel").Checked = true;
            Assert.False(FormMain.configParam.ONHighLevel);
            var test = Ui.Get<Button>(setup, "BtnTest");
            Ui.Call(setup, "BtnTest_Click");
            Assert.True(FormMain.port.RtsEnable);
            Assert.Equal("PG输出断开", test.Text);
            Ui.Get<RadioButton>(setup, "radioHighLevel").Checked = true;
            // With RTS still set, switching the polarity to high level flips the label. The label
            // follows both RTS and the chosen level.
            Assert.Equal("PG输出接通", test.Text);

            Ui.Get<CheckBox>(setup, "chkCtrlPort").Checked = false;
            Ui.Call(setup, "BtnOK_Click");
            Assert.False(FormMain.configParam.EnCtrlPort);
            Assert.Equal("False", Config.ReadConfig("EnCtrlPort"));
            // InitConfig rereads Config.ini, which shows that OK wrote both settings: the control
            // port is off and the polarity chosen last, high level, is kept.
            Assert.False(ConfigParam.InitConfig().EnCtrlPort);
            Assert.True(ConfigParam.InitConfig().ONHighLevel);
        });
    }
}
