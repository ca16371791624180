/*
 * Starts the program in an empty directory and checks what the start leaves behind: the
 * MicroFlowData folders, three ini files with English as the language, and English text on the
 * form. It then checks that the Exit button disposes the form.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace FlowPulsePC.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartCreatesTheDataFoldersSettingsAndShowsThePhrases()
        {
            string dir = Program.FreshDir();
            Form1 form = Program.Start(dir);
            try
            {
                foreach (string sub in new[] { "Init", "Param", "Debug" })
                {
                    Assert.True(Directory.Exists(Path.Combine(dir, "MicroFlowData", sub)), sub);
                }
                foreach (string ini in new[] { "DefaultFolder.ini", "Language.ini", "Units.ini" })
                {
                    Assert.True(File.Exists(Path.Combine(dir, "MicroFlowData", "Init", ini)), ini);
                }
                // Start sets the language to English, and the first line of the written
                // Language.ini must match it.
                Assert.Equal("English", File.ReadAllLines(Path.Combine(dir, "MicroFlowData", "Init", "Language.ini"))[0]);
                Assert.Equal("FlowPulse PC", form.Text);
                Assert.Equal("Parameters", Program.Get<TabPage>(form, "ParamTab").Text);
                Assert.Equal("m/s", Program.Get<Label>(form, "VolumetricText").Text);

                // The form is checked as disposed right after the click, so closing happens inside
                // the click handler.
                Program.Get<Button>(form, "ExitButton").PerformClick();
                Assert.True(form.IsDisposed);
            }
            finally
            {
                // Runs even when an assertion fails, and calling Dispose on a form that is already
                // disposed does nothing.
                form.Dispose();
            }
        }
    }
}
