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

        private Label label1;

        internal ComboBox ModeCombo;

        private Button button1;

        private Button button2;

        public Form5(int adminmode)
        {
            InitializeComponent();
            LanguageCustomiseForm5();
            this.ModeCombo.SelectedIndex = (adminmode >= 0 && adminmode <= 4) ? adminmode : 0;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            FlowPulse.adminmode = this.ModeCombo.SelectedIndex;
            base.DialogResult = DialogResult.OK;
            base.Close();
        }

        private void button2_Click(object sender, EventArgs e)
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
            this.label1 = new Label();
            this.ModeCombo = new ComboBox();
            this.button1 = new Button();
            this.button2 = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Text = "Mode:";
            this.ModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ModeCombo.ForeColor = System.Drawing.Color.MediumBlue;
            this.ModeCombo.Items.AddRange(new object[] { "0", "1", "2", "3", "4" });
            this.ModeCombo.Location = new Point(100, 20);
            this.ModeCombo.Name = "ModeCombo";
            this.ModeCombo.Size = new Size(80, 21);
            this.button1.Location = new Point(20, 60);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 28);
            this.button1.Text = "OK";
            this.button1.Click += new EventHandler(button1_Click);
            this.button2.Location = new Point(110, 60);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 28);
            this.button2.Text = "Cancel";
            this.button2.Click += new EventHandler(button2_Click);
            base.AcceptButton = this.button1;
            base.CancelButton = this.button2;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(210, 105);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Controls.Add(this.button2);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.ModeCombo);
            base.Controls.Add(this.label1);
            base.Name = "Form5";
            base.Text = "Administrator Mode";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void LanguageCustomiseForm5()
        {
            this.button1.Text = MyLanguage.Phrases[1];
            this.button2.Text = MyLanguage.Phrases[2];
        }
    }
}
