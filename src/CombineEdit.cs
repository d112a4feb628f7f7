/*
 * Edits the pin grouping and PG type of the CombinePIN held in combPins. On load it calls
 * BackupPins and checkPINValid, binds the ungrouped pins, and fills the name and type combos. The
 * group list mirrors the keys of DicCombineArray, and the right-hand list shows the selected
 * group's pins. The add and remove buttons pass each change to combPins. OK writes the chosen type
 * back, then reassigns PinGroupName.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace PGEDITOR3
{
    /// <summary>
    /// Groups the OLED pins into R, G, B, VDD and VSS for the constant-current loop.
    /// </summary>
    public partial class CombineEdit : Form
    {
        /// <summary>
        /// Must be assigned before the form is shown, since the Load handler dereferences it at
        /// once.
        /// </summary>
        public CombinePIN combPins;

        public CombineEdit()
        {
            InitializeComponent();
        }

        private void CombineEdit_Load(object sender, EventArgs e)
        {
            combPins.BackupPins();
            combPins.checkPINValid();
            listFreePins.DataSource = combPins.pins;
            comboGroupName.Items.AddRange(combPins.PinGroupName);
            comboPGType.Items.AddRange(Enum.GetNames(typeof(CombinePIN.ePGType)));
            // comboPGType is a drop-down list, so setting Text selects the item whose enum name
            // matches.
            comboPGType.Text = combPins.PGType.ToString();
            RefreshGroups();
        }

        private void RefreshGroups()
        {
            // Kept because Items.Clear drops the selection; it is restored below if that group
            // still exists, else the first group is taken.
            object selected = listGroups.SelectedItem;
            listGroups.Items.Clear();
            listGroups.Items.AddRange(combPins.DicCombineArray.Keys.ToArray());
            if (selected != null && listGroups.Items.Contains(selected)) listGroups.SelectedItem = selected;
            else if (listGroups.Items.Count > 0) listGroups.SelectedIndex = 0;
            // With no group left there is nothing to show, so the pins list is unbound.
            listGroupPins.DataSource = listGroups.SelectedItem == null ? null : combPins.DicCombineArray[listGroups.SelectedItem.ToString()];
        }

        private void listGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listGroups.SelectedItem != null)
                listGroupPins.DataSource = combPins.DicCombineArray[listGroups.SelectedItem.ToString()];
        }

        private void BtnAddGroup_Click(object sender, EventArgs e)
        {
            if (comboGroupName.Text == "") return;
            combPins.AddArrayName(comboGroupName.Text);
            // Cleared so the refresh does not bring back the old group; afterwards the typed name
            // is selected, which works when a key equal to that text exists.
            listGroups.SelectedItem = null;
            RefreshGroups();
            listGroups.SelectedItem = comboGroupName.Text;
        }

        private void BtnDelGroup_Click(object sender, EventArgs e)
        {
            if (listGroups.SelectedItem == null) return;
            combPins.DelArrayName(listGroups.SelectedItem.ToString());
            RefreshGroups();
        }

        private void BtnAddPin_Click(object sender, EventArgs e)
        {
            if (listGroups.SelectedItem == null || listFreePins.SelectedItem == null) return;
            combPins.AddPinToArray(listGroups.SelectedItem.ToString(), listFreePins.SelectedItem.ToString());
        }

        private void BtnRemovePin_Click(object sender, EventArgs e)
        {
            if (listGroups.SelectedItem == null || listGroupPins.SelectedItem == null) return;
            combPins.RemovePinFromArray(listGroups.SelectedItem.ToString(), listGroupPins.SelectedItem.ToString());
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            // BtnOK carries DialogResult.OK, so the dialog closes with OK after this handler runs.
            combPins.PGType = (CombinePIN.ePGType)Enum.Parse(typeof(CombinePIN.ePGType), comboPGType.Text);
            // The setter computes RGBPINArray and PowerPINArray from the groups.
            combPins.PinGroupName = combPins.PinGroupName;
        }
    }
}
