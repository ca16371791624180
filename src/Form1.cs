/*
 * Main window of a desktop tool that talks to a measuring device over a serial port. It shows live
 * readings on a needle dial and on ZedGraph charts. The constructor creates an unopened port, and
 * on Mono it starts a poller that stands in for the DataReceived event. Form1_Load then builds the
 * charts and the dial buffer, creates the data folders, and reads the init files for work folder,
 * port, language and units before building the port dialogs. Incoming bytes are cut into lines and
 * passed on only as strings and flags in the shared static classes. Disconnected closes the port
 * and puts every display back to its idle look.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.PowerPacks;
using System.IO;
using System.IO.Ports;
using System.Diagnostics;
using ZedGraph;
using System.Xml;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Drawing.Drawing2D;

namespace FlowPulsePC
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Created once in the constructor. The Mono poller reads this field on every pass, so any
        /// port later assigned here is the one it polls.
        /// </summary>
        private SerialPort myComPort;
        /// <summary>
        /// All four are built in Form1_Load, differing in their last constructor argument (0 to 3).
        /// The serial-port menu item shows SPFormHandle, so that item only works after Form1_Load
        /// has run.
        /// </summary>
        private Form2 SPFormHandle, SPFormHandle2, SPFormHandle3, SPFormHandle4;
        /// <summary>
        /// ShowInitParamForm replaces this with a new instance each time, because the form it shows
        /// runs under a message loop on another thread.
        /// </summary>
        private Form3 InitParamFormHandle;
        private Form4 SaveParamFormHandle;

        /// <summary>
        /// The port is only constructed here: it is neither opened nor configured, and no handler
        /// is attached in this constructor.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            LanguageCustomiseForm1();
            CompanyCustomiseForm1();
            ScaleFontForm1();
            myComPort = new SerialPort();
            SaveParamFormHandle = new Form4();
            InitParamFormHandle = new Form3();

            // Mono never raises SerialPort.DataReceived, so there the open port is polled and the
            // subscribed handler is called when bytes wait, one call at a time.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // The poller finds the subscribed DataReceived delegate by using the value of the
                // private field "data_received" as the key into the component's non-public Events
                // list.
                FieldInfo dataReceivedKey = typeof(SerialPort).GetField("data_received", BindingFlags.NonPublic | BindingFlags.Instance);
                PropertyInfo events = typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
                // The thread loops for the life of the process. IsBackground lets the application
                // exit without stopping it first.
                new Thread(() =>
                {
                    while (true)
                    {
                        // Polls every 20 ms. Because one thread makes every call, a handler call
                        // never overlaps another one started from here.
                        Thread.Sleep(20);
                        try
                        {
                            // A local copy, so one pass works with a single port even if the field
                            // is reassigned meanwhile.
                            SerialPort port = myComPort;
                            // If a reflection lookup came back null, or the port is closed or
                            // disposed, this throws. The empty catch swallows it and the loop
                            // sleeps again. No subscribed handler gives null and no call.
                            SerialDataReceivedEventHandler handler = (SerialDataReceivedEventHandler)((EventHandlerList)events.GetValue(port, null))[dataReceivedKey.GetValue(port)];
                            if (handler != null && port.IsOpen && port.BytesToRead > 0)
                            {
                                // The event arguments are passed as null; the handler in this
                                // class never reads them.
                                handler(port, null);
                            }
                        }
                        catch (Exception) { }
                    }
                }) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Shows the init-progress form on a thread of its own while the parameter list loads;
        /// Form1 reaches it through Invoke and closes it when the list is in.
        /// </summary>
        private void ShowInitParamForm()
        {
            InitParamFormHandle = new Form3();
            // Set once the form is actually on screen, so a caller that then uses Invoke on it
            // finds a window handle.
            ManualResetEvent shown = new ManualResetEvent(false);
            InitParamFormHandle.Shown += (s, ev) => shown.Set();
            Form3 form = InitParamFormHandle;
            // Application.Run gives the form its own message loop on this background thread,
            // leaving Form1's UI thread free to keep reading the port.
            new Thread(() => Application.Run(form)) { IsBackground = true }.Start();
            // Waits at most 2 seconds; if the form has not appeared by then, execution goes on
            // anyway.
            shown.WaitOne(2000);
        }

        /// <summary>
        /// Reads what is waiting, cuts it into lines at ComTerminator and hands each line on by
        /// connection state and content; every line resets the watchdog.
        /// </summary>
        private void myComPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // Reads no more than the shared buffer holds; any extra bytes stay in the port for
                // the next event or poll. A read failure, for example after the port was closed,
                // just ends the call.
                int bytes = myComPort.Read(ComPortSettings.ByteBuffer, 0, Math.Min(myComPort.BytesToRead, ComPortSettings.ByteBuffer.Length));
                // HoldingString lives across calls, so a line split over two reads is joined here.
                // ASCII decoding turns bytes above 127 into '?'.
                ComPortSettings.HoldingString = ComPortSettings.HoldingString + Encoding.ASCII.GetString(ComPortSettings.ByteBuffer, 0, bytes);
            }
            catch (Exception)
            {
                return;
            }
            // Each pass cuts off text up to the first terminator. Example: if HoldingString is
            // "12.5" + terminator + "3", then line is "12.5" and "3" waits for more data.
            while (ComPortSettings.HoldingString.IndexOf(ComPortSettings.ComTerminator) > -1)
            {
                // NUL characters are removed from the cut text.
                string line = ComPortSettings.HoldingString.Substring(0, ComPortSettings.HoldingString.IndexOf(ComPortSettings.ComTerminator)).Replace("\0", String.Empty);
                // Skips exactly one character past the index found, which is the terminator.
                ComPortSettings.HoldingString = ComPortSettings.HoldingString.Substring(ComPortSettings.HoldingString.IndexOf(ComPortSettings.ComTerminator) + 1);
                // Empty lines are dropped before the watchdog reset, so they do not count as signs
                // of life.
                if (line.Length == 0)
                {
                    continue;
                }
                // Every non-empty line clears the connection watchdog, whatever the connection
                // state.
                FlowPulse.ConnCheck = 0;
                // A parameter list arrives as one block that holds newline characters and ends in
                // '^'. This is why the newline cannot be the line terminator.
                bool paramList = line.Contains("\n") && line.EndsWith("^");
                // In any status from -8 to -2, any line at all counts as the answer to the
                // greeting.
                if (ComPortSettings.ConnStatus <= -2 && ComPortSettings.ConnStatus >= -8)
                {
                    ComPortSettings.ConnStatus = -9;    // greeting answered
                }
                else if (ComPortSettings.ConnStatus == 10 && paramList)
                {
                    FlowPulse.SaveParamString = line;
                    FlowPulse.ProcessInitParamFlag = true;
                }
                else if (ComPortSettings.ConnStatus == 1 && paramList)
                {
                    FlowPulse.SaveParamString = line;
                    if (FlowPulse.SaveParamToCSVFlag)
                    {
                        FlowPulse.SaveParamToCSVFlag = false;
                        FlowPulse.ProcessSaveParamCSVFlag = true;
                    }
                    else
                    {
                        FlowPulse.ProcessSaveParamFlag = true;
                    }
                }
                else if (ComPortSettings.ConnStatus == 1 && line.StartsWith("/p") && line.Contains(":"))
                {
                    // Get and Clear look for their echo here; a data line must not replace it.
                    ComPortSettings.WorkingString = line;
                    FlowPulse.ParamReplyString = line;
                    FlowPulse.ProcessParamReplyFlag = true;
                }
                else if (ComPortSettings.ConnStatus == 1)
                {
                    FlowPulse.TraceString = line;
                    FlowPulse.ProcessTraceFlag = true;
                }
            }
        }

        /// <summary>
        /// Renders the speedometer buffer onto FlowTab, the buffer's own target.
        /// </summary>
        private void Form1_Paint(object sender, PaintEventArgs e)
        {
            // Takes the same lock as Animate, so a paint never renders a frame that is half drawn.
            lock (FlowSpeedo.buff)
            {
                FlowSpeedo.buff.Render();
            }
        }

        /// <summary>
        /// Moves the needle from current to final a few degrees a step, drawing the dial and the
        /// hand into the speedometer buffer and rendering it each step.
        /// </summary>
        private void Animate(double current, double final, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // The needle moves 2 degrees per frame. Example: from 235 to 240 it goes 237, 239,
            // then 240, because the gap of 1 is within 2. If current equals final, the do-loop
            // still draws one frame.
            double step = (final >= current) ? 2 : -2;
            double angle = current;
            do
            {
                // Snapping to final when within 2 degrees makes the exact-equality test in the
                // while condition reachable.
                angle = (Math.Abs(final - angle) <= 2) ? final : angle + step;
                lock (FlowSpeedo.buff)
                {
                    // Each frame clears the rectangle and draws the dial at (30,30). It then moves
                    // the origin to the dial centre and rotates, and draws the hand with its
                    // bottom centre on that pivot.
                    FlowSpeedo.surface.FillRectangle(Brushes.Snow, FlowSpeedo.DrawingRectangle);
                    FlowSpeedo.surface.DrawImageUnscaled(FlowSpeedo.img1, new Point(30, 30));
                    FlowSpeedo.surface.TranslateTransform(30 + FlowSpeedo.img1.Width / 2, 30 + FlowSpeedo.img1.Height / 2);
                    FlowSpeedo.surface.RotateTransform((float)angle);
                    FlowSpeedo.surface.DrawImage(FlowSpeedo.hand, -FlowSpeedo.hand.Width / 2, -FlowSpeedo.hand.Height);
                    // Without the reset, the translation and rotation would pile up from one frame
                    // to the next.
                    FlowSpeedo.surface.ResetTransform();
                    FlowSpeedo.buff.Render();
                }
                // Saved after every frame, so the next animation starts from where this one
                // stopped.
                FlowSpeedo.CurrentAngle = angle;
                // About 10 ms per step, plus the drawing time.
                Thread.Sleep(10);
            } while (angle != final);
        }

        private void RefreshFormLanguage()
        {
            LanguageCustomiseForm1();
        }

        private void ConnectDeviceButton_Click(object sender, EventArgs e)
        {
            // From idle with no auto-connect pending, the button only raises autoConn; the port is
            // not opened here. In every other state, the same button disconnects.
            if (ComPortSettings.ConnStatus == 0 && !ComPortSettings.autoConn)
            {
                ComPortSettings.autoConn = true;
            }
            else
            {
                Disconnected();
            }
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void serialPortRS232ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shown modally, owned by this form.
            SPFormHandle.ShowDialog(this);
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetLanguage("English");
        }

        private void newLanguageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This menu item selects Spanish.
            SetLanguage("Spanish");
        }

        /// <summary>
        /// Writes Language.ini, which Form1_Load reads at the next start, and shows the texts now.
        /// </summary>
        private void SetLanguage(string language)
        {
            // LanguageType must be set before the refresh, because the texts are chosen by it. The
            // file written here is read by Form1_Load at the next start.
            MyLanguage.LanguageType = language;
            System.IO.File.WriteAllLines(FlowPulse.MyFolder + "\\Init\\Language.ini", new string[] { language });
            RefreshFormLanguage();
            UpdateGraphLanguage();
            // LanguageCustomiseForm1 leaves the volume unit in VolumetricText; the unit handler
            // puts the flow units back on the labels.
            FlowDistUnitCombo_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            //Initialized the Graphs
            SetupGraph(TraceGraph);
            SetupGraph2(RecordGraph);
 
            int param_ptr;
            // Sets the first 300 entries to -1.
            for (param_ptr = 0; param_ptr < 300; param_ptr++)
                FlowPulse.FPParamDefault[param_ptr] = -1;

            //Init Tooltip
            toolTip1.SetToolTip(ExitButton, MyLanguage.Phrases[177]);
            toolTip1.SetToolTip(RecordButton, MyLanguage.Phrases[178]);
            toolTip1.SetToolTip(TraceButton, MyLanguage.Phrases[179]);
            toolTip1.SetToolTip(ReplayButton, MyLanguage.Phrases[180]);
            toolTip1.SetToolTip(ChartButton, MyLanguage.Phrases[181]);
            toolTip2.SetToolTip(ConnectDeviceButton, MyLanguage.Phrases[182]);
            toolTip2.SetToolTip(FlowLowLabel, MyLanguage.Phrases[183]);
            toolTip2.SetToolTip(FlowHighLabel, MyLanguage.Phrases[184]);

            //Initialized the Flow Speedometer
            FlowSpeedo.firsttime = true;
            FlowSpeedo.AnimationAllowed = true;
            FlowSpeedo.DrawingRectangle = new Rectangle(0, 0, 370, 380);
            FlowSpeedo.buff = BufferedGraphicsManager.Current.Allocate(FlowTab.CreateGraphics(), FlowSpeedo.DrawingRectangle);
            FlowSpeedo.surface = FlowSpeedo.buff.Graphics;
            FlowSpeedo.surface.PixelOffsetMode = PixelOffsetMode.HighQuality;
            FlowSpeedo.surface.SmoothingMode = SmoothingMode.HighQuality;
            FlowSpeedo.CurrentAngle = 235;
            // The dial is drawn into the buffer here but only appears when the buffer is rendered
            // by Paint or Animate.
            FlowSpeedo.surface.FillRectangle(Brushes.Snow, FlowSpeedo.DrawingRectangle);
            FlowSpeedo.surface.DrawImageUnscaled(FlowSpeedo.img1, new Point(30, 30));
            FlowTab.BackColor = Color.Snow;
            // Define the event handlers.
            SpeedoWorker.DoWork += new DoWorkEventHandler(SpeedoWorker_DoWork);

            //Initial FlowHistory Array
            for (int i = 0; i < Recorder.FlowHistory.Length; i++)
                Recorder.FlowHistory[i] = 0;

            //Connect Device Page
            PipeIDDisplay.Text = FlowPulse.PipeID.ToString("F1");
            PipeIDEdit.Text = FlowPulse.PipeID.ToString("F1");
            FlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F1");
            RecordFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F1");
            RecordFlowRateDisplay2.Text = FlowPulse.FlowRate.ToString("F1");
            TraceFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F1");
            TiltAngle.Text = FlowPulse.tiltangle.ToString("F1") + "°";

            // Below 9, two decimals are shown, otherwise one. For example, 8.5 shows as "8.50" and
            // 12 as "12.0".
            if (FlowPulse.MinFlowRate < 9)
                FlowLowBox.Text = FlowPulse.MinFlowRate.ToString("F2");
            else
                FlowLowBox.Text = FlowPulse.MinFlowRate.ToString("F1");

            if (FlowPulse.MaxFlowRate < 9)
                FlowHighBox.Text = FlowPulse.MaxFlowRate.ToString("F2");
            else
                FlowHighBox.Text = FlowPulse.MaxFlowRate.ToString("F1");

            ParamSendButton.Enabled = true;
            // A 2000 ms interval matches the menu item that is checked on the next line.
            RecordTimer.Interval = 2000;
            sec2ToolStripMenuItem.Checked = true;

            mAOutputText.ForeColor = Color.Gray;

            // GetPathRoot keeps the trailing backslash, so a system directory on drive C gives
            // "C:\MicroFlowData". Where there is no system directory (Mono), the folder is relative
            // to the working directory.
            FlowPulse.MyDrive = (Environment.SystemDirectory.Length > 0) ? Path.GetPathRoot(Environment.SystemDirectory) : "";
            FlowPulse.MyFolder = FlowPulse.MyDrive + "MicroFlowData";

            // Each folder step works the same way: create the folder if it is missing, and on
            // failure show a message, call SetDefaultFolder, and go on with the next step.
            if (!Directory.Exists(FlowPulse.MyFolder))
            {
                try
                {
                    Directory.CreateDirectory(FlowPulse.MyFolder);
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(MyLanguage.Phrases[97] + ": " + FlowPulse.MyFolder + ".  " + MyLanguage.Phrases[98]);
                    SetDefaultFolder();
                }
            }

            // Tested against MyFolder as it stands after any SetDefaultFolder call above.
            if (!Directory.Exists(FlowPulse.MyFolder + "\\Init"))
            {
                try
                {
                    Directory.CreateDirectory(FlowPulse.MyFolder + "\\Init");
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(MyLanguage.Phrases[97] + ": " + FlowPulse.MyFolder + "\\Init.  " + MyLanguage.Phrases[98]);
                    SetDefaultFolder();
                }
            }
            // Init holds every settings file read below.
            ComPortSettings.FolderName = FlowPulse.MyFolder + "\\Init";
            string file_name = ComPortSettings.FolderName + "\\" + ComPortSettings.DefaultFolderFileName;

            // The first line of this file is taken as the work folder. When the file is missing it
            // is created holding MyFolder, which is then the work folder for this run too.
            if (System.IO.File.Exists(file_name))
            {
                ComPortSettings.InitRec = System.IO.File.ReadAllLines(file_name);
                // Only the first line is used. An empty file throws here.
                FlowPulse.MyWorkFolder = ComPortSettings.InitRec[0];
            }
            else
            {
                FlowPulse.MyWorkFolder = FlowPulse.MyFolder;
                using (StreamWriter file2 = new StreamWriter(file_name, false))
                {
                    file2.WriteLine(FlowPulse.MyFolder);
                    file2.Close();
                    file2.Dispose();
                }
            }
            if (!Directory.Exists(FlowPulse.MyFolder + "\\Param"))
            {
                try
                {
                    Directory.CreateDirectory(FlowPulse.MyFolder + "\\Param");
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(MyLanguage.Phrases[97] + ": " + FlowPulse.MyFolder + "\\Param.  " + MyLanguage.Phrases[98]);
                    SetDefaultFolder();
                }
            }
            if (!Directory.Exists(FlowPulse.MyFolder + "\\Debug"))
            {
                try
                {
                    Directory.CreateDirectory(FlowPulse.MyFolder + "\\Debug");
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(MyLanguage.Phrases[97] + ": " + FlowPulse.MyFolder + "\\Debug.  " + MyLanguage.Phrases[98]);
                    SetDefaultFolder();
                }
            }
            // Recordings, replays and parameter files go under the work folder read above, while
            // debug output stays under MyFolder.
            Recorder.FolderName = FlowPulse.MyWorkFolder;
            Replayer.FolderName = FlowPulse.MyWorkFolder;
            ParamFile.FolderName = FlowPulse.MyWorkFolder + "\\Param";
            DebugRecorder.FolderName = FlowPulse.MyFolder + "\\Debug";

            file_name = ComPortSettings.FolderName + "\\" + ComPortSettings.FileName;

            if (System.IO.File.Exists(file_name))
            {
                ComPortSettings.InitRec = System.IO.File.ReadAllLines(file_name);
                ComPortSettings.ComPort = ComPortSettings.InitRec[0];
                ComPortSettings.BaudRate = System.Convert.ToInt32(ComPortSettings.InitRec[1]);
                if (ComPortSettings.InitRec.Length > 2 && ComPortSettings.InitRec[2].Length > 2)
                {
                    ComPortSettings.ManualCom = System.Convert.ToBoolean(ComPortSettings.InitRec[2]);
                }

                ComPortSettings.ComPortFileExist = true;
                // The number after the first three characters becomes a zero-based combo index:
                // "COM4" gives 4 - 1 = 3. A name without a number there throws.
                ComPortSettings.ComPortComboIndex = System.Convert.ToInt16(ComPortSettings.ComPort.Substring(3)) - 1;
                // The five supported rates map to indices 0 to 4. Any other rate leaves the index
                // unchanged. If the port file is missing, both indices keep their earlier values.
                switch (ComPortSettings.BaudRate)
                {
                    case 9600:
                        ComPortSettings.BaudRateComboIndex = 0;
                        break;
                    case 19200:
                        ComPortSettings.BaudRateComboIndex = 1;
                        break;
                    case 38400:
                        ComPortSettings.BaudRateComboIndex = 2;
                        break;
                    case 57600:
                        ComPortSettings.BaudRateComboIndex = 3;
                        break;
                    case 115200:
                        ComPortSettings.BaudRateComboIndex = 4;
                        break;
                }
                
            }

            // Handles 2 and 3 get a baud index of 1 regardless of the file. Only the main handle
            // gets ReloadParam.
            SPFormHandle2 = new Form2(ComPortSettings.ComPortComboIndex, 1, ComPortSettings.ManualCom, 1);
            SPFormHandle3 = new Form2(ComPortSettings.ComPortComboIndex, 1, ComPortSettings.ManualCom, 2);
            SPFormHandle = new Form2(ComPortSettings.ComPortComboIndex, ComPortSettings.BaudRateComboIndex, ComPortSettings.ManualCom, 0);
            SPFormHandle.ReloadParam();
            SPFormHandle4 = new Form2(ComPortSettings.ComPortComboIndex, ComPortSettings.BaudRateComboIndex, ComPortSettings.ManualCom, 3);

            // When the language file exists, its first line selects the language and the texts are
            // refreshed. Otherwise the file is created holding the current language.
            file_name = FlowPulse.MyFolder + "\\Init\\Language.ini";
            if (System.IO.File.Exists(file_name))
            {
                MyLanguage.LanguageType = System.IO.File.ReadAllLines(file_name)[0];
                RefreshFormLanguage();
                UpdateGraphLanguage();
            }
            else
            {
                using (StreamWriter file2 = new StreamWriter(file_name, false))
                {
                    file2.WriteLine(MyLanguage.LanguageType);
                    file2.Close();
                    file2.Dispose();
                }
            }

            file_name = FlowPulse.MyFolder + "\\Init\\Units.ini";
            if (System.IO.File.Exists(file_name))
            {
                String[] get_str = System.IO.File.ReadAllLines(file_name);
                FlowPulse.VelDistUnit = System.Convert.ToInt32(get_str[0]);
                FlowPulse.VelTimeUnit = System.Convert.ToInt32(get_str[1]);

                RefreshFormLanguage();
                UpdateGraphLanguage();
            }
            else
            {
                FlowPulse.VelDistUnit = 0;
                FlowPulse.VelTimeUnit = 0;

                using (StreamWriter file2 = new StreamWriter(file_name, false))
                {
                    file2.WriteLine(FlowPulse.VelDistUnit.ToString());
                    file2.WriteLine(FlowPulse.VelTimeUnit.ToString());
                    file2.Close();
                    file2.Dispose();
                }
            }
            FlowTimeUnitCombo.SelectedIndex = FlowPulse.VelTimeUnit;
            FlowDistUnitCombo.SelectedIndex = FlowPulse.VelDistUnit;
            // The volumetric label shows the full time unit, while the other three show only its
            // first letter. If the items read "L" and "min", this gives "L/min" and "L/m". An
            // empty time item would make Substring throw.
            VolumetricText.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem);
            RecordVolumetricText.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem).Substring(0, 1);
            RecordVolumetricText2.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem).Substring(0, 1);
            TraceVolumetricText.Text = FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem).Substring(0, 1);

        } // Form1_Load

        private void LoadLanguage()
        {
            Int16 i = 0;
            Int16 j = 0;

            // A relative name, so the file is looked for in the current working directory.
            String XMLOutPath = "MFPCMultiLanguageEsp.xml";
            // Any language other than Spanish or English falls back to English.
            if (!MyLanguage.LanguageType.Contains("Spanish") && !MyLanguage.LanguageType.Contains("English"))
            {
                MyLanguage.LanguageType = "English";
            }

            using (FileStream fileStream = System.IO.File.OpenRead(XMLOutPath))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ConformanceLevel = ConformanceLevel.Document;
                using (var reader = XmlReader.Create(fileStream, settings))
                {
                    while (reader.Read())
                    {
                        // Tag elements fill Tags in document order. Elements whose name contains
                        // the language name fill Phrases in order, so a phrase index is its
                        // position among that language's elements.
                        if (reader.NodeType == XmlNodeType.Element &&
                            reader.Name == "Tag")
                        {
                            MyLanguage.Tags[i] = reader.ReadElementContentAsString();
                            i++;
                        }
                        else if (reader.NodeType == XmlNodeType.Element &&
                                 reader.Name.Contains(MyLanguage.LanguageType))
                        {
                            MyLanguage.Phrases[j] = reader.ReadElementContentAsString();
                            j++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, not the UI thread.
        /// </summary>
        private void SpeedoWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            ProcessSpeedo(worker, e);
        }
        private void bootloaderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The port is released before the external program starts, so that program can open
            // it. This happens even if the launch then fails.
            Disconnected();

            // Prepare the process to run
            ProcessStartInfo start = new ProcessStartInfo();

            // Enter the executable to run, including the complete path
            start.FileName = AppDomain.CurrentDomain.BaseDirectory + "/MicroFlowPCBootloader.exe";

            // Run the external process
            try
            {
                // A failure to start only shows a message. Form1 stays disconnected.
                Process proc = new Process();
                proc.StartInfo = start;
                proc.Start();
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(MyLanguage.Phrases[99]);
            }
        }

        /// <summary>
        /// Needs the panes and curves assigned by SetupGraph and SetupGraph2; calling it before
        /// them throws.
        /// </summary>
        public void UpdateGraphLanguage()
        {
            FlowPulse.MyGraph.Title.Text = MyLanguage.Phrases[12];
            FlowPulse.MyGraph.XAxis.Title.Text = MyLanguage.Phrases[230];
            FlowPulse.MyGraph.YAxis.Title.Text = MyLanguage.Phrases[231];

            FlowPulse.MyLine1.Label.Text = MyLanguage.Phrases[11];
            TraceGraph.Invalidate();

            FlowPulse.MyRecGraph.Title.Text = MyLanguage.Phrases[10];
            FlowPulse.MyRecGraph.XAxis.Title.Text = MyLanguage.Phrases[232];
            FlowPulse.MyRecGraph.YAxis.Title.Text = MyLanguage.Phrases[18];
            FlowPulse.MyLine3.Label.Text = MyLanguage.Phrases[250];
            // When the time combo is empty, Substring(0, 1) would throw, so that case puts the
            // empty text in as it is, giving "(unit/)".
            if (String.Compare(FlowTimeUnitCombo.Text, "") == 0)
            {
                FlowPulse.MyRecGraph.YAxis.Title.Text = MyLanguage.Phrases[18] + " (" + FlowDistUnitCombo.Text + "/" + FlowTimeUnitCombo.Text + ")";
            }
            else
            {
                FlowPulse.MyRecGraph.YAxis.Title.Text = MyLanguage.Phrases[18] + " (" + FlowDistUnitCombo.Text + "/" + FlowTimeUnitCombo.Text.Substring(0, 1) + ")";
            }
            RecordGraph.Invalidate();
        } // UpdateGraphLanguage

        private void SetupGraph(ZedGraphControl zgc)
        {
            Int32 i;
            // Each trace curve gets 512 points at height 10. The X axis is fixed at -1 to 260, so
            // only part of them is in view.
            Int32 POINT_NUM = 512;

            FlowPulse.MyGraph = zgc.GraphPane;

            // Set the titles and axis labels
            FlowPulse.MyGraph.Title.Text = MyLanguage.Phrases[12];
            FlowPulse.MyGraph.XAxis.Title.Text = "";
            FlowPulse.MyGraph.YAxis.Title.Text = "";

            for (i = 0; i < POINT_NUM; i++)
            {
                FlowPulse.MyPoints1.Add(i, 10);
                FlowPulse.MyPoints10.Add(i, 10);
                FlowPulse.MyPoints11.Add(i, 10);
            }

            FlowPulse.MyLine1 = FlowPulse.MyGraph.AddCurve(MyLanguage.Phrases[11], FlowPulse.MyPoints1, Color.Blue, SymbolType.None);
            FlowPulse.MyLine10 = FlowPulse.MyGraph.AddCurve("", FlowPulse.MyPoints10, Color.Black, SymbolType.None);
            FlowPulse.MyLine11 = FlowPulse.MyGraph.AddCurve("", FlowPulse.MyPoints11, Color.Green, SymbolType.None);

            // The three marker curves each start with a single point at (1, 10).
            FlowPulse.MyPoints2.Add(1, 10.0);
            FlowPulse.MyPoints6.Add(1, 10.0);
            FlowPulse.MyPoints8.Add(1, 10.0);

            FlowPulse.MyLine2 = FlowPulse.MyGraph.AddCurve("", FlowPulse.MyPoints2, Color.Red, SymbolType.Circle);
            FlowPulse.MyLine8 = FlowPulse.MyGraph.AddCurve("", FlowPulse.MyPoints8, Color.Red, SymbolType.Circle);
            FlowPulse.MyLine6 = FlowPulse.MyGraph.AddCurve("", FlowPulse.MyPoints6, Color.Green, SymbolType.Square);

            // Manually control the X axis range
            FlowPulse.MyGraph.XAxis.Scale.Min = -1;
            FlowPulse.MyGraph.XAxis.Scale.Max = 260;
            FlowPulse.MyGraph.XAxis.MajorGrid.IsVisible = true;
            FlowPulse.MyGraph.XAxis.Title.Text = MyLanguage.Phrases[230];

            FlowPulse.MyGraph.YAxis.Scale.Min = 0;
            FlowPulse.MyGraph.YAxis.Scale.Max = 100;
            FlowPulse.MyGraph.YAxis.MajorGrid.IsVisible = true;
            FlowPulse.MyGraph.YAxis.Title.Text = MyLanguage.Phrases[231];

            // The Y axis is drawn reversed only when the type has not been set and the type is not
            // 2.
            if (FlowPulse.MicroFlowTypeSet == 0 && FlowPulse.MicroFlowType != 2)
            { //If using the MF Pro, display as if Reverse Flow is always on
                FlowPulse.MyGraph.YAxis.Scale.IsReverse = true;
            }

            FlowPulse.MyLine1.Line.Width = 2.0F;
            FlowPulse.MyLine10.Line.Width = 2.0F;
            FlowPulse.MyLine11.Line.Width = 2.0F;
            FlowPulse.MyLine2.Line.Width = 2.0F;
            FlowPulse.MyLine2.Symbol.Fill = new Fill(Color.Red);
            FlowPulse.MyLine2.Symbol.Border.Width = 3.0F;

            FlowPulse.MyLine8.Line.Width = 2.0F;
            FlowPulse.MyLine8.Symbol.Fill = new Fill(Color.Red);
            FlowPulse.MyLine8.Symbol.Border.Width = 3.0F;

            FlowPulse.MyLine6.Line.Width = 2.0F;
            FlowPulse.MyLine6.Symbol.Fill = new Fill(Color.Green);
            FlowPulse.MyLine6.Symbol.Border.Width = 3.0F;

            // Makes ZedGraph recompute the axes after the changes above.
            zgc.AxisChange();
        }

        private void SetupGraph2(ZedGraphControl zgc)
        {
            FlowPulse.MyRecGraph = zgc.GraphPane;

            // Set the titles and axis labels
            FlowPulse.MyRecGraph.Title.Text = MyLanguage.Phrases[10];
            FlowPulse.MyRecGraph.XAxis.Title.Text = "";
            FlowPulse.MyRecGraph.YAxis.Title.Text = "";

            // One point per recorded history slot. The X axis below spans the whole history.
            for (int i = 0; i < Recorder.FlowHistory.Length; i++)
            {
                FlowPulse.MyPoints3.Add(i, 0);
            }
            FlowPulse.MyLine3 = FlowPulse.MyRecGraph.AddCurve(MyLanguage.Phrases[250], FlowPulse.MyPoints3, Color.DarkGreen, SymbolType.None);

            FlowPulse.MyRecGraph.XAxis.Scale.Min = -1;
            FlowPulse.MyRecGraph.XAxis.Scale.Max = Recorder.FlowHistory.Length;
            FlowPulse.MyRecGraph.XAxis.MajorGrid.IsVisible = true;
            FlowPulse.MyRecGraph.XAxis.Title.Text = MyLanguage.Phrases[232];

            FlowPulse.MyRecGraph.YAxis.Scale.Min = 0;
            // Starts at 0 to 6; UpdateFlowAxis later sets the top from the maximum speed.
            FlowPulse.MyRecGraph.YAxis.Scale.Max = 6;
            FlowPulse.MyRecGraph.YAxis.Title.Text = MyLanguage.Phrases[18];

            FlowPulse.MyRecGraph.YAxis.MajorGrid.IsVisible = true;

            FlowPulse.MyLine3.Line.Width = 2.0F;
            zgc.IsZoomOnMouseCenter = true;
            zgc.AxisChange();
        }

        private void UpdateFlowAxis()
        {
            FlowPulse.MyRecGraph = RecordGraph.GraphPane;

            float spd_max;
            // Scales the maximum speed down by 1000, then by distance unit: 0 leaves it, 1
            // multiplies by 1000, 2 by 3.28. The time unit multiplies by 60 for 1 and 3600 for 2.
            // Example: 2500 becomes 2.5, unit 2 gives 8.2, time 1 gives 492.
            float spd_temp = FlowPulse.MaxFlowSpeed / 1000.0F;
            spd_max = spd_temp;

            switch (FlowPulse.VelDistUnit)
            {
                case 0:
                    spd_max = spd_temp;
                    break;
                case 1:
                    spd_max = spd_temp * 1000.0F;
                    break;
                case 2:
                    spd_max = spd_temp * 3.28F;
                    break;
            } //switch

            switch (FlowPulse.VelTimeUnit)
            {
                case 1:
                    spd_max = spd_max * 60.0F;
                    break;
                case 2:
                    spd_max = spd_max * 3600.0F;
                    break;
                case 0:
                    break;
            } //switch  

            // Same label rule as UpdateGraphLanguage, except that an empty time combo makes
            // Substring throw here.
            FlowPulse.MyRecGraph.YAxis.Title.Text = MyLanguage.Phrases[18] + " (" + FlowDistUnitCombo.GetItemText(FlowDistUnitCombo.SelectedItem) + "/" + FlowTimeUnitCombo.GetItemText(FlowTimeUnitCombo.SelectedItem).Substring(0, 1) + ")";

            FlowPulse.MyRecGraph.YAxis.Scale.Max = spd_max;
            // Type 2 gets an axis symmetric about zero. Every other type starts at 0.
            if (FlowPulse.MicroFlowType == 2)
            {
                FlowPulse.MyRecGraph.YAxis.Scale.Min = -FlowPulse.MyRecGraph.YAxis.Scale.Max;
            }
            else
            {
                FlowPulse.MyRecGraph.YAxis.Scale.Min = 0;
            }
            RecordGraph.AxisChange();
        }

        private void SetupGraph3(ZedGraphControl zgc)
        {
            FlowPulse.MyRepGraph = zgc.GraphPane;

            // Set the titles and axis labels
            FlowPulse.MyRepGraph.Title.Text = MyLanguage.Phrases[233];
            FlowPulse.MyRepGraph.XAxis.Title.Text = "";
            FlowPulse.MyRepGraph.YAxis.Title.Text = "";

            // Every replay point starts at 90, inside the 10 to 100 Y range set below.
            for (int i = 0; i < Recorder.FlowHistory.Length; i++)
            {
                FlowPulse.MyPoints4.Add(i, 90);
            }

            FlowPulse.MyLine4 = FlowPulse.MyRepGraph.AddCurve("Replay Trace", FlowPulse.MyPoints4, Color.DarkBlue, SymbolType.None);

            FlowPulse.MyPoints5.Add(1, 90.0);
            FlowPulse.MyLine5 = FlowPulse.MyRepGraph.AddCurve("", FlowPulse.MyPoints5, Color.Red, SymbolType.Circle);
            // This curve gets no points here.
            FlowPulse.MyLine7 = FlowPulse.MyRepGraph.AddCurve("", FlowPulse.MyPoints7, Color.Green, SymbolType.Square);
            // Manually control the X axis range
            FlowPulse.MyRepGraph.XAxis.Scale.Min = -1;
            FlowPulse.MyRepGraph.XAxis.Scale.Max = 500;
            FlowPulse.MyRepGraph.XAxis.MajorGrid.IsVisible = true;

            FlowPulse.MyRepGraph.YAxis.Scale.Min = 10;
            FlowPulse.MyRepGraph.YAxis.Scale.Max = 100;
            FlowPulse.MyRepGraph.YAxis.MajorGrid.IsVisible = true;

            FlowPulse.MyLine4.Line.Width = 2.0F;
            FlowPulse.MyLine5.Line.Width = 2.0F;
            FlowPulse.MyLine5.Symbol.Fill = new Fill(Color.Red);
            FlowPulse.MyLine5.Symbol.Border.Width = 3.0F;
            FlowPulse.MyLine7.Symbol.Fill = new Fill(Color.Green);
            FlowPulse.MyLine7.Symbol.Border.Width = 3.0F;

            zgc.AxisChange();
        }

        private void Disconnected()
        {
            try
            { //It is possible to catch an error when closing the SerialPort
                // Disposed only when open. The field keeps the disposed instance afterwards.
                if ((myComPort != null) && myComPort.IsOpen)
                {
                    myComPort.Close();
                    myComPort.Dispose();
                }
            }
            catch
            {
            }

            mAOutputText.ForeColor = Color.Gray;
            FlowPulse.WaitingHDReply = false;
            FlowPulse.WaitingHDReplyCount = 0;
            Recorder.RecordOn = 0;
            RecordTimer.Enabled = false;

            ComPortSettings.autoConn = false;
            // Status 0 and autoConn false together put the Connect button back on its connect
            // branch.
            ComPortSettings.ConnStatus = 0;
            FlowPulse.ConnCheck = 0;

            FlowPulse.SendDefaultParamMsgFlag = false;
            FlowPulse.CalibrationCheck = false;
            FlowPulse.CalibrationStatus = 2;

            ConnectDeviceButton.Enabled = true;
            ConnectDeviceButton.BackgroundImage = FlowPulsePC.Properties.Resources.Connect;
            toolStripStatusLabel1.Text = MyLanguage.Phrases[163];
            DeviceBulb.BackgroundImage = FlowPulsePC.Properties.Resources.DimBulb;
            DeviceBulb.BorderColor = Color.Black;
            DeviceBulb.BackColor = Color.DimGray;
            FlowBulb.BackgroundImage = FlowPulsePC.Properties.Resources.DimBulb;
            FlowBulb.BorderColor = Color.Black;
            FlowBulb.BackColor = Color.DimGray;
            toolTip2.SetToolTip(ConnectDeviceButton, MyLanguage.Phrases[182]);
            RecordButton.BackgroundImage = FlowPulsePC.Properties.Resources.SaveOff;
            RecordButton.FlatAppearance.BorderColor = Color.White;
            TraceButton.FlatAppearance.BorderColor = Color.White;
            FlowPulse.TraceStatus = 0;

            FlowPulse.SystemBulbLight = false;
            FlowPulse.DeviceBulbLight = false;

            UserSetButton.Enabled = false;
            UserSetButton.BackColor = Color.Gray;

            FlowPulse.AccessLevel = 0;

            AccessLevelCombo.SelectedIndex = FlowPulse.AccessLevel;
            AccessLevelCombo.Enabled = false;
            ParamSendButton.Enabled = true;

            mAOutputText.ForeColor = Color.Gray;

            // Live readings and the replay noise figures are zeroed only when replay is idle, so a
            // running replay keeps its display.
            if (Replayer.ReplayerStatus == 0)
            {
                SigStrengthBar.Value = 1;
                ConfidenceBar.Value = 1;

                FlowPulse.FlowVel = 0;
                FlowPulse.FlowRate = 0;
                FlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F1");
                TraceFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F1");
                RecordFlowRateDisplay.Text = FlowPulse.FlowRate.ToString("F1");
                RecordFlowRateDisplay2.Text = FlowPulse.FlowRate.ToString("F1");
                RecordFlowRateDisplay_r.Text = FlowPulse.FlowRate.ToString("F1");

                Replayer.RHS_Big_Mag = 0;
                Replayer.RHS_Area_thresh = 0;
                Replayer.reset_count = 0;
                stddev.Text = "0";
                DelIndexDisplay.Text = "0";
                AreaThreshDisplay.Text = "0";
                SpikeStatusLabel.Text = "Normal";

                FlowPulse.FlowVel_abs = 0;
                FlowPulse.FlowRate_abs = 0;

                Replayer.DateTimeList.Clear();

                // Starts the dial worker again unless it is already running.
                if (!SpeedoWorker.IsBusy)
                {
                    SpeedoWorker.RunWorkerAsync();
                }
            }
            QCLabel.Visible = false;
            NoiseLogCheckBox.Visible = false;
            QCComLabel.Visible = false;
            SimFlowCombo.Visible = false;
            // The device type is cleared last. SetupGraph and UpdateFlowAxis read both of these
            // values.
            FlowPulse.MicroFlowTypeSet = 0;
            FlowPulse.MicroFlowType = 0;
        } // Disconnected
    }
}
