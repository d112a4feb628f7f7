namespace PGEDITOR3
{
    partial class CombineEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.listFreePins = new System.Windows.Forms.ListBox();
            this.listGroups = new System.Windows.Forms.ListBox();
            this.listGroupPins = new System.Windows.Forms.ListBox();
            this.comboGroupName = new System.Windows.Forms.ComboBox();
            this.comboPGType = new System.Windows.Forms.ComboBox();
            this.BtnAddGroup = new System.Windows.Forms.Button();
            this.BtnDelGroup = new System.Windows.Forms.Button();
            this.BtnAddPin = new System.Windows.Forms.Button();
            this.BtnRemovePin = new System.Windows.Forms.Button();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 20);
            this.label1.Text = "未分组PIN";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(260, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 20);
            this.label2.Text = "分组";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(400, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(150, 20);
            this.label3.Text = "组内PIN";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 345);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 20);
            this.label4.Text = "PG类型";
            // 
            // listFreePins
            // 
            this.listFreePins.Location = new System.Drawing.Point(12, 32);
            this.listFreePins.Name = "listFreePins";
            this.listFreePins.Size = new System.Drawing.Size(150, 300);
            // 
            // listGroups
            // 
            this.listGroups.Location = new System.Drawing.Point(260, 32);
            this.listGroups.Name = "listGroups";
            this.listGroups.Size = new System.Drawing.Size(120, 200);
            this.listGroups.SelectedIndexChanged += new System.EventHandler(this.listGroups_SelectedIndexChanged);
            // 
            // listGroupPins
            // 
            this.listGroupPins.Location = new System.Drawing.Point(400, 32);
            this.listGroupPins.Name = "listGroupPins";
            this.listGroupPins.Size = new System.Drawing.Size(150, 300);
            // 
            // comboGroupName
            // 
            this.comboGroupName.Location = new System.Drawing.Point(260, 240);
            this.comboGroupName.Name = "comboGroupName";
            this.comboGroupName.Size = new System.Drawing.Size(120, 20);
            // 
            // comboPGType
            // 
            this.comboPGType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPGType.Location = new System.Drawing.Point(80, 342);
            this.comboPGType.Name = "comboPGType";
            this.comboPGType.Size = new System.Drawing.Size(120, 20);
            // 
            // BtnAddGroup
            // 
            this.BtnAddGroup.Location = new System.Drawing.Point(260, 268);
            this.BtnAddGroup.Name = "BtnAddGroup";
            this.BtnAddGroup.Size = new System.Drawing.Size(58, 23);
            this.BtnAddGroup.Text = "添加组";
            this.BtnAddGroup.Click += new System.EventHandler(this.BtnAddGroup_Click);
            // 
            // BtnDelGroup
            // 
            this.BtnDelGroup.Location = new System.Drawing.Point(322, 268);
            this.BtnDelGroup.Name = "BtnDelGroup";
            this.BtnDelGroup.Size = new System.Drawing.Size(58, 23);
            this.BtnDelGroup.Text = "删除组";
            this.BtnDelGroup.Click += new System.EventHandler(this.BtnDelGroup_Click);
            // 
            // BtnAddPin
            // 
            this.BtnAddPin.Location = new System.Drawing.Point(175, 120);
            this.BtnAddPin.Name = "BtnAddPin";
            this.BtnAddPin.Size = new System.Drawing.Size(75, 23);
            this.BtnAddPin.Text = ">>";
            this.BtnAddPin.Click += new System.EventHandler(this.BtnAddPin_Click);
            // 
            // BtnRemovePin
            // 
            this.BtnRemovePin.Location = new System.Drawing.Point(175, 160);
            this.BtnRemovePin.Name = "BtnRemovePin";
            this.BtnRemovePin.Size = new System.Drawing.Size(75, 23);
            this.BtnRemovePin.Text = "<<";
            this.BtnRemovePin.Click += new System.EventHandler(this.BtnRemovePin_Click);
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(360, 340);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 23);
            this.BtnOK.Text = "确定";
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(475, 340);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.Text = "取消";
            // 
            // CombineEdit
            // 
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(565, 375);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.label2, this.label3, this.label4, this.listFreePins, this.listGroups, this.listGroupPins, this.comboGroupName, this.comboPGType, this.BtnAddGroup, this.BtnDelGroup, this.BtnAddPin, this.BtnRemovePin, this.BtnOK, this.BtnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CombineEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CombPIN";
            this.Load += new System.EventHandler(this.CombineEdit_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListBox listFreePins;
        private System.Windows.Forms.ListBox listGroups;
        private System.Windows.Forms.ListBox listGroupPins;
        private System.Windows.Forms.ComboBox comboGroupName;
        private System.Windows.Forms.ComboBox comboPGType;
        private System.Windows.Forms.Button BtnAddGroup;
        private System.Windows.Forms.Button BtnDelGroup;
        private System.Windows.Forms.Button BtnAddPin;
        private System.Windows.Forms.Button BtnRemovePin;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
    }
}
