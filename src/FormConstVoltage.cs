/*
 * Edits name and voltage pairs in a grid. Load copies DicVoltage into a two-column table, and OK
 * rebuilds DicVoltage from that table's rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace PGEDITOR3
{
    /// <summary>
    /// The pattern's named constant voltages, edited in place.
    /// </summary>
    public partial class FormConstVoltage : Form
    {
        public Dictionary<string, float> DicVoltage = new Dictionary<string, float>();
        public List<string> ListVoltageName = new List<string>();

        DataTable dt = new DataTable();

        public FormConstVoltage()
        {
            InitializeComponent();
        }

        private void FormConstVoltage_Load(object sender, EventArgs e)
        {
            dt.Columns.Add("Name");
            dt.Columns.Add("Voltage");
            foreach (var kv in DicVoltage)
                dt.Rows.Add(kv.Key, kv.Value);
            // Union removes duplicates and includes every existing key, so each loaded row's name
            // is one of the drop-down's items.
            colName.Items.AddRange(ListVoltageName.Union(DicVoltage.Keys).ToArray());
            dViewVoltage.DataSource = dt;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            dViewVoltage.EndEdit();
            DicVoltage.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                float v;
                string name = dr["Name"].ToString();
                // Rows with an empty name or an unparsable voltage are dropped. A repeated name
                // keeps the last row's value, so rows "VDD" 1.2 and "VDD" 1.8 leave 1.8.
                if (name != "" && float.TryParse(dr["Voltage"].ToString(), out v))
                    DicVoltage[name] = v;
            }
        }

        /// <summary>
        /// An empty handler stops the grid from showing its default error dialog.
        /// </summary>
        private void dViewVoltage_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }
    }
}
