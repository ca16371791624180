using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace FlowPulsePC
{
    /// <summary>
    /// Scoring options: OK writes the two values back to FlowPulse.max_score and
    /// FlowPulse.score_reduction; a value that is not a number keeps the old one.
    /// </summary>
    public class Form6 : Form
    {
        private IContainer components;

        private Label label1;

        internal TextBox MaxScoreBox;

        private Label label2;

        internal TextBox ScoreReductionBox;

        private Button button1;

        private Button button2;

        public Form6(float max_score, float score_reduction)
        {
            InitializeComponent();
            LanguageCustomiseForm6();
            this.MaxScoreBox.Text = max_score.ToString(CultureInfo.InvariantCulture);
            this.ScoreReductionBox.Text = score_reduction.ToString(CultureInfo.InvariantCulture);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            float value;
            if (float.TryParse(this.MaxScoreBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                FlowPulse.max_score = value;
            }
            if (float.TryParse(this.ScoreReductionBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                FlowPulse.score_reduction = value;
            }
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
            this.MaxScoreBox = new TextBox();
            this.label2 = new Label();
            this.ScoreReductionBox = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(20, 20);
            this.label1.Name = "label1";
            this.label1.Text = "Max score:";
            this.MaxScoreBox.ForeColor = System.Drawing.Color.MediumBlue;
            this.MaxScoreBox.Location = new Point(140, 17);
            this.MaxScoreBox.Name = "MaxScoreBox";
            this.MaxScoreBox.Size = new Size(80, 20);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(20, 50);
            this.label2.Name = "label2";
            this.label2.Text = "Score reduction:";
            this.ScoreReductionBox.ForeColor = System.Drawing.Color.MediumBlue;
            this.ScoreReductionBox.Location = new Point(140, 47);
            this.ScoreReductionBox.Name = "ScoreReductionBox";
            this.ScoreReductionBox.Size = new Size(80, 20);
            this.button1.Location = new Point(20, 85);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 28);
            this.button1.Text = "OK";
            this.button1.Click += new EventHandler(button1_Click);
            this.button2.Location = new Point(110, 85);
            this.button2.Name = "button2";
            this.button2.Size = new Size(75, 28);
            this.button2.Text = "Cancel";
            this.button2.Click += new EventHandler(button2_Click);
            base.AcceptButton = this.button1;
            base.CancelButton = this.button2;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(245, 130);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Controls.Add(this.button2);
            base.Controls.Add(this.button1);
            base.Controls.Add(this.ScoreReductionBox);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.MaxScoreBox);
            base.Controls.Add(this.label1);
            base.Name = "Form6";
            base.Text = "Scoring System Options";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void LanguageCustomiseForm6()
        {
            this.button1.Text = MyLanguage.Phrases[1];
            this.button2.Text = MyLanguage.Phrases[2];
        }
    }
}
