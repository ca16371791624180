/*
 * Applies the current language to Form1. Display strings are read by fixed index from
 * MyLanguage.Phrases into the window title, tabs, labels, buttons, menus and tooltips.
 * Per-language fonts, positions, speedometer image, thread culture and decimal symbol are then
 * set. Each combo box except DefaultBox is refilled with translated items and gets its selected
 * index back, so a repeated call keeps the user's choices. The phrase indices are positions in the
 * phrase table and must match its layout, and one phrase often feeds several controls. The layout
 * comes from the first of English, German, Italian or Spanish found in MyLanguage.LanguageType;
 * when none is found, the fonts, culture and decimal symbol stay as they were.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using ZedGraph;
using System.Threading;
using System.Linq;
using System.Globalization;

namespace FlowPulsePC
{
    public partial class Form1 : Form
    {
        // ************ Language Customisation *****************

        void LanguageCustomiseForm1()
        {
            // Despite its name, NumItems holds a saved SelectedIndex, not a count. It is reused
            // for SimFlowCombo, UnitVolumeCombo, StepRespCombo, AccessLevelCombo and AppTypeCombo
            // in turn, and each save is overwritten by the next. Each save, clear, refill and
            // restore group must stay together, or a combo would get another combo's index.
            int NumItems;
            // LoadLanguage runs before any read of MyLanguage below, so every text and the layout
            // branch chosen at the end see the same language state.
            LoadLanguage();

            // Tabs etc.
            this.Text = MyLanguage.Phrases[0] + " PC";
            // Only the text is set here. SiteLabel's font and position are set in the language
            // branch further down, and every branch places it at (819, 361).
            SiteLabel.Text = MyLanguage.Phrases[17];

            // Items.Clear drops the selection, so the index is saved first and written back after
            // AddRange. The refilled list always has the same three entries, so any saved index
            // from 0 to 2, or -1 for no selection, is still valid for the new list.
            NumItems = SimFlowCombo.SelectedIndex;
            SimFlowCombo.Items.Clear();
            SimFlowCombo.Items.AddRange(new object[] { MyLanguage.Phrases[254], MyLanguage.Phrases[255], MyLanguage.Phrases[256] });
            // Moving SelectedIndex from the cleared state back to the saved value raises
            // SelectedIndexChanged on the combo, so any handler attached to it runs during a
            // language change.
            SimFlowCombo.SelectedIndex = NumItems;
            NoiseLogCheckBox.Text = MyLanguage.Phrases[253];

            // Menus
            SystemBulbLabel.Text = MyLanguage.Phrases[6];

            // Phrases 229 and 92 appear only here, on the status strip label and the data folder
            // menu entry.
            toolStripStatusLabel1.Text = MyLanguage.Phrases[229];
            dataFolderToolStripMenuItem.Text = MyLanguage.Phrases[92];

            // This uses the same Phrases[0] + " PC" as the window title above, so the menu entry
            // and title bar read alike. Phrases[0] is also the first word of the device menu entry
            // near the end.
            flowPulsePCToolStripMenuItem.Text = MyLanguage.Phrases[0] + " PC";
            aboutToolStripMenuItem.Text = MyLanguage.Phrases[8];

            // The Modbus and chart menu entries take phrases 89 down to 86. Each menu item's Text
            // is only replaced, so its shortcut and click handler are not touched.
            writeModbusRegisterToolStripMenuItem.Text = MyLanguage.Phrases[89];
            modbusToPC485ToolStripMenuItem.Text = MyLanguage.Phrases[88];

            ChartDataToolStripMenuItem.Text = MyLanguage.Phrases[87];
            exportDataCsvToolStripMenuItem.Text = MyLanguage.Phrases[86];

            toolsToolStripMenuItem.Text = MyLanguage.Phrases[7];

            // The device menu items use the run of phrases 85 down to 81, one phrase per item.
            deviceFactoryResetToolStripMenuItem.Text = MyLanguage.Phrases[85];
            resetToolStripMenuItem.Text = MyLanguage.Phrases[84];
            bootloaderToolStripMenuItem.Text = MyLanguage.Phrases[83];
            loadParametersToDeviceToolStripMenuItem.Text = MyLanguage.Phrases[82];
            saveParametersFromDeviceToolStripMenuItem.Text = MyLanguage.Phrases[81];

            // Phrases[6] also feeds SystemBulbLabel above, so the menu and the status label share
            // their wording.
            systemToolStripMenuItem.Text = MyLanguage.Phrases[6];
            setDefaultFolderToolStripMenuItem.Text = MyLanguage.Phrases[79];
            languageToolStripMenuItem.Text = MyLanguage.Phrases[259];

            recordingIntervalToolStripMenuItem.Text = MyLanguage.Phrases[77];
            // Each interval entry is a literal number joined to the unit phrase 29. For example,
            // "5 " plus that phrase gives the five-interval entry. Only the unit word is
            // translated; the numbers 1, 2, 5, 10 and 30 are fixed here.
            sec1ToolStripMenuItem.Text = "1 " + MyLanguage.Phrases[29];
            sec2ToolStripMenuItem.Text = "2 " + MyLanguage.Phrases[29];
            sec5ToolStripMenuItem.Text = "5 " + MyLanguage.Phrases[29];
            sec10ToolStripMenuItem.Text = "10 " + MyLanguage.Phrases[29];
            sec30ToolStripMenuItem.Text = "30 " + MyLanguage.Phrases[29];
            clearFlowRecordChartToolStripMenuItem.Text = MyLanguage.Phrases[76];

            // Phrase 5 names the setup menu. The setup page controls below draw their texts from
            // the range 33 to 63 and from later entries such as 225 and 298 to 309.
            setupToolStripMenuItem.Text = MyLanguage.Phrases[5];

            // Setup page
            QueryParamButton.Text = MyLanguage.Phrases[55];
            // Buttons take their phrase as it is, while the field labels below get a colon added
            // in code rather than from the phrase.
            ParamSendButton.Text = MyLanguage.Phrases[54];
            GetButton.Text = MyLanguage.Phrases[299];
            ClearButton.Text = MyLanguage.Phrases[309];
            CalibrateButton.Text = MyLanguage.Phrases[301];
            
            // A label whose phrase is "X" shows "X:". The German branch later splits the trim
            // labels at spaces, and the colon stays after the last word.
            ParamValueLabel.Text = MyLanguage.Phrases[53] + ":";
            ParamAddressLabel.Text = MyLanguage.Phrases[225] +":";
            ManualParamLabel.Text = MyLanguage.Phrases[52] + ":";
            RegistersLabel.Text = MyLanguage.Phrases[298] + ":";
            CalibrationLabel.Text = MyLanguage.Phrases[300] + ":";
            PipeID.Text = MyLanguage.Phrases[33]+":";
            AdjFacLabel.Text = MyLanguage.Phrases[34]+":";
            GainLabel.Text = MyLanguage.Phrases[35]+":";
            DampingLabel.Text = MyLanguage.Phrases[36]+":";

            // UserSetButton's font is set in every branch: 15 pt in English, Italian and Spanish,
            // and 13 pt in German.
            UserSetButton.Text = MyLanguage.Phrases[41];
            UnitVolumeLabel.Text = MyLanguage.Phrases[38]+":";
            UnitTimeLabel.Text = MyLanguage.Phrases[39]+":";

            // UnitVolumeCombo always gets four entries, so the saved index stays valid. Its
            // restored selection also feeds VolumetricText at the very end of the method, which
            // reads this combo's selected item after the refill and so gets the new-language text.
            NumItems = UnitVolumeCombo.SelectedIndex;
            UnitVolumeCombo.Items.Clear();
            UnitVolumeCombo.Items.AddRange(new object[] { MyLanguage.Phrases[23], MyLanguage.Phrases[24], MyLanguage.Phrases[25], MyLanguage.Phrases[26]});
            UnitVolumeCombo.SelectedIndex = NumItems;

            mALowLabel.Text = MyLanguage.Phrases[58]+":";
            mAHighLabel.Text = MyLanguage.Phrases[59]+":";

            StepLabel.Text = MyLanguage.Phrases[44]+":";

            // Index 0 gets phrase 48 and index 1 gets phrase 47. The saved SelectedIndex refers to
            // the item position, not the phrase number, so swapping the two entries would change
            // what a restored index means.
            NumItems = StepRespCombo.SelectedIndex;
            StepRespCombo.Items.Clear();
            StepRespCombo.Items.AddRange(new object[] {MyLanguage.Phrases[48], MyLanguage.Phrases[47]});
            StepRespCombo.SelectedIndex = NumItems; ;

            //*********************************************************

            FlowLowLabel.Text = MyLanguage.Phrases[60]+":";
            // The flow range labels take phrases 60 and 61. Their fonts are 12 pt in English, 9 pt
            // in German, and 11 pt in Italian and Spanish.
            FlowHighLabel.Text = MyLanguage.Phrases[61]+":";
            AccessLevelLabel.Text = MyLanguage.Phrases[40]+":";

            // AccessLevelCombo always gets the same two entries, 42 and 43, so its restore is
            // always in range.
            NumItems = AccessLevelCombo.SelectedIndex;
            AccessLevelCombo.Items.Clear();
            AccessLevelCombo.Items.AddRange(new object[] {MyLanguage.Phrases[42], MyLanguage.Phrases[43]});
            AccessLevelCombo.SelectedIndex = NumItems;

            // DeviceSettingsLabel is a heading and has no colon. The labels after it follow the
            // field pattern with a colon.
            DeviceSettingsLabel.Text = MyLanguage.Phrases[57];
            AppTypeLabel.Text = MyLanguage.Phrases[290] + ":";
            RecordFlowLabel.Text = MyLanguage.Phrases[295] + ":";
            RecordFlow2Label.Text = MyLanguage.Phrases[296] + ":";

            // The persist labels take phrases 45 and 46. The same two phrases appear again in
            // DefaultBox below.
            StepPersistLabel.Text = MyLanguage.Phrases[45]+":";
            DampPersistLabel.Text = MyLanguage.Phrases[46]+":";

            // DefaultLabel's font varies by branch: 12 pt in English, 11 pt in German, and 9 pt in
            // Italian and Spanish.
            DefaultLabel.Text = MyLanguage.Phrases[72] + ":";

            // DefaultBox is cleared and refilled without saving its index, so after every call it
            // has no selected item. Its six entries reuse the phrases of GainLabel (35),
            // DampingLabel (36), DampPersistLabel (46), StepLabel (44), StepPersistLabel (45) and
            // AppTypeLabel (290), so each choice reads like one of those labels without the colon.
            DefaultBox.Items.Clear();
            DefaultBox.Items.AddRange(new object[] { MyLanguage.Phrases[35], 
                MyLanguage.Phrases[36], 
                MyLanguage.Phrases[46],
                MyLanguage.Phrases[44],
                MyLanguage.Phrases[45],
                MyLanguage.Phrases[290] });

            // AppTypeCombo's item count depends on device state, so unlike the combos above its
            // saved index is checked against the new count before it is restored.
            NumItems = AppTypeCombo.SelectedIndex;
            AppTypeCombo.Items.Clear();
            // Both MicroFlowType 2 lists share their first five entries in the same order, and at
            // AccessLevel above 1 phrase 310 is added as a sixth. An index from 0 to 4 therefore
            // means the same entry in either list. The other list shares only entries 0 and 1
            // (phrases 291 and 292).
            if (FlowPulse.MicroFlowType == 2)
            {
                // Micro Flow
                if (FlowPulse.AccessLevel > 1)
                    AppTypeCombo.Items.AddRange(new object[] { MyLanguage.Phrases[291], MyLanguage.Phrases[292], MyLanguage.Phrases[311], 
                        MyLanguage.Phrases[318], MyLanguage.Phrases[319], MyLanguage.Phrases[310] });
                else
                    AppTypeCombo.Items.AddRange(new object[] { MyLanguage.Phrases[291], MyLanguage.Phrases[292], MyLanguage.Phrases[311],
                        MyLanguage.Phrases[318], MyLanguage.Phrases[319] });
            }
            else
            {
                // Pulsar
                AppTypeCombo.Items.AddRange(new object[] { MyLanguage.Phrases[291], MyLanguage.Phrases[292] });
            }
            // There are 6 entries for MicroFlowType 2 at AccessLevel above 1, 5 at lower access
            // and 2 for any other type. A saved index past the end of the new list (5 saved at
            // higher access, or 2 to 4 saved from a MicroFlowType 2 list) is not restored, as in
            // ProcessMicroFlowType, and the combo is left with no selection.
            if (NumItems < AppTypeCombo.Items.Count)
                AppTypeCombo.SelectedIndex = NumItems; 

            // These texts are set here, before the language branch, because the German branch
            // reads and rewrites them. Their fonts are 12 pt in English, 8 pt in German, and 11 pt
            // in Italian and Spanish.
            LowTrimLabel.Text = MyLanguage.Phrases[62] + ":";
            HighTrimLabel.Text = MyLanguage.Phrases[63] + ":";

            //*******************************************************

            ParamTab.Text = MyLanguage.Phrases[13];
            // Tab page texts come from phrases 9 to 13. FlowTab below shares phrase 9 with
            // FlowBulbLabel.
            TraceTab.Text = MyLanguage.Phrases[11];
            FlowHistoryLabel.Text = MyLanguage.Phrases[226];
            RecordTab.Text = MyLanguage.Phrases[10];

            // The flow display labels take phrases 19 to 22 and 302. Of these, only FlowRateLabel
            // gets its font and position changed per language below.
            PipeIDDisplayLabel.Text = MyLanguage.Phrases[20];
            FlowRateLabel.Text = MyLanguage.Phrases[19];
            TiltAngleLabel.Text = MyLanguage.Phrases[302];
            SigStrengthLabel.Text = MyLanguage.Phrases[21];
            ConfidenceLabel.Text = MyLanguage.Phrases[22];
            FlowTab.Text = MyLanguage.Phrases[9];
            // This is the same phrase as FlowTab, so the tab and the status label always match.
            FlowBulbLabel.Text = MyLanguage.Phrases[9];
            DeviceBulbLabel.Text = MyLanguage.Phrases[14];
            // The serial port menu entry takes phrase 78. It sits next to the Modbus entries,
            // which use phrases 88 and 89.
            serialPortRS232ToolStripMenuItem.Text = MyLanguage.Phrases[78];
            // The menu text is Phrases[0], a space, then phrase 14. Phrase 14 is also the whole
            // text of DeviceBulbLabel.
            flowPulseDeviceToolStripMenuItem.Text = MyLanguage.Phrases[0] + " " + MyLanguage.Phrases[14];

            // ModbusAddrLabel's font is 12 pt in English and German, and 9 pt in Italian and
            // Spanish.
            ModbusAddrLabel.Text = MyLanguage.Phrases[193] + ":";

            // Other stuff
            TabControl.ItemSize = new System.Drawing.Size(200, 30);
            // SetToolTip replaces any earlier text for a control, so repeated calls do not stack
            // tooltips. ConnectDeviceButton below uses toolTip2 while these five use toolTip1, so
            // settings on the two ToolTip components, such as delays, apply to them separately.
            toolTip1.SetToolTip(this.ExitButton, MyLanguage.Phrases[177]);
            toolTip1.SetToolTip(this.RecordButton, MyLanguage.Phrases[178]);
            toolTip1.SetToolTip(this.TraceButton, MyLanguage.Phrases[179]);
            toolTip1.SetToolTip(this.ReplayButton, MyLanguage.Phrases[180]);
            toolTip1.SetToolTip(this.ChartButton, MyLanguage.Phrases[181]);
            // ConnectDeviceButton takes phrase 182, the last of the run 177 to 182 that these six
            // tooltips use in order.
            toolTip2.SetToolTip(this.ConnectDeviceButton, MyLanguage.Phrases[182]);

            // And Language sizes/formatting
            if (MyLanguage.LanguageType.Contains("English"))
            {
                // The branches test LanguageType with Contains in the order English, German,
                // Italian, Spanish, and only the first match runs; with no match there is no else,
                // so the previous layout and culture remain. Each font is built as Verdana at size
                // / FlowPulse.DPIScale in points with character set 0. For example, with DPIScale
                // 2, a 12 pt setting becomes 6 pt and 14.25 becomes 7.125.
                SiteLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                SiteLabel.Location = new System.Drawing.Point(819, 361);
                // The four action buttons are 12 pt here. German uses 9 pt, and Italian and
                // Spanish use 8 pt, except ParamSendButton, which is 9 pt there.
                QueryParamButton.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                GetButton.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                CalibrateButton.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                ParamSendButton.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // The three section headings use 14.25 pt in English, Italian and Spanish, and 11
                // pt in German. The float literal keeps the fraction in the division.
                ManualParamLabel.Font = new System.Drawing.Font("Verdana", (14.25f / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                RegistersLabel.Font = new System.Drawing.Font("Verdana", (14.25f / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                CalibrationLabel.Font = new System.Drawing.Font("Verdana", (14.25f / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                AdjFacLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                GainLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DampingLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                AppTypeLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                UnitVolumeLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                UnitTimeLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mALowLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mAHighLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                StepLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                FlowLowLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                FlowHighLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                AccessLevelLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                StepPersistLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DampPersistLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DefaultLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                LowTrimLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                HighTrimLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // FlowRateLabel is 20.25 pt at x 410 here and in Italian and Spanish. In German it
                // is 20 pt at x 400.
                FlowRateLabel.Font = new System.Drawing.Font("Verdana", (20.25f/ FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                FlowRateLabel.Location = new System.Drawing.Point(410, 53);
                // FlowBulbLabel is placed at (819, 135) in every branch, and only its font size
                // changes: bold 12 pt here and bold 9 pt elsewhere.
                FlowBulbLabel.Location = new System.Drawing.Point(819, 135);
                FlowBulbLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DeviceBulbLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                ModbusAddrLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                // Each branch sets AutoSize, Location and Size of DampPersistLabel together, so
                // the result does not depend on the previous language. English and German use
                // AutoSize at (11, 80). Italian and Spanish turn AutoSize off and use a fixed box
                // 30 px high at (11, 74), in which a label can wrap its text over two lines.
                DampPersistLabel.AutoSize = true;
                DampPersistLabel.Location = new System.Drawing.Point(11, 80);
                DampPersistLabel.Size = new System.Drawing.Size(124, 18);

                // The Bitmap(Image, int, int) constructor draws the resource into a new 329 by 333
                // image. Each branch uses a different resource but the same size, and
                // FlowSpeedo.img1 is replaced on every call.
                FlowSpeedo.img1 = new Bitmap(Properties.Resources.speedometer_MF_0_6, 329, 333);

                // Change culture to UK if English
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                // CurrentCulture governs number and date formatting and parsing, and
                // CurrentUICulture governs resource lookup. Both change only for the thread
                // running this method. en-GB uses a point as decimal separator, while de-DE, it-IT
                // and es-ES use a comma.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-GB");

                // FlowHistoryLabel is moved only here and in the Spanish branch. Under German or Italian it
                // keeps the position from the designer or from the last language applied. A
                // property changed in one branch has to be set in every branch for the result not
                // to depend on the previous language.
                FlowHistoryLabel.Location = new Point(520, 45);
                // This is 15 pt here, in Italian and in Spanish, and 13 pt in German.
                UserSetButton.Font = new System.Drawing.Font("Verdana", (15 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                // This is called after the culture change in every branch. English passes 1, and
                // the other three branches pass 2, matching their comma-decimal cultures.
                SetDecimalSymbol(1);    // Decimal point
            }
            else if (MyLanguage.LanguageType.Contains("German"))
            {
                // *****************
                SiteLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // German uses bold 9 pt for SiteLabel where the other branches use bold 12 pt, at
                // the same (819, 361) position.
                SiteLabel.Location = new System.Drawing.Point(819, 361);
                QueryParamButton.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                GetButton.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                CalibrateButton.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                ParamSendButton.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                // German headings are 11 pt rather than the 14.25 pt used elsewhere.
                ManualParamLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                RegistersLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                CalibrationLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                AdjFacLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // Sizes are mixed within German. GainLabel, StepLabel, the flow range labels and
                // the persist labels are 9 pt, while AdjFacLabel, DampingLabel and the unit, mA,
                // access and default labels are 11 pt.
                GainLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DampingLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                AppTypeLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                UnitVolumeLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                UnitTimeLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mALowLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mAHighLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                StepLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                FlowLowLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                FlowHighLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                AccessLevelLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                StepPersistLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DampPersistLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DefaultLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // German alone drops the trim labels to 8 pt. The other branches use 12 pt
                // (English) or 11 pt (Italian and Spanish).
                LowTrimLabel.Font = new System.Drawing.Font("Verdana", (8 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // Under German only, LowTrimLabel and HighTrimLabel get one word per line at 8 pt. Their
                // texts were set from the phrase table earlier in this same call, so each call
                // starts from the unbroken phrase and the breaks never accumulate. A phrase "A B"
                // shown as "A B:" becomes "A\nB:".
                LowTrimLabel.Text = LowTrimLabel.Text.Replace(" ", "\n");
                HighTrimLabel.Font = new System.Drawing.Font("Verdana", (8 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                HighTrimLabel.Text = HighTrimLabel.Text.Replace(" ", "\n");
                // This sets 20 pt rather than 20.25 and x 400 rather than 410. The label is moved
                // 10 px left compared with the other branches.
                FlowRateLabel.Font = new System.Drawing.Font("Verdana", (20 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                FlowRateLabel.Location = new System.Drawing.Point(400, 53);
                FlowBulbLabel.Location = new System.Drawing.Point(819, 135);
                FlowBulbLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DeviceBulbLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // ModbusAddrLabel stays at 12 pt in German, the same as English. Italian and
                // Spanish use 9 pt.
                ModbusAddrLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                // German loads its own speedometer resource at the same 329 by 333 size as the
                // other branches.
                FlowSpeedo.img1 = new Bitmap(Properties.Resources.DORRAREN_speedometer_FP_mtr, 329, 333);
                UserSetButton.Font = new System.Drawing.Font("Verdana", (13 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                DampPersistLabel.AutoSize = true;
                DampPersistLabel.Location = new System.Drawing.Point(11, 80);
                DampPersistLabel.Size = new System.Drawing.Size(124, 18);
                
                // The thread culture switches to de-DE before SetDecimalSymbol(2) runs.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");

                // This is the same argument as Italian and Spanish.
                SetDecimalSymbol(2);
            }
            else if (MyLanguage.LanguageType.Contains("Italian"))
            {
                // ***************** Italian
                SiteLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // Italian shares SiteLabel's bold 12 pt and position with English. Its Get,
                // Calibrate and Query buttons are 8 pt, and Send is 9 pt.
                SiteLabel.Location = new System.Drawing.Point(819, 361);
                QueryParamButton.Font = new System.Drawing.Font("Verdana", (8 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                GetButton.Font = new System.Drawing.Font("Verdana", (8 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                CalibrateButton.Font = new System.Drawing.Font("Verdana", (8 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                ParamSendButton.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                // Italian keeps the English 14.25 pt headings.
                ManualParamLabel.Font = new System.Drawing.Font("Verdana", (14.25f/ FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                RegistersLabel.Font = new System.Drawing.Font("Verdana", (14.25f/ FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                CalibrationLabel.Font = new System.Drawing.Font("Verdana", (14.25f/ FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // AdjFacLabel is 11 pt, while GainLabel, DampingLabel and AppTypeLabel are 9 pt.
                // The Spanish branch uses the same sizes for these labels.
                AdjFacLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                GainLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DampingLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                AppTypeLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                UnitVolumeLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                UnitTimeLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mALowLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mAHighLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                StepLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                FlowLowLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                FlowHighLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                AccessLevelLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                StepPersistLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DampPersistLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DefaultLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // Unlike German, the Italian trim labels keep their single-line text at 11 pt.
                LowTrimLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                HighTrimLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                FlowRateLabel.Font = new System.Drawing.Font("Verdana", (20.25f/ FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                FlowRateLabel.Location = new System.Drawing.Point(410, 53);
                FlowBulbLabel.Location = new System.Drawing.Point(819, 135);
                FlowBulbLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DeviceBulbLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // Italian and Spanish use 9 pt for ModbusAddrLabel. English and German use 12 pt.
                ModbusAddrLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                // Italian loads its own speedometer resource at 329 by 333.
                FlowSpeedo.img1 = new Bitmap(Properties.Resources.TERRY_speedometer_MF_0_6, 329, 333);
                UserSetButton.Font = new System.Drawing.Font("Verdana", (15 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                // The fixed box here is 95 px wide. Spanish uses the same height and position but
                // a width of 150 px.
                DampPersistLabel.AutoSize = false;
                DampPersistLabel.Location = new System.Drawing.Point(11, 74);
                DampPersistLabel.Size = new System.Drawing.Size(95,30);

                // The culture becomes it-IT for both formatting and UI resources on this thread.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("it-IT");

                // The decimal symbol is set after the culture, as in the other branches.
                SetDecimalSymbol(2);
            }
            else if (MyLanguage.LanguageType.Contains("Spanish"))
            {
                // ***************** Spanish
                SiteLabel.Font = new System.Drawing.Font("Verdana", (12 / FlowPulse.DPIScale), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // Spanish matches the Italian fonts label for label. It differs in the speedometer
                // resource, the DampPersistLabel width and the FlowHistoryLabel position.
                SiteLabel.Location = new System.Drawing.Point(819, 361);
                QueryParamButton.Font = new System.Drawing.Font("Verdana", (8 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                GetButton.Font = new System.Drawing.Font("Verdana", (8 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                CalibrateButton.Font = new System.Drawing.Font("Verdana", (8 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                ParamSendButton.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                ManualParamLabel.Font = new System.Drawing.Font("Verdana", (14.25f/ FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                RegistersLabel.Font = new System.Drawing.Font("Verdana", (14.25f/ FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                CalibrationLabel.Font = new System.Drawing.Font("Verdana", (14.25f/ FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                AdjFacLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                GainLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DampingLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                AppTypeLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                UnitVolumeLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                UnitTimeLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mALowLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                mAHighLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                StepLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                FlowLowLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                FlowHighLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                AccessLevelLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                StepPersistLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DampPersistLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DefaultLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                LowTrimLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                HighTrimLabel.Font = new System.Drawing.Font("Verdana", (11 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                FlowRateLabel.Font = new System.Drawing.Font("Verdana", (20.25f/ FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                FlowRateLabel.Location = new System.Drawing.Point(410, 53);
                FlowBulbLabel.Location = new System.Drawing.Point(819, 135);
                FlowBulbLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                DeviceBulbLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // ModbusAddrLabel is 9 pt, the same as Italian.
                ModbusAddrLabel.Font = new System.Drawing.Font("Verdana", (9 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

                // Spanish loads its own speedometer resource at the shared 329 by 333 size.
                FlowSpeedo.img1 = new Bitmap(Properties.Resources.SPANISH_speedometer_MF_0_6, 329, 333);
                UserSetButton.Font = new System.Drawing.Font("Verdana", (15 / FlowPulse.DPIScale), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                // AutoSize is off, with a fixed box 150 px wide and 30 px high at (11, 74).
                DampPersistLabel.AutoSize = false;
                DampPersistLabel.Location = new System.Drawing.Point(11, 74);
                DampPersistLabel.Size = new System.Drawing.Size(150, 30);

                // Change culture to Spanish
                Thread.CurrentThread.CurrentCulture = new CultureInfo("es-ES");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");

                // FlowHistoryLabel sits at x 350 here, against 520 in English.
                FlowHistoryLabel.Location = new Point(350, 45);

                // This follows the es-ES culture change above, as SetDecimalSymbol does in every
                // branch.
                SetDecimalSymbol(2);
            }

            // Now setting label text

            VolumetricText.Text = UnitVolumeCombo.GetItemText(UnitVolumeCombo.SelectedItem);

        }


    }
}
