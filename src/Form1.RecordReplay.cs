/*
 * Runs the record, replay and parameter-entry side of the main form, sharing state through the
 * holders FlowPulse, Recorder, Replayer, ComPortSettings and DebugRecorder. Recording asks for a
 * site ID, builds a folder under the work folder, raises flags and starts RecordTimer; most
 * actions need ComPortSettings.ConnStatus equal to 1. Replay moves Replayer.ReplayerStatus from 0
 * (idle) through 1 (choosing files) to 2 (replaying), dates every .csv in the chosen folder with
 * FileNameParser, then RetrieveReplayCSV picks the .csv nearest in time to the first log and feeds
 * its index/value pairs to UpdatePCParam. Parameter boxes convert typed text on leave and set
 * change flags on FlowPulse instead of writing to the port.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZedGraph;
using System.IO;
using System.Diagnostics;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace FlowPulsePC
{
    //========================================================================================================================================//
    public partial class Form1 : Form
    {
        //========================================================================================================================================//

        private void MsgParamBox(string inString)
        {
            ParamBox.AppendText(inString);
            // Only strings longer than four characters are logged to disk; shorter ones reach the
            // on-screen box alone.
            if (inString.Length > 4)
            {
                DebugRecorder.CurFileTime = DateTime.Now;
                // Day and month are not zero-padded, so 5 March 2024 gives
                // "DebugParam-5-3-2024.txt"; every call on the same calendar day lands in the same
                // file.
                DebugRecorder.FileName = (DebugRecorder.FolderName + "\\DebugParam-" + DebugRecorder.CurFileTime.Day.ToString() + "-"
                    + DebugRecorder.CurFileTime.Month.ToString() + "-" + DebugRecorder.CurFileTime.Year.ToString() + ".txt");
                // The second argument true opens the file in append mode, so earlier lines of the
                // day are kept and each call adds one timestamped line.
                using (StreamWriter sw = new StreamWriter(DebugRecorder.FileName, true))
                {
                    // Add some text to the file.
                    sw.WriteLine(System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString() + " " + inString);
                    sw.Close();
                    sw.Dispose();
                }
            }
        }

        private void InitialiseParam()
        {
            // Acts only when ConnStatus is 10, which is a different value from the 1 that the
            // other handlers here test.
            if (ComPortSettings.ConnStatus == 10)
            {
                try
                {
                    myComPort.Write("/S" + "\r");// reset
                    // The wait flag is raised only after Write returns; if the write throws, the
                    // exception is swallowed and the flag keeps its old value.
                    FlowPulse.WaitingHDReply = true;
                }
                catch (System.Exception)
                {
                    // no event passed
                }
            }

        }

        //========================================================================================================================================//
        private void TraceGraph_Load(object sender, EventArgs e)
        {

        }
        //========================================================================================================================================//
        
        private void FlowTab_Click(object sender, EventArgs e)
        {

        }

        private void ParamTab_Click(object sender, EventArgs e)
        {

        }

        private void TerminalTab_Click(object sender, EventArgs e)
        {
        }

        private void TraceTab_Click(object sender, EventArgs e)
        {
        }

        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without a connection (ConnStatus not 1) nothing is sent and the user only gets a
            // message.
            if (ComPortSettings.ConnStatus == 1)
            {
                if (MessageBox.Show(MyLanguage.Phrases[109], MyLanguage.Phrases[110],
                MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Confirming only sets ResetMsgFlag to 1; nothing is written to the port here.
                    FlowPulse.ResetMsgFlag = 1;
                }
                else
                {
                    MessageBox.Show(MyLanguage.Phrases[111]);
                }
            }
            else
            {
                MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
            }
        }

        private void TraceButton_Click(object sender, EventArgs e)
        {
            if (ComPortSettings.ConnStatus == 1)
            {
                // TraceMsgFlag is set on every connected click, but TraceStatus is read here and
                // not changed, so the border colour follows the status held before the click.
                FlowPulse.TraceMsgFlag = 1;
                // TraceStatus 0 means no trace is running, so this click asks for one and the
                // border turns yellow; status 1 turns it back to white.
                if (FlowPulse.TraceStatus == 0)//user wants to record trace
                {
                    TraceButton.FlatAppearance.BorderColor = Color.Yellow;
                    toolTip1.SetToolTip(TraceButton, MyLanguage.Phrases[185]);
                }
                else if (FlowPulse.TraceStatus == 1)
                {
                    TraceButton.FlatAppearance.BorderColor = Color.White;
                    toolTip1.SetToolTip(TraceButton, MyLanguage.Phrases[179]);
                }
            }
            else
            {
                MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                // When disconnected, the trace status is forced back to 0 and the button to its
                // idle look, so the UI never shows a trace running without a port.
                FlowPulse.TraceStatus = 0;
                TraceButton.FlatAppearance.BorderColor = Color.White;
            }
        }

        private void SetDefaultFolder()
        {
            // The message names the current work folder, and the picker below opens on that same
            // folder.
            MessageBox.Show(MyLanguage.Phrases[112] + "\n\n" + MyLanguage.Phrases[113] + ":  " + FlowPulse.MyWorkFolder, MyLanguage.Phrases[235]);

            FolderBrowserDialog fd = new FolderBrowserDialog();
            fd.SelectedPath = FlowPulse.MyWorkFolder;
            if (fd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Both subfolders are created and the chosen path is saved, by overwriting
                    // ComPortSettings.DefaultFolderFileName, before any folder name changes, so a failure
                    // here leaves all names as they were.
                    System.IO.Directory.CreateDirectory(fd.SelectedPath + "\\Debug");
                    System.IO.Directory.CreateDirectory(fd.SelectedPath + "\\Param");
                    // The false argument overwrites the settings file, so it holds only the newest
                    // chosen path.
                    using (StreamWriter sw = new StreamWriter(ComPortSettings.FolderName + "\\" + ComPortSettings.DefaultFolderFileName, false))
                    {
                        // Add some text to the file.
                        sw.WriteLine(fd.SelectedPath);
                        sw.Close();
                        sw.Dispose();
                    }
                    // Record and replay both point at the chosen root, while parameter files go to
                    // its Param subfolder created above.
                    Recorder.FolderName = fd.SelectedPath;
                    Replayer.FolderName = fd.SelectedPath;
                    ParamFile.FolderName = fd.SelectedPath + "\\Param";
                    FlowPulse.MyWorkFolder = fd.SelectedPath;
                }
                catch
                {
                    // Any failure in the block, whether creating a folder or writing the file,
                    // ends here with the path shown; folder names that were not yet assigned keep
                    // their old values.
                    MessageBox.Show(MyLanguage.Phrases[97] + ": " + fd.SelectedPath + ".  " + MyLanguage.Phrases[98]);
                }
            }

            // The dialog is disposed on both the OK and the cancel path; cancelling leaves every
            // folder name unchanged.
            fd.Dispose();
        }

        private void RecordButton_Click(object sender, EventArgs e)
        {
            Prompt prompt = new Prompt();

            // Recording needs a live connection and an idle replayer; each failed condition shows
            // a message instead.
            if (ComPortSettings.ConnStatus == 1)
            {
                if (Replayer.ReplayerStatus == 0)//not in replaying mode
                {
                    if (Recorder.RecordOn == 0)
                    {
                        FlowPulse.SiteID = prompt.ShowDialog(MyLanguage.Phrases[240] + ":\n" + MyLanguage.Phrases[245], MyLanguage.Phrases[239] + ":", 1);
                        // Truncation to ten characters happens before cleaning, so the final ID
                        // can be shorter than ten.
                        if (FlowPulse.SiteID.Length > 10)
                        {
                            FlowPulse.SiteID = FlowPulse.SiteID.Substring(0, 10);
                        }
                        // Trim removes invalid file-name characters only at the two ends; inner
                        // ones stay. The dash, backslash and slash replacements follow, so
                        // "Pump-A/B" becomes "Pump_A_B". Dashes matter because FileNameParser
                        // splits names on '-'.
                        FlowPulse.SiteID = FlowPulse.SiteID.Trim(Path.GetInvalidFileNameChars());
                        FlowPulse.SiteID = FlowPulse.SiteID.Replace('-', '_');
                        FlowPulse.SiteID = FlowPulse.SiteID.Replace('\\', '_');
                        FlowPulse.SiteID = FlowPulse.SiteID.Replace('/', '_');
                        // An ID that is empty after cleaning records straight into the work folder
                        // and shows "-" as the site.
                        if (FlowPulse.SiteID.Length == 0)
                        {
                            SiteText.Text = "-";
                            Recorder.FolderName = FlowPulse.MyWorkFolder;
                        }
                        else
                        {
                            SiteText.Text = FlowPulse.SiteID;
                            Recorder.FolderName = FlowPulse.MyWorkFolder + "\\" + FlowPulse.SiteID;
                            // The site folder is created only if it is missing. If creation fails,
                            // SetDefaultFolder runs: when the user picks a folder there,
                            // Recorder.FolderName becomes that folder itself, without the site
                            // part; when the user cancels, it keeps the path that could not be
                            // created.
                            if (!System.IO.Directory.Exists(Recorder.FolderName))
                            {
                                try
                                {
                                    System.IO.Directory.CreateDirectory(Recorder.FolderName);
                                }
                                catch (System.Exception)
                                {
                                    MessageBox.Show(MyLanguage.Phrases[97] + ": " + Recorder.FolderName + ".  " + MyLanguage.Phrases[98]);
                                    SetDefaultFolder();
                                }
                            }

                        }
                        // These flags are raised before RecordOn and the timer are switched on.
                        FlowPulse.GetParamMsgFlag = true;
                        FlowPulse.SaveParamToCSVFlag = true;
                        Recorder.RecordOn = 1;
                        RecordTimer.Enabled = true;
                        RecordButton.BackgroundImage = Properties.Resources.SaveOn;
                        toolTip1.SetToolTip(RecordButton, MyLanguage.Phrases[186]);
                        RecordButton.FlatAppearance.BorderColor = Color.Yellow;
                    }
                    else if (Recorder.RecordOn == 1)
                    {
                        Recorder.RecordOn = 0;
                        RecordTimer.Enabled = false;
                        RecordButton.BackgroundImage = Properties.Resources.SaveOff;
                        RecordButton.FlatAppearance.BorderColor = Color.White;
                        toolTip1.SetToolTip(RecordButton, MyLanguage.Phrases[178]);
                        // Stopping sets CurFileTime to a fixed date in 1900, earlier than any real
                        // timestamp.
                        Recorder.CurFileTime = new DateTime(1900, 8, 1, 0, 0, 0);
                    }
                }
                else // in replaying mode, cannot do anything
                {
                    MessageBox.Show(MyLanguage.Phrases[95]);
                }
            }
            else // cannot turn on record button if serial port is not connected
            {
                MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
                // Only the button's look is reset here; Recorder.RecordOn is not touched on this
                // path.
                RecordButton.BackgroundImage = Properties.Resources.SaveOff;
                RecordButton.FlatAppearance.BorderColor = Color.White;
            }
        }

        //========================================================================================================================================//

        private void FlowTab_Click_1(object sender, EventArgs e)
        {
            // Calls the paint handler directly with arguments built on FlowSpeedo's own surface
            // and rectangle, so the gauge redraws on tab click without waiting for a paint
            // message.
            Form1_Paint(FlowTab, new PaintEventArgs(FlowSpeedo.surface, FlowSpeedo.DrawingRectangle));
        }

        // indconfig param panel call backs
        private void PipeIDEdit_Leave(object sender, EventArgs e)
        {
            // An empty box is ignored without a message, unlike the flow limit boxes.
            if (PipeIDEdit.Text.Length > 0)
            {
                try
                {
                    // Convert.ToSingle follows the current culture's number format; text it cannot
                    // parse goes to the catch, which reopens ParamTab and puts focus back in this
                    // box.
                    float typedValue = Convert.ToSingle(PipeIDEdit.Text);
                    // A change counts only when connected and when the typed number differs from
                    // the stored PipeID.
                    if (FlowPulse.PipeID != typedValue && ComPortSettings.ConnStatus == 1)
                    {
                        // The old diameter is kept in PipeIDPrev before it is overwritten.
                        FlowPulse.PipeIDPrev = FlowPulse.PipeID;
                        // LengthUnit 0 stores the value as typed; unit 1 multiplies by 25.4, so 4
                        // typed in inches is stored as 101.6 mm.
                        if (FlowPulse.LengthUnit == 0)
                        {
                            FlowPulse.PipeID = typedValue;
                        }
                        else if (FlowPulse.LengthUnit == 1)
                        {
                            FlowPulse.PipeID = (float)typedValue * 25.4F;
                        }
                        UpdatePipeID(FlowPulse.LengthUnit);
                        
                        if (ComPortSettings.ConnStatus == 1)
                        {
                            // Marks the change as pending, restarts its delay count at 0, and
                            // enables UserSetButton in yellow so the user can see that a send is
                            // waiting.
                            FlowPulse.PipeIDChanged = true;
                            FlowPulse.PipeIDChangeDelay = 0;
                            UserSetButton.Enabled = true;
                            UserSetButton.BackColor = Color.Yellow;
                        }
                    }
                    else
                    {
                        // Typing the stored value again, or leaving the box while disconnected,
                        // clears any pending diameter change.
                        FlowPulse.PipeIDChanged = false;
                        FlowPulse.PipeIDChangeDelay = 0;
                    }
                }
                catch (System.Exception)
                {
                    MessageBox.Show(MyLanguage.Phrases[115]);
                    TabControl.SelectedTab = ParamTab;
                    PipeIDEdit.Focus();
                }
            }

        }

        private void AdjFacEdit_Leave(object sender, EventArgs e)
        {
            if (AdjFacEdit.Text.Length > 0)
            {
                try
                {
                    float typedValue = Convert.ToSingle(AdjFacEdit.Text);
                    // The accepted range is 0 to 5 inclusive, so 5 passes and 5.1 is rejected with
                    // focus returned to the box.
                    if (typedValue < 0 || typedValue > 5)
                    {
                        MessageBox.Show(MyLanguage.Phrases[116]);
                        TabControl.SelectedTab = ParamTab;
                        AdjFacEdit.Focus();
                    }
                    else if (FlowPulse.AdjFac != typedValue && ComPortSettings.ConnStatus == 1)
                    {
                        // The new factor is stored together with VelCalChanged and
                        // ManualSetParamFlag; like the diameter, nothing changes while
                        // disconnected.
                        FlowPulse.AdjFac = typedValue;
                        FlowPulse.VelCalChanged = true;
                        if (FlowPulse.ManualSetParamFlag == false)
                        {
                            FlowPulse.ManualSetParamFlag = true;
                        }
                    }
                }
                catch (System.Exception)
                {
                    MessageBox.Show(MyLanguage.Phrases[116]);
                    TabControl.SelectedTab = ParamTab;
                    AdjFacEdit.Focus();
                }
            }
        }

        /// <summary>
        /// The low and high flow limits go to the device as a whole part and a fraction, which
        /// the save chain sends on two ticks (176/177 and 178/179).
        /// </summary>
        private void FlowLowBox_Leave(object sender, EventArgs e)
        {
            FlowLimitLeave(FlowLowBox, ref FlowPulse.MinFlowRate, ref FlowPulse.MinFlowRateDec, ref FlowPulse.MinFlowRateFrac, ref FlowPulse.MinFlowChanged);
        }

        private void FlowHighBox_Leave(object sender, EventArgs e)
        {
            FlowLimitLeave(FlowHighBox, ref FlowPulse.MaxFlowRate, ref FlowPulse.MaxFlowRateDec, ref FlowPulse.MaxFlowRateFrac, ref FlowPulse.MaxFlowChanged);
        }

        /// <summary>
        /// The ref parameters write straight into the FlowPulse fields passed by the two callers,
        /// so one body serves both limits.
        /// </summary>
        private void FlowLimitLeave(TextBox box, ref float rate, ref float rateDec, ref float rateFrac, ref bool changed)
        {
            try
            {
                // There is no empty-text guard, so leaving the box empty makes Convert.ToSingle
                // throw and shows the error message.
                float typedValue = Convert.ToSingle(box.Text);
                if (rate != typedValue && ComPortSettings.ConnStatus == 1)
                {
                    rate = typedValue;
                    // Splits the rate into a whole part and a fraction: 12.75 gives 12 and 0.75,
                    // and because Floor rounds down, -3.25 gives -4 and 0.75.
                    rateDec = (float)Math.Floor(typedValue);
                    rateFrac = typedValue - rateDec;
                    // The change flag and ManualSetParamFlag are set only when the value actually
                    // changed while connected.
                    changed = true;
                    FlowPulse.ManualSetParamFlag = true;
                }
            }
            catch (System.Exception)
            {
                MessageBox.Show(MyLanguage.Phrases[150]);
                TabControl.SelectedTab = ParamTab;
                box.Focus();
            }
        }

        private void PipeID_Click(object sender, EventArgs e)
        {

        }

        private void AdjFacLabel_Click(object sender, EventArgs e)
        {

        }

        //callbacks for replayer
        private void PlusButton_Click(object sender, EventArgs e)
        {
            // Speed buttons act only while replaying (status 2).
            if (Replayer.ReplayerStatus == 2)
            {
                // Each click shortens the timer interval by 25 ms and so speeds up replay; from
                // 100 the steps are 75 and then 50, after which the limit message appears.
                if (ReplayTimer.Interval > 50)
                {
                    ReplayTimer.Interval = ReplayTimer.Interval - 25;
                    toolStripStatusLabel1.Text = MyLanguage.Phrases[170];
                }
                else
                {
                    MessageBox.Show(MyLanguage.Phrases[117]);
                }
            }
        }

        private void MinusButton_Click(object sender, EventArgs e)
        {
            if (Replayer.ReplayerStatus == 2)
            {
                // Each click adds 25 ms; from 950 the steps are 975 and then 1000, after which the
                // limit message appears.
                if (ReplayTimer.Interval < 1000)
                {
                    ReplayTimer.Interval = ReplayTimer.Interval + 25;
                    toolStripStatusLabel1.Text = MyLanguage.Phrases[171];
                }
                else
                {
                    MessageBox.Show(MyLanguage.Phrases[118]);
                }
            }
        }

        private void ReplayButton_Click(object sender, EventArgs e)
        {
            // These defaults go to FileNameParser, which overwrites only the fields it finds. The
            // same variables are reused for every file below, so a file that lacks a field
            // inherits the value left by the previous one.
            string SiteIDTemp = "";
            int yearTemp = 2000;
            int monthTemp = 1;
            int dayTemp = 1;
            int hourTemp = 0;
            int minTemp = 0;
            int secTemp = 0;
            // With test scoring checked, the first 300 entries of xprob are zeroed before anything
            // else.
            if (testScoringSystemToolStripMenuItem.Checked == true)
            {
                int rowsize;
                for (rowsize = 0; rowsize < 300; rowsize++)
                {
                    FlowPulse.xprob[rowsize] = 0;
                }
            }
            // Replay is refused while recording is on.
            if (Recorder.RecordOn == 0)
            {
                if (Replayer.ReplayerStatus == 0)
                {
                    // Status 1 marks that a file choice is in progress.
                    Replayer.ReplayerStatus = 1;
                    OpenFD.Title = MyLanguage.Phrases[190];
                    OpenFD.InitialDirectory = Replayer.FolderName;
                    OpenFD.Filter = "Data (MicroFlow-*.txt, **.mlg)|*.txt;*.mlg";
                    OpenFD.Multiselect = true;
                    OpenFD.RestoreDirectory = false;
                    // A cancelled dialog chooses nothing, whatever was chosen before, which
                    // takes the else branch below.
                    Replayer.ChosenFiles = (OpenFD.ShowDialog() == DialogResult.OK) ? OpenFD.FileNames : new string[0];
                    if (Replayer.ChosenFiles.Length != 0)
                    {
                        try
                        {
                            RecordFlowRateDisplay_r.Text = "0.0";
                            Replayer.RHS_Big_Mag = 0;
                            Replayer.RHS_Area_thresh = 0;
                            Replayer.reset_count = 0;
                            stddev.Text = "0";
                            DelIndexDisplay.Text = "0";
                            AreaThreshDisplay.Text = "0";
                            SpikeStatusLabel.Text = "Normal";
                            Replayer.DateTimeList.Clear();
                            SiteText.Text = "-";
                            // The folder is cut from the first chosen file at its last separator.
                            // Replayer.FolderName is also the dialog's starting folder next time.
                            Replayer.FolderName = Replayer.ChosenFiles[0].Remove(OpenFD.FileNames[0].LastIndexOf(Path.DirectorySeparatorChar));
                            // Every .csv in that folder is collected, not only those whose names
                            // match a chosen log.
                            Replayer.CSVFiles = Directory.GetFiles(Replayer.FolderName, "*.csv");
                            if (Replayer.CSVFiles.Length != 0)
                            {
                                int i;
                                for( i = 0; i < Replayer.CSVFiles.Length; i++)
                                {
                                    // The full .csv path is passed, so FileNameParser can open the
                                    // file and read dates from its contents.
                                    FileNameParser(Replayer.CSVFiles[i], 
                                                    ref SiteIDTemp, ref yearTemp, ref monthTemp, ref dayTemp,
                                                    ref hourTemp, ref minTemp, ref secTemp);
                                    // DateTimeList stays index-aligned with CSVFiles. Any
                                    // combination DateTime rejects, such as day 31 in month 2,
                                    // throws into the catch below and cancels the replay.
                                    Replayer.DateTimeList.Add(new DateTime(yearTemp, monthTemp, dayTemp, hourTemp, minTemp, secTemp));
                                }
                                // The site shown is whatever the last parsed .csv left in
                                // SiteIDTemp.
                                SiteText.Text = SiteIDTemp;
                                // The array is rebuilt only when .csv files exist;
                                // RetrieveReplayCSV also checks CSVFiles.Length before reading it.
                                Replayer.DateTimeArray = Replayer.DateTimeList.ToArray();
                            }
                            if (Replayer.ChosenFiles.Length != 0)
                            {
                                // Sorting compares the full path strings, so the files play in
                                // text order of their names rather than the order they were
                                // picked.
                                Array.Sort(Replayer.ChosenFiles);
                            }

                            Replayer.ReplayerStatus = 2;
                            Replayer.CurFilesIndex = 0;
                            Disconnected();
                            ReplayTimer.Enabled = true;
                            ReplayButton.FlatAppearance.BorderColor = Color.Yellow;
                            // The first sorted file is read whole into memory, and CurFile must be
                            // set before FileNameParser runs, because its .mlg branch opens
                            // Replayer.CurFile rather than the name it receives.
                            Replayer.CurFile = Replayer.ChosenFiles[Replayer.CurFilesIndex];
                            Replayer.CurFileRec = File.ReadAllLines(Replayer.CurFile);
                            FlowPulse.MyGraph.Title.FontSpec.Size = 12;
                            FlowPulse.MyGraph.Title.Text = MyLanguage.Phrases[241] + ": " + Replayer.CurFile.ToString() + " ...";
                            toolStripStatusLabel1.Text = MyLanguage.Phrases[172];
                            toolTip1.SetToolTip(ReplayButton, MyLanguage.Phrases[187]);
                            string fileName = Replayer.CurFile.Substring(Replayer.CurFile.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                            FileNameParser(fileName, ref SiteIDTemp, ref yearTemp, ref monthTemp, ref dayTemp,
                                                    ref hourTemp, ref minTemp, ref secTemp);
                            // This timestamp is what RetrieveReplayCSV compares against, so it has
                            // to be set before that call.
                            Replayer.CurDatFileDateTime = new DateTime(yearTemp, monthTemp, dayTemp, hourTemp, minTemp, secTemp);

                            RetrieveReplayCSV();

                            // These are zeroed after parsing, which also clears the UnitVol and
                            // UnitTime that DataParser may have filled from an .mlg header.
                            Replayer.UnitTime = 0;
                            Replayer.UnitVol = 0;
                            toolTip1.SetToolTip(PlusButton, MyLanguage.Phrases[188]);
                            toolTip1.SetToolTip(MinusButton, MyLanguage.Phrases[189]);
                        }
                        catch (System.Exception )
                        {
                            // Any exception in the setup above returns the replayer to idle, stops
                            // the timer and clears the speed-button tips.
                            Replayer.ReplayerStatus = 0;
                            ReplayButton.FlatAppearance.BorderColor = Color.White;
                            ReplayTimer.Enabled = false;
                            toolStripStatusLabel1.Text = MyLanguage.Phrases[173];
                            MessageBox.Show(MyLanguage.Phrases[119] + "\n" +
                                            MyLanguage.Phrases[120], MyLanguage.Phrases[235]);
                            toolTip1.SetToolTip(ReplayButton, MyLanguage.Phrases[180]);
                            toolTip1.SetToolTip(PlusButton, "");
                            toolTip1.SetToolTip(MinusButton, "");
                        }
                    }
                    else
                    {
                        // An empty choice, including a cancelled dialog, resets to idle without an
                        // error message.
                        Replayer.ReplayerStatus = 0;
                        ReplayButton.FlatAppearance.BorderColor = Color.White;
                        ReplayTimer.Enabled = false;
                        toolStripStatusLabel1.Text = MyLanguage.Phrases[174];
                        toolTip1.SetToolTip(ReplayButton, MyLanguage.Phrases[180]);
                        toolTip1.SetToolTip(PlusButton, "");
                        toolTip1.SetToolTip(MinusButton, "");
                    }


                }

                else if (Replayer.ReplayerStatus == 2)//replaying, user wants to stop
                {
                    // Stopping also rewinds the record and file indexes, so the next replay starts
                    // from the beginning.
                    Replayer.ReplayerStatus = 0;
                    ReplayButton.FlatAppearance.BorderColor = Color.White;
                    ReplayTimer.Enabled = false;
                    Replayer.CurRecIndex = 0;
                    Replayer.CurFilesIndex = 0;
                    toolStripStatusLabel1.Text = MyLanguage.Phrases[174];
                    toolTip1.SetToolTip(ReplayButton, MyLanguage.Phrases[180]);
                    toolTip1.SetToolTip(PlusButton, "");
                    toolTip1.SetToolTip(MinusButton, "");
                }
            }
            else
            {
                MessageBox.Show(MyLanguage.Phrases[121]);
            }
        }
        //========================================================================================================================================//
        private void RetrieveReplayCSV()
        {
            int i;
            int index = 0;
            if (Replayer.CSVFiles.Length != 0)
            {
                // Each entry holds the difference between the log's time and one .csv's time. Both
                // DateTimes are built without a kind, so ToBinary returns their ticks; a 30 s gap
                // gives 300,000,000.
                long[] diff1 = new long[Replayer.CSVFiles.Length];
                for (i = 0; i < Replayer.CSVFiles.Length; i++)
                {
                    diff1[i] = Replayer.CurDatFileDateTime.ToBinary() - Replayer.DateTimeArray[i].ToBinary();
                }

                for (i = 0; i < Replayer.CSVFiles.Length; i++)
                {
                    if (diff1[i] < 0)
                    {
                        diff1[i] = -diff1[i];
                    }
                }

                // The smallest absolute gap wins; because the test is strict, a tie keeps the
                // earlier index, and index starts at 0.
                for (i = 0; i < Replayer.CSVFiles.Length; i++)
                {
                    if (diff1[i] < diff1[index])
                    {
                        index = i;
                    }
                }
                if (diff1[index] != 99999999999999)
                {
                    try
                    {
                        Replayer.CurCSVFileRec = File.ReadAllLines(Replayer.CSVFiles[index]);
                        for (i = 0; i < Replayer.CurCSVFileRec.Length; i++)
                        {
                            // Only lines with exactly three commas (four fields) are used; others
                            // are skipped.
                            if (Replayer.CurCSVFileRec[i].Split(',').Length - 1 == 3)//filters out comment lines and blank lines
                            {
                                // Cutting after the last comma and then before the first keeps the
                                // middle two fields: "x,45,300,y" becomes "45,300", giving index
                                // 45 and value 300.
                                Replayer.CurCSVFileRec[i] = Replayer.CurCSVFileRec[i].Remove(Replayer.CurCSVFileRec[i].LastIndexOf(","));
                                Replayer.CurCSVFileRec[i] = Replayer.CurCSVFileRec[i].Substring(Replayer.CurCSVFileRec[i].IndexOf(",") + 1);
                                string[] tmpSplit = Replayer.CurCSVFileRec[i].Split(',');
                                // A non-numeric field throws to the catch, which shows one message
                                // and stops the loop; parameters already applied from earlier
                                // lines stay.
                                int tmpInd = Convert.ToInt32(tmpSplit[0]);
                                int tmpVal = Convert.ToInt32(tmpSplit[1]);
                                switch (tmpInd)
                                {
                                    case 110:break;//don't update Replayer.SerialNo as this is the number in the firmware.
                                    case 9999:break;//don't update value as this is simply a placeholder of *.CSV file
                                    default: UpdatePCParam(tmpInd, tmpVal); break;
                                }
                            }
                        }
                    }
                    catch (System.Exception)
                    {
                        MessageBox.Show(MyLanguage.Phrases[122], MyLanguage.Phrases[235]);
                    }
                }
            }
            else
            {
                index = -1;
            }
        }

        /// <summary>
        /// Fills the ref outputs from a file name or file contents, chosen by whether the name
        /// contains ".txt", ".csv" or ".mlg". Outputs not found keep the caller's values, and a
        /// name with none of the three leaves all of them untouched. Non-numeric parts make
        /// Convert.ToInt32 throw to the caller.
        /// </summary>
        private void FileNameParser(string inFileName, ref string SiteID, ref int year, ref int month, ref int day, ref int hour, ref int min, ref int sec)
        {
            //log files for reset are arranged as follows: 
            // "MicroFlow-ResetLog-Day-Month-Year-Hour-Minute-Second.txt"
            // "SiteID-ResetLog-Day-Month-Year-Hour-Minute-Second.txt"
            if (inFileName.Contains(".txt"))//not mlg anymore
            {
                // Drops the first segment, for example "MicroFlow-".
                inFileName = inFileName.Substring(inFileName.IndexOf("-") + 1);
                // More than five remaining dashes means an extra segment comes before the date.
                // For "MicroFlow-Pump1-13-12-2026-10-05-07.txt", SiteID becomes "Pump1".
                if (inFileName.Split('-').Length - 1 > 5 ||
                    !inFileName.Substring(inFileName.LastIndexOf(".") + 1).Equals("txt", StringComparison.InvariantCultureIgnoreCase))
                {
                    SiteID = inFileName.Substring(0, inFileName.IndexOf("-"));
                    inFileName = inFileName.Substring(inFileName.IndexOf("-") + 1);
                }
                // Removes the extension, leaving for example "13-12-2026-10-05-07".
                inFileName = inFileName.Remove(inFileName.LastIndexOf("."));
                // Trace for "13-12-2026-10-05-07": day 13, then month 12 and year 2026, and hour
                // 10 while two dashes remain. "05-07" gives minute 5 via the dash, and the last
                // "07", with exactly two characters, gives second 7.
                if (inFileName.Length > 2 && inFileName.Split('-').Length - 1 > 1)
                {
                    day = Convert.ToInt32(inFileName.Substring(0, inFileName.IndexOf("-")));
                }

                inFileName = inFileName.Substring(inFileName.IndexOf("-") + 1);
                if (inFileName.Length > 2 && inFileName.Split('-').Length - 1 > 1)
                {
                    month = Convert.ToInt32(inFileName.Substring(0, inFileName.IndexOf("-")));
                }

                inFileName = inFileName.Substring(inFileName.IndexOf("-") + 1);
                if (inFileName.Length > 2 && inFileName.Split('-').Length - 1 > 1)
                {
                    year = Convert.ToInt32(inFileName.Substring(0, inFileName.IndexOf("-")));
                }

                inFileName = inFileName.Substring(inFileName.IndexOf("-") + 1);
                if (inFileName.Length > 2 && inFileName.Split('-').Length - 1 > 1)
                {
                    hour = Convert.ToInt32(inFileName.Substring(0, inFileName.IndexOf("-")));
                }

                inFileName = inFileName.Substring(inFileName.IndexOf("-") + 1);
                if (inFileName.Length == 2)
                {
                    min = Convert.ToInt32(inFileName.Substring(0, 2));
                }
                else if (inFileName.Length > 2)
                {
                    min = Convert.ToInt32(inFileName.Substring(0, inFileName.IndexOf("-")));
                }

                inFileName = inFileName.Substring(inFileName.IndexOf("-") + 1);
                if (inFileName.Length == 2)
                {
                    sec = Convert.ToInt32(inFileName.Substring(0, 2));
                }
                else
                {
                    sec = 0;
                }

                // Out-of-range fields are replaced by fixed defaults (day 1, month 1, year 2012,
                // hour 12, minute 0, second 0). The bounds are inclusive, so hour 24 and minute or
                // second 60 pass through unchanged.
                if (day < 1 || day > 31)
                {
                    day = 1;
                }
                if (month < 1 || month > 12)
                {
                    month = 1;
                }
                if (year < 2000 || year > 3000)
                {
                    year = 2012;
                }
                if (hour < 0 || hour > 24)
                {
                    hour = 12;
                }
                if (min < 0 || min > 60)
                {
                    min = 0;
                }
                if (sec < 0 || sec > 60)
                {
                    sec = 0;
                }
            }
            else if (inFileName.Contains(".csv"))
            {
                int i;
                int receivedLine=0;
                bool com=false;
                string Val1;
                string Val2;
                string[] tmpSplitDate;
                string[] tmpSplitTime;
                // inFileName must be a path that can be opened here; ReplayButton passes the full
                // paths from Directory.GetFiles.
                string[] fileCSVLine = File.ReadAllLines(inFileName);
                
                for (i = 0; i < fileCSVLine.Length; i++)
                {
                    // Any line containing "System" selects the content-based format. Without one,
                    // this branch sets no output at all.
                    if (fileCSVLine[i].Contains("System"))//new mlg is used
                    {
                        com = true;
                    }
                }
                
                if (com == true)
                {
                    for (i = 0; i < fileCSVLine.Length; i++)
                    {
                        if (fileCSVLine[i].Contains("Date"))
                        {
                            receivedLine = i;
                            break;
                        }
                        else
                        {
                            receivedLine = 0;
                        }
                    }
                    if(receivedLine>0)
                    {
                        Val1 = fileCSVLine[receivedLine];
                        // The time is read from the line right after the date line.
                        Val2 = fileCSVLine[receivedLine + 1];
                        tmpSplitDate = Val1.Split(',');
                        tmpSplitTime = Val2.Split(',');
                        // The third field is read as a yyyyMMdd date, so "20261213" gives 2026,
                        // 12, 13; the time field is read as HHmmss. This path applies no range
                        // defaults.
                        if (tmpSplitDate.Length > 2)
                        {
                            year = Convert.ToInt32(tmpSplitDate[2].Substring(0, 4));
                            month = Convert.ToInt32(tmpSplitDate[2].Substring(4, 2));
                            day = Convert.ToInt32(tmpSplitDate[2].Substring(6, 2));
                        }
                        if (tmpSplitTime.Length > 2)
                        {
                            hour = Convert.ToInt32(tmpSplitTime[2].Substring(0, 2));
                            min = Convert.ToInt32(tmpSplitTime[2].Substring(2, 2));
                            sec = Convert.ToInt32(tmpSplitTime[2].Substring(4, 2));
                        }
                    }
                    else
                    {
                        inFileName = inFileName.Substring(inFileName.IndexOf("-") + 1);
                        // A .csv name has no seconds, so "13-12-2026-10-5.csv" has four dashes and
                        // more than four means a site segment comes first, as in
                        // "Site-13-12-2026-10-5.csv".
                        if (inFileName.Split('-').Length - 1 > 4)
                        {
                            SiteID = inFileName.Substring(0, inFileName.IndexOf("-"));
                            inFileName = inFileName.Substring(inFileName.IndexOf("-") + 1);
                        }
                        inFileName = inFileName.Remove(inFileName.LastIndexOf("."));
                        // The same field-by-field walk as the .txt branch, followed by the same
                        // range defaults.
                        if (inFileName.Length > 2 && inFileName.Split('-').Length - 1 > 1)
                        {
                            day = Convert.ToInt32(inFileName.Substring(0, inFileName.IndexOf("-")));
                        }

                        inFileName = inFileName.Substring(inFileName.IndexOf("-") + 1);
                        if (inFileName.Length > 2 && inFileName.Split('-').Length - 1 > 1)
                        {
                            month = Convert.ToInt32(inFileName.Substring(0, inFileName.IndexOf("-")));
                        }

                        inFileName = inFileName.Substring(inFileName.IndexOf("-") + 1);
                        if (inFileName.Length > 2 && inFileName.Split('-').Length - 1 > 1)
                        {
                            year = Convert.ToInt32(inFileName.Substring(0, inFileName.IndexOf("-")));
                        }

                        inFileName = inFileName.Substring(inFileName.IndexOf("-") + 1);
                        if (inFileName.Length > 2 && inFileName.Split('-').Length - 1 > 1)
                        {
                            hour = Convert.ToInt32(inFileName.Substring(0, inFileName.IndexOf("-")));
                        }

                        inFileName = inFileName.Substring(inFileName.IndexOf("-") + 1);
                        if (inFileName.Length == 2)
                        {
                            min = Convert.ToInt32(inFileName.Substring(0, 2));
                        }
                        else if (inFileName.Length > 2)
                        {
                            min = Convert.ToInt32(inFileName.Substring(0, inFileName.IndexOf("-")));
                        }

                        inFileName = inFileName.Substring(inFileName.IndexOf("-") + 1);
                        if (inFileName.Length == 2)
                        {
                            sec = Convert.ToInt32(inFileName.Substring(0, 2));
                        }
                        else
                        {
                            sec = 0;
                        }
                        if (day < 1 || day > 31)
                        {
                            day = 1;
                        }
                        if (month < 1 || month > 12)
                        {
                            month = 1;
                        }
                        if (year < 2000 || year > 3000)
                        {
                            year = 2012;
                        }
                        if (hour < 0 || hour > 24)
                        {
                            hour = 12;
                        }
                        if (min < 0 || min > 60)
                        {
                            min = 0;
                        }
                        if (sec < 0 || sec > 60)
                        {
                            sec = 0;
                        }
                    }
                }
            }
            else if (inFileName.Contains(".mlg"))//some files will not have a CSV file twin. Need to extract Date and Time from .mlg Header row
            {
                // Opens Replayer.CurFile, not inFileName, so the caller must set CurFile first.
                using (StreamReader r = new StreamReader(Replayer.CurFile))
                {
                    string headerLine = r.ReadLine();
                    // Only the first line is read, and it must contain '<' to count as a header.
                    if (!String.IsNullOrEmpty(headerLine) && headerLine.Contains("<"))
                    {
                        int isUncertainTemp = 0;
                        // DataParser fills many Replayer and FlowPulse fields from the header as a
                        // side effect; the uncertainty value goes into a local and is discarded.
                        DataParser(ref headerLine, ref Replayer.DelIndex, ref Replayer.AvgDopBand, ref Replayer.myFlow, ref Replayer.SigStrength,
                            ref Replayer.Confidence, ref FlowPulse.mAOutput, ref FlowPulse.AlarmStatus, ref Replayer.Trace,
                            ref Replayer.PipeID, ref Replayer.FlowType, ref Replayer.UnitVol, ref Replayer.UnitTime, ref Replayer.Interval, ref isUncertainTemp,
                            ref Replayer.SiteID, ref Replayer.Date, ref Replayer.Time, ref FlowPulse.TransRead, ref Replayer.DelIndex2, ref Replayer.myFlow2,
                            ref Replayer.tiltangle, ref Replayer.myFlow_r, ref Replayer.DelIndex_r, ref FlowPulse.rainflag, ref Replayer.abs_flow);
                        
                        // Date is read as yyyyMMdd and Time as HHmmss, and the same range defaults
                        // follow.
                        year = Convert.ToInt32(Replayer.Date.Substring(0, 4));
                        month = Convert.ToInt32(Replayer.Date.Substring(4, 2));
                        day = Convert.ToInt32(Replayer.Date.Substring(6, 2));
                        hour = Convert.ToInt32(Replayer.Time.Substring(0, 2));
                        min = Convert.ToInt32(Replayer.Time.Substring(2, 2));
                        sec = Convert.ToInt32(Replayer.Time.Substring(4, 2));

                        if (day < 1 || day > 31)
                        {
                            day = 1;
                        }
                        if (month < 1 || month > 12)
                        {
                            month = 1;
                        }
                        if (year < 2000 || year > 3000)
                        {
                            year = 2012;
                        }
                        if (hour < 0 || hour > 24)
                        {
                            hour = 12;
                        }
                        if (min < 0 || min > 60)
                        {
                            min = 0;
                        }
                        if (sec < 0 || sec > 60)
                        {
                            sec = 0;
                        }
                        // The site comes from the header, not from the file name.
                        SiteID = Replayer.SiteID;
                    }
                    else
                    {
                        // A missing or '<'-less first line throws, and ReplayButton_Click's catch
                        // turns that into a cancelled replay.
                        throw new ArgumentException("Invalid .mlg file.", "File");
                    }
                    r.Close();
                    r.Dispose();
                }
            }
        }
    }
}
