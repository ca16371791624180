// Stand-in for the bootloader program that FlowPulsePC starts from System, Bootloader: the real
// one loads new firmware into the device and can't be had here. This window only says what it is.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bootloader
{
    static class Bootloader
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "Bootloader", ClientSize = new Size(360, 120), StartPosition = FormStartPosition.CenterScreen };
            form.Controls.Add(new Label
            {
                Text = "Bootloader stand-in: firmware loading is not available here.",
                Location = new Point(20, 30),
                Size = new Size(320, 40)
            });
            Button close = new Button { Text = "Close", Location = new Point(140, 80) };
            close.Click += (s, e) => form.Close();
            form.Controls.Add(close);
            Application.Run(form);
        }
    }
}
