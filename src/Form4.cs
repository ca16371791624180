using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FlowPulsePC
{
    /// <summary>
    /// Shown while the changed settings are written to the device, one a tick; Form1 hides it
    /// after the last one.
    /// </summary>
    public class Form4 : Form
    {
        private IContainer components;

        private Label label1;

        public Form4()
        {
            InitializeComponent();
            LanguageCustomiseForm4();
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
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Text = "Save";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(300, 60);
            base.ControlBox = false;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.ShowInTaskbar = false;
            base.TopMost = true;
            base.Controls.Add(this.label1);
            base.Name = "Form4";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void LanguageCustomiseForm4()
        {
            this.Text = MyLanguage.Phrases[0] + " PC";
            this.label1.Text = MyLanguage.Phrases[41] + " ...";
        }
    }
}
