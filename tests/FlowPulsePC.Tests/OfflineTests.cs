/*
 * Exercises features that need no meter: replaying recorded text files, charting and exporting a
 * flow log to CSV, changing units, choosing a default data folder, setting the site ID, the
 * administrator and scoring dialogs, and the about box. The bootloader test is the exception and
 * connects to a simulated device. Each test builds its files under a fresh folder from
 * Program.FreshDir, starts the form on it, and lets Dialogs answer file, folder, input and message
 * dialogs. Static FlowPulse and Replayer members are read directly, and static values a test
 * changes are put back in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace FlowPulsePC.Tests
{
    /// <summary>The jobs that need no device: replay, chart, export, folders, units, admin mode, about, bootloader.</summary>
    public class OfflineTests
    {
        /// <summary>
        /// Two sample log lines in the program's record format. The exports below turn them into
        /// rows with velocity, signal strength and confidence: 1.5, 0.8, 0.9 for the first and
        /// 2.25, 0.7, 0.85 for the second.
        /// </summary>
        const string Line1 = "50^1.500~0.80@0.90#10000{105.3*100-100-1+1[1]2000>SITE2<20261213100000=";
        const string Line2 = "60^2.250~0.70@0.85#11000{120.0*100-100-1+1[1]2000>SITE2<20261213100002=";

        /// <summary>
        /// Writes the lines into MicroFlowData/SITE2 under dir, creating the folder, and returns
        /// the full path for a file dialog answer.
        /// </summary>
        static string Recording(string dir, string name, params string[] lines)
        {
            string folder = Path.Combine(dir, "MicroFlowData", "SITE2");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, name);
            File.WriteAllLines(file, lines);
            return file;
        }

        static void ParamCsv(string dir, string name, string date, int sensitivity)
        {
            // Writes a parameter CSV with a sensitivity row at address 102 and a date row into the
            // SITE2 folder. It does not create that folder, so Recording must run first.
            File.WriteAllLines(Path.Combine(dir, "MicroFlowData", "SITE2", name), new[] { "sep=,", "System Parameter,51,0,    n/a ", "Sensitivity,102," + sensitivity + ",    n/a ", "Date,9999," + date + ",    n/a", "Time,9999,100000,    n/a" });
        }

        [Fact]
        public void ReplayPlaysTheFilesInTurnWithTheNearestParameters()
        {
            string dir = Program.FreshDir();
            Form1 form = Program.Start(dir);
            using (Dialogs dialogs = new Dialogs())
            {
                try
                {
                    string first = Recording(dir, "MicroFlow-SITE2-13-12-2026-10-00-00.txt", Line1, Line2, Line1);
                    string second = Recording(dir, "MicroFlow-SITE2-13-12-2026-10-30-00.txt", Line2, Line1, Line2);
                    // The two parameter files differ in date and sensitivity: one carries the
                    // recordings' day with 70, the other an earlier day with 20.
                    ParamCsv(dir, "CSVParamFlowPulse-SITE2-13-12-2026-10-5.csv", "20261213", 70);
                    ParamCsv(dir, "CSVParamFlowPulse-SITE2-1-12-2026-10-5.csv", "20261201", 20);
                    dialogs.Files = new[] { first, second };
                    // Both recordings are given in one multi-select open dialog; status 2 means
                    // playing.
                    Program.Get<Button>(form, "ReplayButton").PerformClick();
                    Assert.Equal(2, Replayer.ReplayerStatus);
                    // Gain index 6 is the result the test expects from applying the parameter file
                    // nearest the recordings.
                    Assert.Equal(6, Program.Get<ComboBox>(form, "GainCombo").SelectedIndex);

                    Timer timer = Program.Get<Timer>(form, "ReplayTimer");
                    int interval = timer.Interval;
                    Program.Get<Button>(form, "PlusButton").PerformClick();
                    // Each Plus shortens the replay interval by 25 ms and each Minus lengthens it
                    // by 25 ms, so one of each restores it.
                    Assert.Equal(interval - 25, timer.Interval);
                    Program.Get<Button>(form, "MinusButton").PerformClick();
                    Assert.Equal(interval, timer.Interval);

                    TextBox stamp = Program.Get<TextBox>(form, "timestamp");
                    // The first file's second line shows its timestamp; playback then moves to
                    // file index 1 and stops with status 0.
                    Assert.True(Program.PumpUntil(() => stamp.Text.Contains("13/12/2026 10:00:02"), 5000), stamp.Text);
                    Assert.True(Program.PumpUntil(() => Replayer.CurFilesIndex == 1, 8000));
                    Assert.True(Program.PumpUntil(() => Replayer.ReplayerStatus == 0, 8000));
                    Assert.Equal("Replay finished", Program.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
                    // The second file's last line (10:00:02, 2.25 m/s) is the last one shown.
                    Assert.EndsWith("10:00:02", stamp.Text);
                    // 2.25 is shown to one decimal place as 2.3.
                    Assert.Equal("2.3", Program.Get<Label>(form, "FlowRateDisplay").Text);

                    // Dialogs.Files is still set, so a click while stopped starts the replay
                    // again, and a click while playing stops it.
                    Program.Get<Button>(form, "ReplayButton").PerformClick();
                    Assert.Equal(2, Replayer.ReplayerStatus);
                    Program.Get<Button>(form, "ReplayButton").PerformClick();
                    Assert.Equal(0, Replayer.ReplayerStatus);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void ChartExportAndClearTheFlowRecord()
        {
            string dir = Program.FreshDir();
            Form1 form = Program.Start(dir);
            using (Dialogs dialogs = new Dialogs())
            {
                try
                {
                    string mlg = Recording(dir, "FlowPulse-SITE2-13-12-2026-10-00.mlg", Line1, Line2);
                    dialogs.Files = new[] { mlg };
                    // Chart opens the log through the file dialog, switches to the Record tab and
                    // places its velocities at the end of the chart points.
                    Program.Get<Button>(form, "ChartButton").PerformClick();
                    Assert.Equal(Program.Get<TabPage>(form, "RecordTab"), Program.Get<TabControl>(form, "TabControl").SelectedTab);
                    // Values are rounded to two places before comparing, so small float error in
                    // the stored points does not matter.
                    Assert.Equal(new[] { 1.5, 2.25 }, FlowPulse.MyPoints3.Skip(FlowPulse.MyPoints3.Count - 2).Select(p => Math.Round(p.Y, 2)));

                    // The export asks for a file again and gets the same log, since Files has not
                    // changed; the CSV is written beside it with the .csv extension.
                    Program.Get<ToolStripMenuItem>(form, "exportDataCsvToolStripMenuItem").PerformClick();
                    string[] csv = File.ReadAllLines(Path.ChangeExtension(mlg, ".csv"));
                    Assert.Equal("sep=,", csv[0]);
                    Assert.Equal("Date,Time,Velocity(m/s),Velocity_r(m/s),Velocity2(m/s),Signal Strength,Confidence", csv[1]);
                    // For a plain line, the two velocity columns after the first stay empty.
                    Assert.Equal("2026-12-13,10:00:00,1.5,,,0.8,0.9", csv[2]);
                    Assert.Equal("Export finished.", dialogs.Last);

                    // In Spanish the numbers keep their decimal point, so each row keeps its 7 fields.
                    Program.Get<ToolStripMenuItem>(form, "newLanguageToolStripMenuItem").PerformClick();
                    Program.Get<ToolStripMenuItem>(form, "exportDataCsvToolStripMenuItem").PerformClick();
                    string[] spanish = File.ReadAllLines(Path.ChangeExtension(mlg, ".csv"));
                    // Data rows must match in both languages, and every row from the header on
                    // must split into exactly 7 fields.
                    Assert.Equal(csv.Skip(2), spanish.Skip(2));
                    Assert.All(spanish.Skip(1), row => Assert.Equal(7, row.Split(',').Length));
                    Program.Get<ToolStripMenuItem>(form, "englishToolStripMenuItem").PerformClick();

                    // An upper-case log is exported beside itself and kept. A line with more trace
                    // points than the buffer holds still gives its row; a signed type-2 flow keeps
                    // its sign whatever its length, and a pipe size before it gives none.
                    string upper = Recording(dir, "FlowPulse-SITE2-13-12-2026-10-05.MLG",
                        string.Concat(Enumerable.Repeat("10.0,", 1100)) + Line2,
                        "50^130!0.85&1.20$1.05?-12.50~0.80@0.90#100-1+1[1]2000>SITE2<20261213100004=",
                        "50^130!0.85&1.20$1.05?100-1.25~0.80@0.90#100-1+1[1]2000>SITE2<20261213100006=",
                        Line1);
                    dialogs.Files = new[] { upper };
                    Program.Get<ToolStripMenuItem>(form, "exportDataCsvToolStripMenuItem").PerformClick();
                    // The source log still has its four lines after the export.
                    Assert.Equal(4, File.ReadAllLines(upper).Length);
                    // Only the first three data rows are compared; the type-2 lines fill the
                    // second and third velocity columns with -12.5 and 0.85, then 1.25 and 0.85.
                    Assert.Equal(new[] { "2026-12-13,10:00:02,2.25,,,0.7,0.85", "2026-12-13,10:00:04,1.2,-12.5,0.85,0.8,0.9", "2026-12-13,10:00:06,1.2,1.25,0.85,0.8,0.9" },
                        File.ReadAllLines(Path.ChangeExtension(upper, ".csv")).Skip(2).Take(3));

                    Program.Get<ToolStripMenuItem>(form, "clearFlowRecordChartToolStripMenuItem").PerformClick();
                    // After clearing, no chart point holds a non-zero velocity.
                    Assert.All(FlowPulse.MyPoints3, p => Assert.Equal(0, p.Y));
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void UnitsChangeTheLabelsAndAreKeptForTheNextStart()
        {
            string dir = Program.FreshDir();
            Form1 form = Program.Start(dir);
            try
            {
                // Index 1 in both unit lists selects millimetres and minutes.
                Program.Get<ComboBox>(form, "FlowDistUnitCombo").SelectedIndex = 1;
                Program.Get<ComboBox>(form, "FlowTimeUnitCombo").SelectedIndex = 1;
                Assert.Equal("mm/min", Program.Get<Label>(form, "VolumetricText").Text);
                Assert.Equal("mm/m", Program.Get<Label>(form, "RecordVolumetricText").Text);
                Assert.Equal("Velocity (mm/m)", FlowPulse.MyRecGraph.YAxis.Title.Text);
                // Converting from m/s to mm/min multiplies by 1000 mm per m and by 60 s per min,
                // giving 60000.
                Assert.Equal(60000f, FlowPulse.RecordDispScalingFactor);
            }
            finally
            {
                form.Close();
            }
            form = Program.Start(dir);
            try
            {
                // Starting again on the same folder restores both selections and the label, so the
                // choice is stored in that folder.
                Assert.Equal(1, Program.Get<ComboBox>(form, "FlowDistUnitCombo").SelectedIndex);
                Assert.Equal(1, Program.Get<ComboBox>(form, "FlowTimeUnitCombo").SelectedIndex);
                Assert.Equal("mm/min", Program.Get<Label>(form, "VolumetricText").Text);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void DefaultFolderIsChosenKeptAndFollowed()
        {
            string dir = Program.FreshDir();
            string chosen = Path.Combine(dir, "Chosen");
            Directory.CreateDirectory(chosen);
            Form1 form = Program.Start(dir);
            // Folder answers the folder dialog with the freshly made Chosen directory.
            using (Dialogs dialogs = new Dialogs { Folder = chosen })
            {
                try
                {
                    Program.Get<ToolStripMenuItem>(form, "setDefaultFolderToolStripMenuItem").PerformClick();
                    // The choice is saved as the first line of DefaultFolder.ini, Param and Debug
                    // subfolders are made inside it, and the recorder's folder follows it.
                    Assert.Equal(chosen, File.ReadAllLines(Path.Combine(dir, "MicroFlowData", "Init", "DefaultFolder.ini"))[0]);
                    Assert.True(Directory.Exists(Path.Combine(chosen, "Param")));
                    Assert.True(Directory.Exists(Path.Combine(chosen, "Debug")));
                    Assert.Equal(chosen, Recorder.FolderName);

                    Program.Get<ToolStripMenuItem>(form, "dataFolderToolStripMenuItem").PerformClick();
                    // The data-folder item reports the current folder in a message.
                    Assert.Contains(chosen, dialogs.Last);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void SiteLabelAsksForTheSiteId()
        {
            Form1 form = Program.Start(Program.FreshDir());
            using (Dialogs dialogs = new Dialogs { Typed = "NORTH_WELL_7" })
            {
                try
                {
                    // A Label has no PerformClick, so its click handler is invoked directly with a
                    // null sender.
                    Program.Call(form, "SiteText_Click", null, EventArgs.Empty);
                    // The typed NORTH_WELL_7 comes back as NORTH_WELL in both the static ID and
                    // the label.
                    Assert.Equal("NORTH_WELL", FlowPulse.SiteID);
                    Assert.Equal("NORTH_WELL", Program.Get<Label>(form, "SiteText").Text);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void AdministratorModeTogglesTheAdminLabelsAndScoringOptionsApply()
        {
            Form1 form = Program.Start(Program.FreshDir());
            try
            {
                ToolStripMenuItem admin = Program.Get<ToolStripMenuItem>(form, "administratorModeToolStripMenuItem");
                // Opens the administrator dialog and picks a mode. The polling timer is started
                // before the click because the click does not return until the dialog closes; the
                // timer stops itself once it finds the Form5 and presses OK.
                Action<int> choose = mode =>
                {
                    Form5 dialog = null;
                    Timer t = new Timer { Interval = 100 };
                    t.Tick += (s, e) =>
                    {
                        dialog = Application.OpenForms.OfType<Form5>().FirstOrDefault();
                        if (dialog == null) return;
                        t.Stop();
                        dialog.ModeCombo.SelectedIndex = mode;
                        ((Button)dialog.Controls["OKButton"]).PerformClick();
                    };
                    t.Start();
                    admin.PerformClick();
                    t.Dispose();
                };
                choose(1);
                Assert.True(Program.Get<Label>(form, "label30").Visible);
                // Choosing mode 1 again hides the admin label, so the same mode toggles it; mode 4
                // then shows the label along with the advanced options item.
                choose(1);
                Assert.False(Program.Get<Label>(form, "label30").Visible);
                choose(4);
                Assert.True(Program.Get<Label>(form, "label30").Visible);
                Assert.True(Program.Get<ToolStripMenuItem>(form, "advancedTestOptionsToolStripMenuItem").Available);

                // Uses the same polling pattern for the scoring dialog: the valid 2500 is applied,
                // while the non-numeric abc leaves score_reduction at 20.
                Timer options = new Timer { Interval = 100 };
                options.Tick += (s, e) =>
                {
                    Form6 dialog = Application.OpenForms.OfType<Form6>().FirstOrDefault();
                    if (dialog == null) return;
                    options.Stop();
                    dialog.MaxScoreBox.Text = "2500";
                    dialog.ScoreReductionBox.Text = "abc";
                    ((Button)dialog.Controls["OKButton"]).PerformClick();
                };
                options.Start();
                Program.Get<ToolStripMenuItem>(form, "scoringSystemOptionsToolStripMenuItem").PerformClick();
                Assert.Equal(2500f, FlowPulse.max_score);
                Assert.Equal(20f, FlowPulse.score_reduction);
            }
            finally
            {
                // adminmode and max_score are static, so they are put back for later tests.
                FlowPulse.adminmode = 0;
                FlowPulse.max_score = 3000;
                form.Close();
            }
        }

        [Fact]
        public void AboutShowsTheProgramVersion()
        {
            Form1 form = Program.Start(Program.FreshDir());
            using (Dialogs dialogs = new Dialogs())
            {
                try
                {
                    Program.Get<ToolStripMenuItem>(form, "flowPulsePCToolStripMenuItem").PerformClick();
                    // The about message carries the program version text.
                    Assert.Contains("PC Software Version:   3.4.0", dialogs.Last);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Fact]
        public void BootloaderDisconnectsAndStartsTheBootloader()
        {
            using (Device device = new Device())
            using (Dialogs dialogs = new Dialogs { Typed = "1111" })
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Device.Connect(form);
                    Program.Get<TabControl>(form, "TabControl").SelectedTab = Program.Get<TabPage>(form, "ParamTab");
                    Program.Get<ComboBox>(form, "AccessLevelCombo").SelectedIndex = 1;
                    ToolStripMenuItem bootloader = Program.Get<ToolStripMenuItem>(form, "bootloaderToolStripMenuItem");
                    // The bootloader item becomes enabled only some time after the level change,
                    // so it is polled.
                    Assert.True(Program.PumpUntil(() => bootloader.Enabled, 8000));
                    bootloader.PerformClick();
                    // Starting the bootloader disconnects the meter at once.
                    Assert.Equal(0, ComPortSettings.ConnStatus);
                    // Reads each process's command line under /proc looking for the bootloader
                    // executable; processes that exit or cannot be read during the scan give an
                    // empty string.
                    Func<string> running = () => Directory.GetDirectories("/proc").Select(p => { try { return File.ReadAllText(p + "/cmdline"); } catch { return ""; } }).FirstOrDefault(c => c.Contains("MicroFlowPCBootloader.exe"));
                    Assert.True(Program.PumpUntil(() => running() != null, 5000));
                    // The launched bootloader is killed so it does not outlive the test.
                    Process.Start("pkill", "-f MicroFlowPCBootloader.exe").WaitForExit();
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
