/*
 * Shows a small always-on-top window with no close box and no taskbar entry; its only content is a
 * saving message from MyLanguage.Phrases followed by an ellipsis.
 */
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

        private Label SavingLabel;

        public Form4()
        {
            InitializeComponent();
            // Runs after InitializeComponent, since it writes SavingLabel's text and the label
            // does not exist before that.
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
            this.SavingLabel = new Label();
            base.SuspendLayout();
            this.SavingLabel.AutoSize = true;
            this.SavingLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.SavingLabel.Location = new Point(20, 20);
            this.SavingLabel.Name = "SavingLabel";
            this.SavingLabel.Text = "Save";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(300, 60);
            base.ControlBox = false;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.ShowInTaskbar = false;
            base.TopMost = true;
            base.Controls.Add(this.SavingLabel);
            base.Name = "Form4";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void LanguageCustomiseForm4()
        {
            this.Text = MyLanguage.Phrases[0] + " PC";
            this.SavingLabel.Text = MyLanguage.Phrases[41] + " ...";
        }
    }
}
