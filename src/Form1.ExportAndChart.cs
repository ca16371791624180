/*
 * Converts recorded data files to CSV, replays them onto the record chart, and sends single Modbus
 * messages over a serial port. The export handler and both chart handlers follow the same path. A
 * multi-select file dialog picks the files, the chosen paths are sorted, and each file is read
 * line by line. For each line, DataParser fills the fields of DataFileConverter (and also
 * FlowPulse.TransRead and FlowPulse.rainflag), so every record overwrites the values of the one
 * before. A single catch ends the whole batch at the first exception. The two Modbus handlers call
 * Disconnected, wait for an OK from a settings dialog, build a new myComPort from ComPortSettings,
 * write one eight-byte message and close the port again.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Text;
using System.IO.Ports;
using System.Drawing.Printing;
using System.Windows.Threading;
using ZedGraph;
using System.IO;

namespace FlowPulsePC
{
    public partial class Form1 : Form
    {
        #region convert data file to .csv file

        /// <summary>
        /// Writes one CSV next to each chosen file, with the same name and a .csv extension. Each
        /// CSV holds a separator line, a seven-column header in the current UI language, then one
        /// row per line of the source file.
        /// </summary>
        private void exportDataCsvToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Receives one DataParser output. It is reset to 0 before every record so that each
            // parse starts from 0.
            var dpBand = new int();

            #region Convert

            // OpenFD is a dialog shared with the chart handlers, so each handler sets every option
            // again before showing it.
            OpenFD.Title = MyLanguage.Phrases[192] + ":";
            OpenFD.InitialDirectory = Replayer.FolderName;
            OpenFD.Filter = "Data (MicroFlow-*.txt, **.mlg)|*.txt;*.mlg";
            OpenFD.Multiselect = true;
            // With RestoreDirectory false, the process's current directory may be left at the
            // folder the user browsed to.
            OpenFD.RestoreDirectory = false;
            // A cancelled dialog chooses nothing, whatever was chosen before.
            DataFileConverter.ChosenFiles = (OpenFD.ShowDialog() == DialogResult.OK) ? OpenFD.FileNames : new string[0];

            // An empty selection, including a cancelled dialog, leaves the handler without
            // touching any file.
            if (DataFileConverter.ChosenFiles.Length != 0)
            {


                // Any exception from reading, parsing, date formatting or writing skips the
                // remaining files and the success message. CSVs already finished stay on disk, and
                // the one in progress keeps what its writers flushed before the failure.
                try
                {


                    if (DataFileConverter.ChosenFiles.Length != 0)
                    {
                        // Sorting orders the batch by full path, whatever order the dialog
                        // returned, so the CSVs are produced in that order.
                        Array.Sort(DataFileConverter.ChosenFiles);
                    }


                    // CurFilesIndex is a field of DataFileConverter rather than a local, and the
                    // chart handlers reset and advance the same field.
                    DataFileConverter.CurFilesIndex = 0;

                    while (DataFileConverter.CurFilesIndex < DataFileConverter.ChosenFiles.Length)
                    {

                        // For all the chosen files
                        DataFileConverter.CurFile = DataFileConverter.ChosenFiles[DataFileConverter.CurFilesIndex];

                        // Read the whole old record file into memory
                        DataFileConverter.CSVDataFile = DataFileConverter.CurFile;

                        // The extension is matched in any case, as the dialog lists "LOG.MLG"
                        // too, and only the extension is replaced, so the log itself is never
                        // the target. The .txt test runs before the .mlg one.
                        if (DataFileConverter.CSVDataFile.ToLower().Contains(@".txt"))
                        {
                            // For example, a.TXT becomes a.csv in the same folder, and an existing
                            // file of that name is overwritten below.
                            DataFileConverter.CSVDataFile = Path.ChangeExtension(DataFileConverter.CSVDataFile, @".csv");
                        }
                        else if (DataFileConverter.CSVDataFile.ToLower().Contains(@".mlg"))
                        {
                            DataFileConverter.CSVDataFile = Path.ChangeExtension(DataFileConverter.CSVDataFile, @".csv");
                        }


                        // The source is read whole before its CSV is cleared. An empty source
                        // gives no lines, so its CSV ends up with only the separator line and the
                        // header.
                        DataFileConverter.CurFileRec = System.IO.File.ReadAllLines(DataFileConverter.CurFile);


                        // For every record in the file
                        DataFileConverter.CurRecIndex = 0;

                        // Clear .csv file
                        System.IO.File.WriteAllText(DataFileConverter.CSVDataFile, string.Empty);

                        // Write the first line -- separator
                        using (System.IO.StreamWriter file = new StreamWriter(DataFileConverter.CSVDataFile, true, System.Text.Encoding.Default))
                        {
                            // WriteAllText emptied the file just before, so this append makes the
                            // separator line the first line. The writer is closed before a second
                            // writer reopens the same file. Encoding.Default is platform- and
                            // system-dependent, so the bytes of localized header text can differ
                            // between machines.
                            file.WriteLine(FlowPulse.DataCSVSepLine);
                        }


                        // Append the 2nd 
                        using (System.IO.StreamWriter file = new StreamWriter(DataFileConverter.CSVDataFile, true, System.Text.Encoding.Default))
                        {
                            // The header has seven columns, one for each field of a data row:
                            // Date, Time, three velocity columns marked m/s, then phrases 21 and
                            // 22 above SigStrength and Confidence. Every row must keep this count,
                            // which is why the other branch below pads with empty fields. This
                            // writer stays open for all rows of the file.
                            file.WriteLine(MyLanguage.Phrases[280] + FlowPulse.DataCSVSep + MyLanguage.Phrases[281] + FlowPulse.DataCSVSep + MyLanguage.Phrases[18] + "(m/s)" + FlowPulse.DataCSVSep + MyLanguage.Phrases[18] + "_r(m/s)" + FlowPulse.DataCSVSep + MyLanguage.Phrases[18] + "2(m/s)" + FlowPulse.DataCSVSep + MyLanguage.Phrases[21] + FlowPulse.DataCSVSep + MyLanguage.Phrases[22]);

                            // Each line of the source becomes one row, blank lines included. What
                            // DataParser leaves in the fields for such a line decides the row, and
                            // any exception it raises ends the batch.
                            while (DataFileConverter.CurRecIndex < DataFileConverter.CurFileRec.Length)
                            {
                                dpBand = 0;
                                DataFileConverter.CurLine = DataFileConverter.CurFileRec[DataFileConverter.CurRecIndex];


                                // Parsing data
                                DataParser(ref DataFileConverter.CurLine,
                                ref DataFileConverter.DelIndex, // DelIndex
                                ref DataFileConverter.AvgDopBand, // Doppler spread
                                ref DataFileConverter.myFlow,  // FlowRate, previously: MeanBuf[1] 
                                ref DataFileConverter.SigStrength, // SigStrength, previously: MeanBuf[3]
                                ref DataFileConverter.Confidence, // Confidence, previously: MeanBuf[4]
                                ref DataFileConverter.mAOutput, // mAOutput, previously: MeanBuf[5]
                                ref DataFileConverter.AlarmStatus, // AlarmStatus 
                                ref DataFileConverter.Trace, // Trace
                                ref DataFileConverter.PipeID, // PipeID: Identical to the project record!
                                ref DataFileConverter.FlowType, // FlowType
                                ref DataFileConverter.UnitVol, // Volume unit
                                ref DataFileConverter.UnitTime, // Time unit
                                ref DataFileConverter.Interval, // Time Interval
                                ref dpBand,  // SeaLev reference, previously: MeanBuf[10]
                                ref DataFileConverter.SiteID, // Site ID: Identical to the project record! 
                                ref DataFileConverter.Date, // Date, "YYYYMMdd"
                                ref DataFileConverter.Time, // Time
                                ref FlowPulse.TransRead, // Range in cm
                                ref DataFileConverter.DelIndex2,
                                ref DataFileConverter.myFlow2,
                                ref DataFileConverter.tiltangle,
                                ref DataFileConverter.myFlow_r,                                ref DataFileConverter.DelIndex_r,

ref FlowPulse.rainflag,ref DataFileConverter.abs_flow);


                                // The export writes the logged value exactly as parsed. The
                                // rate/velocity conversion by FlowType is done only by the chart
                                // handlers.
                                DataFileConverter.FlowRate = DataFileConverter.myFlow;

                                // MicroFlowType is read from FlowPulse, not from the record, so
                                // the same file gets different column contents depending on that
                                // setting at export time.
                                if (FlowPulse.MicroFlowType == 2)
                                {
                                    DataFileConverter.FlowRate2 = DataFileConverter.myFlow2;
                                    DataFileConverter.FlowRate_r = DataFileConverter.myFlow_r;

                                    DataFileConverter.FlowRate_abs = DataFileConverter.abs_flow;
                                }

                                // Rounds to two decimals, so 1.23456 becomes 1.23. The rows below
                                // write it with a decimal point in every language, as the
                                // separator is a comma.
                                DataFileConverter.FlowRate = (float)Math.Round(DataFileConverter.FlowRate, 2);
                                // Math.Round on a double rounds exact midpoints to even, so a
                                // value of 1.125 becomes 1.12, not 1.13.
                                if (FlowPulse.MicroFlowType == 2)
                                {
                                    DataFileConverter.FlowRate2 = (float)Math.Round(DataFileConverter.FlowRate2, 2);
                                    DataFileConverter.FlowRate_r = (float)Math.Round(DataFileConverter.FlowRate_r, 2);
                                    DataFileConverter.FlowRate_abs = (float)Math.Round(DataFileConverter.FlowRate_abs, 2);
                                }

                                // Date must arrive as YYYYMMdd. The first Insert gives YYYY-MMdd,
                                // and index 7 then counts the dash already added, giving
                                // YYYY-MM-dd. A Date shorter than six characters makes the second
                                // Insert throw, which ends the batch.
                                DataFileConverter.Date = DataFileConverter.Date.Insert(4, "-");
                                DataFileConverter.Date = DataFileConverter.Date.Insert(7, "-");

                                // Time works the same way: hhmmss becomes hh:mmss and then
                                // hh:mm:ss. Fewer than four characters makes the second Insert
                                // throw.
                                DataFileConverter.Time = DataFileConverter.Time.Insert(2, ":");
                                DataFileConverter.Time = DataFileConverter.Time.Insert(5, ":");

                                // For MicroFlowType 2 the row carries FlowRate, then FlowRate_abs
                                // in the fourth column, then FlowRate2, followed by SigStrength
                                // and Confidence. Numbers use the invariant culture so they keep a
                                // decimal point.
                                if (FlowPulse.MicroFlowType == 2)
                                {
                                    DataFileConverter.DataLine = DataFileConverter.Date + FlowPulse.DataCSVSep + DataFileConverter.Time + FlowPulse.DataCSVSep + DataFileConverter.FlowRate.ToString(System.Globalization.CultureInfo.InvariantCulture) + FlowPulse.DataCSVSep + DataFileConverter.FlowRate_abs.ToString(System.Globalization.CultureInfo.InvariantCulture) + FlowPulse.DataCSVSep + DataFileConverter.FlowRate2.ToString(System.Globalization.CultureInfo.InvariantCulture) + FlowPulse.DataCSVSep + DataFileConverter.SigStrength.ToString(System.Globalization.CultureInfo.InvariantCulture) + FlowPulse.DataCSVSep + DataFileConverter.Confidence.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                }
                                else
                                {
                                    // Three separators in a row leave the fourth and fifth columns
                                    // empty, so SigStrength and Confidence still line up under
                                    // their headings.
                                    DataFileConverter.DataLine = DataFileConverter.Date + FlowPulse.DataCSVSep + DataFileConverter.Time + FlowPulse.DataCSVSep + DataFileConverter.FlowRate.ToString(System.Globalization.CultureInfo.InvariantCulture) + FlowPulse.DataCSVSep + FlowPulse.DataCSVSep + FlowPulse.DataCSVSep + DataFileConverter.SigStrength.ToString(System.Globalization.CultureInfo.InvariantCulture) + FlowPulse.DataCSVSep + DataFileConverter.Confidence.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                }

                                // The row goes through the writer opened for the header, so each
                                // file is opened twice in all, not once per row.
                                file.WriteLine(DataFileConverter.DataLine);



                                // Advancing the shared CurRecIndex is the only thing that ends
                                // this while loop. A new path through the body must still reach
                                // this line.
                                DataFileConverter.CurRecIndex = DataFileConverter.CurRecIndex + 1;
                            }

                            file.Close();
                            file.Dispose();
                        }

                        // Moves to the next chosen file. The loop ends once every file has been
                        // converted.
                        DataFileConverter.CurFilesIndex = DataFileConverter.CurFilesIndex + 1;
                    }

                    // Shown once, and only after every chosen file was converted without an
                    // exception.
                    MessageBox.Show(MyLanguage.Phrases[154], MyLanguage.Phrases[235]);


                }
                catch (Exception ex)
                {
                    // Reports only that the conversion failed. The exception text is not shown,
                    // and files after the failing one are not converted.
                    toolStripStatusLabel1.Text = MyLanguage.Phrases[173];
                    MessageBox.Show(MyLanguage.Phrases[119], MyLanguage.Phrases[235]);
                }

            }

            #endregion CSVDataFile
        }

        #endregion convert data file to .csv file

        #region ModBus

        /// <summary>
        /// Opens a new serial port from ComPortSettings and writes one message built from
        /// ComPortSettings.MBID and the fixed arguments 6, 51 and 3. It reads no reply. After a
        /// write that raised no exception, it sets ComPortSettings.autoConn.
        /// </summary>
        private void modbusToPC485ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            byte[] myMB = new byte[8];

            // Called before the settings dialog, so it runs even when the user then cancels.
            Disconnected();

            SPFormHandle2.ShowDialog(this);
            // Only an OK result goes on. Any other result leaves myComPort as it was.
            if (SPFormHandle2.DialogResult == DialogResult.OK)
            {
                // A new SerialPort instance is assigned to the form's myComPort field, with every
                // setting taken from ComPortSettings.
                myComPort = new System.IO.Ports.SerialPort();
                myComPort.PortName = ComPortSettings.ComPort;
                myComPort.Parity = ComPortSettings.Parity;
                myComPort.BaudRate = ComPortSettings.BaudRate;
                myComPort.DataBits = ComPortSettings.DataBits;
                myComPort.StopBits = ComPortSettings.StopBits;
                myComPort.Handshake = ComPortSettings.Handshake;

                try
                {
                    if (!myComPort.IsOpen)
                    {
                        // A new instance is not yet open, so Open always runs here. A busy or
                        // missing port makes it throw into the catch below.
                        myComPort.Open();
                    }

                    if (myComPort.IsOpen == true)
                    {
                        // BuildMessage fills the eight-byte buffer passed by ref. The Write below
                        // sends exactly eight bytes, so the buffer size and that count must stay
                        // in step with what BuildMessage produces.
                        BuildMessage(ComPortSettings.MBID, 6, 51, 3, ref myMB);
                        myComPort.Write(myMB, 0, 8);
                        // The port is closed right after the write, so anything the device sends
                        // back is not read.
                        myComPort.Close();
                        myComPort.Dispose();
                        MessageBox.Show(MyLanguage.Phrases[155], MyLanguage.Phrases[235], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        // Reached only when Open and Write raised no exception.
                        ComPortSettings.autoConn = true;
                    }
                }
                catch (Exception ex)
                {
                    // Open and Write failures both land here, and the port is closed and disposed
                    // before the handler returns.
                    MessageBox.Show(MyLanguage.Phrases[156], MyLanguage.Phrases[235], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    myComPort.Close();
                    myComPort.Dispose();
                }
            }
        }



        /// <summary>
        /// Sends a message built from ComPortSettings.MBID, 6, ComPortSettings.MBRegister and
        /// ComPortSettings.MBValue. It then reads an eight-byte reply and shows the sent and
        /// received bytes side by side.
        /// </summary>
        private void writeModbusRegisterToolStripMenuItem_Click(object sender, EventArgs e)
        {

            byte[] myMB = new byte[8];
            byte[] myMB0 = new byte[8];
            int i = 0;

            Disconnected();

            // SPFormHandle3 is shown modally, so its DialogResult is final when the check below
            // runs.
            SPFormHandle3.ShowDialog(this);
            
            if (SPFormHandle3.DialogResult== DialogResult.OK)
            {
                // Configuring the port has its own try. A failure here shows the error message,
                // and the second try still runs with the port as far as it was configured.
                try
                {
                    myComPort = new System.IO.Ports.SerialPort();
                    myComPort.PortName = ComPortSettings.ComPort;
                    myComPort.Parity = ComPortSettings.Parity;
                    myComPort.BaudRate = ComPortSettings.BaudRate;
                    myComPort.DataBits = ComPortSettings.DataBits;
                    myComPort.StopBits = ComPortSettings.StopBits;
                    myComPort.Handshake = ComPortSettings.Handshake;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(MyLanguage.Phrases[156], MyLanguage.Phrases[235], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                // Open, write and read failures, including a read timeout, all go to the catch at
                // the end of this block.
                try
                {

                    if (!myComPort.IsOpen)
                    {
                        myComPort.Open();
                    }

                    if (myComPort.IsOpen == true)
                    {
                        // MBRegister and MBValue are passed as they are stored in ComPortSettings,
                        // with no range check here.
                        BuildMessage(ComPortSettings.MBID, 6, ComPortSettings.MBRegister, ComPortSettings.MBValue, ref myMB);
                        myComPort.Write(myMB, 0, 8);
                        // A normal reply to function 6 echoes the request, so eight bytes are
                        // read. Each one-byte Read waits up to a second for its byte; a silent
                        // device or a short reply ends in the serial port error below.
                        myComPort.ReadTimeout = 1000;
                        for (i = 0; i < 8; i++) //byte i:0->7
                        {
                            // Reading one byte per call at index i keeps each byte in its own slot
                            // even when the reply arrives in pieces. A single larger Read could
                            // return fewer bytes than asked.
                            myComPort.Read(myMB0, i, 1);
                        }
                        myComPort.Close();
                        myComPort.Dispose();
                        // BitConverter.ToString prints bytes as dash-separated hex pairs, so
                        // {0x0A, 0xFF} shows as 0A-FF. This lets the request and the reply be
                        // compared by eye.
                        MessageBox.Show(MyLanguage.Phrases[157] + ": " + BitConverter.ToString(myMB) + "\n" + MyLanguage.Phrases[158] + ": " + BitConverter.ToString(myMB0), MyLanguage.Phrases[235], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        // Reached only if Open returned without an exception yet the port still
                        // reports closed. It shows phrase 93 instead of the failure phrase in the
                        // catch.
                        myComPort.Close();
                        myComPort.Dispose();
                        MessageBox.Show(MyLanguage.Phrases[93], MyLanguage.Phrases[235], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    // A timeout from the byte reads ends here as well, and any bytes already
                    // received are not shown.
                    MessageBox.Show(MyLanguage.Phrases[156], MyLanguage.Phrases[235], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    myComPort.Close();
                    myComPort.Dispose();
                }
            }
        }


        #endregion ModBus

        #region Chart button clicked and exit the replay

        /// <summary>
        /// Replays the chosen record files onto RecordGraph one record at a time, and asks the user
        /// after every 2000 records of a file whether to go on. ChartButton_Click follows the same
        /// steps, and only the status phrase in its catch differs.
        /// </summary>
        private void ChartDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dpBand = new int();

            #region Chart

            // Indexes Recorder.FlowHistory in the shift loop and the plot loop.
            short i;
            // Counts records handled since the last prompt within the current file. 2000 triggers
            // the prompt, and 9999 marks that the user answered No.
            int ChartCounter = 0;

            OpenFD.Title = MyLanguage.Phrases[191] + ":";
            OpenFD.InitialDirectory = Replayer.FolderName;
            OpenFD.Filter = "Data (MicroFlow-*.txt, **.mlg)|*.txt;*.mlg";
            OpenFD.Multiselect = true;
            OpenFD.RestoreDirectory = false;
            // A cancelled dialog chooses nothing, whatever was chosen before.
            DataFileConverter.ChosenFiles = (OpenFD.ShowDialog() == DialogResult.OK) ? OpenFD.FileNames : new string[0];

            if (DataFileConverter.ChosenFiles.Length != 0)
            {
                // Disconnect connection.
                Disconnected();

                // 1 while charting may continue. Only a No answer sets it to 0, and both loops
                // test it.
                DataFileConverter.ChartRemaining = 1;
                try
                {
                    if (DataFileConverter.ChosenFiles.Length != 0)
                    {
                        Array.Sort(DataFileConverter.ChosenFiles);
                    }

                    DataFileConverter.CurFilesIndex = 0;

                    // Brings RecordTab forward before the first record is plotted.
                    TabControl.SelectedTab = RecordTab;
                    // The non-short-circuit & evaluates both comparisons, which is harmless here
                    // since neither has side effects.
                    while ((DataFileConverter.CurFilesIndex < DataFileConverter.ChosenFiles.Length) & (DataFileConverter.ChartRemaining == 1))
                    {
                        DataFileConverter.CurFile = DataFileConverter.ChosenFiles[DataFileConverter.CurFilesIndex];
                        // CSVDataFile is set to the source path itself, and this handler writes no
                        // file.
                        DataFileConverter.CSVDataFile = DataFileConverter.CurFile;
                        // A file that cannot be read throws, and the catch then stops charting for
                        // all remaining files too.
                        DataFileConverter.CurFileRec = System.IO.File.ReadAllLines(DataFileConverter.CurFile);
                        // For every record in the file
                        DataFileConverter.CurRecIndex = 0;
                        // The counter restarts for each file, so prompts come after every 2000
                        // records within a file, not across files.
                        ChartCounter = 0;
                        // For example, a file of 4500 records prompts after records 2000 and 4000.
                        // With two Yes answers, it plots through to its last record.
                        while ((DataFileConverter.CurRecIndex < DataFileConverter.CurFileRec.Length) & (ChartCounter < 2000) & (DataFileConverter.ChartRemaining == 1))
                        {
                            DataFileConverter.CurLine = DataFileConverter.CurFileRec[DataFileConverter.CurRecIndex];
                            dpBand = 0;
                            // Parsing data
                            DataParser(ref DataFileConverter.CurLine,
                            ref DataFileConverter.DelIndex, // DelIndex
                            ref DataFileConverter.AvgDopBand, // Doppler spread
                            ref DataFileConverter.myFlow, // FlowRate, previously: MeanBuf[1]
                            ref DataFileConverter.SigStrength, // SigStrength, previously: MeanBuf[3]
                            ref DataFileConverter.Confidence, // Confidence, previously: MeanBuf[4]
                            ref DataFileConverter.mAOutput, // mAOutput, previously: MeanBuf[5]
                            ref DataFileConverter.AlarmStatus, // AlarmStatus 
                            ref DataFileConverter.Trace, // Trace
                            ref DataFileConverter.PipeID, // PipeID: Identical to the project record! 
                            ref DataFileConverter.FlowType, // FlowType
                            ref DataFileConverter.UnitVol, // Volume unit
                            ref DataFileConverter.UnitTime, // Time unit
                            ref DataFileConverter.Interval, // Time Interval
                            ref dpBand, // SeaLev reference, previously: MeanBuf[10]
                            ref DataFileConverter.SiteID, // Site ID: Identical to the project record! 
                            ref DataFileConverter.Date, // Date, "YYYYMMdd"
                            ref DataFileConverter.Time, // Time
                            ref FlowPulse.TransRead, // Range in cm
                            ref DataFileConverter.DelIndex2,
                            ref DataFileConverter.myFlow2,
                            ref DataFileConverter.tiltangle,
                            ref DataFileConverter.myFlow_r,
                            ref DataFileConverter.DelIndex_r, 
                            ref FlowPulse.rainflag,ref DataFileConverter.abs_flow);

                            #region convert flow rate unit

                            // Convert the logged flow rate to flow velocity for Chart
                            if (DataFileConverter.FlowType == 1)
                            {
                                // FlowType 1: the logged value is a rate, and the velocity is
                                // derived from it using the PipeID, UnitVol and UnitTime parsed
                                // from the same record. Records logged with different pipes or
                                // units therefore each convert correctly.
                                DataFileConverter.FlowRate = DataFileConverter.myFlow;
                                DataFileConverter.FlowVel = FlowRateToSpeed(DataFileConverter.FlowRate, DataFileConverter.PipeID, DataFileConverter.UnitVol, DataFileConverter.UnitTime);

                                if (FlowPulse.MicroFlowType == 2)
                                {
                                    DataFileConverter.FlowRate_abs = DataFileConverter.abs_flow;
                                    DataFileConverter.FlowVel_abs = FlowRateToSpeed(DataFileConverter.FlowRate_abs, DataFileConverter.PipeID, DataFileConverter.UnitVol, DataFileConverter.UnitTime);
                                }
                            }
                            else if (DataFileConverter.FlowType == 0)
                            {
                                // FlowType 0 is the reverse: the logged value is the velocity. Any
                                // other FlowType leaves FlowVel, FlowRate and their _abs pairs
                                // holding the previous record's values.
                                DataFileConverter.FlowVel = DataFileConverter.myFlow;
                                DataFileConverter.FlowRate = FlowSpeedToRate(DataFileConverter.FlowVel, DataFileConverter.PipeID, DataFileConverter.UnitVol, DataFileConverter.UnitTime);
                                if (FlowPulse.MicroFlowType == 2)
                                {
                                    DataFileConverter.FlowVel_abs = DataFileConverter.abs_flow;
                                    DataFileConverter.FlowRate_abs = FlowSpeedToRate(DataFileConverter.FlowVel_abs, DataFileConverter.PipeID, DataFileConverter.UnitVol, DataFileConverter.UnitTime);
                                }
                            }
                            #endregion convert flow rate unit

                            #region Update flow axis

                            // Runs for every record, before the history is updated, whether or not
                            // the record is plotted.
                            UpdateFlowAxis();
                            #endregion Update flow axis

                            #region Replay

                            // Only with ReplayerStatus 0 does a record reach the chart. Otherwise
                            // it is still parsed and converted, and it still counts toward the
                            // 2000.
                            if (Replayer.ReplayerStatus == 0) // Plotting
                            {
                                // Shifts the history left by one so index 0 drops out. With [a, b,
                                // c] and a new value d, the array is [b, c, c] after the shift and
                                // [b, c, d] after the assignment below. If FlowType is neither 0
                                // nor 1, no assignment follows and c is repeated.
                                for (i = 0; i <= Recorder.FlowHistory.Length - 2; i++)
                                {
                                    Recorder.FlowHistory[i] = Recorder.FlowHistory[i + 1];
                                }

                                // Turn FlowVel or FlowRate into Recorder.FlowHistory() 
                                if (DataFileConverter.FlowType == 0)
                                {
                                    if (FlowPulse.MicroFlowType == 2)
                                    { Recorder.FlowHistory[Recorder.FlowHistory.Length - 1] = DataFileConverter.FlowVel_abs; }
                                    else
                                    { Recorder.FlowHistory[Recorder.FlowHistory.Length - 1] = DataFileConverter.FlowVel; }
                                }
                                else if (DataFileConverter.FlowType == 1)
                                {
                                    if (FlowPulse.MicroFlowType == 2)
                                    { Recorder.FlowHistory[Recorder.FlowHistory.Length - 1] = DataFileConverter.FlowRate_abs; }
                                    else
                                    { Recorder.FlowHistory[Recorder.FlowHistory.Length - 1] = DataFileConverter.FlowRate; }
                                }

                                // The plotted points are rebuilt from the whole history on every
                                // record, with x as the array index from 0 to Length-1.
                                // MicroFlowType 2 plots the _abs values.
                                FlowPulse.MyLine3.Clear();
                                for (i = 0; i <= Recorder.FlowHistory.Length - 1; i++)
                                {
                                    FlowPulse.MyPoints3.Add(i, Recorder.FlowHistory[i]);
                                }
                                // Invalidate only marks RecordGraph for repainting. This loop runs
                                // on the UI thread, so painting waits until messages are
                                // processed, for example while the prompt is open or after the
                                // handler returns.
                                RecordGraph.Invalidate();
                            }
                            #endregion Replay

                            DataFileConverter.CurRecIndex = DataFileConverter.CurRecIndex + 1;

                            ChartCounter++;
                            // The end of the file is checked before the counter, so a file that
                            // ends exactly on record 2000 gets no prompt.
                            if ((DataFileConverter.CurRecIndex >= DataFileConverter.CurFileRec.Length) | (ChartCounter == 9999))
                                break;

                            // Yes resets the counter for another 2000 records. No sets the counter
                            // to 9999 and ChartRemaining to 0, which fails the record loop's
                            // condition and, after the file index advances, breaks the file loop
                            // too.
                            if (ChartCounter >= 2000)
                            {
                                DialogResult HandleOK = MessageBox.Show(MyLanguage.Phrases[159], MyLanguage.Phrases[160], MessageBoxButtons.YesNo);
                                if (HandleOK == DialogResult.Yes)
                                {
                                    ChartCounter = 0;
                                }
                                else if (HandleOK == DialogResult.No)
                                {
                                    ChartCounter = 9999;
                                    DataFileConverter.ChartRemaining = 0;
                                }
                            }


                        }

                        // The index advances even when charting stops. The break then fires on the
                        // 9999 marker or when no files remain.
                        DataFileConverter.CurFilesIndex = DataFileConverter.CurFilesIndex + 1;
                        if ((DataFileConverter.CurFilesIndex >= DataFileConverter.ChosenFiles.Length) | (ChartCounter == 9999))
                            break;
                        if (ChartCounter >= 2000)
                        {
                            DialogResult HandleOK = MessageBox.Show(MyLanguage.Phrases[159], MyLanguage.Phrases[160], MessageBoxButtons.YesNo);
                            if (HandleOK == DialogResult.Yes)
                            {
                                ChartCounter = 0;
                            }
                            else if (HandleOK == DialogResult.No)
                            {
                                DataFileConverter.ChartRemaining = 0;
                                ChartCounter = 9999;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Same failure path as ChartButton_Click, but with phrase 176 in the status
                    // bar. Charting stops for the remaining files.
                    toolStripStatusLabel1.Text = MyLanguage.Phrases[176]; 
                    MessageBox.Show(MyLanguage.Phrases[119], MyLanguage.Phrases[235]);
                }
            }


            #endregion Chart
        }

        #endregion Chart button clicked  and exit the replay

        #region Button ChartButton clicked

        #region Chart

        /// <summary>
        /// Chart button clicked and all charts were updated.
        /// </summary>
        /// 
        private void ChartButton_Click(object sender, EventArgs e) //Load button
        {
            // Load button handler that repeats ChartDataToolStripMenuItem_Click step for step. A
            // change to one must be made in the other to keep them alike.
            var dpBand = new int();

            #region Chart

            short i;
            int ChartCounter = 0;

            OpenFD.Title = MyLanguage.Phrases[191] + ":";
            OpenFD.InitialDirectory = Replayer.FolderName;
            OpenFD.Filter = "Data (MicroFlow-*.txt, **.mlg)|*.txt;*.mlg";
            OpenFD.Multiselect = true;
            OpenFD.RestoreDirectory = false;
            // A cancelled dialog chooses nothing, whatever was chosen before.
            DataFileConverter.ChosenFiles = (OpenFD.ShowDialog() == DialogResult.OK) ? OpenFD.FileNames : new string[0];

            if (DataFileConverter.ChosenFiles.Length != 0)
            {
                // Disconnect connection.
                Disconnected();

                DataFileConverter.ChartRemaining = 1;
                try
                {
                    if (DataFileConverter.ChosenFiles.Length != 0)
                    {
                        Array.Sort(DataFileConverter.ChosenFiles);
                    }

                    DataFileConverter.CurFilesIndex = 0;

                    TabControl.SelectedTab = RecordTab;
                    // Runs while files remain and the user has not answered No at a prompt.
                    while ((DataFileConverter.CurFilesIndex < DataFileConverter.ChosenFiles.Length) & (DataFileConverter.ChartRemaining == 1))
                    {
                        DataFileConverter.CurFile = DataFileConverter.ChosenFiles[DataFileConverter.CurFilesIndex];
                        DataFileConverter.CSVDataFile = DataFileConverter.CurFile;
                        DataFileConverter.CurFileRec = System.IO.File.ReadAllLines(DataFileConverter.CurFile);
                        // For every record in the file
                        DataFileConverter.CurRecIndex = 0;
                        ChartCounter = 0;
                        // Per file, it stops at the end of the records, at 2000 records since the
                        // last prompt, or once ChartRemaining is 0.
                        while ((DataFileConverter.CurRecIndex < DataFileConverter.CurFileRec.Length) & (ChartCounter < 2000) & (DataFileConverter.ChartRemaining == 1))
                        {
                            DataFileConverter.CurLine = DataFileConverter.CurFileRec[DataFileConverter.CurRecIndex];
                            dpBand = 0;
                            // Parsing data
                            DataParser(ref DataFileConverter.CurLine,
                            ref DataFileConverter.DelIndex, // DelIndex
                            ref DataFileConverter.AvgDopBand, // Doppler spread
                            ref DataFileConverter.myFlow, // FlowRate, previously: MeanBuf[1]
                            ref DataFileConverter.SigStrength, // SigStrength, previously: MeanBuf[3]
                            ref DataFileConverter.Confidence, // Confidence, previously: MeanBuf[4]
                            ref DataFileConverter.mAOutput, // mAOutput, previously: MeanBuf[5]
                            ref DataFileConverter.AlarmStatus, // AlarmStatus 
                            ref DataFileConverter.Trace, // Trace
                            ref DataFileConverter.PipeID, // PipeID: Identical to the project record! 
                            ref DataFileConverter.FlowType, // FlowType
                            ref DataFileConverter.UnitVol, // Volume unit
                            ref DataFileConverter.UnitTime, // Time unit
                            ref DataFileConverter.Interval, // Time Interval 
                            ref dpBand, // SeaLev reference, previously: MeanBuf[10]
                            ref DataFileConverter.SiteID, // Site ID: Identical to the project record! 
                            ref DataFileConverter.Date, // Date, "YYYYMMdd"
                            ref DataFileConverter.Time, // Time
                            ref FlowPulse.TransRead, // Range in cm
                            ref DataFileConverter.DelIndex2,
                            ref DataFileConverter.myFlow2,
                            ref DataFileConverter.tiltangle,
                            ref DataFileConverter.myFlow_r,
                            ref DataFileConverter.DelIndex_r, 

                            ref FlowPulse.rainflag,
                            ref DataFileConverter.abs_flow);

                            #region convert flow rate unit

                            // Convert the logged flow rate to flow velocity for Chart
                            if (DataFileConverter.FlowType == 1)
                            {
                                // The conversion uses the pipe and unit values parsed from this
                                // same record, as in the menu handler.
                                DataFileConverter.FlowRate = DataFileConverter.myFlow;
                                DataFileConverter.FlowVel = FlowRateToSpeed( DataFileConverter.FlowRate, DataFileConverter.PipeID, DataFileConverter.UnitVol, DataFileConverter.UnitTime);
                                if (FlowPulse.MicroFlowType == 2)
                                {
                                    DataFileConverter.FlowRate_abs = DataFileConverter.abs_flow;
                                    DataFileConverter.FlowVel_abs = FlowRateToSpeed(DataFileConverter.FlowRate_abs, DataFileConverter.PipeID, DataFileConverter.UnitVol, DataFileConverter.UnitTime);
                                }
                            }
                            else if (DataFileConverter.FlowType == 0)
                            {
                                DataFileConverter.FlowVel = DataFileConverter.myFlow;
                                DataFileConverter.FlowRate = FlowSpeedToRate(DataFileConverter.FlowVel, DataFileConverter.PipeID, DataFileConverter.UnitVol, DataFileConverter.UnitTime);
                                if (FlowPulse.MicroFlowType == 2)
                                {
                                    DataFileConverter.FlowVel_abs = DataFileConverter.abs_flow;
                                    DataFileConverter.FlowRate_abs = FlowSpeedToRate(DataFileConverter.FlowVel_abs, DataFileConverter.PipeID, DataFileConverter.UnitVol, DataFileConverter.UnitTime);
                                }
                            }
                            #endregion convert flow rate unit

                            #region Update flow axis

                            UpdateFlowAxis();
                            #endregion Update flow axis

                            #region Replay

                            // With any other ReplayerStatus, records are parsed and counted but
                            // the chart is left unchanged.
                            if (Replayer.ReplayerStatus == 0) // Plotting
                            {
                                for (i = 0; i <= Recorder.FlowHistory.Length - 2; i++)
                                {
                                    Recorder.FlowHistory[i] = Recorder.FlowHistory[i + 1];
                                }

                                // Turn FlowVel or FlowRate into Recorder.FlowHistory()
                                if (DataFileConverter.FlowType == 0)
                                {
                                    if (FlowPulse.MicroFlowType == 2)
                                    { Recorder.FlowHistory[Recorder.FlowHistory.Length - 1] = DataFileConverter.FlowVel_abs; }
                                    else
                                    { Recorder.FlowHistory[Recorder.FlowHistory.Length - 1] = DataFileConverter.FlowVel; }
                                }
                                else if (DataFileConverter.FlowType == 1)
                                {
                                    if (FlowPulse.MicroFlowType == 2)
                                    { Recorder.FlowHistory[Recorder.FlowHistory.Length - 1] = DataFileConverter.FlowRate_abs; }
                                    else
                                    { Recorder.FlowHistory[Recorder.FlowHistory.Length - 1] = DataFileConverter.FlowRate; }
                                }

                                FlowPulse.MyLine3.Clear();
                                for (i = 0; i <= Recorder.FlowHistory.Length - 1; i++)
                                {
                                    FlowPulse.MyPoints3.Add(i, Recorder.FlowHistory[i]);
                                }
                                RecordGraph.Invalidate();
                            }
                            #endregion Replay

                            DataFileConverter.CurRecIndex = DataFileConverter.CurRecIndex + 1;

                            ChartCounter++;
                            if ((DataFileConverter.CurRecIndex >= DataFileConverter.CurFileRec.Length) | (ChartCounter == 9999))
                                break;

                            // Same prompt as the menu handler: Yes plots 2000 more records, and No
                            // stops both loops without reading further files.
                            if (ChartCounter >= 2000)
                            {
                                DialogResult HandleOK = MessageBox.Show(MyLanguage.Phrases[159], MyLanguage.Phrases[160], MessageBoxButtons.YesNo);
                                if (HandleOK == DialogResult.Yes)
                                {
                                    ChartCounter = 0;
                                }
                                else if (HandleOK == DialogResult.No)
                                {
                                    ChartCounter = 9999;
                                    DataFileConverter.ChartRemaining = 0;
                                }
                            }


                        }

                        DataFileConverter.CurFilesIndex = DataFileConverter.CurFilesIndex + 1;
                        if ((DataFileConverter.CurFilesIndex >= DataFileConverter.ChosenFiles.Length) | (ChartCounter == 9999))
                            break;

                        if (ChartCounter >= 2000)
                        {
                            DialogResult HandleOK = MessageBox.Show(MyLanguage.Phrases[159], MyLanguage.Phrases[160], MessageBoxButtons.YesNo);
                            if (HandleOK == DialogResult.Yes)
                            {
                                ChartCounter = 0;
                            }
                            else if (HandleOK == DialogResult.No)
                            {
                                ChartCounter = 9999;
                                DataFileConverter.ChartRemaining = 0;
                            }
                        }
                    }





                }
                catch (Exception ex)
                {
                    // Shows phrase 173 in the status bar and the same failure message as the
                    // export handler.
                    toolStripStatusLabel1.Text = MyLanguage.Phrases[173];
                    MessageBox.Show(MyLanguage.Phrases[119], MyLanguage.Phrases[235]);
                }
            }


            #endregion Chart
        }
        #endregion Chart

        #endregion Button ChartButton clicked
    }
}
