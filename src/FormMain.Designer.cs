namespace PGEDITOR3
{
    partial class FormMain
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
            this.components = new System.ComponentModel.Container();
            this.panelTop = new System.Windows.Forms.FlowLayoutPanel();
            this.comboDir = new System.Windows.Forms.ComboBox();
            this.BtnPinMap = new System.Windows.Forms.Button();
            this.BtnEdit = new System.Windows.Forms.Button();
            this.BtnSignal = new System.Windows.Forms.Button();
            this.BtnSetup = new System.Windows.Forms.Button();
            this.BtnPower = new System.Windows.Forms.Button();
            this.BtnNext = new System.Windows.Forms.Button();
            this.chkConstCurrent = new System.Windows.Forms.CheckBox();
            this.labelState = new System.Windows.Forms.Label();
            this.dataGridRecipe = new System.Windows.Forms.DataGridView();
            this.timerLoop = new System.Windows.Forms.Timer(this.components);
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridRecipe)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.AddRange(new System.Windows.Forms.Control[] { this.comboDir, this.BtnPinMap, this.BtnEdit, this.BtnSignal, this.BtnSetup, this.BtnPower, this.BtnNext, this.chkConstCurrent });
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(800, 34);
            // 
            // comboDir
            // 
            this.comboDir.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboDir.Name = "comboDir";
            this.comboDir.Size = new System.Drawing.Size(150, 20);
            this.comboDir.SelectedIndexChanged += new System.EventHandler(this.comboDir_SelectedIndexChanged);
            // 
            // BtnPinMap
            // 
            this.BtnPinMap.Name = "BtnPinMap";
            this.BtnPinMap.Size = new System.Drawing.Size(75, 25);
            this.BtnPinMap.Text = "Pin Map";
            this.BtnPinMap.Click += new System.EventHandler(this.BtnPinMap_Click);
            // 
            // BtnEdit
            // 
            this.BtnEdit.Name = "BtnEdit";
            this.BtnEdit.Size = new System.Drawing.Size(75, 25);
            this.BtnEdit.Text = "Edit";
            this.BtnEdit.Click += new System.EventHandler(this.BtnEdit_Click);
            // 
            // BtnSignal
            // 
            this.BtnSignal.Name = "BtnSignal";
            this.BtnSignal.Size = new System.Drawing.Size(75, 25);
            this.BtnSignal.Text = "Signal";
            this.BtnSignal.Click += new System.EventHandler(this.BtnSignal_Click);
            // 
            // BtnSetup
            // 
            this.BtnSetup.Name = "BtnSetup";
            this.BtnSetup.Size = new System.Drawing.Size(75, 25);
            this.BtnSetup.Text = "Setup";
            this.BtnSetup.Click += new System.EventHandler(this.BtnSetup_Click);
            // 
            // BtnPower
            // 
            this.BtnPower.Name = "BtnPower";
            this.BtnPower.Size = new System.Drawing.Size(75, 25);
            this.BtnPower.Text = "Power";
            this.BtnPower.Click += new System.EventHandler(this.BtnPower_Click);
            // 
            // BtnNext
            // 
            this.BtnNext.Name = "BtnNext";
            this.BtnNext.Size = new System.Drawing.Size(75, 25);
            this.BtnNext.Text = "Next";
            this.BtnNext.Click += new System.EventHandler(this.BtnNext_Click);
            // 
            // chkConstCurrent
            // 
            this.chkConstCurrent.Name = "chkConstCurrent";
            this.chkConstCurrent.Size = new System.Drawing.Size(80, 25);
            this.chkConstCurrent.Text = "恒流";
            this.chkConstCurrent.CheckedChanged += new System.EventHandler(this.chkConstCurrent_CheckedChanged);
            // 
            // labelState
            // 
            this.labelState.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelState.Name = "labelState";
            this.labelState.Size = new System.Drawing.Size(800, 22);
            // 
            // dataGridRecipe
            // 
            this.dataGridRecipe.AllowUserToAddRows = false;
            this.dataGridRecipe.AllowUserToDeleteRows = false;
            this.dataGridRecipe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridRecipe.Name = "dataGridRecipe";
            this.dataGridRecipe.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // timerLoop
            // 
            this.timerLoop.Enabled = true;
            this.timerLoop.Interval = 1000;
            this.timerLoop.Tick += new System.EventHandler(this.timerLoop_Tick);
            // 
            // FormMain
            // 
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.dataGridRecipe);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.panelTop);
            this.Icon = global::PGEDITOR3.Properties.Resources.AppIcon;
            this.Name = "FormMain";
            this.Text = "PGEDITOR3";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridRecipe)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel panelTop;
        private System.Windows.Forms.ComboBox comboDir;
        private System.Windows.Forms.Button BtnPinMap;
        private System.Windows.Forms.Button BtnEdit;
        private System.Windows.Forms.Button BtnSignal;
        private System.Windows.Forms.Button BtnSetup;
        private System.Windows.Forms.Button BtnPower;
        private System.Windows.Forms.Button BtnNext;
        private System.Windows.Forms.CheckBox chkConstCurrent;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.DataGridView dataGridRecipe;
        private System.Windows.Forms.Timer timerLoop;
    }
}
