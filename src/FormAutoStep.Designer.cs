namespace PGEDITOR3
{
    partial class FormAutoStep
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
            this.textStartVoltage = new System.Windows.Forms.TextBox();
            this.textStepVoltage = new System.Windows.Forms.TextBox();
            this.textStepCount = new System.Windows.Forms.TextBox();
            this.textStepTime = new System.Windows.Forms.TextBox();
            this.radioInc = new System.Windows.Forms.RadioButton();
            this.radioDec = new System.Windows.Forms.RadioButton();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.Text = "StartVoltage";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "StepVoltage(V)";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(20, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.Text = "StepCount";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(20, 110);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.Text = "StepTime(us)";
            // 
            // textStartVoltage
            // 
            this.textStartVoltage.Location = new System.Drawing.Point(130, 17);
            this.textStartVoltage.Name = "textStartVoltage";
            this.textStartVoltage.Size = new System.Drawing.Size(100, 21);
            // 
            // textStepVoltage
            // 
            this.textStepVoltage.Location = new System.Drawing.Point(130, 47);
            this.textStepVoltage.Name = "textStepVoltage";
            this.textStepVoltage.Size = new System.Drawing.Size(100, 21);
            // 
            // textStepCount
            // 
            this.textStepCount.Location = new System.Drawing.Point(130, 77);
            this.textStepCount.Name = "textStepCount";
            this.textStepCount.Size = new System.Drawing.Size(100, 21);
            // 
            // textStepTime
            // 
            this.textStepTime.Location = new System.Drawing.Point(130, 107);
            this.textStepTime.Name = "textStepTime";
            this.textStepTime.Size = new System.Drawing.Size(100, 21);
            // 
            // radioInc
            // 
            this.radioInc.Location = new System.Drawing.Point(40, 140);
            this.radioInc.Name = "radioInc";
            this.radioInc.Size = new System.Drawing.Size(80, 20);
            this.radioInc.Text = "递增";
            // 
            // radioDec
            // 
            this.radioDec.Location = new System.Drawing.Point(140, 140);
            this.radioDec.Name = "radioDec";
            this.radioDec.Size = new System.Drawing.Size(80, 20);
            this.radioDec.Text = "递减";
            // 
            // BtnOK
            // 
            this.BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnOK.Location = new System.Drawing.Point(30, 175);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 23);
            this.BtnOK.Text = "确定";
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(150, 175);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.Text = "取消";
            // 
            // FormAutoStep
            // 
            this.AcceptButton = this.BtnOK;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(260, 215);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.label1, this.label2, this.label3, this.label4, this.textStartVoltage, this.textStepVoltage, this.textStepCount, this.textStepTime, this.radioInc, this.radioDec, this.BtnOK, this.BtnCancel });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormAutoStep";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Auto Step";
            this.Load += new System.EventHandler(this.FormAutoStep_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textStartVoltage;
        private System.Windows.Forms.TextBox textStepVoltage;
        private System.Windows.Forms.TextBox textStepCount;
        private System.Windows.Forms.TextBox textStepTime;
        private System.Windows.Forms.RadioButton radioInc;
        private System.Windows.Forms.RadioButton radioDec;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
    }
}
