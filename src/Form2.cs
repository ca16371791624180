/*
 * A Windows Forms dialog with four layouts chosen by an integer type. Type 0 shows serial port,
 * speed and a checkbox. Type 1 shows port, speed and a Modbus ID. Type 2 adds a register and a
 * value. Type 3 hides the port controls and shows a parameter's address, current value and default
 * value, read-only. Edits go straight into the static ComPortSettings as they happen, through the
 * combo and checkbox change handlers and the text box Leave handlers. OK writes port, speed and
 * checkbox once more, Cancel writes nothing back, and both hide the form. ReloadParam refills port
 * and speed from a settings file, UpdateDefParam fills the type-3 boxes from FlowPulse, and
 * captions come from MyLanguage.Phrases in the constructor and again on Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FlowPulsePC
{
    /// <summary>
    /// Both buttons hide the instance rather than close it, so a caller can show the same object
    /// again with its controls still holding the last entries.
    /// </summary>
    public class Form2 : Form
    {
        /// <summary>
        /// Layout selector, also read by LanguageCustomiseForm2. Values 0 to 3 have layouts. Any
        /// other value leaves every control enabled and visible as designed, and the title is empty
        /// once Load has run.
        /// </summary>
        public int FormType;

        private IContainer components;

        private Button OKButton;

        private Label ComPortLabel;

        private Label BaudRateLabel;

        internal ComboBox ComPort_Combo;

        internal ComboBox BaudRate_Combo;

        private CheckBox ManualCom;

        private Label ModbusID;

        private TextBox MBID;

        private Label RegisterLabel;

        private TextBox RegisterBox;

        private Label ValueLabel;

        private TextBox ValueBox;

        private Button CancelDialogButton;

        private Label DefValLabel;

        private TextBox DefValueBox;

        private Label CurValLabel;

        private TextBox CurValueBox;

        private Label DefAddLabel;

        private TextBox DefAddBox;

        private Label ParamLabel;

        public Form2(int ComPortIndex, int BaudrateIndex, bool Manual, int type)
        {
            InitializeComponent();
            // FormType still holds its default 0 at this call, so the title set here is the type-0
            // one. Types 2 and 3 set their titles again below, and Form2_Load reruns this once
            // FormType is stored.
            LanguageCustomiseForm2();
            CompanyCustomiseForm2();
            this.FormType = type;
            // Both combos start at index -1, so setting an index raises SelectedIndexChanged.
            // These two lines therefore already write the port name, speed and both indices into
            // ComPortSettings. An index outside 0..98 or 0..4 throws ArgumentOutOfRangeException.
            this.ComPort_Combo.SelectedIndex = ComPortIndex;
            this.BaudRate_Combo.SelectedIndex = BaudrateIndex;
            // The checkbox starts Unchecked. Passing true changes it and raises CheckedChanged,
            // which sets ComPortSettings.ManualCom. Passing false raises nothing and leaves that
            // setting as it was.
            if (Manual)
            {
                this.ManualCom.CheckState = CheckState.Checked;
            }
            else
            {
                this.ManualCom.CheckState = CheckState.Unchecked;
            }
            // Each branch sets Enabled and Visible together for every control it names. Controls a
            // branch leaves out, such as both combos in types 0 to 2, keep their designer state,
            // which is enabled and visible.
            if (type == 0)
            {
                this.MBID.Enabled = false;
                this.MBID.Visible = false;
                this.ModbusID.Enabled = false;
                this.ModbusID.Visible = false;
                this.RegisterBox.Enabled = false;
                this.RegisterBox.Visible = false;
                this.RegisterLabel.Enabled = false;
                this.RegisterLabel.Visible = false;
                this.ValueBox.Enabled = false;
                this.ValueBox.Visible = false;
                this.ValueLabel.Enabled = false;
                this.ValueLabel.Visible = false;
                this.ManualCom.Enabled = true;
                this.ManualCom.Visible = true;
                this.DefValLabel.Enabled = false;
                this.DefValLabel.Visible = false;
                this.DefValueBox.Enabled = false;
                this.DefValueBox.Visible = false;
                this.CurValLabel.Enabled = false;
                this.CurValLabel.Visible = false;
                this.CurValueBox.Enabled = false;
                this.CurValueBox.Visible = false;
                this.DefAddLabel.Enabled = false;
                this.DefAddLabel.Visible = false;
                this.DefAddBox.Enabled = false;
                this.DefAddBox.Visible = false;
                this.ParamLabel.Enabled = false;
                this.ParamLabel.Visible = false;
            }
            else
            {
                if (type == 1)
                {
                    this.ManualCom.Enabled = false;
                    this.ManualCom.Visible = false;
                    this.ModbusID.Enabled = true;
                    this.ModbusID.Visible = true;
                    this.RegisterBox.Enabled = false;
                    this.RegisterBox.Visible = false;
                    this.RegisterLabel.Enabled = false;
                    this.RegisterLabel.Visible = false;
                    this.ValueBox.Enabled = false;
                    this.ValueBox.Visible = false;
                    this.ValueLabel.Enabled = false;
                    this.ValueLabel.Visible = false;
                    this.MBID.Enabled = true;
                    this.MBID.Visible = true;
                    this.DefValLabel.Enabled = false;
                    this.DefValLabel.Visible = false;
                    this.DefValueBox.Enabled = false;
                    this.DefValueBox.Visible = false;
                    this.CurValLabel.Enabled = false;
                    this.CurValLabel.Visible = false;
                    this.CurValueBox.Enabled = false;
                    this.CurValueBox.Visible = false;
                    this.DefAddLabel.Enabled = false;
                    this.DefAddLabel.Visible = false;
                    this.DefAddBox.Enabled = false;
                    this.DefAddBox.Visible = false;
                    this.ParamLabel.Enabled = false;
                    this.ParamLabel.Visible = false;
                }
                else
                {
                    // Type 2 is the only layout showing the register and value boxes, whose Leave
                    // handlers store MBRegister and MBValue.
                    if (type == 2)
                    {
                        this.Text = MyLanguage.Phrases[89];
                        this.ManualCom.Enabled = false;
                        this.ManualCom.Visible = false;
                        this.ModbusID.Enabled = true;
                        this.ModbusID.Visible = true;
                        this.RegisterBox.Enabled = true;
                        this.RegisterBox.Visible = true;
                        this.RegisterLabel.Enabled = true;
                        this.RegisterLabel.Visible = true;
                        this.ValueBox.Enabled = true;
                        this.ValueBox.Visible = true;
                        this.ValueLabel.Enabled = true;
                        this.ValueLabel.Visible = true;
                        this.MBID.Enabled = true;
                        this.MBID.Visible = true;
                        this.DefValLabel.Enabled = false;
                        this.DefValLabel.Visible = false;
                        this.DefValueBox.Enabled = false;
                        this.DefValueBox.Visible = false;
                        this.CurValLabel.Enabled = false;
                        this.CurValLabel.Visible = false;
                        this.CurValueBox.Enabled = false;
                        this.CurValueBox.Visible = false;
                        this.DefAddLabel.Enabled = false;
                        this.DefAddLabel.Visible = false;
                        this.DefAddBox.Enabled = false;
                        this.DefAddBox.Visible = false;
                        this.ParamLabel.Enabled = false;
                        this.ParamLabel.Visible = false;
                    }
                    else
                    {
                        // Type 3 shows only the read-only parameter boxes and their labels. Their
                        // contents come from UpdateDefParam, not from anything done here.
                        if (type == 3)
                        {
                            this.Text = MyLanguage.Phrases[72] + " ?";
                            this.ComPort_Combo.Enabled = false;
                            this.ComPort_Combo.Visible = false;
                            this.BaudRate_Combo.Enabled = false;
                            this.BaudRate_Combo.Visible = false;
                            this.ManualCom.Enabled = false;
                            this.ManualCom.Visible = false;
                            this.ModbusID.Enabled = false;
                            this.ModbusID.Visible = false;
                            this.RegisterBox.Enabled = false;
                            this.RegisterBox.Visible = false;
                            this.RegisterLabel.Enabled = false;
                            this.RegisterLabel.Visible = false;
                            this.ValueBox.Enabled = false;
                            this.ValueBox.Visible = false;
                            this.ValueLabel.Enabled = false;
                            this.ValueLabel.Visible = false;
                            this.MBID.Enabled = false;
                            this.MBID.Visible = false;
                            this.ComPortLabel.Enabled = false;
                            this.ComPortLabel.Visible = false;
                            this.BaudRateLabel.Enabled = false;
                            this.BaudRateLabel.Visible = false;
                            this.DefValLabel.Enabled = true;
                            this.DefValLabel.Visible = true;
                            this.DefValueBox.Enabled = true;
                            this.DefValueBox.Visible = true;
                            this.CurValLabel.Enabled = true;
                            this.CurValLabel.Visible = true;
                            this.CurValueBox.Enabled = true;
                            this.CurValueBox.Visible = true;
                            this.DefAddLabel.Enabled = true;
                            this.DefAddLabel.Visible = true;
                            this.DefAddBox.Enabled = true;
                            this.DefAddBox.Visible = true;
                            this.ParamLabel.Enabled = true;
                            this.ParamLabel.Visible = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the type-3 fields from FlowPulse. Form2_Load resets OKButton.Text to Phrases[1] on
        /// first show, so call this after the form has been shown once, or the Phrases[54] caption
        /// is lost.
        /// </summary>
        public void UpdateDefParam()
        {
            // The boxes are read-only, so what they show changes only when this method runs again.
            this.ParamLabel.Text = FlowPulse.DefParamDesc.ToString();
            this.DefAddBox.Text = FlowPulse.DefParamAdd.ToString();
            this.CurValueBox.Text = FlowPulse.DefParamCurVal.ToString();
            this.DefValueBox.Text = FlowPulse.DefParamVal.ToString();
            this.OKButton.Text = MyLanguage.Phrases[54];
        }

        /// <summary>
        /// Reads the settings file as lines: port name first, speed second, and an optional
        /// ManualCom flag third. It turns port and speed into combo indices and selects them. When
        /// the file is missing, the selection comes from the indices already held in
        /// ComPortSettings.
        /// </summary>
        public void ReloadParam()
        {
            string full_file_address = ComPortSettings.FolderName + "\\" + ComPortSettings.FileName;
            if (System.IO.File.Exists(full_file_address))
            {
                // Nothing here catches exceptions. A file with fewer than two lines, or a second
                // line that is not an integer, throws on the lines that follow.
                ComPortSettings.InitRec = System.IO.File.ReadAllLines(full_file_address);
                ComPortSettings.ComPort = ComPortSettings.InitRec[0];
                ComPortSettings.BaudRate = Convert.ToInt32(ComPortSettings.InitRec[1]);
                // Only a third line longer than two characters is parsed. "True" and "False" are
                // read, while a blank or very short line leaves ManualCom unchanged. Any other
                // longer text throws FormatException.
                if (ComPortSettings.InitRec.Length > 2 && ComPortSettings.InitRec[2].Length > 2)
                {
                    ComPortSettings.ManualCom = Convert.ToBoolean(ComPortSettings.InitRec[2]);
                }
                ComPortSettings.ComPortFileExist = true;
                // Everything after the first three characters is taken as the port number, and the
                // combo lists "COM 1" first. "COM12" gives "12", so index 11.
                ComPortSettings.ComPortComboIndex = (Convert.ToInt16(ComPortSettings.ComPort.Substring(3)) - 1);
                int baudRate = ComPortSettings.BaudRate;
                // Only the five speeds listed in BaudRate_Combo map to an index, from 9600 at 0 up
                // to 115200 at 4; 38400, for example, gives 2. Any other speed leaves
                // BaudRateComboIndex as it was.
                if (baudRate != 9600)
                {
                    if (baudRate != 19200)
                    {
                        if (baudRate != 38400)
                        {
                            if (baudRate != 57600)
                            {
                                if (baudRate == 115200)
                                {
                                    ComPortSettings.BaudRateComboIndex = 4;
                                }
                            }
                            else
                            {
                                ComPortSettings.BaudRateComboIndex = 3;
                            }
                        }
                        else
                        {
                            ComPortSettings.BaudRateComboIndex = 2;
                        }
                    }
                    else
                    {
                        ComPortSettings.BaudRateComboIndex = 1;
                    }
                }
                else
                {
                    ComPortSettings.BaudRateComboIndex = 0;
                }
            }
            // An index that differs from the current one fires the combo handlers. They write the
            // port name, speed and indices back into ComPortSettings from the selected index.
            this.ComPort_Combo.SelectedIndex = ComPortSettings.ComPortComboIndex;
            this.BaudRate_Combo.SelectedIndex = ComPortSettings.BaudRateComboIndex;
            // Puts back the Phrases[1] caption that UpdateDefParam replaces with Phrases[54].
            this.OKButton.Text = MyLanguage.Phrases[1];
        }

        /// <summary>
        /// Modbus ID, register and value are not read here. Their Leave handlers have already
        /// stored them when focus left each box.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.OK;
            // Index i becomes "COM" plus i+1 with no space: index 2 gives "COM3", while the list
            // shows "COM 3". ReloadParam's Substring(3) depends on this exact form.
            ComPortSettings.ComPort = "COM" + Convert.ToString(this.ComPort_Combo.SelectedIndex + 1);
            int selectedIndex = this.BaudRate_Combo.SelectedIndex;
            // The same mapping as the selection handler. With no selection (-1), no branch matches
            // and BaudRate keeps its held value.
            if (selectedIndex != 0)
            {
                if (selectedIndex != 1)
                {
                    if (selectedIndex != 2)
                    {
                        if (selectedIndex != 3)
                        {
                            if (selectedIndex == 4)
                            {
                                ComPortSettings.BaudRate = 115200;
                            }
                        }
                        else
                        {
                            ComPortSettings.BaudRate = 57600;
                        }
                    }
                    else
                    {
                        ComPortSettings.BaudRate = 38400;
                    }
                }
                else
                {
                    ComPortSettings.BaudRate = 19200;
                }
            }
            else
            {
                ComPortSettings.BaudRate = 9600;
            }
            // Repeats the checkbox handler's rule, so the stored flag matches the box even if no
            // change event fired.
            if (this.ManualCom.CheckState == CheckState.Checked)
            {
                ComPortSettings.ManualCom = true;
            }
            else
            {
                ComPortSettings.ManualCom = false;
            }
            base.Hide();
        }

        private void CancelDialogButton_Click(object sender, EventArgs e)
        {
            // Sets only the result. Port, speed, checkbox, ID, register and value changes already
            // made through the handlers stay in ComPortSettings.
            base.DialogResult = DialogResult.Cancel;
            base.Hide();
        }

        private void BaudRateLabel_Click(object sender, EventArgs e)
        {
        }

        private void label3_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies the port as soon as the selection changes, using the same index-to-name rule as
        /// OKButton_Click.
        /// </summary>
        private void ComPort_Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is kept alongside the name so ReloadParam can select it again.
            ComPortSettings.ComPortComboIndex = this.ComPort_Combo.SelectedIndex;
            ComPortSettings.ComPort = "COM" + Convert.ToString(this.ComPort_Combo.SelectedIndex + 1);
        }

        /// <summary>
        /// The same speed mapping as OKButton_Click. The two must be kept in step with Items.
        /// </summary>
        private void BaudRate_Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stored so ReloadParam can select this speed again when the settings file is missing.
            ComPortSettings.BaudRateComboIndex = this.BaudRate_Combo.SelectedIndex;
            int selectedIndex = this.BaudRate_Combo.SelectedIndex;
            if (selectedIndex != 0)
            {
                if (selectedIndex != 1)
                {
                    if (selectedIndex != 2)
                    {
                        if (selectedIndex != 3)
                        {
                            if (selectedIndex == 4)
                            {
                                ComPortSettings.BaudRate = 115200;
                            }
                        }
                        else
                        {
                            ComPortSettings.BaudRate = 57600;
                        }
                    }
                    else
                    {
                        ComPortSettings.BaudRate = 38400;
                    }
                }
                else
                {
                    ComPortSettings.BaudRate = 19200;
                }
            }
            else
            {
                ComPortSettings.BaudRate = 9600;
            }
        }

        private void ManualCom_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every change of the box, including the one the constructor makes when Manual
            // is true.
            if (this.ManualCom.CheckState == CheckState.Checked)
            {
                ComPortSettings.ManualCom = true;
            }
            else
            {
                ComPortSettings.ManualCom = false;
            }
        }

        /// <summary>
        /// Convert.ToByte throws FormatException on empty or non-numeric text. It throws
        /// OverflowException above 255, which the three-character limit still allows (up to 999).
        /// Either is told, and the box goes back to the ID held.
        /// </summary>
        private void MBID_Leave(object sender, EventArgs e)
        {
            try
            {
                // A leading minus sign, which three characters allow, also throws
                // OverflowException and takes the same path.
                ComPortSettings.MBID = Convert.ToByte(this.MBID.Text);
            }
            catch (Exception)
            {
                MessageBox.Show(MyLanguage.Phrases[149]);
                this.MBID.Text = ComPortSettings.MBID.ToString();
            }
        }

        /// <summary>
        /// Three characters allow 0..999, which always fits UInt16. Empty or non-numeric text
        /// throws FormatException, which is told, and the box goes back to the register held.
        /// </summary>
        private void RegisterBox_Leave(object sender, EventArgs e)
        {
            try
            {
                // A minus sign, as in "-12", fits three characters but throws OverflowException
                // and is handled the same way.
                ComPortSettings.MBRegister = Convert.ToUInt16(this.RegisterBox.Text);
            }
            catch (Exception)
            {
                MessageBox.Show(MyLanguage.Phrases[150]);
                this.RegisterBox.Text = ComPortSettings.MBRegister.ToString();
            }
        }

        /// <summary>
        /// Five characters allow up to 99999. Values above 65535 throw OverflowException, and
        /// empty text FormatException; either is told, and the box goes back to the value held.
        /// </summary>
        private void ValueBox_Leave(object sender, EventArgs e)
        {
            try
            {
                // A minus sign likewise gives OverflowException.
                ComPortSettings.MBValue = Convert.ToUInt16(this.ValueBox.Text);
            }
            catch (Exception)
            {
                MessageBox.Show(MyLanguage.Phrases[124]);
                this.ValueBox.Text = ComPortSettings.MBValue.ToString();
            }
        }

        /// <summary>
        /// Load runs on first show, after the constructor has stored FormType. From here the title
        /// follows the real type, and type 1 gets an empty one.
        /// </summary>
        private void Form2_Load(object sender, EventArgs e)
        {
            this.LanguageCustomiseForm2();
            this.CompanyCustomiseForm2();
        }

        /// <summary>
        /// Disposes the container only on an explicit Dispose and only if it exists; the base class
        /// then releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places every control. The port list runs "COM 1" to "COM 99", so index i
        /// means port i+1. The speed list order, 9600, 19200, 38400, 57600 and 115200, is what all
        /// three index mappings assume. The parameter boxes are read-only. The ID and register
        /// boxes take three characters and the value box five. ControlBox is off, so the form has
        /// no title-bar close and is dismissed through OK or Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.OKButton = new Button();
            this.ComPort_Combo = new ComboBox();
            this.BaudRate_Combo = new ComboBox();
            this.ComPortLabel = new Label();
            this.BaudRateLabel = new Label();
            this.ManualCom = new CheckBox();
            this.ModbusID = new Label();
            this.MBID = new TextBox();
            this.RegisterLabel = new Label();
            this.RegisterBox = new TextBox();
            this.ValueLabel = new Label();
            this.ValueBox = new TextBox();
            this.CancelDialogButton = new Button();
            this.DefValLabel = new Label();
            this.DefValueBox = new TextBox();
            this.CurValLabel = new Label();
            this.CurValueBox = new TextBox();
            this.DefAddLabel = new Label();
            this.DefAddBox = new TextBox();
            this.ParamLabel = new Label();
            base.SuspendLayout();
            this.OKButton.Location = new System.Drawing.Point(197, 150);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 0;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new EventHandler(OKButton_Click);
            this.ComPort_Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComPort_Combo.ForeColor = System.Drawing.Color.MediumBlue;
            this.ComPort_Combo.FormattingEnabled = true;
            this.ComPort_Combo.Items.AddRange(new object[]
            {
                "COM 1",
                "COM 2",
                "COM 3",
                "COM 4",
                "COM 5",
                "COM 6",
                "COM 7",
                "COM 8",
                "COM 9",
                "COM 10",
                "COM 11",
                "COM 12",
                "COM 13",
                "COM 14",
                "COM 15",
                "COM 16",
                "COM 17",
                "COM 18",
                "COM 19",
                "COM 20",
                "COM 21",
                "COM 22",
                "COM 23",
                "COM 24",
                "COM 25",
                "COM 26",
                "COM 27",
                "COM 28",
                "COM 29",
                "COM 30",
                "COM 31",
                "COM 32",
                "COM 33",
                "COM 34",
                "COM 35",
                "COM 36",
                "COM 37",
                "COM 38",
                "COM 39",
                "COM 40",
                "COM 41",
                "COM 42",
                "COM 43",
                "COM 44",
                "COM 45",
                "COM 46",
                "COM 47",
                "COM 48",
                "COM 49",
                "COM 50",
                "COM 51",
                "COM 52",
                "COM 53",
                "COM 54",
                "COM 55",
                "COM 56",
                "COM 57",
                "COM 58",
                "COM 59",
                "COM 60",
                "COM 61",
                "COM 62",
                "COM 63",
                "COM 64",
                "COM 65",
                "COM 66",
                "COM 67",
                "COM 68",
                "COM 69",
                "COM 70",
                "COM 71",
                "COM 72",
                "COM 73",
                "COM 74",
                "COM 75",
                "COM 76",
                "COM 77",
                "COM 78",
                "COM 79",
                "COM 80",
                "COM 81",
                "COM 82",
                "COM 83",
                "COM 84",
                "COM 85",
                "COM 86",
                "COM 87",
                "COM 88",
                "COM 89",
                "COM 90",
                "COM 91",
                "COM 92",
                "COM 93",
                "COM 94",
                "COM 95",
                "COM 96",
                "COM 97",
                "COM 98",
                "COM 99"
            });
            this.ComPort_Combo.Location = new System.Drawing.Point(120, 22);
            this.ComPort_Combo.Name = "ComPort_Combo";
            this.ComPort_Combo.Size = new System.Drawing.Size(121, 21);
            this.ComPort_Combo.TabIndex = 1;
            this.ComPort_Combo.Tag = "";
            this.ComPort_Combo.SelectedIndexChanged += new EventHandler(ComPort_Combo_SelectedIndexChanged);
            this.BaudRate_Combo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.BaudRate_Combo.ForeColor = System.Drawing.Color.MediumBlue;
            this.BaudRate_Combo.FormattingEnabled = true;
            this.BaudRate_Combo.Items.AddRange(new object[]
            {
                "9600",
                "19200",
                "38400",
                "57600",
                "115200"
            });
            this.BaudRate_Combo.Location = new System.Drawing.Point(120, 56);
            this.BaudRate_Combo.Name = "BaudRate_Combo";
            this.BaudRate_Combo.Size = new System.Drawing.Size(121, 21);
            this.BaudRate_Combo.TabIndex = 2;
            this.BaudRate_Combo.Tag = "BaudRate_Combo";
            this.BaudRate_Combo.SelectedIndexChanged += new EventHandler(BaudRate_Combo_SelectedIndexChanged);
            this.ComPortLabel.AutoSize = true;
            this.ComPortLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ComPortLabel.Location = new System.Drawing.Point(37, 23);
            this.ComPortLabel.Name = "ComPortLabel";
            this.ComPortLabel.Size = new System.Drawing.Size(79, 20);
            this.ComPortLabel.TabIndex = 4;
            this.ComPortLabel.Text = "Com Port:";
            this.BaudRateLabel.AutoSize = true;
            this.BaudRateLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.BaudRateLabel.Location = new System.Drawing.Point(26, 57);
            this.BaudRateLabel.Name = "BaudRateLabel";
            this.BaudRateLabel.Size = new System.Drawing.Size(90, 20);
            this.BaudRateLabel.TabIndex = 5;
            this.BaudRateLabel.Text = "Baud Rate:";
            this.BaudRateLabel.Click += new EventHandler(BaudRateLabel_Click);
            this.ManualCom.AutoSize = true;
            this.ManualCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ManualCom.Location = new System.Drawing.Point(41, 152);
            this.ManualCom.Name = "ManualCom";
            this.ManualCom.Size = new System.Drawing.Size(150, 24);
            this.ManualCom.TabIndex = 6;
            this.ManualCom.Text = "Use Setting";
            this.ManualCom.UseVisualStyleBackColor = true;
            this.ManualCom.CheckedChanged += new EventHandler(ManualCom_CheckedChanged);
            this.ModbusID.AutoSize = true;
            this.ModbusID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ModbusID.Location = new System.Drawing.Point(25, 89);
            this.ModbusID.Name = "ModbusID";
            this.ModbusID.Size = new System.Drawing.Size(91, 20);
            this.ModbusID.TabIndex = 7;
            this.ModbusID.Text = "Modbus ID:";
            this.MBID.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.MBID.ForeColor = System.Drawing.Color.MediumBlue;
            this.MBID.Location = new System.Drawing.Point(120, 86);
            this.MBID.MaxLength = 3;
            this.MBID.Name = "MBID";
            this.MBID.Size = new System.Drawing.Size(48, 24);
            this.MBID.TabIndex = 8;
            this.MBID.Text = "126";
            this.MBID.Leave += new EventHandler(MBID_Leave);
            this.RegisterLabel.AutoSize = true;
            this.RegisterLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.RegisterLabel.Location = new System.Drawing.Point(43, 119);
            this.RegisterLabel.Name = "RegisterLabel";
            this.RegisterLabel.Size = new System.Drawing.Size(73, 20);
            this.RegisterLabel.TabIndex = 9;
            this.RegisterLabel.Text = "Register:";
            this.RegisterBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.RegisterBox.ForeColor = System.Drawing.Color.MediumBlue;
            this.RegisterBox.Location = new System.Drawing.Point(120, 116);
            this.RegisterBox.MaxLength = 3;
            this.RegisterBox.Name = "RegisterBox";
            this.RegisterBox.Size = new System.Drawing.Size(48, 24);
            this.RegisterBox.TabIndex = 10;
            this.RegisterBox.Text = "110";
            this.RegisterBox.Leave += new EventHandler(RegisterBox_Leave);
            this.ValueLabel.AutoSize = true;
            this.ValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ValueLabel.Location = new System.Drawing.Point(60, 150);
            this.ValueLabel.Name = "ValueLabel";
            this.ValueLabel.Size = new System.Drawing.Size(54, 20);
            this.ValueLabel.TabIndex = 11;
            this.ValueLabel.Text = "Value:";
            this.ValueBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ValueBox.ForeColor = System.Drawing.Color.MediumBlue;
            this.ValueBox.Location = new System.Drawing.Point(120, 146);
            this.ValueBox.MaxLength = 5;
            this.ValueBox.Name = "ValueBox";
            this.ValueBox.Size = new System.Drawing.Size(71, 24);
            this.ValueBox.TabIndex = 12;
            this.ValueBox.Text = "100";
            this.ValueBox.Leave += new EventHandler(ValueBox_Leave);
            this.CancelDialogButton.Location = new System.Drawing.Point(197, 116);
            this.CancelDialogButton.Name = "CancelDialogButton";
            this.CancelDialogButton.Size = new System.Drawing.Size(75, 23);
            this.CancelDialogButton.TabIndex = 13;
            this.CancelDialogButton.Text = "Cancel";
            this.CancelDialogButton.UseVisualStyleBackColor = true;
            this.CancelDialogButton.Click += new EventHandler(CancelDialogButton_Click);
            this.DefValLabel.AutoSize = true;
            this.DefValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.DefValLabel.Location = new System.Drawing.Point(30, 114);
            this.DefValLabel.Name = "DefValLabel";
            this.DefValLabel.Size = new System.Drawing.Size(84, 20);
            this.DefValLabel.TabIndex = 14;
            this.DefValLabel.Text = "Def Value:";
            this.DefValueBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.DefValueBox.ForeColor = System.Drawing.Color.MediumBlue;
            this.DefValueBox.Location = new System.Drawing.Point(120, 112);
            this.DefValueBox.MaxLength = 5;
            this.DefValueBox.Name = "DefValueBox";
            this.DefValueBox.ReadOnly = true;
            this.DefValueBox.Size = new System.Drawing.Size(71, 24);
            this.DefValueBox.TabIndex = 15;
            this.DefValueBox.Text = "100";
            this.CurValLabel.AutoSize = true;
            this.CurValLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CurValLabel.Location = new System.Drawing.Point(32, 81);
            this.CurValLabel.Name = "CurValLabel";
            this.CurValLabel.Size = new System.Drawing.Size(0, 20);
            this.CurValLabel.TabIndex = 16;
            this.CurValueBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.CurValueBox.ForeColor = System.Drawing.Color.MediumBlue;
            this.CurValueBox.Location = new System.Drawing.Point(120, 79);
            this.CurValueBox.MaxLength = 5;
            this.CurValueBox.Name = "CurValueBox";
            this.CurValueBox.ReadOnly = true;
            this.CurValueBox.Size = new System.Drawing.Size(71, 24);
            this.CurValueBox.TabIndex = 17;
            this.CurValueBox.Text = "100";
            this.DefAddLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.DefAddLabel.Location = new System.Drawing.Point(36, 44);
            this.DefAddLabel.Name = "DefAddLabel";
            this.DefAddLabel.Size = new System.Drawing.Size(80, 20);
            this.DefAddLabel.TabIndex = 18;
            this.DefAddLabel.Text = "Register:";
            this.DefAddBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.DefAddBox.ForeColor = System.Drawing.Color.MediumBlue;
            this.DefAddBox.Location = new System.Drawing.Point(120, 44);
            this.DefAddBox.MaxLength = 5;
            this.DefAddBox.Name = "DefAddBox";
            this.DefAddBox.ReadOnly = true;
            this.DefAddBox.Size = new System.Drawing.Size(71, 24);
            this.DefAddBox.TabIndex = 19;
            this.DefAddBox.Text = "100";
            this.ParamLabel.AutoSize = true;
            this.ParamLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ParamLabel.Location = new System.Drawing.Point(43, 10);
            this.ParamLabel.MinimumSize = new System.Drawing.Size(140, 20);
            this.ParamLabel.Name = "ParamLabel";
            this.ParamLabel.Size = new System.Drawing.Size(140, 20);
            this.ParamLabel.TabIndex = 20;
            this.ParamLabel.Text = "Param";
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(284, 188);
            base.ControlBox = false;
            base.Controls.Add(this.ParamLabel);
            base.Controls.Add(this.DefAddBox);
            base.Controls.Add(this.DefAddLabel);
            base.Controls.Add(this.CurValueBox);
            base.Controls.Add(this.CurValLabel);
            base.Controls.Add(this.DefValueBox);
            base.Controls.Add(this.DefValLabel);
            base.Controls.Add(this.CancelDialogButton);
            base.Controls.Add(this.ValueBox);
            base.Controls.Add(this.ValueLabel);
            base.Controls.Add(this.RegisterBox);
            base.Controls.Add(this.RegisterLabel);
            base.Controls.Add(this.MBID);
            base.Controls.Add(this.ModbusID);
            base.Controls.Add(this.ManualCom);
            base.Controls.Add(this.BaudRateLabel);
            base.Controls.Add(this.ComPortLabel);
            base.Controls.Add(this.BaudRate_Combo);
            base.Controls.Add(this.ComPort_Combo);
            base.Controls.Add(this.OKButton);
            base.Name = "Form2";
            base.Load += new EventHandler(Form2_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Sets the title by FormType and every caption from MyLanguage.Phrases. It then adjusts
        /// the checkbox font, position and line breaks, and some label positions, for the language.
        /// The language tests are substring checks run in order, so a name containing "English" is
        /// matched before the others. A language matching none keeps the positions from the
        /// designer or an earlier call.
        /// </summary>
        public void LanguageCustomiseForm2()
        {
            if (this.FormType == 2)
            {
                this.Text = MyLanguage.Phrases[89];
            }
            else if (this.FormType == 3)
            {
                this.Text = MyLanguage.Phrases[72] + " ?";
            }
            else if (this.FormType == 0)
            {
                this.Text = MyLanguage.Phrases[0] + " PC: " + MyLanguage.Phrases[78];
            }
            else
            {
                // Type 1 and any type without a layout get an empty title.
                this.Text = "";
            }
            this.DefAddLabel.Text = MyLanguage.Phrases[194] + ":";
            this.CurValLabel.Text = MyLanguage.Phrases[224] + ":";
            this.DefValLabel.Text = MyLanguage.Phrases[72] + ":";
            this.CancelDialogButton.Text = MyLanguage.Phrases[2];
            this.ValueLabel.Text = MyLanguage.Phrases[53] + ":";
            this.RegisterLabel.Text = MyLanguage.Phrases[194] + ":";
            this.ModbusID.Text = MyLanguage.Phrases[193] + ":";
            this.ManualCom.Text = MyLanguage.Phrases[80];
            this.BaudRateLabel.Text = MyLanguage.Phrases[4] + ":";
            this.ComPortLabel.Text = MyLanguage.Phrases[3] + ":";
            // This overwrites the caption UpdateDefParam sets, which is why that method must
            // follow the first Load.
            this.OKButton.Text = MyLanguage.Phrases[1];
            if (MyLanguage.LanguageType.Contains("English"))
            {
                this.ManualCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
                this.ManualCom.Location = new System.Drawing.Point(41, 152);
                this.ComPortLabel.Location = new System.Drawing.Point(37, 23);
                this.BaudRateLabel.Location = new System.Drawing.Point(34, 57);
            }
            else if (MyLanguage.LanguageType.Contains("German"))
            {
                this.ManualCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
                // The caption was just reset from Phrases, so repeated calls never stack the
                // replacement. Each space becomes a line break for the 10-point text, and the
                // checkbox is placed at y 120 instead of 152.
                this.ManualCom.Text = this.ManualCom.Text.Replace(" ", "\n");
                this.ManualCom.Location = new System.Drawing.Point(41, 120);
            }
            else if (MyLanguage.LanguageType.Contains("Italian"))
            {
                this.ManualCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
                this.ManualCom.Text = this.ManualCom.Text.Replace(" ", "\n");
                this.ManualCom.Location = new System.Drawing.Point(41, 120);
                this.ComPortLabel.Location = new System.Drawing.Point(27, 23);
            }
            else if (MyLanguage.LanguageType.Contains("Spanish"))
            {
                this.ManualCom.Font = new System.Drawing.Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 0);
                this.ManualCom.Text = this.ManualCom.Text.Replace(" ", "\n");
                this.ManualCom.Location = new System.Drawing.Point(37, 120);
                this.ComPortLabel.Location = new System.Drawing.Point(18, 23);
                this.BaudRateLabel.Location = new System.Drawing.Point(22, 57);
            }
        }

        /// <summary>
        /// Sets the window icon from the project resources. It runs from the constructor and again
        /// on Load.
        /// </summary>
        public void CompanyCustomiseForm2()
        {
            this.Icon = FlowPulsePC.Properties.Resources.PellefenIcon;
        }
    }
}
