/*
 * Checks the signal monitor form and the spreadsheet helpers in common. The monitor test opens
 * FormSignal on the main form's driver against the Demo folder, sets a DC voltage through that
 * driver, and pumps the message loop until the table shows the new value. The Excel test builds an
 * empty workbook in each format, writes one cell through SetExcelData and reads it back.
 */
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace PGEDITOR3.Tests
{
    public class SignalAndExcelTests
    {
        [Fact]
        public void SignalMonitor_ListsEveryChannelWithItsOledName_AndUpdatesLive() => Ui.Run(() =>
        {
            var main = new FormMain();
            var signal = new FormSignal { drv = main.drv, strDirectory = "Demo" };
            signal.Show();
            var dt = Ui.Get<DataTable>(signal, "dt");
            Assert.Equal(112, dt.Rows.Count);
            Assert.Equal(new object[] { "DA_1", "R1" }, new[] { dt.Rows[40]["SignalName"], dt.Rows[40]["OLEDName"] });
            Assert.Equal("NUL_2", dt.Rows[111]["SignalName"]);
            main.drv.SetDCVoltage(new[] { 40 }, new[] { 3.3f });
            // The table updates through the message loop, so Pump runs it for up to 3 s until row
            // 40 shows the voltage to three decimals.
            Ui.Pump(() => dt.Rows[40]["Voltage"].ToString() == "3.300");
            Assert.Equal("3.300", dt.Rows[40]["Voltage"]);
            Assert.Equal("41", dt.Rows[40]["Index"]);
            signal.Close();
        });

        [Theory]
        [InlineData("book.xlsx")]
        [InlineData("book.xls")]
        public void SetExcelData_ThenGetExcelOneCell_ReadsTheCellBack(string file) => Ui.Run(() =>
        {
            IWorkbook book = file.EndsWith(".xls") ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            book.CreateSheet("Sheet1");
            using (var stream = File.Create(file)) book.Write(stream);

            // Cell (2, 3) is never written, so it reads back as an empty string. A file that does
            // not exist makes the setter return false rather than throw.
            Assert.True(common.SetExcelData(file, 3, 2, "4.75"));
            Assert.Equal("4.75", common.getExcelOneCell(file, 3, 2));
            Assert.Equal("", common.getExcelOneCell(file, 2, 3));
            Assert.False(common.SetExcelData("missing" + file, 1, 1, "x"));
        });
    }
}
