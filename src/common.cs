/*
 * Static helpers for Excel files: WriteExcel appends one row of measured values through OLE DB.
 * getExcelOneCell and SetExcelData read or write one cell of the first worksheet by driving Excel
 * over COM interop, then release the COM objects with NAR. It also holds a shared chart-click
 * event and a name-to-color dictionary.
 */
using System;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Media;
using System.IO;
using System.Data;
using System.Data.OleDb;
using CommonLib;

namespace PGEDITOR3 { 
    public class common
    {

        /// <summary>
        /// Shared event with a string argument, raised by whoever subscribes to chart clicks.
        /// </summary>
        public static  EventHandler<string> ChartClickEvent = null;

        /// <summary>
        /// Shared map from a name to a WPF media color.
        /// </summary>
        public static Dictionary<string, Color> dictColor = new Dictionary<string, Color>();

        // Made by WriteExcel: Mono has no OLE DB, so a connection made here would stop the class from loading.
        public static OleDbConnection objConn;
        /// <summary>
        /// Returns the affected row count as a string on success, or the exception message on any
        /// failure. Callers tell the two apart only by the text.
        /// </summary>
        public static string WriteExcel(Dictionary<string, string> dic, string filepath)
        {
            try
            {
               string  strFileType = System.IO.Path.GetExtension(filepath);
                // Only .xls (Jet, Excel 8.0) and .xlsx (ACE, Excel 12.0) get a connection. Any
                // other extension leaves objConn null, so Open throws and the message is returned.
                switch (strFileType)
                {
                    case ".xls": objConn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filepath + ";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=0;\""); break;
                    case ".xlsx": objConn = new OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + filepath + ";Extended Properties=\"Excel 12.0;HDR=NO;IMEX=0;\""); break;
                    default: objConn = null; break;
                }


                // OLE DB binds parameters by position, not name, so this order must match the
                // placeholders in cmdtext.
                OleDbParameter[] parameters = {
                                                  new OleDbParameter("@Gettime",DbType.String),
                                                  new OleDbParameter("@Pattern",DbType.String),
                                                  new OleDbParameter("@Cell1_VDD1",DbType.String),
                                                  new OleDbParameter("@Cell1_VSS1",DbType.String),
                                                  new OleDbParameter("@Cell1_VSS2",DbType.String),
                                                  new OleDbParameter("@Cell2_VDD1",DbType.String),
                                                  new OleDbParameter("@Cell2_VSS1",DbType.String),
                                                  new OleDbParameter("@Cell2_VSS2",DbType.String),
                                                  new OleDbParameter("@Cell3_VDD1",DbType.String),
                                                  new OleDbParameter("@Cell3_VSS1",DbType.String),
                                                  new OleDbParameter("@Cell3_VSS2",DbType.String),
                                                  new OleDbParameter("@Cell4_VDD1",DbType.String),
                                                  new OleDbParameter("@Cell4_VSS1",DbType.String),
                                                  new OleDbParameter("@Cell4_VSS2",DbType.String),


                                            };

                // All 14 keys must be present in dic. A missing key throws KeyNotFoundException,
                // which is returned as its message.
                parameters[0].Value = dic["Gettime"];
                parameters[1].Value = dic["Pattern"];
                parameters[2].Value = dic["Cell1_VDD1"];
                parameters[3].Value = dic["Cell1_VSS1"];
                parameters[4].Value = dic["Cell1_VSS2"];
                parameters[5].Value = dic["Cell2_VDD1"];
                parameters[6].Value = dic["Cell2_VSS1"];
                parameters[7].Value = dic["Cell2_VSS2"];
                parameters[8].Value = dic["Cell3_VDD1"];
                parameters[9].Value = dic["Cell3_VSS1"];
                parameters[10].Value = dic["Cell3_VSS2"];
                parameters[11].Value = dic["Cell4_VDD1"];
                parameters[12].Value = dic["Cell4_VSS1"];
                parameters[13].Value = dic["Cell4_VSS2"];



                String cmdtext = "Insert Into [Sheet1$](a,b,c,d,e,f,g,h,i,j,k,l,m,n) Values(@Gettime,@Pattern,@Cell1_VDD1,@Cell1_VSS1,@Cell1_VSS2,@Cell2_VDD1,@Cell2_VSS1,@Cell2_VSS2,@Cell3_VDD1,@Cell3_VSS1,@Cell3_VSS2,@Cell4_VDD1,@Cell4_VSS1,@Cell4_VSS2)";
                using (OleDbCommand odc = new OleDbCommand(cmdtext, objConn))
                {
                    objConn.Open();
                    odc.Parameters.AddRange(parameters);


                    int ret = odc.ExecuteNonQuery();

                    objConn.Dispose();
                    objConn.Close();
                    return ret.ToString();
                }

            }
            catch (Exception ex)
            {
                objConn?.Close();
                return ex.Message;
            }

        }


        /// <summary>
        /// Starts an Excel instance, opens the workbook and reads the displayed text of one cell.
        /// row and column are 1-based, as Excel counts them.
        /// </summary>
        public static string getExcelOneCell(string fileName, int row, int column)
        {
            Excel.Application excelApp = new Excel.Application();
            Excel.Workbook wbook = excelApp.Workbooks.Open(fileName);

            Excel.Worksheet wsheet = (Excel.Worksheet)wbook.Worksheets[1];
            string str = wsheet.Cells[row, column].Text.ToString();

            // Closes without saving, then quits Excel and releases each COM object.
            wbook.Close(false, fileName, false);
            excelApp.Quit();
            NAR(excelApp); NAR(wbook); NAR(wsheet);
            return str;
        }

        /// <summary>
        /// Writes one string into the first worksheet, saves and closes. Any exception yields false
        /// instead of propagating.
        /// </summary>
        public static bool SetExcelData(string fileName, int row, int column, string data)
        {
            try
            {
                Excel.Application excelApp = new Excel.Application();
                Excel.Workbook wbook = excelApp.Workbooks.Open(fileName);

                Excel.Worksheet wsheet = (Excel.Worksheet)wbook.Worksheets[1];

                wsheet.Cells[row, column] = data;

                wbook.Save();
                wbook.Close(false, fileName, false);
                excelApp.Quit();
                NAR(excelApp); NAR(wbook); NAR(wsheet);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Releases a COM reference so the Excel process can exit; any release error is ignored,
        /// and a garbage collection is forced each time.
        /// </summary>
        private static void NAR(Object o)
        {
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(o);
            }
            catch { }
            finally { o = null; GC.Collect(); }
        }
    }
}
