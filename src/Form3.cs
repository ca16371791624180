/*
 * Shows a fixed, always-on-top window with a label and a 0 to 100 progress bar, with title and
 * label text taken from MyLanguage.Phrases. Form1 moves the bar through UpdateBar, which clamps
 * the value before setting it.
 */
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

        private Label ProgressLabel;

        private ProgressBar InitProgressBar;

        public Form3()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it writes to ProgressLabel, which is null
            // until the designer code creates it.
            LanguageCustomiseForm3();
        }

        /// <summary>
        /// Moves the bar. Form1 counts about 30 lines as 100, so longer lists give more than 100:
        /// the bar stops at its maximum.
        /// </summary>
        public void UpdateBar(int value)
        {
            // ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // 130 is set as 100 and -5 as 0.
            this.InitProgressBar.Value = Math.Max(this.InitProgressBar.Minimum, Math.Min(this.InitProgressBar.Maximum, value));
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
            this.ProgressLabel = new Label();
            this.InitProgressBar = new ProgressBar();
            base.SuspendLayout();
            this.ProgressLabel.AutoSize = true;
            this.ProgressLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ProgressLabel.Location = new Point(20, 15);
            this.ProgressLabel.Name = "ProgressLabel";
            this.ProgressLabel.Text = "Parameters";
            this.InitProgressBar.Location = new Point(20, 45);
            this.InitProgressBar.Name = "InitProgressBar";
            this.InitProgressBar.Size = new Size(300, 23);
            this.InitProgressBar.Minimum = 0;
            this.InitProgressBar.Maximum = 100;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(340, 90);
            base.ControlBox = false;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.StartPosition = FormStartPosition.CenterScreen;
            base.TopMost = true;
            base.Controls.Add(this.InitProgressBar);
            base.Controls.Add(this.ProgressLabel);
            base.Name = "Form3";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void LanguageCustomiseForm3()
        {
            this.Text = MyLanguage.Phrases[0] + " PC";
            this.ProgressLabel.Text = MyLanguage.Phrases[13];
        }
    }
}
