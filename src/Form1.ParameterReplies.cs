/*
 * Handles the text replies a connected flow device sends over the serial port and turns them into
 * control states, saved files and cached parameter tables. Dump replies are address:value lines,
 * each ending in a newline, followed by a decimal checksum and a '^' terminator. ProcessSaveParam,
 * ProcessSaveParamCSV and ProcessInitParam each verify that checksum with the same character-sum
 * loop before acting. A checked initialization reply goes through ExtractParamString into
 * UpdatePCParam one pair at a time, and only after that does LoadDefFile read the default file
 * chosen by the firmware version stored from address 261. All of these share the FlowPulse,
 * ParamFile and ComPortSettings state and the progress form held in InitParamFormHandle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using ZedGraph;

namespace FlowPulsePC
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Puts the form into its connected state: status text, bulb and connect-button images,
        /// UserSetButton and AccessLevelCombo enabled, and graph titles. It then opens the progress
        /// form and requests the parameter set. The port settings are written last, after that
        /// request has been sent.
        /// </summary>
        private void Connected()        //after opening COM Port.
        {
            toolStripStatusLabel1.Text = MyLanguage.Phrases[164];

            DeviceBulb.BackgroundImage = FlowPulsePC.Properties.Resources.LightBulb;   // bulb icon showing com port is connected
            DeviceBulb.BorderColor = Color.Yellow;
            DeviceBulb.BackColor = Color.Beige;
            toolTip2.SetToolTip(this.ConnectDeviceButton, MyLanguage.Phrases[234]);
            ConnectDeviceButton.BackgroundImage = FlowPulsePC.Properties.Resources.Disconnect;
            ConnectDeviceButton.Enabled = true;

            UserSetButton.Enabled = true;
            UserSetButton.BackColor = Color.Yellow;
            AccessLevelCombo.Enabled = true;
            FlowPulse.MyRecGraph.XAxis.Title.Text = MyLanguage.Phrases[232];
            FlowPulse.MyGraph.Title.FontSpec.Size = 14;
            FlowPulse.MyGraph.Title.Text = MyLanguage.Phrases[12];
            FlowPulse.SendDefaultParamMsgFlag = true;
            ShowInitParamForm();
            InitialiseParam();          // initialise parameter settings using /H
            //***********************small bit of code to save previous COM settings****************
            try
            {
                // Overwrites the settings file (append is false) with three lines in a fixed
                // order: port name, baud rate, manual flag. Whatever reads this file must expect
                // that order. Any I/O error is swallowed, so a failed save shows no message and
                // the connection carries on.
                using (StreamWriter outputfile = new StreamWriter(ComPortSettings.FolderName + "\\" + ComPortSettings.FileName, false))
                {
                    outputfile.WriteLine(ComPortSettings.ComPort);
                    outputfile.WriteLine(myComPort.BaudRate.ToString());
                    outputfile.WriteLine(ComPortSettings.ManualCom.ToString());
                    outputfile.Close();
                    outputfile.Dispose();
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Reads the reply from FlowPulse.ParamReplyString and echoes it into the parameter message
        /// box. It splits the reply into address and value, reports a calibration result when the
        /// Calibrate button had focus, and shows the pair in the address and value boxes.
        /// </summary>
        private void ProcessParamReply(string TraceString)
        {
            // The prefix label depends on device family: MicroFlowType 2 uses phrase 297 and every
            // other type uses phrase 0. The save methods below choose their file names by the same
            // split.
            if (FlowPulse.MicroFlowType == 2)
            { MsgParamBox("<" + MyLanguage.Phrases[297] + "> " + FlowPulse.ParamReplyString + "\n"); }
            else
            { MsgParamBox("<" + MyLanguage.Phrases[0] + "> " + FlowPulse.ParamReplyString + "\n"); }
            MsgParamBox(" \n");

            string[] Param;
            int Add;
            int Dat;
            // Example: "@P238:1" splits into "@P238" and "1". Dropping the first two characters
            // leaves "238", so Add is 238 and Dat is 1. A reply with no ':' or with non-numeric
            // parts throws here, because nothing in this method catches it.
            Param = FlowPulse.ParamReplyString.Split(':');
            Param[0] = Param[0].Substring(2);       //takeaway @P from string
            Add = Convert.ToInt32(Param[0]);
            Dat = Convert.ToInt32(Param[1]); ;

            // If ActiveControl is still CalibrateButton, this reply is treated as the answer to a
            // calibrate request. Address 238 with value 1 shows the success box, value 0 shows the
            // failure box, and any other pair shows nothing. Focus is then cleared so the next
            // reply is not taken as a calibration result.
            if (this.ActiveControl == CalibrateButton)       // Calibrate
            {
                if (Add == 238 && Dat == 1)
                {
                    MessageBox.Show(MyLanguage.Phrases[303], MyLanguage.Phrases[304], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (Add == 238 && Dat == 0)
                {
                    MessageBox.Show(MyLanguage.Phrases[305], MyLanguage.Phrases[304], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                this.ActiveControl = null;
            }

            ParamAddressBox.Text = Add.ToString("d");
            ParamValueBox.Text = Dat.ToString("d");
            this.ActiveControl = null;                 // for textboxes to scroll left    
            // Focus moves to the value box with its text selected, so a new value can be typed
            // straight over the reply.
            ParamValueBox.Focus();
            ParamValueBox.SelectAll();
            //**********************Changing Threshold needs a restart
            if (Add == 192 || Add == 193 || (Add >= 176 && Add <= 179) || (Add >= 208 && Add <= 211))
            {
                FlowPulse.ManualSetParamFlag = true;
            }
            if (FlowPulse.ManualSetParamFlag == true)
            {
                UpdatePCParam(Add, Dat); FlowPulse.ManualSetParamFlag = false;
            }
        }

        /// <summary>
        /// Verifies a full parameter dump and saves it as an .mpr file. The checksum is the sum of
        /// the character codes of everything before the final line, newlines included. The final
        /// line's digits are added in the default branch and subtracted back at '^', then compared
        /// with their own numeric value. Example: for "1:5\n170^", 49+58+53+10 = 170, which matches
        /// the received 170.
        /// </summary>
        private void ProcessSaveParam(string InputString)
        {
            int i;
            int j;
            int Checksum = 0;
            int Received;
            string InputLine = "";
            string FileContents = "";
            for (i = 0; i < InputString.Length; i++)                                  //search for '\n'
            {
                switch (InputString[i])
                {
                    case '\n':
                        Checksum += InputString[i];
                        if (InputLine.Length > 0)
                        {
                            // Remove(0) drops everything from index 0 onward, so this empties the
                            // line buffer. The newline itself has already been counted in the
                            // checksum.
                            InputLine = InputLine.Remove(0);
                        }
                        break;

                    // Checksum is not reset after '^'. Characters after the terminator keep adding
                    // to it, and a second '^' would be compared against the running total.
                    case '^':
                        Received = Convert.ToInt32(InputLine);               //save received checksum
                        for (j = 0; j < InputLine.Length; j++)
                        {
                            Checksum -= InputLine[j];
                        }
                        if (Checksum == Received)
                        {
                            ParamFile.CurFileTime = DateTime.Now;
                            // If the parameter folder cannot be created, the user is told and
                            // SetDefaultFolder is called. The file name below is then built from
                            // ParamFile.FolderName as it stands after that call.
                            if (!Directory.Exists(ParamFile.FolderName))
                            {
                                try
                                {
                                    Directory.CreateDirectory(ParamFile.FolderName);
                                }
                                catch (System.Exception ex)
                                {
                                    MessageBox.Show(MyLanguage.Phrases[97] + ": " + ParamFile.FolderName + ".  " + MyLanguage.Phrases[98]);
                                    SetDefaultFolder();
                                }
                            }

                            // The name holds the family label, SiteID, and local
                            // day-month-year-hour-minute without zero padding. Two saves within
                            // the same minute therefore share a name, and the second overwrites
                            // the first.
                            if (FlowPulse.MicroFlowType == 2)
                            {
                                ParamFile.FileName = ParamFile.FolderName + "\\Param" + MyLanguage.Phrases[297] + "-" + FlowPulse.SiteID + "-" + ParamFile.CurFileTime.Day.ToString() + "-" + ParamFile.CurFileTime.Month.ToString() + "-" + ParamFile.CurFileTime.Year.ToString() + "-" + ParamFile.CurFileTime.Hour.ToString() + "-" + ParamFile.CurFileTime.Minute.ToString() + ".mpr";
                            }
                            else
                            {
                                ParamFile.FileName = ParamFile.FolderName + "\\Param" + MyLanguage.Phrases[0] + "-" + FlowPulse.SiteID + "-" + ParamFile.CurFileTime.Day.ToString() + "-" + ParamFile.CurFileTime.Month.ToString() + "-" + ParamFile.CurFileTime.Year.ToString() + "-" + ParamFile.CurFileTime.Hour.ToString() + "-" + ParamFile.CurFileTime.Minute.ToString() + ".mpr";
                            }
                            using (StreamWriter outputfile = new StreamWriter(ParamFile.FileName, false))
                            {
                                // The raw reply is written verbatim, checksum and '^' included. It
                                // is followed by a stamp line of yyyyMMddHHmmss plus '=', taken
                                // from the same CurFileTime as the file name.
                                outputfile.WriteLine(InputString);
                                FileContents = FileContents + ParamFile.CurFileTime.Year.ToString("0000") + ParamFile.CurFileTime.Month.ToString("00") + ParamFile.CurFileTime.Day.ToString("00") + ParamFile.CurFileTime.Hour.ToString("00") + ParamFile.CurFileTime.Minute.ToString("00") + ParamFile.CurFileTime.Second.ToString("00") + "=";
                                outputfile.WriteLine(FileContents);
                                outputfile.Close();
                                outputfile.Dispose();
                            }
                            MessageBox.Show(MyLanguage.Phrases[100] + ": \n" + ParamFile.FileName, MyLanguage.Phrases[101], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            // A checksum mismatch writes no file and only shows phrase 102.
                            MessageBox.Show(MyLanguage.Phrases[102], "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        if (InputLine.Length > 0)
                        {
                            InputLine = InputLine.Remove(0);
                        }
                        break;

                    default:
                        Checksum += InputString[i];
                        InputLine += InputString[i].ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// Verifies the same checksum as ProcessSaveParam, then writes the dump as a CSV in
        /// Recorder.FolderName. Unlike the .mpr path, that folder is not created if it is missing.
        /// Each row holds name, address, value and device default. Two closing rows with address
        /// 9999 hold the save date and time.
        /// </summary>
        private void ProcessSaveParamCSV(string InputString)
        {
            int i;
            int j;
            int Dat;
            int Checksum = 0;
            int Received;
            int ReceivedParamAdd = 0;
            string InputLine = "";
            string ParamLine = "";
            string ReceivedParamName = "";
            string ReceivedParamDef = "";
            string TimeString1 = "";
            string TimeString2 = "";
            for (i = 0; i < InputString.Length; i++)                                  //search for '\n'or ':'
            {
                switch (InputString[i])
                {
                    case '\n':
                        Checksum += InputString[i];
                        if (InputLine.Length > 0)
                        {
                            InputLine = InputLine.Remove(0);
                        }
                        break;

                    case '^':
                        Received = Convert.ToInt32(InputLine);               //save received checksum
                        for (j = 0; j < InputLine.Length; j++)
                        {
                            Checksum -= InputLine[j];
                        }
                        if (Checksum == Received)
                        {
                            ParamFile.CurFileTime = DateTime.Now;

                            if (FlowPulse.MicroFlowType == 2)
                            {
                                ParamFile.FileName = Recorder.FolderName + "\\CSVParam" + MyLanguage.Phrases[297] + "-" + FlowPulse.SiteID + "-" + ParamFile.CurFileTime.Day.ToString() + "-" + ParamFile.CurFileTime.Month.ToString() + "-" + ParamFile.CurFileTime.Year.ToString() + "-" + ParamFile.CurFileTime.Hour.ToString() + "-" + ParamFile.CurFileTime.Minute.ToString() + ".csv";
                            }
                            else
                            {
                                ParamFile.FileName = Recorder.FolderName + "\\CSVParam" + MyLanguage.Phrases[0] + "-" + FlowPulse.SiteID + "-" + ParamFile.CurFileTime.Day.ToString() + "-" + ParamFile.CurFileTime.Month.ToString() + "-" + ParamFile.CurFileTime.Year.ToString() + "-" + ParamFile.CurFileTime.Hour.ToString() + "-" + ParamFile.CurFileTime.Minute.ToString() + ".csv";
                            }
                            using (StreamWriter outputfile = new StreamWriter(ParamFile.FileName, false, Encoding.Default))
                            {
                                // A separator hint line for spreadsheet programs; every later row
                                // uses commas.
                                outputfile.WriteLine("sep=,");
                                // This second pass covers the whole reply: ':' closes an address
                                // and '\n' closes a value and emits a row. Example: "102:50\n"
                                // writes DefaultBox item 0, 102, 50 and FPParamDefault[102].
                                // Characters after the last newline, which are the checksum digits
                                // and '^', collect in ParamLine and are never written.
                                for (j = 0; j < InputString.Length; j++)                              //search for '\n'or ':'
                                {
                                    switch (InputString[j])
                                    {
                                        case '\n':
                                            // The value is converted before the buffer is cleared.
                                            // The address comes from the most recent ':' and is
                                            // reused if a line has none.
                                            Dat = Convert.ToInt32(ParamLine);
                                            if (ParamLine.Length > 0)
                                            {
                                                ParamLine = ParamLine.Remove(0);
                                            }
                                            // Only these addresses get a named label. The
                                            // DefaultBox mapping is not in address order (113 uses
                                            // item 3, 116 uses item 2), so it must follow the
                                            // combo's item order. Every other address is labelled
                                            // with phrase 263.
                                            if (ReceivedParamAdd == 102) { ReceivedParamName = DefaultBox.Items[0].ToString(); }        // default settings
                                            else if (ReceivedParamAdd == 109) { ReceivedParamName = DefaultBox.Items[1].ToString(); }
                                            else if (ReceivedParamAdd == 113) { ReceivedParamName = DefaultBox.Items[3].ToString(); }
                                            else if (ReceivedParamAdd == 116) { ReceivedParamName = DefaultBox.Items[2].ToString(); }
                                            else if (ReceivedParamAdd == 115) { ReceivedParamName = DefaultBox.Items[4].ToString(); }
                                            else if (ReceivedParamAdd == 125) { ReceivedParamName = DefaultBox.Items[5].ToString(); }
                                            else if (ReceivedParamAdd == 51) { ReceivedParamName = MyLanguage.Phrases[293]; }             // Material
                                            else if (ReceivedParamAdd == 52) { ReceivedParamName = MyLanguage.Phrases[193]; }             // modbus ID
                                            else if (ReceivedParamAdd == 120) { ReceivedParamName = MyLanguage.Phrases[265]; }            // pipe ID units
                                            else if (ReceivedParamAdd == 260) { ReceivedParamName = MyLanguage.Phrases[277]; }            // Device Type
                                            else if (ReceivedParamAdd == 240) { ReceivedParamName = MyLanguage.Phrases[278]; }            // SN High Byte
                                            else if (ReceivedParamAdd == 241) { ReceivedParamName = MyLanguage.Phrases[279]; }            // SN Low Byte
                                            else if (ReceivedParamAdd == 261) { ReceivedParamName = MyLanguage.Phrases[197]; }            // Firmware version
                                            else if (ReceivedParamAdd == 262) { ReceivedParamName = MyLanguage.Phrases[199]; }            // Hardware Version
                                            else { ReceivedParamName = MyLanguage.Phrases[263]; }				                        // cannot recognise parameter, show "not enough info"
                                            // A value of -1 in FPParamDefault marks an address
                                            // with no known default; such rows get the padded text
                                            // "    n/a ".
                                            if (FlowPulse.FPParamDefault[ReceivedParamAdd] != -1) { ReceivedParamDef = FlowPulse.FPParamDefault[ReceivedParamAdd].ToString(); }
                                            else { ReceivedParamDef = "    n/a "; }
                                            outputfile.WriteLine(ReceivedParamName + "," + ReceivedParamAdd.ToString() + "," + Dat.ToString() + "," + ReceivedParamDef);
                                            break;

                                        case ':':
                                            ReceivedParamAdd = Convert.ToInt32(ParamLine);
                                            if (ParamLine.Length > 0)
                                            {
                                                ParamLine = ParamLine.Remove(0);
                                            }
                                            break;

                                        default:
                                            ParamLine += InputString[j].ToString();
                                            break;
                                    }
                                }
                                // Date and time use zero-padded yyyyMMdd and HHmmss from
                                // CurFileTime. The placeholder address 9999 keeps these as two
                                // extra rows in the same four-column layout.
                                TimeString1 = TimeString1 + ParamFile.CurFileTime.Year.ToString("0000") + ParamFile.CurFileTime.Month.ToString("00") + ParamFile.CurFileTime.Day.ToString("00");
                                TimeString2 = TimeString2 + ParamFile.CurFileTime.Hour.ToString("00") + ParamFile.CurFileTime.Minute.ToString("00") + ParamFile.CurFileTime.Second.ToString("00");
                                outputfile.WriteLine(MyLanguage.Phrases[280] + ",9999," + TimeString1 + ",    n/a");
                                outputfile.WriteLine(MyLanguage.Phrases[281] + ",9999," + TimeString2 + ",    n/a");
                                outputfile.Close();
                                outputfile.Dispose();
                            }
                            MessageBox.Show(MyLanguage.Phrases[100] + ": \n" + ParamFile.FileName + "\n\n" + MyLanguage.Phrases[236] + "\n" + MyLanguage.Phrases[237] + "\n", MyLanguage.Phrases[101], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(MyLanguage.Phrases[102], MyLanguage.Phrases[235], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        if (InputLine.Length > 0)
                        {
                            InputLine = InputLine.Remove(0);
                        }
                        break;

                    default:
                        Checksum += InputString[i];
                        InputLine += InputString[i].ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// Picks the newest default file that is not newer than the device firmware. It counts down
        /// from FlowPulseFirmwareVersion to 1002 and uses the first FPDefaultFiles file found: .FSD
        /// for MicroFlowType 2, .MFD otherwise. Example: firmware 1030 with only 1028 present loads
        /// 1028. If no file exists in that range, the tables stay as they were. The firmware
        /// version must already be stored from address 261.
        /// </summary>
        private void LoadDefFile()
        {
            for (int i = Convert.ToInt32(FlowPulse.FlowPulseFirmwareVersion); i > 1001; i--)
            {
                string DefFilePath;
                if (FlowPulse.MicroFlowType == 2)
                {
                    DefFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\FPDefaultFiles\\" + i.ToString() + ".FSD";
                }
                else
                {
                    DefFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\FPDefaultFiles\\" + i.ToString() + ".MFD";
                }
                if (System.IO.File.Exists(DefFilePath))
                {
                    string[] Lines = System.IO.File.ReadAllLines(DefFilePath);
                    // The first line is the file's version string; each later line is one
                    // parameter record handed to ParseDefLine.
                    FlowPulse.FlowPulseDefFileVersion = Lines[0];
                    // The countdown variable i is reused here. The return below ends the search,
                    // so the outer loop never resumes with the changed value.
                    for (i = 1; i < Lines.Length; i++)
                    {
                        ParseDefLine(Lines[i]);
                    }

                    // Converts loaded defaults into the integer form the device reports, but only
                    // for addresses whose FPParamDefault is already above -1. Format 1 rounds
                    // ParamDef. Format 2 rounds ParamDef times ParamScale, so 2.5 with scale 10
                    // gives 25. Other formats keep the existing value. The tables must hold at
                    // least 300 entries.
                    for (i = 0; i < 300; i++)
                    {
                        if (FlowPulse.FPParamDefault[i] > -1)
                        {
                            if (FlowPulse.ParamFormat[i] == 1) { FlowPulse.FPParamDefault[i] = (int)Math.Round(FlowPulse.ParamDef[i]); }//1-8-2013
                            else if (FlowPulse.ParamFormat[i] == 2) { FlowPulse.FPParamDefault[i] = (int)Math.Round(FlowPulse.ParamDef[i] * FlowPulse.ParamScale[i]); }
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Parses one comma-separated record into the parameter tables. Field 0 is the address used
        /// as the index, followed by default, minimum, maximum, format, access and scale, all read
        /// in invariant culture so '.' is the decimal point. A field is stored only when a comma
        /// follows it: the scale needs a trailing comma, and fields past the seventh are ignored.
        /// Example: "102,5,1,10,2,1,10," sets index 102 to default 5, min 1, max 10, format 2,
        /// access 1, scale 10.
        /// </summary>
        private void ParseDefLine(string line)
        {
            int i;
            int j = 0;
            int Index = 0;
            string T = "";
            for (i = 0; i < line.Length; i++)
            {
                if (line[i] == ',')
                {
                    // Index is parsed as Int16, so the address must fit that range and be a valid
                    // index into every table.
                    if (j == 0) { Index = Convert.ToInt16(T); }
                    else if (j == 1) { FlowPulse.ParamDef[Index] = Convert.ToSingle(T, System.Globalization.CultureInfo.InvariantCulture); }
                    else if (j == 2) { FlowPulse.ParamMin[Index] = Convert.ToSingle(T, System.Globalization.CultureInfo.InvariantCulture); }
                    else if (j == 3) { FlowPulse.ParamMax[Index] = Convert.ToSingle(T, System.Globalization.CultureInfo.InvariantCulture); }
                    else if (j == 4) { FlowPulse.ParamFormat[Index] = Convert.ToInt16(T, System.Globalization.CultureInfo.InvariantCulture); }
                    else if (j == 5) { FlowPulse.ParamAccess[Index] = Convert.ToInt16(T, System.Globalization.CultureInfo.InvariantCulture); }
                    else if (j == 6) { FlowPulse.ParamScale[Index] = Convert.ToSingle(T, System.Globalization.CultureInfo.InvariantCulture); }
                    // Address 121 always ends with access 1. This check runs after every field, so
                    // it overrides whatever field 5 of the file gives.
                    if (Index == 121) { FlowPulse.ParamAccess[Index] = 1; }
                    j++;
                    T = "";
                }
                else { T += line[i].ToString(); }
            }
        }

        /// <summary>
        /// Verifies the initialization reply's checksum with the same scheme as ProcessSaveParam
        /// and applies it through ExtractParamString. On a mismatch it warns the user, sends "/S\r"
        /// to the device and closes the progress form; any exception from that write or close is
        /// swallowed. LoadDefFile and the gauge repaint run after the scan whether or not the
        /// checksum matched.
        /// </summary>
        private void ProcessInitParam(string InputString)
        {
            int i;
            int j;
            int Checksum = 0;
            int Received;
            string InputLine = "";

            for (i = 0; i < InputString.Length; i++)                                  //search for '\n'or ':'
            {
                switch (InputString[i])
                {
                    case '\n':
                        Checksum += InputString[i];
                        if (InputLine.Length > 0)
                        {
                            InputLine = InputLine.Remove(0);
                        }
                        break;

                    case '^':
                        Received = Convert.ToInt32(InputLine);               //save received checksum
                        for (j = 0; j < InputLine.Length; j++)
                        {
                            Checksum -= InputLine[j];
                        }

                        if (Checksum == Received)
                        {
                            ExtractParamString(InputString);
                        }
                        else
                        {
                            MessageBox.Show(MyLanguage.Phrases[102], MyLanguage.Phrases[235], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            try
                            {
                                myComPort.Write("/S\r");
                                // The progress form is closed only when InvokeRequired is true,
                                // meaning this code runs on a thread other than the one owning
                                // that form. On the form's own thread this branch closes nothing.
                                if (InitParamFormHandle.InvokeRequired)
                                {
                                    InitParamFormHandle.Invoke(new MethodInvoker(() =>
                                    {
                                        InitParamFormHandle.Close();
                                    }));
                                }
                            }
                            catch (System.Exception ex) { }
                        }
                        if (InputLine.Length > 0)
                        {
                            InputLine = InputLine.Remove(0);
                        }
                        break;
                    default:
                        Checksum += InputString[i];
                        InputLine += InputString[i].ToString();
                        break;
                }
            }

            LoadDefFile();

            // Calls the paint handler directly with a PaintEventArgs over FlowSpeedo's surface and
            // rectangle. The gauge is redrawn with the new parameters at once, without waiting for
            // a paint message.
            this.Form1_Paint(FlowTab, new System.Windows.Forms.PaintEventArgs(FlowSpeedo.surface, FlowSpeedo.DrawingRectangle));
        }

        /// <summary>
        /// Walks the checked reply again and applies each address:value pair through UpdatePCParam
        /// in the order the device sent it. Later pairs therefore see state set by earlier ones,
        /// such as MicroFlowType from 125 or 260 before 261. Progress is reported as count out of
        /// 30: the 15th pair gives 50, and more than 30 pairs pass values above 100 to UpdateBar.
        /// At '^' the progress form is closed and ConnStatus becomes 1.
        /// </summary>
        private void ExtractParamString(string InputString)
        {
            int i;
            int Add = 0;
            int Dat = 0;
            int count = 0;
            string InputLine = "";
            for (i = 0; i < InputString.Length; i++)                                  //search for '\n'or ':'
            {
                switch (InputString[i])
                {
                    case '\n':
                        // Add still holds the address from the last ':'.
                        Dat = Convert.ToInt32(InputLine);
                        if (InputLine.Length > 0)
                        {
                            InputLine = InputLine.Remove(0);
                        }
                        UpdatePCParam(Add, Dat);
                        count++;
                        try
                        {
                            // Show and the 5 ms sleep run for every pair. Any exception from the
                            // progress update is swallowed, so one failed update does not stop the
                            // parse.
                            this.Show();
                            if (InitParamFormHandle.InvokeRequired)
                            {
                                InitParamFormHandle.Invoke(new MethodInvoker(() =>
                                {
                                    InitParamFormHandle.UpdateBar((int)Math.Round(100.0 * count / 30));
                                }));
                            }
                            Thread.Sleep(5);
                        }
                        catch (System.Exception ex) { }

                        break;

                    case '^':
                        try
                        {
                            if (InitParamFormHandle.InvokeRequired)
                            {
                                InitParamFormHandle.Invoke(new MethodInvoker(() =>
                                {
                                    InitParamFormHandle.Close();
                                }));
                            }
                        }
                        catch (System.Exception ex) { }

                        // ConnStatus is set whether or not the close attempt threw.
                        ComPortSettings.ConnStatus = 1;
                        break;

                    case ':':
                        Add = Convert.ToInt32(InputLine);
                        if (InputLine.Length > 0)
                        {
                            InputLine = InputLine.Remove(0);
                        }
                        break;

                    default:
                        InputLine += InputString[i].ToString();
                        break;
                }
            }
        }

        /// <summary>
        /// Applies one device parameter to the cached FlowPulse state and the matching controls;
        /// addresses not listed are ignored. Several cases turn raw values into combo indices by
        /// division and rounding. Math.Round uses banker's rounding here, so exact halves go to the
        /// even neighbour.
        /// </summary>
        private void UpdatePCParam(int Add, int Dat)
        {
            switch (Add)
            {
            case 52:
                FlowPulse.ModbusSlaveID = Dat;
                ModbusSlaveIDBox.Text = FlowPulse.ModbusSlaveID.ToString("d");
                break;

            case 102:
                // Example: Dat 50 gives 5 and index 4, and Dat 25 gives 2.5, which rounds to 2.
                // Dat from 0 to 5 gives 0 and index -1, which clears the combo selection.
                FlowPulse.Sensitivity = (int)Math.Round((float)Dat / 10);
                GainCombo.SelectedIndex = FlowPulse.Sensitivity - 1;
                break;

            case 109:
                FlowPulse.Damping = Dat;
                // The index is half the value, rounded: Dat 6 gives index 3, Dat 5 gives 2 and Dat
                // 7 gives 4. Cases 115 and 116 use the same mapping.
                DampingCombo.SelectedIndex = (int)Math.Round((float)FlowPulse.Damping / 2);
                break;

            case 113:
                FlowPulse.StepResp = Dat;
                // Any value of 1 or more is stored as 1 and anything below as 0, so the cached
                // value always matches one of the two combo entries.
                if (FlowPulse.StepResp >= 1)
                {
                    FlowPulse.StepResp = 1;
                    StepRespCombo.SelectedIndex = FlowPulse.StepResp;
                }
                else
                {
                    FlowPulse.StepResp = 0;
                    StepRespCombo.SelectedIndex = FlowPulse.StepResp;
                }
                break;

            case 115:
                FlowPulse.StepPersist = Dat;
                StepPersistCombo.SelectedIndex = (int)Math.Round((float)FlowPulse.StepPersist / 2);
                break;

            case 116:
                FlowPulse.DampPersist = Dat;
                DampPersistCombo.SelectedIndex = (int)Math.Round((float)FlowPulse.DampPersist / 2);
                break;

            case 125:
                // AppType is stored for every value, but the combo changes only for 0 to 4 and for
                // 9. isAutoFired is cleared on every reply to this address.
                FlowPulse.AppType = Dat;
                FlowPulse.isAutoFired = false;
                if (Dat == 0 || Dat == 1)
                {
                    AppTypeCombo.SelectedIndex = FlowPulse.AppType;
                }
                else if (Dat == 2 || Dat == 3 || Dat == 4)
                {
                    // Values 2 to 4 need the five-entry list, and these values also set
                    // MicroFlowType 2. The list is rebuilt only when phrase 311 is missing, so
                    // repeated replies do not clear the combo.
                    if (!AppTypeCombo.Items.Contains(MyLanguage.Phrases[311]))
                    {
                        AppTypeCombo.Items.Clear();
                        AppTypeCombo.Items.AddRange(new object[] { MyLanguage.Phrases[291], MyLanguage.Phrases[292], MyLanguage.Phrases[311], MyLanguage.Phrases[318], MyLanguage.Phrases[319] });
                    }
                    AppTypeCombo.SelectedIndex = FlowPulse.AppType;
                    FlowPulse.MicroFlowType = 2;
                }
                else if (Dat == 9 && AppTypeCombo.Items.Contains(MyLanguage.Phrases[310]))
                {
                    AppTypeCombo.SelectedIndex = 5;
                    FlowPulse.MicroFlowType = 2;
                }
                break;

            case 141:
                FlowPulse.MaxFlowSpeedAllowed = Dat;
                // The allowed rate is derived from the allowed speed and PipeIA. The division by
                // 1000 is applied before the two multiplications.
                FlowPulse.MaxFlowRateAllowed = FlowPulse.MaxFlowSpeedAllowed / 1000 * FlowPulse.PipeIA * 1000;
                break;

            case 230:
                if (Dat == 1)
                {
                    NoiseLogCheckBox.Checked = true;
                }
                else
                {
                    NoiseLogCheckBox.Checked = false;
                }
                break;

            // Any value other than 1 is recorded as status 0.
            case 238:
                if (Dat == 1)
                {
                    FlowPulse.CalibrationStatus = 1;
                }
                else
                {
                    FlowPulse.CalibrationStatus = 0;
                }
                break;

            case 240:
                FlowPulse.FlowPulseSerialHigh = Dat;
                break;

            case 241:
                FlowPulse.FlowPulseSerialLow = Dat;
                break;

            case 260:
                FlowPulse.DeviceType = Dat;
                // FlowScaleMax is reset to 6 each time the device type arrives. Type 5 sets
                // MicroFlowType 2, and no value here sets it back.
                FlowPulse.FlowScaleMax = 6; //m/s
                if (FlowPulse.DeviceType == 5)
                {
                    FlowPulse.MicroFlowType = 2;
                }
                break;

            case 261:
                // Stored as text; LoadDefFile converts it back to a number to pick a default file.
                FlowPulse.FlowPulseFirmwareVersion = Dat.ToString("d");
                // The result depends on MicroFlowType already being set by earlier 125 or 260
                // pairs in the same dump.
                if (FlowPulse.MicroFlowType == 2)
                {
                    // don't do anything because does not have these values
                }
                else
                {
                    if (Dat < 1024)   //  firmware 1024 = hardware 1008, which supports W200/W400
                    {
                        LowTrimBox.Visible = false;
                        HighTrimBox.Visible = false;
                        LowTrimLabel.Visible = false;
                        HighTrimLabel.Visible = false;
                        LowTrimBox.Enabled = false;
                        HighTrimBox.Enabled = false;
                    }
                    else
                    {
                        LowTrimBox.Visible = true;
                        HighTrimBox.Visible = true;
                        LowTrimLabel.Visible = true;
                        HighTrimLabel.Visible = true;
                        LowTrimBox.Enabled = true;
                        HighTrimBox.Enabled = true;
                    }
                }
                break;

            case 262:
                FlowPulse.FlowPulseHardwareVersion = Dat.ToString("d");
                break;

            case 280:
                FlowPulse.AccessLevel = Dat;
                // The combo is synced only if it differs. A level beyond the last item selects the
                // last item, so level 5 with three items selects index 2.
                if (FlowPulse.AccessLevel != AccessLevelCombo.SelectedIndex)
                {
                    if (FlowPulse.AccessLevel <= AccessLevelCombo.Items.Count - 1) { AccessLevelCombo.SelectedIndex = FlowPulse.AccessLevel; }
                    else { AccessLevelCombo.SelectedIndex = AccessLevelCombo.Items.Count - 1; }
                }
                // Level 2 and up enables volume units, the flow limits and the send button, and
                // restores the simulation combo from SimFlowMode. The lower branches leave those
                // four controls as they are.
                if (FlowPulse.AccessLevel >= 2)             //access level 2 or 3
                {
                    UnitVolumeCombo.Enabled = true;
                    FlowHighBox.Enabled = true;
                    FlowLowBox.Enabled = true;
                    ParamSendButton.Enabled = true;
                    QCLabel.Visible = true;
                    NoiseLogCheckBox.Visible = true;
                    QCComLabel.Visible = true;
                    SimFlowCombo.Visible = true;
                    SimFlowCombo.SelectedIndex = FlowPulse.SimFlowMode;
                    resetToolStripMenuItem.Enabled = true;
                    bootloaderToolStripMenuItem.Enabled = true;
                }
                else if (FlowPulse.AccessLevel >= 1) //access level 1
                {
                    resetToolStripMenuItem.Enabled = true;
                    bootloaderToolStripMenuItem.Enabled = true;
                    QCLabel.Visible = false;
                    NoiseLogCheckBox.Visible = false;
                    QCComLabel.Visible = false;
                    SimFlowCombo.Visible = false;
                }
                else //access level 0
                {
                    QCLabel.Visible = false;
                    NoiseLogCheckBox.Visible = false;
                    QCComLabel.Visible = false;
                    SimFlowCombo.Visible = false;
                    resetToolStripMenuItem.Enabled = false; //only level 1 and 2 gets reset ability
                    bootloaderToolStripMenuItem.Enabled = false;
                }
                break;

            case 288:
                // Clamps the value to the last simulation entry so SelectedIndex stays in range.
                // For example, 7 with four entries is stored as 3.
                if (Dat > SimFlowCombo.Items.Count - 1) { Dat = SimFlowCombo.Items.Count - 1; }
                FlowPulse.SimFlowMode = Dat;
                SimFlowCombo.SelectedIndex = FlowPulse.SimFlowMode;
                break;

            case 289:
                // A value of 4000 while SimFlowMode is 1 moves the mode to 2; any other
                // combination leaves the mode untouched.
                if (Dat == 4000 && FlowPulse.SimFlowMode == 1)
                {
                    FlowPulse.SimFlowMode = 2;
                    SimFlowCombo.SelectedIndex = FlowPulse.SimFlowMode;
                }
                break;
            }
        }
    }
}
