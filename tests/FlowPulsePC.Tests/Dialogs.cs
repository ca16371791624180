/*
 * Answers modal dialogs from a WinForms timer that polls every 100 ms, so it acts only while a
 * message loop runs, such as a modal dialog's own loop or the tests' pumping. Each new modal form
 * is recorded in Seen. It is then treated as a file dialog, a folder dialog, or a message or input
 * box, according to the controls and private fields it has. The answers come from the public
 * fields Typed, Button, Files and Folder, which a test sets before the dialog appears. Disposing
 * stops the polling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace FlowPulsePC.Tests
{
    /// <summary>
    /// Answers the modal dialogs the program opens while it lives, as a user would: it notes each
    /// one's text, types an answer into a text box where there is one, and presses the first
    /// button (OK or Yes) unless told otherwise.
    /// </summary>
    internal sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// Texts of the dialogs answered, in the order they were shown; Last reads the newest.
        /// </summary>
        public readonly List<string> Seen = new List<string>();
        /// <summary>
        /// Forms already answered while visible, so a dialog is handled once per showing.
        /// </summary>
        readonly HashSet<Form> handled = new HashSet<Form>();
        readonly Timer timer = new Timer { Interval = 100 };
        /// <summary>
        /// Put into every text box of a dialog; the empty default clears them.
        /// </summary>
        public string Typed = "";
        /// <summary>
        /// Button text to press, matched with any &amp; removed; null means OK.
        /// </summary>
        public string Button;
        /// <summary>What to pick in a file dialog; with none, it is cancelled.</summary>
        public string[] Files;
        /// <summary>What to pick in a folder dialog.</summary>
        public string Folder;

        public Dialogs()
        {
            timer.Tick += (s, e) =>
            {
                // The open-forms collection is copied first because pressing a button can close a
                // form during the loop. Form2 windows are skipped and left for the tests to drive
                // themselves.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || handled.Contains(f) || f is Form2) continue;
                    handled.Add(f);
                    Form shown = f;
                    EventHandler hidden = null;
                    // When the form hides, it is dropped from handled and the handler unhooks
                    // itself, so the same form instance shown again is answered again.
                    hidden = (s2, e2) => { if (!shown.Visible) { handled.Remove(shown); shown.VisibleChanged -= hidden; } };
                    f.VisibleChanged += hidden;
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    // Where the form's type has a private msgbox_text field, its value is recorded
                    // rather than the window title.
                    Seen.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    // A form with a drop-down combo and an Open button is taken as a file dialog.
                    ComboBox fileName = f.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    if (fileName != null && f.Controls.OfType<Button>().Any(b => b.Text == "Open"))
                    {
                        if (Files == null) { f.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick(); continue; }
                        // One file goes in as is; several are each quoted and joined by spaces,
                        // for example a and b give "a" "b".
                        fileName.Text = Files.Length == 1 ? Files[0] : string.Join(" ", Files.Select(n => "\"" + n + "\""));
                        f.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                        continue;
                    }
                    // A folder dialog is found through a private owner field holding the
                    // FolderBrowserDialog; its path is set only when Folder is given.
                    FieldInfo owner = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
                    FolderBrowserDialog folders = owner == null ? null : owner.GetValue(f) as FolderBrowserDialog;
                    if (folders != null && Folder != null) folders.SelectedPath = Folder;
                    foreach (TextBox box in f.Controls.OfType<TextBox>()) box.Text = Typed;
                    List<Button> buttons = f.Controls.OfType<Button>().Where(b => b.Visible).ToList();
                    FieldInfo boxButtons = f.GetType().GetField("buttons", BindingFlags.NonPublic | BindingFlags.Instance);
                    // A private buttons array, where present, replaces the visible buttons; its
                    // null slots are skipped.
                    if (boxButtons != null) buttons = ((Button[])boxButtons.GetValue(f)).Where(b => b != null).ToList();
                    // Without a matching text, the button with the lowest tab index is pressed;
                    // with no buttons at all, the form is closed.
                    Button press = buttons.FirstOrDefault(b => b.Text.Replace("&", "") == (Button ?? "OK")) ?? buttons.OrderBy(b => b.TabIndex).FirstOrDefault();
                    if (press != null) press.PerformClick(); else f.Close();
                }
            };
            timer.Start();
        }

        public string Last
        {
            // Gives an empty string rather than null when no dialog has been seen.
            get { return Seen.LastOrDefault() ?? ""; }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
