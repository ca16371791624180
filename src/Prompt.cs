/*
 * Shows a small modal window with a bold label, a text box and a confirm button, and returns
 * whatever is in the text box when the window closes, whether by the button, by Enter or by the
 * window's own close box.
 */
using System;
using System.Windows.Forms;

namespace FlowPulsePC
{
    public class Prompt
    {
        public static bool inUse;
        public Form prompt = new Form();
        /// <summary>
        /// Each Prompt owns one form that this method disposes before returning, so an instance
        /// serves a single call and a new Prompt is needed for every question. option 1 pre-fills
        /// the box with FlowPulse.SiteID; any other value starts it empty.
        /// </summary>
        public string ShowDialog(string text, string caption, int option)
        {
            prompt.Width = 300;
            prompt.Height = 130;
            prompt.Text = caption;
            prompt.StartPosition = FormStartPosition.CenterParent;

            Label textLabel = new Label() { Left = 50, Top = 15, Height = 50, Width = 150, Text = text };
            textLabel.Font = new System.Drawing.Font(textLabel.Font, System.Drawing.FontStyle.Bold);
            textLabel.Font = new System.Drawing.Font(textLabel.Font.FontFamily, textLabel.Font.Size + 2);
            Button confirmation = new Button() { Text = MyLanguage.Phrases[1], Left = 160, Width = 60, Top = 55 };
            TextBox textBox = new TextBox() { Text = "", Left = 50, Top = 55, Width = 80 };

            if (option == 1)
            {
                textBox.Text = FlowPulse.SiteID;
            }
            textBox.KeyPress += new KeyPressEventHandler(CheckKeys);
            textBox.Font = new System.Drawing.Font(textBox.Font, System.Drawing.FontStyle.Bold);
            textBox.Font = new System.Drawing.Font(textBox.Font.FontFamily, textBox.Font.Size + 2);
            
            confirmation.Click += delegate (object sender, EventArgs e)
            {
                prompt.Close();
            };

            prompt.Controls.Add(textBox);
            prompt.Controls.Add(confirmation);
            prompt.Controls.Add(textLabel);

            prompt.Focus();
            prompt.ShowDialog();
            textBox.Focus();
            // A form shown with ShowDialog is hidden on close, not disposed, so the text box still
            // holds the typed text here. It is read before the form and its controls are disposed.
            string typed = textBox.Text;
            prompt.Dispose();
            return typed;
        }

        private void CheckKeys(object sender, KeyPressEventArgs e)
        {
            // KeyChar 13 is the carriage return that Enter produces, so pressing Enter in the box
            // closes the dialog the same way the button does.
            if (e.KeyChar == 13)
                prompt.Close();
        }
    }
}
