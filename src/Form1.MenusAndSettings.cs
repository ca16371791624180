/*
 * Handles the main window's menu commands and settings controls: version boxes, parameter file
 * loading, unit and trim edits, access level, site ID, recording interval and periodic logging.
 * Most setting handlers copy a control's value into a FlowPulse field only when it differs and
 * ComPortSettings.ConnStatus is 1. They then set a matching ...Changed flag and enable
 * UserSetButton, usually colouring it yellow. Work on the device is requested by raising flags
 * such as SendParamMsgFlag, GetParamMsgFlag and FactoryResetFlag rather than done in these
 * handlers. UnsavedParam gathers many of the change flags, and the tab handler uses it to hold the
 * user on the parameter tab until they are saved. RecordTimer_Tick appends one line per tick to a
 * log file that rolls over after Recorder.FileDuration seconds, and two helpers compute a byte-sum
 * checksum and a CRC-16 over fixed byte ranges of a message.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using Microsoft.VisualBasic.PowerPacks;

namespace FlowPulsePC
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shows the PC program version in a message box. When MicroFlowType is 2, both the label
        /// and the title come from phrases 313 and 312; every other type uses phrases 195 and 126.
        /// </summary>
        void flowPulsePCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String s = "";
            if(FlowPulse.MicroFlowType==2){
                s =" "+MyLanguage.Phrases[313]+":   "+FlowPulse.FlowPulsePCVersion+"\n\n "+MyLanguage.Phrases[196];
                MessageBox.Show(" "+s   , MyLanguage.Phrases[312], MessageBoxButtons.OK, MessageBoxIcon.Asterisk );    
            }
            else{
                // First, get the software version.
                s =" "+MyLanguage.Phrases[195]+":   "+FlowPulse.FlowPulsePCVersion+"\n\n "+MyLanguage.Phrases[196];
                MessageBox.Show(" "+s   , MyLanguage.Phrases[126], MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
            }
        }
        
        /// <summary>
        /// Shows the firmware, definition file and hardware versions and the serial number of the
        /// connected device. As in the PC version box, MicroFlowType 2 picks its own label phrases
        /// and every other type uses the else branch.
        /// </summary>
        void flowPulseDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String TypeString = "";
            // DeviceType 1 marks the firmware version with a "_Q" suffix; any other type leaves it
            // bare.
            if (FlowPulse.DeviceType == 1)
            {
                TypeString = "_Q";
            }
            String sss="";         
            if(FlowPulse.MicroFlowType==2){
                // The serial number joins two halves as low + high * 65536 and prints ten
                // zero-padded digits; for example low 5 and high 1 give 65541, shown as
                // 0000065541.
                sss =" "+MyLanguage.Phrases[314]+":   " + FlowPulse.FlowPulseFirmwareVersion + TypeString + "\n "+MyLanguage.Phrases[315]+":   " + FlowPulse.FlowPulseDefFileVersion
                 + "\n "+MyLanguage.Phrases[316]+":   " + FlowPulse.FlowPulseHardwareVersion + "\n "+MyLanguage.Phrases[200]+":   "
                + (FlowPulse.FlowPulseSerialLow + FlowPulse.FlowPulseSerialHigh * 65536).ToString("D10") + "\n\n "+MyLanguage.Phrases[196];    
            }
            else{
                sss =" "+MyLanguage.Phrases[197]+":   " + FlowPulse.FlowPulseFirmwareVersion + TypeString + "\n "+MyLanguage.Phrases[198]+":   " + FlowPulse.FlowPulseDefFileVersion
                 + "\n "+MyLanguage.Phrases[199]+":   " + FlowPulse.FlowPulseHardwareVersion + "\n "+MyLanguage.Phrases[200]+":   "
                + (FlowPulse.FlowPulseSerialLow + FlowPulse.FlowPulseSerialHigh * 65536).ToString("D10") + "\n\n "+MyLanguage.Phrases[196];
            }
            MessageBox.Show(sss, MyLanguage.Phrases[127], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }

        /// <summary>
        /// Only sets GetParamMsgFlag to request the read; with no connection it shows an error
        /// instead.
        /// </summary>
        void saveParametersFromDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ComPortSettings.ConnStatus == 1) // only if connecting
            {
                FlowPulse.GetParamMsgFlag = true;
            }
            else
            {
                MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
            }
        }

        void Form1_Move(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds a parameter load command from a chosen file and raises SendParamMsgFlag. Nothing
        /// is built when not connected, when the dialog is cancelled or when the user answers No.
        /// </summary>
        void loadParametersToDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ComPortSettings.ConnStatus == 1) // only if connecting
            {
                int  sLen, index;
                int sum = 0;
                int CsvExcelFile = 0;
                int i, j;
                int last_result;
                OpenFD.Title = MyLanguage.Phrases[242];
                OpenFD.InitialDirectory = ParamFile.FolderName;
                // With RestoreDirectory false, the dialog does not put the process's current
                // directory back after the user browses.
                OpenFD.RestoreDirectory = false;
                OpenFD.Filter = "(Param*.txt, CSVParam*.csv, *.mpr)|*Param*.txt; CSVParam*.csv; *.mpr";
                OpenFD.Multiselect = false;
                // A cancelled dialog chooses nothing, whatever was chosen before.
                ParamFile.ChosenFile = (OpenFD.ShowDialog() == DialogResult.OK) ? OpenFD.FileName : "";
                // Every command starts with "/L"; the checksum below skips these two characters.
                ParamFile.LoadParamString = "/L";
                // The empty name from a cancelled dialog fails this test, so no confirmation is
                // asked.
                if (ParamFile.ChosenFile.Length > 3)
                {
                    try
                    {
                        // The user must confirm before the file is read. Any exception from
                        // reading the file or parsing a number lands in the catch below, which
                        // shows an error and sends nothing.
                        if (MessageBox.Show(MyLanguage.Phrases[128] + '\n' +MyLanguage.Phrases[110]+ '.', MyLanguage.Phrases[129], MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                        {
                            // The test looks for "csv" anywhere in the full path, so a folder or
                            // file name containing it also takes the CSV branch.
                            if (ParamFile.ChosenFile.Contains("csv"))
                            {
                                ParamFile.CurFileRec = File.ReadAllLines(ParamFile.ChosenFile);
                                ParamFile.CurRecIndex = 0;
                                while (ParamFile.CurRecIndex < ParamFile.CurFileRec.Length)
                                {
                                    String[] separator = ParamFile.CurFileRec[ParamFile.CurRecIndex].Split(',');
                                    int count = separator.Length - 1;
                                    // Only rows with exactly four comma-separated fields are used;
                                    // headers and other rows are skipped.
                                    if (count == 3)
                                    {
                                        // Dropping the last field and then the first leaves the
                                        // second and third, read as parameter index and value; for
                                        // example "a,12,345,b" becomes "12,345".
                                        ParamFile.CurFileRec[ParamFile.CurRecIndex] = ParamFile.CurFileRec[ParamFile.CurRecIndex].Remove(ParamFile.CurFileRec[ParamFile.CurRecIndex].LastIndexOf(","));
                                        ParamFile.CurFileRec[ParamFile.CurRecIndex] = ParamFile.CurFileRec[ParamFile.CurRecIndex].Substring(ParamFile.CurFileRec[ParamFile.CurRecIndex].IndexOf(",") + 1);
                                        String[] lineFields = ParamFile.CurFileRec[ParamFile.CurRecIndex].Split(',');
                                        index = Convert.ToInt32(lineFields[0]);
                                        last_result = Convert.ToInt32(lineFields[1]);
                                        // Indexes 191 to 193 are inserted right after "/L", so
                                        // they come before all other parameters. Because each one
                                        // goes in at position 2, a later row of these three ends
                                        // up ahead of an earlier one. Index 9999 is never added.
                                        if (index == 191 || index == 192 || index == 193)
                                            ParamFile.LoadParamString = ParamFile.LoadParamString.Insert(2, index.ToString() + ":" + last_result.ToString() + "\n");
                                        else if (index != 9999)
                                            ParamFile.LoadParamString += index.ToString() + ":" + last_result.ToString() + "\n";
                                    }
                                    ParamFile.CurRecIndex++;                                    
                                }
                                // The checksum is the sum of the character codes after "/L",
                                // appended with "^" and a carriage return. For "/L1:5\n" the codes
                                // 49, 58, 53 and 10 sum to 170, so the command ends "170^\r".
                                sLen = ParamFile.LoadParamString.Length;
                                for (i = 2; i < sLen; i++)
                                    sum += (int)ParamFile.LoadParamString[i];

                                ParamFile.LoadParamString += sum.ToString() + "^";
                                ParamFile.LoadParamString += "\r";
                            }
                            else
                            {
                                // Text and .mpr files are copied line by line with a newline after
                                // each. Lines containing "=" are skipped, and a line containing
                                // "^" appends the checksum as in the CSV branch.
                                ParamFile.CurFileRec = File.ReadAllLines(ParamFile.ChosenFile);
                                ParamFile.CurRecIndex = 0;
                                while (ParamFile.CurRecIndex < ParamFile.CurFileRec.Length)
                                {
                                    // CsvExcelFile is set after the first "^" line, so no later
                                    // plain line is added; a file with no "^" line gets no
                                    // checksum appended.
                                    if (ParamFile.CurFileRec[ParamFile.CurRecIndex].Contains("^"))
                                    {
                                        sLen = ParamFile.LoadParamString.Length;
                                        for (i = 2; i < sLen; i++)
                                            sum += (int)ParamFile.LoadParamString[i];

                                        ParamFile.LoadParamString += sum.ToString() + "^";
                                        ParamFile.LoadParamString += "\r";
                                        CsvExcelFile =  1;
                                    }
                                    else if (!ParamFile.CurFileRec[ParamFile.CurRecIndex].Contains("=") && CsvExcelFile== 0)
                                    {
                                        ParamFile.LoadParamString += ParamFile.CurFileRec[ParamFile.CurRecIndex];
                                        ParamFile.LoadParamString += "\n";
                                    }

                                    ParamFile.CurRecIndex++;
                                }
                            }
            
                            ParamFile.LoadParamString.Trim();
                            // The command is complete at this point; this flag requests that it be
                            // sent.
                            FlowPulse.SendParamMsgFlag = true;
                        }
                        else
                        {
                            MessageBox.Show(MyLanguage.Phrases[130]);
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(MyLanguage.Phrases[122], MyLanguage.Phrases[235]);
                    }
                }

            }
            else
            {
                MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
            }
        }

        void GainLabel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the save form centred on screen and disables the button. The setting handlers
        /// below enable it again when they record a change.
        /// </summary>
        void UserSetButton_Click(object sender, EventArgs e)
        {
            SaveParamFormHandle.StartPosition = FormStartPosition.CenterScreen;
            SaveParamFormHandle.Show();
            UserSetButton.Enabled = false;
            FlowPulse.UserConfirmSaveSetting = true;

        }


        /// <summary>
        /// Switching the length unit re-expresses the pipe size shown in PipeIDEdit.
        /// FlowPulse.LengthUnit takes the new index even when not connected or when the text is not
        /// a number.
        /// </summary>
        void LengthUnitCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FlowPulse.LengthUnit != LengthUnitCombo.SelectedIndex)
            {
                FlowPulse.LengthUnit = LengthUnitCombo.SelectedIndex;
                
                // convert pipe size 
                try
                {
                    float MyPipe = Convert.ToSingle(PipeIDEdit.Text);
                    if (ComPortSettings.ConnStatus == 1)
                    {
                        // Unit 0 scales the entered value by 25.4 into PipeID and shows it with no
                        // decimals. Unit 1 keeps the entered value as PipeID and shows it divided
                        // by 25.4 with one decimal. For example "2" under unit 0 gives PipeID
                        // 50.8, shown as "51", and "51" under unit 1 gives PipeID 51, shown as
                        // "2.0". In both cases the old PipeID is kept in PipeIDPrev.
                        if (FlowPulse.LengthUnit == 0)
                        {
                            FlowPulse.PipeIDPrev = FlowPulse.PipeID;
                            FlowPulse.PipeID = MyPipe * 25.4f;
                            PipeIDEdit.Text = FlowPulse.PipeID.ToString("F0");
                        }
                        else if (FlowPulse.LengthUnit == 1)
                        {
                            FlowPulse.PipeIDPrev = FlowPulse.PipeID;
                            FlowPulse.PipeID = MyPipe;
                            PipeIDEdit.Text = ((MyPipe) / 25.4f).ToString("F1");
                        }
                        UpdatePipeID(FlowPulse.LengthUnit);
                    }
                }
                catch (Exception)
                {
                    // Text that Convert.ToSingle cannot parse ends here, after LengthUnit has
                    // already changed.
                    MessageBox.Show(MyLanguage.Phrases[115]);
                }

            }
        }
        void UpdatePipeID(int unit)
        {
        }


        /// <summary>
        /// Turns a flow rate into a speed by scaling the rate to the base volume and time units and
        /// dividing by the pipe area. It also stores that area in FlowPulse.PipeIA, which
        /// FlowSpeedToRate overwrites in the same way.
        /// </summary>
        float FlowRateToSpeed(float inFlowRate, float inPipeID, int inUnitVol, int inUnitTime)
        {
            float outFlowSpeed;
            // The area uses the circle formula πd²/4 with the diameter scaled by 0.001, so PipeID
            // 100 gives 3.1416 × 0.1 × 0.1 / 4 = 0.007854. A PipeID of 0 makes the area 0, and the
            // float division below then yields infinity or NaN rather than an exception.
            FlowPulse.PipeIA = (3.1416f * inPipeID * 0.001f * inPipeID * 0.001f) / 4f;
            // Volume code 2 and any unlisted code pass through unscaled, as does time code 1. For
            // example rate 1 with volume 2, time 1 and PipeID 100 gives 1 / 0.007854 ≈ 127.3.
            switch (inUnitVol){
                case 1:    inFlowRate = inFlowRate * 0.001f;    break;
                case 3:    inFlowRate = inFlowRate * 0.02832f;    break;
                case 4:    inFlowRate = inFlowRate * 0.004546f;    break;
                case 5:    inFlowRate = inFlowRate * 0.003785f;    break;
                case 6:    inFlowRate = inFlowRate * 3785f;    break;
            }
            switch (inUnitTime){
                case 2:    inFlowRate = inFlowRate * 0.0167f;    break;
                case 3:    inFlowRate = inFlowRate * 0.0002778f;    break;
                case 4:    inFlowRate = inFlowRate * 0.000011574f;    break;
                case 1:    break;
            }
            outFlowSpeed = inFlowRate / FlowPulse.PipeIA;
            return outFlowSpeed;
        }
        /// <summary>
        /// Works in the opposite direction: speed times pipe area, then scaled from the base units
        /// into the chosen volume and time units. Unlisted codes leave the value unscaled.
        /// </summary>
        float FlowSpeedToRate(float inFlowSpeed, float inPipeID, int inUnitVol, int inUnitTime)
        {
            float outFlowRate;
            FlowPulse.PipeIA = (3.1416f * inPipeID * 0.001f * inPipeID * 0.001f) / 4f;
            outFlowRate = inFlowSpeed * FlowPulse.PipeIA;
            switch (inUnitVol){ 
                case 1:    outFlowRate = outFlowRate * 1000f;    break;
                case 3:    outFlowRate = outFlowRate * 35.31f;    break;
                case 4:    outFlowRate = outFlowRate * 219.9736f;    break;
                case 5:    outFlowRate = outFlowRate * 264.20f;    break;
                case 6:    outFlowRate = outFlowRate * 0.0002642f;    break;
            }
            // For example speed 1 with PipeID 100, volume code 1 and time code 3 gives 0.007854 ×
            // 1000 × 3600 ≈ 28274.
            switch (inUnitTime){
                case 2:    outFlowRate = outFlowRate * 60f;    break;
                case 3:    outFlowRate = outFlowRate * 3600f;    break;
                case 4:    outFlowRate = outFlowRate * 86400f;    break;
                case 1:    break;
            }
            return outFlowRate;
        }
        /// <summary>
        /// Saves the volume code (index + 1) when the combo gains focus, so VerifyFlowRateSelection
        /// can restore it if the new pairing is refused.
        /// </summary>
        void UnitVolumeCombo_Enter(object sender, EventArgs e)
        {
            FlowPulse.UnitVolPrev = UnitVolumeCombo.SelectedIndex + 1;
        }

        /// <summary>
        /// Unit codes are the combo index plus one. A real change while connected stores the combo
        /// text, marks UnitVolChanged, resets its delay counter and enables the save button.
        /// </summary>
        void UnitVolumeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FlowPulse.UnitVol != (UnitVolumeCombo.SelectedIndex + 1) && ComPortSettings.ConnStatus == 1)
            {
                FlowPulse.UnitVolString = UnitVolumeCombo.Text;
                FlowPulse.UnitVolChanged = true;

                UpdatePipeID(FlowPulse.LengthUnit);
                UserSetButton.Enabled = true;
                FlowPulse.UnitVolChangeDelay = 0;
                UserSetButton.BackColor = Color.Yellow;
                FlowPulse.ManualSetParamFlag = true;
            }
            else {
                FlowPulse.UnitVolChanged = false;
                FlowPulse.UnitVolChangeDelay = 0;
                UpdatePipeID(FlowPulse.LengthUnit);
            }
        }

        /// <summary>
        /// Accepts only certain volume/time code pairs: volume 1, 3, 4 or 5 needs time 1 or 2,
        /// volume 2 needs time 2 or 3, and volume 6 needs time 3 or 4. Any other volume code fails;
        /// for example volume 2 with time 1 is refused.
        /// </summary>
        void VerifyFlowRateSelection()
        {
            // Check for valid combinations

            int vol_unit = UnitVolumeCombo.SelectedIndex + 1;
            int time_unit = UnitTimeCombo.SelectedIndex + 1;
            bool VerifyOk = false;
            switch (vol_unit)
            {
                case 1:
                case 3:
                case 4:
                case 5:
                    if (time_unit == 1 || time_unit == 2)
                        VerifyOk = true;
                    break;
                case 2:
                    if (time_unit == 2 || time_unit == 3)
                        VerifyOk = true;
                    break;
                case 6:
                    if (time_unit == 3 || time_unit == 4)
                        VerifyOk = true;
                    break;
            }
            // On a refused pair, only a combo whose change flag is set is put back to its saved
            // code. Setting SelectedIndex raises that combo's SelectedIndexChanged event again.
            if (!VerifyOk)
            {
                MessageBox.Show(MyLanguage.Phrases[132]);
                if (FlowPulse.UnitVolChanged)
                {
                    FlowPulse.UnitVolChanged = false;
                    FlowPulse.UnitVolChangeDelay = 0;
                    UnitVolumeCombo.SelectedIndex = FlowPulse.UnitVolPrev - 1;
                }
                if (FlowPulse.UnitTimeChanged)
                {
                    FlowPulse.UnitTimeChanged = false;
                    FlowPulse.UnitTimeChangeDelay = 0;
                    UnitTimeCombo.SelectedIndex = FlowPulse.UnitTimePrev - 1;
                }
                UpdatePipeID(FlowPulse.LengthUnit);
            }
        }

        void HiTrimBox_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The text is offset by 1000 and rounded, so only entries from -1000 to 1000 are accepted,
        /// stored as 0 to 2000; "-12.6" becomes 987. Math.Round rounds halves to even, so "2.5"
        /// becomes 1002.
        /// </summary>
        void LowTrimBox_Leave(object sender, EventArgs e)
        {
            try
            {
                int TrimValue = (int)Math.Round(Convert.ToSingle(LowTrimBox.Text) + 1000f);
                // Out-of-range or unparsable text switches to the parameter tab and puts focus
                // back in the box.
                if (TrimValue < 0 || TrimValue > 2000)
                {
                    MessageBox.Show(MyLanguage.Phrases[141]);
                    TabControl.SelectedTab = ParamTab;
                    LowTrimBox.Focus();
                }
                else if (FlowPulse.maLoTrim != TrimValue && ComPortSettings.ConnStatus == 1)
                {
                    FlowPulse.maLoTrim = TrimValue;
                    FlowPulse.maLoTrimChanged = true;
                    UserSetButton.Enabled = true;
                    UserSetButton.BackColor = Color.Yellow;
                }
                // Get value from text box and set parameter
            }
            catch (Exception)
            {
                MessageBox.Show(MyLanguage.Phrases[142]);
                TabControl.SelectedTab = ParamTab;
                LowTrimBox.Focus();
            }
        }

        /// <summary>
        /// Uses the same offset, range and connection rules as the low trim, applied to maHiTrim.
        /// </summary>
        void HighTrimBox_Leave(object sender, EventArgs e)
        {
            try
            {
                int TrimValue = (int)Math.Round(Convert.ToSingle(HighTrimBox.Text) + 1000f);
                if (TrimValue < 0 || TrimValue > 2000)
                {
                    MessageBox.Show(MyLanguage.Phrases[141]);
                    TabControl.SelectedTab = ParamTab;
                    HighTrimBox.Focus();
                }
                else if (FlowPulse.maHiTrim != TrimValue && ComPortSettings.ConnStatus == 1)
                {
                    FlowPulse.maHiTrim = TrimValue;
                    FlowPulse.maHiTrimChanged = true;
                    UserSetButton.Enabled = true;
                    UserSetButton.BackColor = Color.Yellow;
                }
                // Get value from text box and set parameter
            }
            catch (Exception)
            {
                MessageBox.Show(MyLanguage.Phrases[142]);
                TabControl.SelectedTab = ParamTab;
                HighTrimBox.Focus();
            }
        }

        void StepRespBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is stored directly as StepResp, and only while connected.
            if (FlowPulse.StepResp != StepRespCombo.SelectedIndex && ComPortSettings.ConnStatus == 1)
            { FlowPulse.StepResp = StepRespCombo.SelectedIndex;
            FlowPulse.StepRespChanged = true;
            UserSetButton.Enabled = true;
            UserSetButton.BackColor = Color.Yellow;
            }
        }


        /// <summary>
        /// While at access level 0, choosing another level asks for a code; from any other level,
        /// code 0 is sent instead. The result is flagged together with ManualSetParamFlag.
        /// </summary>
        void AccessLevelCombo_SelectedIndexChanged(object sender, EventArgs e)
        {         
            Prompt UserPrompt = new Prompt();
            // Levels beyond the list show as its last entry, so that entry is no change.
            if (AccessLevelCombo.SelectedIndex != Math.Min(FlowPulse.AccessLevel, AccessLevelCombo.Items.Count - 1))
            {
                try
                {
                    if (FlowPulse.AccessLevel == 0)
                    {
                        String accessCodeText = UserPrompt.ShowDialog(MyLanguage.Phrases[243]+":", MyLanguage.Phrases[244], 0);
                        // Only the first six characters are parsed. Empty or non-numeric text
                        // makes Convert.ToInt32 throw, which shows an error and moves the combo
                        // back to the current level.
                        if (accessCodeText.Length > 6)
                        {
                            accessCodeText = accessCodeText.Substring(0, 6);
                        }
                        FlowPulse.AccessLevelCode = Convert.ToInt32(accessCodeText);
                    }
                    else
                    {
                        FlowPulse.AccessLevelCode = 0;
                    }
                    // Negative codes are sent as 0.
                    if (FlowPulse.AccessLevelCode < 0)
                    {
                        FlowPulse.AccessLevelCode = 0;
                    }
                    FlowPulse.AccessLevelChanged = true;
                    FlowPulse.ManualSetParamFlag = true;

                }
                catch (Exception)
                {
                    MessageBox.Show(MyLanguage.Phrases[145]);
                    AccessLevelCombo.SelectedIndex = FlowPulse.AccessLevel;
                }                             
            }
        }

        /// <summary>
        /// A factory reset needs a connection and a Yes answer, and it only sets FactoryResetFlag.
        /// </summary>
        void deviceFactoryResetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ComPortSettings.ConnStatus == 1)
            {
                if (MessageBox.Show(MyLanguage.Phrases[146], MyLanguage.Phrases[110], MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    FlowPulse.FactoryResetFlag = true;
                }
                else
                {
                    MessageBox.Show(MyLanguage.Phrases[147]);
                }
            }
            else
            {
                MessageBox.Show(MyLanguage.Phrases[106], MyLanguage.Phrases[235]);
            }
        }

        void ParamTab_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns true when any listed change flag is set. Other flags, such as maLoTrimChanged,
        /// maHiTrimChanged, UnitVolChanged and NoiseLogChanged, do not count. The | operator
        /// evaluates every operand, which changes nothing here since each one is a plain read.
        /// </summary>
        bool UnsavedParam()
        {
            bool ChangeFlag = false;

            if (FlowPulse.RelayLowChanged | FlowPulse.RelayHighChanged | FlowPulse.MaxFlowChanged | FlowPulse.MinFlowChanged |
                FlowPulse.AppTypeChanged | FlowPulse.HighPersistChanged | FlowPulse.LowPersistChanged |
                FlowPulse.FlowTypeChanged | FlowPulse.AccessLevelChanged | FlowPulse.StepRespChanged |
                FlowPulse.SensitivityChanged | FlowPulse.DampingChanged | FlowPulse.ModbusModeChanged |
                FlowPulse.ModbusSlaveIDChanged | FlowPulse.StepThreshChanged | FlowPulse.StepLimitChanged |
                FlowPulse.DampPersistChanged | FlowPulse.StepPersistChanged)
            {
                ChangeFlag = true;
            }

            return ChangeFlag;
        }

        /// <summary>
        /// The slave ID must be a whole number from 0 to 255; bad text or an out-of-range value
        /// returns the user to the box on the parameter tab.
        /// </summary>
        void ModbusSlaveIDBox_Leave(object sender, EventArgs e)
        {
            try
            {
                int temp = Convert.ToInt32(ModbusSlaveIDBox.Text);
                if (temp < 0 || temp > 255)
                {
                    MessageBox.Show(MyLanguage.Phrases[149]);
                    TabControl.SelectedTab = ParamTab;
                    ModbusSlaveIDBox.Focus();
                }
                else if (FlowPulse.ModbusSlaveID != temp && ComPortSettings.ConnStatus == 1)
                {
                    FlowPulse.ModbusSlaveID = temp;
                    FlowPulse.ModbusSlaveIDChanged = true;
                    // The save button is enabled here only when ManualSetParamFlag was not already
                    // raised; otherwise its state is left as is.
                    if (!FlowPulse.ManualSetParamFlag)
                    {
                        UserSetButton.Enabled = true;
                        UserSetButton.BackColor = Color.Yellow;
                        FlowPulse.ManualSetParamFlag = true;
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(MyLanguage.Phrases[150]);
                TabControl.SelectedTab = ParamTab;
                ModbusSlaveIDBox.Focus();
            }
        }

        void StepPersistCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The stored value is twice the combo index, so index 3 is stored and compared as 6.
            // DampPersistCombo below follows the same rule.
            if (FlowPulse.StepPersist != StepPersistCombo.SelectedIndex * 2 && ComPortSettings.ConnStatus == 1)
            {
                FlowPulse.StepPersist = StepPersistCombo.SelectedIndex * 2;
                FlowPulse.StepPersistChanged = true;
                UserSetButton.Enabled = true;
                UserSetButton.BackColor = Color.Yellow;
            }
        }

        void DampPersistCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FlowPulse.DampPersist != DampPersistCombo.SelectedIndex * 2 && ComPortSettings.ConnStatus == 1)
            {
                FlowPulse.DampPersist = DampPersistCombo.SelectedIndex * 2;
                FlowPulse.DampPersistChanged = true;
                UserSetButton.Enabled = true;
                UserSetButton.BackColor = Color.Yellow;
            }
        }

        void dataFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the working folder path from FlowPulse.MyWorkFolder.
            MessageBox.Show(MyLanguage.Phrases[113]+": \n\n" + FlowPulse.MyWorkFolder
                            + "\n\n" + MyLanguage.Phrases[151], MyLanguage.Phrases[152], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// The five interval items act as one choice: each sets RecordTimer.Interval and checks
        /// only itself. The interval is also written into every logged line.
        /// </summary>
        void sec1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RecordTimer.Interval = 1000;
            sec1ToolStripMenuItem.Checked = true;
            sec2ToolStripMenuItem.Checked = false;
            sec5ToolStripMenuItem.Checked = false;
            sec10ToolStripMenuItem.Checked = false;
            sec30ToolStripMenuItem.Checked = false;
        }

        void sec2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RecordTimer.Interval = 2000;
            sec1ToolStripMenuItem.Checked = false;
            sec2ToolStripMenuItem.Checked = true;
            sec5ToolStripMenuItem.Checked = false;
            sec10ToolStripMenuItem.Checked = false;
            sec30ToolStripMenuItem.Checked = false;
        }

        void sec5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RecordTimer.Interval = 5000;
            sec1ToolStripMenuItem.Checked = false;
            sec2ToolStripMenuItem.Checked = false;
            sec5ToolStripMenuItem.Checked = true;
            sec10ToolStripMenuItem.Checked = false;
            sec30ToolStripMenuItem.Checked = false;
        }

        void sec10ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RecordTimer.Interval = 10000;
            sec1ToolStripMenuItem.Checked = false;
            sec2ToolStripMenuItem.Checked = false;
            sec5ToolStripMenuItem.Checked = false;
            sec10ToolStripMenuItem.Checked = true;
            sec30ToolStripMenuItem.Checked = false;
        }

        void sec30ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RecordTimer.Interval = 30000;
            sec1ToolStripMenuItem.Checked = false;
            sec2ToolStripMenuItem.Checked = false;
            sec5ToolStripMenuItem.Checked = false;
            sec10ToolStripMenuItem.Checked = false;
            sec30ToolStripMenuItem.Checked = true;
        }

        /// <summary>
        /// While RecordOn is 1, each tick appends one line. It first switches to a new file name
        /// once the current file is older than FileDuration seconds.
        /// </summary>
        void RecordTimer_Tick(object sender, EventArgs e)
        {
            if (Recorder.RecordOn == 1)
            {
                Recorder.FileTimeSpan = DateTime.Now.Subtract(Recorder.CurFileTime);
                if (Recorder.FileTimeSpan.TotalSeconds > Recorder.FileDuration)
                {
                    // Open new file.
                    Recorder.CurFileTime = System.DateTime.Now;
                    // The name is built from the folder, a phrase, the site ID and the day, month,
                    // year, hour and minute the file started; type 2 uses phrase 297 and every
                    // other type phrase 0. Two files started in the same minute get the same name,
                    // and the writer below appends to it.
                    if (FlowPulse.MicroFlowType==2)
                        Recorder.FileName = Recorder.FolderName + "\\" + MyLanguage.Phrases[297] + "-" + FlowPulse.SiteID + "-" + Recorder.CurFileTime.Day.ToString("D2") + "-" +
                            Recorder.CurFileTime.Month.ToString("D2") + "-" + Recorder.CurFileTime.Year.ToString("D2") + "-" + Recorder.CurFileTime.Hour.ToString("D2")
                            + "-" + Recorder.CurFileTime.Minute.ToString("D2") + ".mlg";
                    else
                        Recorder.FileName = Recorder.FolderName + "\\" + MyLanguage.Phrases[0] + "-" + FlowPulse.SiteID + "-" + Recorder.CurFileTime.Day.ToString("D2") + "-" +
                                Recorder.CurFileTime.Month.ToString("D2") + "-" + Recorder.CurFileTime.Year.ToString("D2") + "-" + Recorder.CurFileTime.Hour.ToString("D2")
                                + "-" + Recorder.CurFileTime.Minute.ToString("D2") + ".mlg";
                }

                try
                {
                    String SetupString;
                    SetupString = "";
                    // Each line is TraceString followed by setup values with fixed markers: PipeID
                    // "-", FlowType "+", UnitVol "[", UnitTime "]", interval ">", site "<", then a
                    // 14-digit invariant-culture timestamp and "=". With PipeID 50, FlowType 1,
                    // UnitVol 2, UnitTime 3, interval 1000 and site "A", it starts
                    // "50-1+2[3]1000>A<".
                    SetupString = SetupString.Insert(SetupString.Length, FlowPulse.PipeID.ToString() + "-");
                    SetupString = SetupString.Insert(SetupString.Length, FlowPulse.FlowType.ToString() + "+");
                    SetupString = SetupString.Insert(SetupString.Length, FlowPulse.UnitVol.ToString() + "[");
                    SetupString = SetupString.Insert(SetupString.Length, FlowPulse.UnitTime.ToString() + "]");
                    SetupString = SetupString.Insert(SetupString.Length, RecordTimer.Interval.ToString() + ">");
                    SetupString = SetupString.Insert(SetupString.Length, FlowPulse.SiteID + "<");
                    SetupString = SetupString.Insert(SetupString.Length, System.DateTime.Now.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture) + "=");

                    // Append mode adds to an existing file or creates a new one.
                    using (StreamWriter StreamWriterFile = new StreamWriter(Recorder.FileName, true))
                    {
                        StreamWriterFile.WriteLine(FlowPulse.TraceString + SetupString);
                        StreamWriterFile.Close();
                        StreamWriterFile.Dispose();
                    }

               }
                catch (Exception)
               {
                    // A failed write stops recording, falls back to the default folder, and resets
                    // the button image, border and tooltip.
                    SetDefaultFolder();
                    Recorder.RecordOn = 0;
                    RecordTimer.Enabled = false;
                    MessageBox.Show(MyLanguage.Phrases[153], MyLanguage.Phrases[235], 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    RecordButton.BackgroundImage =  FlowPulsePC.Properties.Resources.SaveOff;
                    RecordButton.FlatAppearance.BorderColor = Color.White;
                    toolTip1.SetToolTip(this.RecordButton, MyLanguage.Phrases[178]);
                    // Moving CurFileTime far into the past makes the next recording open a new
                    // file, because the elapsed time then exceeds FileDuration on its first tick.
                    Recorder.CurFileTime = new DateTime(1900, 8, 1, 0, 0, 0);
                }
            }
        }

        /// <summary>
        /// Clears the recorded trace and zeroes both history buffers. The loop runs over
        /// Recorder.FlowHistory's length, so Replayer.FlowHistory must be at least as long.
        /// </summary>
        void clearFlowRecordChartToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //clear the trace
            FlowPulse.MyLine3.Clear();
            this.RecordGraph.Invalidate();
            
            //clear the data noise
            for (int i = 0; i < Recorder.FlowHistory.Length; i++)
            {
                Replayer.FlowHistory[i] = 0f;
                Recorder.FlowHistory[i] = 0f;
            }
        }

        void NoiseLogCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Only a real change of state flips NoiseLog between 0 and 1 and flags it; unlike most
            // settings, this does not depend on the connection.
            if (NoiseLogCheckBox.Checked == true && FlowPulse.NoiseLog == 0)
            {
                FlowPulse.NoiseLog = 1;
                FlowPulse.NoiseLogChanged = true;
                FlowPulse.UserConfirmSaveSetting = true;
            }
            else if (NoiseLogCheckBox.Checked == false && FlowPulse.NoiseLog == 1)
            {
                FlowPulse.NoiseLog = 0;
                FlowPulse.NoiseLogChanged = true;
                FlowPulse.UserConfirmSaveSetting = true;
            }
        }
     
      

        void SimFlowCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the simulation mode while connected also sets Damping to -12 and flags it
            // together with the new mode.
            if (FlowPulse.SimFlowMode != SimFlowCombo.SelectedIndex && ComPortSettings.ConnStatus == 1)
            {
                FlowPulse.DampingChanged = true;
                FlowPulse.Damping = -12;
                FlowPulse.SimFlowMode = SimFlowCombo.SelectedIndex;
                FlowPulse.SimFlowChanged = true;
                FlowPulse.UserConfirmSaveSetting = true;
            }
        }

        /// <summary>
        /// Sets which record displays are visible for the selected tab, then keeps the user on the
        /// parameter tab while changes are unsaved.
        /// </summary>
        void TabControl_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (TabControl.SelectedTab == ParamTab)
            {                
                ParamAddressBox.Focus();
            }
            if (TabControl.SelectedTab == FlowTab)
            {
                // On the flow tab, all six record displays show only for type 2 with AccessLevel
                // or adminmode of 1 or more. On other tabs, the first rate display and its text
                // always show, and only the other four follow that rule.
                if (FlowPulse.MicroFlowType == 2)
                {
                    if ((FlowPulse.AccessLevel >= 1) || (FlowPulse.adminmode >= 1))
                    {
                        RecordFlowRateDisplay.Visible = true;
                        RecordVolumetricText.Visible = true;
                        RecordFlowLabel.Visible = true;
                        RecordFlowRateDisplay2.Visible = true;
                        RecordVolumetricText2.Visible = true;
                        RecordFlow2Label.Visible = true;
                    }
                    else
                    {
                        RecordFlowRateDisplay.Visible = false;
                        RecordVolumetricText.Visible = false;
                        RecordFlowLabel.Visible = false;
                        RecordFlowRateDisplay2.Visible = false;
                        RecordVolumetricText2.Visible = false;
                        RecordFlow2Label.Visible = false;
                    }
                }
                else
                {
                    RecordFlowRateDisplay.Visible = false;
                    RecordVolumetricText.Visible = false;
                    RecordFlowLabel.Visible = false;
                    RecordFlowRateDisplay2.Visible = false;
                    RecordVolumetricText2.Visible = false;
                    RecordFlow2Label.Visible = false;
                }

            }
            else
            {
                RecordFlowRateDisplay.Visible = true;
                RecordVolumetricText.Visible = true;
                if (FlowPulse.MicroFlowType == 2)
                {
                    if ((FlowPulse.AccessLevel >= 1) || (FlowPulse.adminmode >= 1))
                    {
                        RecordFlowLabel.Visible = true;
                        RecordFlowRateDisplay2.Visible = true;
                        RecordVolumetricText2.Visible = true;
                        RecordFlow2Label.Visible = true;
                    }
                    else
                    {
                        RecordFlowLabel.Visible = false;
                        RecordFlowRateDisplay2.Visible = false;
                        RecordVolumetricText2.Visible = false;
                        RecordFlow2Label.Visible = false;
                    }
                }
                else{
                        RecordFlowLabel.Visible = false;
                        RecordFlowRateDisplay2.Visible = false;
                        RecordVolumetricText2.Visible = false;
                        RecordFlow2Label.Visible = false;
                }
            }
            // Leaving the parameter tab while connected with unsaved changes sends the user back
            // with focus on the save button and a message. Setting SelectedTab raises this handler
            // again, and on that pass the ParamTab test makes this check false.
            if ((ComPortSettings.ConnStatus == 1) && UnsavedParam() && (TabControl.SelectedTab != ParamTab))
            {
                TabControl.SelectedTab = ParamTab;
                UserSetButton.Focus();
                MessageBox.Show(MyLanguage.Phrases[148]);
            }

        }

        /// <summary>
        /// Checksum formed by adding message bytes 4, 5 and 6 and keeping the low byte; 0x80, 0x90
        /// and 0x10 sum to 0x120, giving 0x20. The message needs at least seven bytes.
        /// </summary>
        void GetCRCKDA(byte[] message, ref byte CRC)
        {
            ushort Remainder = 0; //Start with Remainder = 0

            for (int i = 4; i < 7; ++i) //Step through the 4-6 bytes of the message
            {                                  
                Remainder += message[i];   
            }
           CRC = (byte)(Remainder & 0x00FF);            //Extract remainder
        }

        /// <summary>
        /// Computes the Modbus CRC-16 (start 0xFFFF, reflected polynomial 0xA001) over the first
        /// six bytes only. The message needs at least six bytes and CRC at least two; the low byte
        /// goes into CRC[0] and the high byte into CRC[1].
        /// </summary>
        void GetCRC(byte[] message, ref byte[] CRC)
        {

            ushort Remainder = 0xFFFF;
            byte crcHigh = 0xFF, crcLow = 0xFF;
            for (int i = 0; i < 6; ++i) /* Step through the 6 bytes of the message */
            {
                // Exclusive-OR the data bytes with the remainder
                Remainder = (ushort)(Remainder ^ message[i]);

                for (int j = 0; j < 8; ++j) /* Step through the 8 bits of each data byte */
                {
                    ushort val = (ushort)(Remainder & 0x0001);      /* Divide the value by two (shift right one bit) */
                    Remainder = (ushort)((Remainder >> 1) & 0x7fff);   /* Shift Remainder right one bit (i.e. divide by two) */
                    if (val == 1)                           /* If the value calculated above is 1, */
                        Remainder = (ushort)(Remainder ^ 0xA001);	/* exclusive-OR the Remainder with hexadecimal A001 */
                }
            }

            crcHigh = (byte)((Remainder >> 8) & 0x00FF);	//Extract ms byte
            crcLow = (byte)(Remainder & 0x00FF);		//Extract ls byte
            CRC[1] = crcHigh;
            CRC[0] = crcLow;
        }

        /// <summary>
        /// Asks for a site ID, keeps at most ten characters and shows "--" when it is empty. The ID
        /// is used in recorder file names and in every logged line.
        /// </summary>
        void SiteText_Click(object sender, EventArgs e)
        {
            Prompt UserPrompt = new Prompt();

            FlowPulse.SiteID = UserPrompt.ShowDialog(MyLanguage.Phrases[240] + ":\n" + MyLanguage.Phrases[245], MyLanguage.Phrases[239] + ":", 1);
            if (FlowPulse.SiteID.Length > 10)
            {
                FlowPulse.SiteID = FlowPulse.SiteID.Substring(0, 10);
            }
            if (FlowPulse.SiteID.Length == 0)
            {
                SiteText.Text = "--";
            }
            else
            {
                SiteText.Text = FlowPulse.SiteID;
            }
        }

        void setDefaultFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetDefaultFolder();
        }
    }
}
