using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FlowPulsePC
{
    /// <summary>
    /// Progress shown while the device's parameter list loads after connecting. Form1 runs it on a
    /// thread of its own and reaches it through Invoke.
    /// </summary>
    public class Form3 : Form
    {
        private IContainer components;

        private Label label1;

        private ProgressBar progressBar1;

        public Form3()
        {
            InitializeComponent();
            LanguageCustomiseForm3();
        }

        /// <summary>
        /// Moves the bar. Form1 counts about 30 lines as 100, so longer lists give more than 100:
        /// the bar stops at its maximum.
        /// </summary>
        public void UpdateBar(int value)
        {
            this.progressBar1.Value = Math.Max(this.progressBar1.Minimum, Math.Min(this.progressBar1.Maximum, value));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.progressBar1 = new ProgressBar();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(20, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Parameters";
            this.progressBar1.Location = new Point(20, 45);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(300, 23);
            this.progressBar1.Minimum = 0;
            this.progressBar1.Maximum = 100;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(340, 90);
            base.ControlBox = false;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.StartPosition = FormStartPosition.CenterScreen;
            base.TopMost = true;
            base.Controls.Add(this.progressBar1);
            base.Controls.Add(this.label1);
            base.Name = "Form3";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void LanguageCustomiseForm3()
        {
            this.Text = MyLanguage.Phrases[0] + " PC";
            this.label1.Text = MyLanguage.Phrases[13];
        }
    }
}
