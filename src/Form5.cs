/*
 * Lets the user pick an administrator mode from 0 to 4 in a drop-down list and stores the pick in
 * the static FlowPulse.adminmode only on OK. The caller reads the outcome from the DialogResult
 * that ShowDialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FlowPulsePC
{
    /// <summary>
    /// Administrator mode: OK writes the chosen mode, 0 (customer) to 4, to FlowPulse.adminmode;
    /// Cancel leaves it as it was.
    /// </summary>
    public class Form5 : Form
    {
        private IContainer components;

        private Label ModeLabel;

        internal ComboBox ModeCombo;

        private Button OKButton;

        private Button CancelDialogButton;

        public Form5(int adminmode)
        {
            InitializeComponent();
            LanguageCustomiseForm5();
            // The items are "0" to "4" in order, so the index is the mode; a value outside that
            // range, say 7 or -1, shows 0.
            this.ModeCombo.SelectedIndex = (adminmode >= 0 && adminmode <= 4) ? adminmode : 0;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // The index is stored as the mode, which holds only while the items stay in numeric
            // order.
            FlowPulse.adminmode = this.ModeCombo.SelectedIndex;
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void CancelDialogButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            base.Close();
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
            this.ModeLabel = new Label();
            this.ModeCombo = new ComboBox();
            this.OKButton = new Button();
            this.CancelDialogButton = new Button();
            base.SuspendLayout();
            this.ModeLabel.AutoSize = true;
            this.ModeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ModeLabel.Location = new Point(20, 20);
            this.ModeLabel.Name = "ModeLabel";
            this.ModeLabel.Text = "Mode:";
            this.ModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ModeCombo.ForeColor = System.Drawing.Color.MediumBlue;
            this.ModeCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4" });
            this.ModeCombo.Location = new Point(100, 20);
            this.ModeCombo.Name = "ModeCombo";
            this.ModeCombo.Size = new Size(80, 21);
            this.OKButton.Location = new Point(20, 60);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 28);
            this.OKButton.Text = "OK";
            this.OKButton.Click += new EventHandler(OKButton_Click);
            this.CancelDialogButton.Location = new Point(110, 60);
            this.CancelDialogButton.Name = "CancelDialogButton";
            this.CancelDialogButton.Size = new Size(75, 28);
            this.CancelDialogButton.Text = "Cancel";
            this.CancelDialogButton.Click += new EventHandler(CancelDialogButton_Click);
            base.AcceptButton = this.OKButton;
            base.CancelButton = this.CancelDialogButton;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(210, 105);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Controls.Add(this.CancelDialogButton);
            base.Controls.Add(this.OKButton);
            base.Controls.Add(this.ModeCombo);
            base.Controls.Add(this.ModeLabel);
            base.Name = "Form5";
            base.Text = "Administrator Mode";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void LanguageCustomiseForm5()
        {
            this.OKButton.Text = MyLanguage.Phrases[1];
            this.CancelDialogButton.Text = MyLanguage.Phrases[2];
        }
    }
}
