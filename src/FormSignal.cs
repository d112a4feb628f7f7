/*
 * Shows a live voltage and current table for each power channel of a PG_Wrapper. The caller must
 * assign drv, and strDirectory if a pin file is wanted, before the form loads. Load subscribes to
 * drv.EventSignalUpdate and builds one row per Packet_pwr_count entry, named from SignalMap order
 * and, when the pin file under .\mtp\<strDirectory> exists, mapped to a second name. Each update
 * event is marshalled to the UI thread and rewrites the index, voltage and current columns.
 * Closing unsubscribes and detaches the grid.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using PGWrapper;
namespace PGEDITOR3
{
    public partial class FormSignal : Form
    {
        private const string PG_PIN_DEF_FILE_EXAMPLE = "Pattern.EXAMPLE.xml";

        private PowerInfo signalInfo = null;
        DataTable dt = new DataTable();
        public string strDirectory = string.Empty;
        public PG_Wrapper drv = null;

        /// <summary>
        /// Starts with no columns, so name lookup in Load is skipped unless a pin file has replaced
        /// it.
        /// </summary>
        DataTable dtSignalPIN = new DataTable();
        public FormSignal()
        {
            InitializeComponent();
        }

        private void FormSignal_Load(object sender, EventArgs e)
        {
            drv.EventSignalUpdate += Drv_EventSignalUpdate;
            signalInfo = drv.SignalInfo;
            this.dt.Columns.Add("Index");
            this.dt.Columns.Add("SignalName");
            this.dt.Columns.Add("OLEDName");
            this.dt.Columns.Add("Voltage");
            this.dt.Columns.Add("Current");
            if (File.Exists(".\\mtp\\" + strDirectory + "\\" + PG_PIN_DEF_FILE_EXAMPLE))
            {
                LoadNewPatternPinName(".\\mtp\\" + strDirectory + "\\" + PG_PIN_DEF_FILE_EXAMPLE);
            }
            // Row i takes the name of the i-th SignalMap entry, so the map needs at least
            // Packet_pwr_count entries.
            var items = drv.SignalMap.ToArray();
            UInt32 i;
            for (i = 0; i < drv.SignalInfo.Packet_pwr_count; i++)
            {
                DataRow dr = this.dt.NewRow();
                this.dt.Rows.Add(dr);

                dr[1] = items[i].Key.ToString();
                // The row stays in the table with only its signal name when there is no mapping.
                if (!dtSignalPIN.Columns.Contains("PG_PinName"))
                    continue;
                // For a key A1 the filter is [PG_PinName]='A1', and the first match supplies the
                // second name.
                string strFilter = string.Format("[PG_PinName]='{0}'", items[i].Key);
                DataRow[] results = dtSignalPIN.Select(strFilter);
                if (results.Count() > 0)
                {
                    dr[2] = results[0]["OLED_PinName"].ToString();
                }
            }
            this.DVSignal.DataSource = this.dt;

        }

        private void LoadNewPatternPinName(string strFileName)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(strFileName);
            // The mapping is replaced only when the XML yields more than one table; the first
            // table is used, keyed on its first column.
            if (ds.Tables.Count > 1)
            {
                this.dtSignalPIN.Clear();
                this.dtSignalPIN = ds.Tables[0];
                this.dtSignalPIN.PrimaryKey = new DataColumn[] { dtSignalPIN.Columns[0] };
            }
        }

        private void Drv_EventSignalUpdate(object sender, EventArgs e)
        {
            // A call from a worker thread re-invokes this handler synchronously on the grid's
            // thread, and is dropped if SignalInfo is null.
            if (!DVSignal.IsDisposed && DVSignal.InvokeRequired)
            {
                if (drv.SignalInfo == null) return; 
                EventHandler ev = new EventHandler(Drv_EventSignalUpdate);
                DVSignal.Invoke(ev, new object[] { sender, e });
            }
            else
            {
                lock (DVSignal)
                {
                    // BeginLoadData suspends notifications and constraints during the bulk write.
                    // vol_cur needs one entry per row. Voltage is written with three decimals and
                    // current with one, so 1.2 becomes "1.200" and 12.34 becomes "12.3".
                    dt.BeginLoadData();
                    for (int count = 0; count < dt.Rows.Count; count++)
                    {
                        dt.Rows[count][0] = (count + 1).ToString();
                        dt.Rows[count]["Voltage"] = drv.SignalInfo.vol_cur[count].Voltage.ToString("F3");
                        dt.Rows[count]["Current"] = drv.SignalInfo.vol_cur[count].Current.ToString("F1");
                    }
                    dt.EndLoadData();
                }
            }
        }

        private void FormSignal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Unsubscribing first stops new updates from reaching the table after the grid is
            // detached.
            drv.EventSignalUpdate -= Drv_EventSignalUpdate;
            this.DVSignal.DataSource = null;
            signalInfo = null;
            Thread.Sleep(50);
        }
    }
}
