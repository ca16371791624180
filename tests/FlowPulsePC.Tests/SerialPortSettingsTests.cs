/*
 * Builds the port dialog directly, picks list entries, clicks OK and checks that the chosen port
 * and baud rate land in the static ComPortSettings fields.
 */
using System.Windows.Forms;
using Xunit;

namespace FlowPulsePC.Tests
{
    public class SerialPortSettingsTests
    {
        [Fact]
        public void OkInThePortDialogKeepsTheChosenPortAndBaudRate()
        {
            // Built as Form1_Load builds SPFormHandle: type 0, with the stored indexes.
            var form = new Form2(ComPortSettings.ComPortComboIndex, ComPortSettings.BaudRateComboIndex, false, 0);
            form.Show();
            // The test expects port index 2 to mean COM3 and baud index 4 to mean 115200.
            form.ComPort_Combo.SelectedIndex = 2;
            form.BaudRate_Combo.SelectedIndex = 4;
            ((Button)form.Controls["OKButton"]).PerformClick();

            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("COM3", ComPortSettings.ComPort);
            Assert.Equal(115200, ComPortSettings.BaudRate);
        }
    }
}
