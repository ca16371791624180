/*
 * Drives Form1's private handlers directly: a parameter list goes through SecTimer_Tick, and data
 * lines go through ProcessTrace. The tests then check the static FlowPulse and ComPortSettings
 * fields and the form's combo boxes.
 */
using System.Windows.Forms;
using Xunit;

namespace FlowPulsePC.Tests
{
    /// <summary>The rules the connection rests on: the parameter list's checksum and the data-line parser.</summary>
    public class ProtocolTests
    {
        static string List(string body, int delta = 0)
        {
            // The checksum is the sum of the body's character codes, written in decimal and
            // followed by '^'; for example "A" becomes "A65^". A nonzero delta makes the checksum
            // wrong on purpose.
            int sum = 0;
            foreach (char c in body) sum += c;
            return body + (sum + delta) + "^";
        }

        /// <summary>A parameter list arriving while the connection loads it, handled by the next tick.</summary>
        static void Receive(Form1 form, string list)
        {
            // The list and the flag must both be set before the tick, which is called with a null
            // sender.
            FlowPulse.SaveParamString = list;
            FlowPulse.ProcessInitParamFlag = true;
            Program.Call(form, "SecTimer_Tick", null, System.EventArgs.Empty);
        }

        [Fact]
        public void ParameterListIsAppliedOnlyWhenItsChecksumMatches()
        {
            using (Dialogs dialogs = new Dialogs())
            {
                Form1 form = Program.Start(Program.FreshDir());
                try
                {
                    // 10 is the status the tick acts on; a good list moves it to 1.
                    ComPortSettings.ConnStatus = 10;
                    Receive(form, List("102:50\n109:6\n261:1030\n"));
                    Assert.Equal(1, ComPortSettings.ConnStatus);
                    Assert.Equal(4, Program.Get<ComboBox>(form, "GainCombo").SelectedIndex);
                    Assert.Equal(3, Program.Get<ComboBox>(form, "DampingCombo").SelectedIndex);
                    Assert.Equal("1030", FlowPulse.FlowPulseFirmwareVersion);

                    ComPortSettings.ConnStatus = 10;
                    // The body changes 102 to 20 and the checksum is off by one, so an unchanged
                    // GainCombo index shows nothing was applied.
                    Receive(form, List("102:20\n109:6\n261:1030\n", 1));
                    // Pumping lets the error message be shown and recorded by dialogs.
                    Program.Pump(300);
                    Assert.Equal("Checksum error in the device reply.", dialogs.Last);
                    Assert.Equal(10, ComPortSettings.ConnStatus);
                    Assert.Equal(4, Program.Get<ComboBox>(form, "GainCombo").SelectedIndex);
                }
                finally
                {
                    ComPortSettings.ConnStatus = 0;
                    form.Close();
                }
            }
        }

        [Fact]
        public void DataLineFieldsOutsideTheirRangesKeepTheOldValues()
        {
            Form1 form = Program.Start(Program.FreshDir());
            try
            {
                Program.Call(form, "ProcessTrace", "1.234~0.87@0.92#12000{37^105.3*100-");
                Assert.Equal(1.234f, FlowPulse.FlowVel, 3);
                Assert.Equal(0.87f, FlowPulse.SigStrength, 3);
                Assert.Equal(37, FlowPulse.DelIndex);
                Assert.Equal(0, FlowPulse.MicroFlowType);

                // The second line reuses the first line's layout, but its signal, confidence and
                // index fields (1.5, 1.2, 2000) are rejected. Flow velocity still updates to 2.5.
                Program.Call(form, "ProcessTrace", "2.5~1.5@1.2#12000{2000^105.3*100-");
                Assert.Equal(2.5f, FlowPulse.FlowVel, 3);
                Assert.Equal(0.87f, FlowPulse.SigStrength, 3);
                Assert.Equal(0.92f, FlowPulse.Confidence, 3);
                Assert.Equal(37, FlowPulse.DelIndex);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void RecordedLineLayoutCarriesSiteAndTimestamp()
        {
            Form1 form = Program.Start(Program.FreshDir());
            try
            {
                // In this layout the index comes first before '^', and the line ends with the site
                // between '>' and '<'. The 14-digit stamp after it splits into an 8-digit date and
                // a 6-digit time.
                Program.Call(form, "ProcessTrace", "40^1.500~0.80@0.90#10000{105.3*100-100-1+1[1]2000>SITE1<20261213212005=");
                Assert.Equal(1.5f, FlowPulse.FlowVel, 3);
                Assert.Equal(40, FlowPulse.DelIndex);
                Assert.Equal("20261213", FlowPulse.Date);
                Assert.Equal("212005", FlowPulse.Time);
            }
            finally
            {
                form.Close();
            }
        }
    }
}
