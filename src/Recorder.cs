/*
 * Holds the static state for writing recorded data: target folder, pending record text, file name,
 * on/off switches, file duration and a 2000-value flow history; FolderName is fixed to the working
 * directory at class initialization.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace FlowPulsePC
{
    public static class Recorder
    {
        public static string FolderName = Directory.GetCurrentDirectory(); //Path for recording data
        public static string RecordString;

        //File name and duration
        public static string FileName;
        public static int RecordOn = 0;
        public static int FlowHistoryOn = 1;
        public static int FileDuration = 1800;
        public static TimeSpan FileTimeSpan;
        public static DateTime CurFileTime = new DateTime(1990, 8, 1, 0, 0, 0);

        public static float[] FlowHistory = new float[2000];
    }
}
