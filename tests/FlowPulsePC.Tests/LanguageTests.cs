/*
 * Checks the text table the program loads per language. Every Phrases index used in the source
 * must have a text in both languages. The language menu must switch the visible texts, store the
 * choice for the next start, and re-fill the application-type list.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace FlowPulsePC.Tests
{
    public class LanguageTests
    {
        [Fact]
        public void EachLanguageHasATextAtEveryIndexTheCodeUses()
        {
            // Climbs five folders from the test binaries to the source folder and collects each
            // distinct number written as Phrases[n] in its .cs files.
            string src = Path.GetFullPath(Path.Combine(Program.BinDir, "..", "..", "..", "..", "..", "src"));
            int[] used = Directory.GetFiles(src, "*.cs")
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"Phrases\[(\d+)\]").Cast<Match>())
                .Select(m => int.Parse(m.Groups[1].Value)).Distinct().ToArray();
            // Guards the scan: if the path missed the sources, used would be empty and the check
            // below would pass with nothing tested.
            Assert.Contains(319, used);
            Form1 form = Program.Start(Program.FreshDir());
            try
            {
                foreach (string language in new[] { "Spanish", "English" })
                {
                    MyLanguage.LanguageType = language;
                    // LoadLanguage is invoked on the same form after the static LanguageType is
                    // set; a failure message names the language and the index.
                    Program.Call(form, "LoadLanguage");
                    Assert.All(used, i => Assert.False(string.IsNullOrEmpty(MyLanguage.Phrases[i]), language + " " + i));
                }
                // After the loop the English table is loaded, so index 0 is checked in English.
                Assert.Equal("FlowPulse", MyLanguage.Phrases[0]);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void LanguageMenuSwitchesToSpanishAndTheNextStartKeepsIt()
        {
            string dir = Program.FreshDir();
            Form1 form = Program.Start(dir);
            try
            {
                Program.Get<ToolStripMenuItem>(form, "newLanguageToolStripMenuItem").PerformClick();
                Assert.Equal("Parámetros", Program.Get<TabPage>(form, "ParamTab").Text);
                Assert.Equal("m/s", Program.Get<Label>(form, "VolumetricText").Text);
                // The choice is written as the first line of Language.ini in the data folder,
                // which the second start on the same folder reads.
                Assert.Equal("Spanish", File.ReadAllLines(Path.Combine(dir, "MicroFlowData", "Init", "Language.ini"))[0]);
            }
            finally
            {
                form.Close();
            }
            form = Program.Start(dir);
            try
            {
                Assert.Equal("Configurar", Program.Get<ToolStripMenuItem>(form, "setupToolStripMenuItem").Text);
                Program.Get<ToolStripMenuItem>(form, "englishToolStripMenuItem").PerformClick();
                Assert.Equal("Setup", Program.Get<ToolStripMenuItem>(form, "setupToolStripMenuItem").Text);
                Assert.Equal("m/s", Program.Get<Label>(form, "VolumetricText").Text);

                // An application type of a type-2 meter's list that the next list lacks is left
                // unselected when the language is applied again.
                ComboBox appType = Program.Get<ComboBox>(form, "AppTypeCombo");
                // MicroFlowType is static, so it is set before the language is applied and is
                // reset in finally to keep other tests on the default meter type.
                FlowPulse.MicroFlowType = 2;
                Program.Get<ToolStripMenuItem>(form, "newLanguageToolStripMenuItem").PerformClick();
                appType.SelectedIndex = 3;
                FlowPulse.MicroFlowType = 0;
                Program.Get<ToolStripMenuItem>(form, "englishToolStripMenuItem").PerformClick();
                // With type 0 the list has two entries, so the index 3 chosen under type 2 no
                // longer exists.
                Assert.Equal(2, appType.Items.Count);
                Assert.Equal(-1, appType.SelectedIndex);
            }
            finally
            {
                FlowPulse.MicroFlowType = 0;
                form.Close();
            }
        }
    }
}
