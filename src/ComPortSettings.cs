/*
 * Holds serial-port defaults and connection state in public static fields, so every part of the
 * program reads and writes one shared copy, with no instances and no locking.
 */
using System.IO.Ports;
using System.Windows.Forms;

namespace FlowPulsePC {
  public static class ComPortSettings {
// multiple string constructs
    public static string HoldingString = string.Empty;
    public static string WorkingString = string.Empty;
    /// <summary>
    /// This buffer is fixed at 8192 bytes, so any index kept in bufOffset or bufCount has to stay
    /// below that length.
    /// </summary>
    public static byte[] ByteBuffer = new byte[8192];
    public static int bufOffset = 0;
    public static int Mode = 232;
    public static int ConnStatus = 0;
    public static int AutoBaudMsgCount = 0;
    public static bool newString = false;
    public static bool goodOpen = false;
    public static bool autoConn = false;
    public static bool ExceptionFlag = false;
    public static int bufCount = 0;
    public static int ComPortComboIndex = 0;
    public static int BaudRateComboIndex = 3;
    public static int ConnectedTimerCount = 0;
    public static int DisconnectedTimerCount = 0;
    public static char ComTerminator = '\r';
    public static string ComPort = "COM1";
    /// <summary>
    /// Together with the next four fields, these defaults give 57600 baud, 8 data bits, no parity,
    /// one stop bit and no flow control.
    /// </summary>
    public static int BaudRate = 57600;
    public static int DataBits = 8;
    public static Parity Parity = Parity.None;
    public static StopBits StopBits = StopBits.One;
    public static Handshake Handshake = Handshake.None;
    public static string FileName = "ComPortSetting.ini";
    public static string DefaultFolderFileName = "DefaultFolder.ini";
    public static int PortNameCount;
    public static byte MBID = 126;
    public static ushort MBRegister = 110;
    public static ushort MBValue = 100;
    public static bool ComPortFileExist=false;
    public static bool ManualCom = false;
    /// <summary>
    /// These arrays start as null, unlike the strings above that start empty, so indexing them
    /// before they are assigned throws.
    /// </summary>
    public static int[] PortNameStatus;
    public static string[] PortNames;
    public static int Delay = 0;
    public static string FolderName;
    public static string[] InitRec;
  }
}
