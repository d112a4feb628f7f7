/*
 * Edits a step ramp. The caller presets dicStepWav and wavesliceType, Load copies them into the
 * text boxes and radio buttons, and OK parses the text back into the same entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CommonLib.PatternFile;

namespace PGEDITOR3
{
    /// <summary>
    /// Auto Step: start voltage, step, count and time of a ramp, increasing or decreasing.
    /// </summary>
    public partial class FormAutoStep : Form
    {
        /// <summary>
        /// Load and OK look keys up by these exact strings. Values are boxed floats except
        /// StepCount, which is an int, so readers must unbox each to that type.
        /// </summary>
        public Dictionary<string, object> dicStepWav = new Dictionary<string, object>
        {
            { "StartVoltage", 0f },
            { "StepVoltage(V)", 0.1f },
            { "StepCount", 10 },
            { "StepTime(us)", 1f },
        };

        public PatternAnyWaveFile.eWaveSliceType wavesliceType = PatternAnyWaveFile.eWaveSliceType.StepINC;

        public FormAutoStep()
        {
            InitializeComponent();
        }

        private void FormAutoStep_Load(object sender, EventArgs e)
        {
            textStartVoltage.Text = dicStepWav["StartVoltage"].ToString();
            textStepVoltage.Text = dicStepWav["StepVoltage(V)"].ToString();
            textStepCount.Text = dicStepWav["StepCount"].ToString();
            textStepTime.Text = dicStepWav["StepTime(us)"].ToString();
            // Any slice type other than StepDEC shows as increasing.
            radioDec.Checked = wavesliceType == PatternAnyWaveFile.eWaveSliceType.StepDEC;
            radioInc.Checked = !radioDec.Checked;
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Each entry is replaced as soon as it parses, so a failure on a later box leaves
                // the earlier entries already changed.
                dicStepWav["StartVoltage"] = Convert.ToSingle(textStartVoltage.Text);
                dicStepWav["StepVoltage(V)"] = Convert.ToSingle(textStepVoltage.Text);
                dicStepWav["StepCount"] = Convert.ToInt32(textStepCount.Text);
                dicStepWav["StepTime(us)"] = Convert.ToSingle(textStepTime.Text);
                wavesliceType = radioInc.Checked ? PatternAnyWaveFile.eWaveSliceType.StepINC : PatternAnyWaveFile.eWaveSliceType.StepDEC;
            }
            catch (Exception ex)
            {
                // Clears the dialog result so a failed parse does not close the form with a
                // result.
                this.DialogResult = DialogResult.None;
                MessageBox.Show(ex.Message);
            }
        }
    }
}
