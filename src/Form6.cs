/*
 * Edits two scoring floats in text boxes and, on OK, parses each with the invariant culture and
 * writes it to its static FlowPulse field. The two boxes are parsed independently. OK closes with
 * DialogResult.OK even when neither value parses.
 */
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

        private Label MaxScoreLabel;

        internal TextBox MaxScoreBox;

        private Label ScoreReductionLabel;

        internal TextBox ScoreReductionBox;

        private Button OKButton;

        private Button CancelDialogButton;

        public Form6(float max_score, float score_reduction)
        {
            InitializeComponent();
            LanguageCustomiseForm6();
            // Formatted with the invariant culture to match the parse at OK, so 0.5 reads "0.5"
            // even where the locale uses a decimal comma.
            this.MaxScoreBox.Text = max_score.ToString(CultureInfo.InvariantCulture);
            this.ScoreReductionBox.Text = score_reduction.ToString(CultureInfo.InvariantCulture);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            float value;
            // NumberStyles.Float allows a sign, a decimal point and an exponent but no thousands
            // separator, so "1,000" or "abc" leaves max_score unchanged while the other box is
            // still applied.
            if (float.TryParse(this.MaxScoreBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                FlowPulse.max_score = value;
            }
            // The same out variable is reused; a failed parse sets it to 0, but that 0 is never
            // stored.
            if (float.TryParse(this.ScoreReductionBox.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                FlowPulse.score_reduction = value;
            }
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
            this.MaxScoreLabel = new Label();
            this.MaxScoreBox = new TextBox();
            this.ScoreReductionLabel = new Label();
            this.ScoreReductionBox = new TextBox();
            this.OKButton = new Button();
            this.CancelDialogButton = new Button();
            base.SuspendLayout();
            this.MaxScoreLabel.AutoSize = true;
            this.MaxScoreLabel.Location = new Point(20, 20);
            this.MaxScoreLabel.Name = "MaxScoreLabel";
            this.MaxScoreLabel.Text = "Max score:";
            this.MaxScoreBox.ForeColor = System.Drawing.Color.MediumBlue;
            this.MaxScoreBox.Location = new Point(140, 17);
            this.MaxScoreBox.Name = "MaxScoreBox";
            this.MaxScoreBox.Size = new Size(80, 20);
            this.ScoreReductionLabel.AutoSize = true;
            this.ScoreReductionLabel.Location = new Point(20, 50);
            this.ScoreReductionLabel.Name = "ScoreReductionLabel";
            this.ScoreReductionLabel.Text = "Score reduction:";
            this.ScoreReductionBox.ForeColor = System.Drawing.Color.MediumBlue;
            this.ScoreReductionBox.Location = new Point(140, 47);
            this.ScoreReductionBox.Name = "ScoreReductionBox";
            this.ScoreReductionBox.Size = new Size(80, 20);
            this.OKButton.Location = new Point(20, 85);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(75, 28);
            this.OKButton.Text = "OK";
            this.OKButton.Click += new EventHandler(OKButton_Click);
            this.CancelDialogButton.Location = new Point(110, 85);
            this.CancelDialogButton.Name = "CancelDialogButton";
            this.CancelDialogButton.Size = new Size(75, 28);
            this.CancelDialogButton.Text = "Cancel";
            this.CancelDialogButton.Click += new EventHandler(CancelDialogButton_Click);
            base.AcceptButton = this.OKButton;
            base.CancelButton = this.CancelDialogButton;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(245, 130);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.StartPosition = FormStartPosition.CenterParent;
            base.Controls.Add(this.CancelDialogButton);
            base.Controls.Add(this.OKButton);
            base.Controls.Add(this.ScoreReductionBox);
            base.Controls.Add(this.ScoreReductionLabel);
            base.Controls.Add(this.MaxScoreBox);
            base.Controls.Add(this.MaxScoreLabel);
            base.Name = "Form6";
            base.Text = "Scoring System Options";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public void LanguageCustomiseForm6()
        {
            this.OKButton.Text = MyLanguage.Phrases[1];
            this.CancelDialogButton.Text = MyLanguage.Phrases[2];
        }
    }
}
