using System.IO;
using System.Windows.Forms;
using Xunit;

namespace FlowPulsePC.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void ManualConnectLoadsTheParameterListAndKeepsThePort()
        {
            using (Device device = new Device())
            {
                Form1 form = Program.Start(device.Dir);
                try
                {
                    Device.Connect(form);
                    Assert.Equal("Connected", Program.Get<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
                    Assert.Equal("1030", FlowPulse.FlowPulseFirmwareVersion);
                    string[] ini = File.ReadAllLines(Path.Combine(device.Dir, "MicroFlowData", "Init", "ComPortSetting.ini"));
                    Assert.Equal(new[] { "COM3", "19200", "True" }, ini);

                    Program.Get<Button>(form, "ConnectDeviceButton").PerformClick();
                    Assert.Equal(0, ComPortSettings.ConnStatus);
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
