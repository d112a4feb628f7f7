namespace PGEDITOR3
{
    partial class FormSetup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.cmbPorts = new System.Windows.Forms.ComboBox();
            this.labelX3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.radioHighLevel = new System.Windows.Forms.RadioButton();
            this.radioLowLevel = new System.Windows.Forms.RadioButton();
            this.BtnTest = new System.Windows.Forms.Button();
            this.BtnConnect = new System.Windows.Forms.Button();
            this.chkCtrlPort = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(67, 168);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 23);
            this.BtnOK.TabIndex = 0;
            this.BtnOK.Text = "保存";
            this.BtnOK.UseVisualStyleBackColor = true;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(271, 168);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 1;
            this.BtnCancel.Text = "取消";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // cmbPorts
            // 
            this.cmbPorts.FormattingEnabled = true;
            this.cmbPorts.Location = new System.Drawing.Point(111, 16);
            this.cmbPorts.Name = "cmbPorts";
            this.cmbPorts.Size = new System.Drawing.Size(121, 20);
            this.cmbPorts.TabIndex = 2;
            this.cmbPorts.SelectedIndexChanged += new System.EventHandler(this.cmbPorts_SelectedIndexChanged);
            // 
            // labelX3
            // 
            this.labelX3.Location = new System.Drawing.Point(43, 19);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(53, 23);
            this.labelX3.TabIndex = 12;
            this.labelX3.Text = "控制端口";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(43, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 23);
            this.label1.TabIndex = 13;
            this.label1.Text = "控制端口极性";
            // 
            // radioHighLevel
            // 
            this.radioHighLevel.AutoSize = true;
            this.radioHighLevel.Location = new System.Drawing.Point(137, 50);
            this.radioHighLevel.Name = "radioHighLevel";
            this.radioHighLevel.Size = new System.Drawing.Size(95, 16);
            this.radioHighLevel.TabIndex = 14;
            this.radioHighLevel.TabStop = true;
            this.radioHighLevel.Text = "高电平接通PG";
            this.radioHighLevel.UseVisualStyleBackColor = true;
            this.radioHighLevel.CheckedChanged += new System.EventHandler(this.radioLevel_CheckedChanged);
            // 
            // radioLowLevel
            // 
            this.radioLowLevel.AutoSize = true;
            this.radioLowLevel.Location = new System.Drawing.Point(137, 72);
            this.radioLowLevel.Name = "radioLowLevel";
            this.radioLowLevel.Size = new System.Drawing.Size(95, 16);
            this.radioLowLevel.TabIndex = 15;
            this.radioLowLevel.TabStop = true;
            this.radioLowLevel.Text = "低电平接通PG";
            this.radioLowLevel.UseVisualStyleBackColor = true;
            this.radioLowLevel.CheckedChanged += new System.EventHandler(this.radioLevel_CheckedChanged);
            // 
            // BtnTest
            // 
            this.BtnTest.Location = new System.Drawing.Point(238, 47);
            this.BtnTest.Name = "BtnTest";
            this.BtnTest.Size = new System.Drawing.Size(98, 41);
            this.BtnTest.TabIndex = 16;
            this.BtnTest.Text = "Test";
            this.BtnTest.UseVisualStyleBackColor = true;
            this.BtnTest.Click += new System.EventHandler(this.BtnTest_Click);
            // 
            // BtnConnect
            // 
            this.BtnConnect.Location = new System.Drawing.Point(238, 13);
            this.BtnConnect.Name = "BtnConnect";
            this.BtnConnect.Size = new System.Drawing.Size(98, 24);
            this.BtnConnect.TabIndex = 17;
            this.BtnConnect.Text = "Test";
            this.BtnConnect.UseVisualStyleBackColor = true;
            this.BtnConnect.Click += new System.EventHandler(this.BtnConnect_Click);
            // 
            // chkCtrlPort
            // 
            this.chkCtrlPort.AutoSize = true;
            this.chkCtrlPort.Location = new System.Drawing.Point(45, 94);
            this.chkCtrlPort.Name = "chkCtrlPort";
            this.chkCtrlPort.Size = new System.Drawing.Size(96, 16);
            this.chkCtrlPort.TabIndex = 18;
            this.chkCtrlPort.Text = "使能控制端口";
            this.chkCtrlPort.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(159, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(197, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "Tip:按钮上的字为按下去之后的状态";
            // 
            // FormSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 210);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.chkCtrlPort);
            this.Controls.Add(this.BtnConnect);
            this.Controls.Add(this.BtnTest);
            this.Controls.Add(this.radioLowLevel);
            this.Controls.Add(this.radioHighLevel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.cmbPorts);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.MaximizeBox = false;
            this.Name = "FormSetup";
            this.Text = "设置";
            this.Load += new System.EventHandler(this.FormSetup_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.ComboBox cmbPorts;
        private System.Windows.Forms.Label labelX3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioHighLevel;
        private System.Windows.Forms.RadioButton radioLowLevel;
        private System.Windows.Forms.Button BtnTest;
        private System.Windows.Forms.Button BtnConnect;
        private System.Windows.Forms.CheckBox chkCtrlPort;
        private System.Windows.Forms.Label label2;
    }
}
