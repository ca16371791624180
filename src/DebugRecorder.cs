using System;
using System.Windows.Forms;
using System.IO;

namespace FlowPulsePC
{
    public static class DebugRecorder
    {
        /// <summary>
        /// Null until assigned, unlike Recorder.FolderName.
        /// </summary>
        public static string FolderName; //Path for recording debug data
        public static string RecordString;

        //File name and duration
        public static string FileName;
        /// <summary>
        /// 86400 is the number of seconds in a day.
        /// </summary>
        public static int FileDuration = 86400;
        public static TimeSpan FileTimeSpan;
        public static DateTime CurFileTime = new DateTime(1990, 8, 1, 0, 0, 0);
    }
}
