/*
 * Holds, in two static classes with no methods, the shared state for reading recorded CSV data:
 * file lists, the current file, line and record positions, parsed date, time and site text, and
 * the flow, signal and pipe readings of the current record. Every field is static and mutable, so
 * any code in the process sees and changes the same values, and readers and writers must agree on
 * who updates each field and when. Neither class resets itself; indexes and readings keep their
 * last values until other code assigns them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZedGraph;
using System.IO;

namespace FlowPulsePC
{
    public static class DataFileConverter
    {
        public static string[] CSVFiles; 
        public static string[] ChosenFiles; 
        public static string CSVDataFile;
        public static string CurFile;
        public static string CurLine;
        /// <summary>
        /// GetCurrentDirectory is called once, when the class's static fields are initialized, so a
        /// later change of the process's working directory does not move this path; code that needs
        /// another folder must assign FolderName itself.
        /// </summary>
        public static string FolderName = Directory.GetCurrentDirectory(); //Path for reading and convert data
        public static int CurFilesIndex = 0;
        public static int CurRecIndex = 0;
        public static int LastFileRead = 0;

        public static string Date = "";
        public static string Time = "";
        public static int AlarmStatus = 1;
        public static int UnitVol = 1, UnitTime = 1, Interval = 2000, FlowType = 0;
        public static string[] CurFileRec; 
        public static string[] CurCSVFileRec; 
        public static string SiteID;
        public static string DataLine;
        /// <summary>
        /// Trace holds 1024 values and FlowHistory 2000; the sizes are fixed here, so any index
        /// written into them must stay below these counts or the write throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static float[] Trace = new float[1024];
        public static float[] FlowRecord;
        public static int myCSVIndex = 0, DelIndex = 0;
        public static float myFlow = 0, myFlow_r = 0, abs_flow = 0;
        public static float FlowVel = 0, FlowVel_abs = 0;
        public static float FlowRate = 0, FlowRate_r = 0;
        public static float FlowRate2 = 0;
        public static float FlowRate_abs = 0;
        public static float AvgDopBand = 0, SigStrength = 0, Confidence = 0;
        public static float PipeID = 0;
        public static int DelIndex2 = 0, DelIndex_r = 0;
        public static float mAOutput = 0, myFlow2 = 0;
        public static float[] FlowHistory = new float[2000];
        public static int ChartRemaining = 0;
        public static float tiltangle = 0;

    }

    public static class Replayer
    {
        public static string[] CSVFiles;
        public static string[] ChosenFiles;
        /// <summary>
        /// DateTimeList starts as an empty list but DateTimeArray starts null, so code reading the
        /// array before something assigns it gets a null reference rather than an empty array.
        /// </summary>
        public static List<DateTime> DateTimeList = new List<DateTime>();
        public static DateTime[] DateTimeArray;
        public static DateTime CurDatFileDateTime;
        public static string CurFile;
        public static string CurLine;
        public static string FolderName = Directory.GetCurrentDirectory(); //Path for reading and convert data
        public static string Date, Time, SiteID;
        public static string[] CurFileRec;
        public static string[] CurCSVFileRec;
        public static float[] FlowRecord;
        public static int myCSVIndex = 0, DelIndex = 0, DelIndex_r = 0;
        public static float myFlow = 0, myFlow_r = 0, abs_flow = 0;
        public static float FlowVel = 0, FlowRate = 0, FlowVel_r = 0, FlowVel_abs = 0;
        public static float FlowRate_r = 0;
        public static float AvgDopBand = 0, SigStrength = 0, Confidence = 0, PipeID = 0;
        public static float myFlow2 = 0, FlowVel2 = 0, FlowRate2 = 0;
        public static float FlowRate_abs = 0;
        public static int DelIndex2 = 0;
        public static int CurFilesIndex = 0;
        public static int CurRecIndex = 0;
        public static int UnitVol = 1, UnitTime = 1, Interval = 2000, FlowType = 0;
        public static int LastFileRead = 0;
        public static float[] Trace = new float[1024];
        public static float[] FlowHistory = new float[2000];
        public static float tiltangle = 0;
        public static float DopBand_r = 0;
        public static float AvgDopBand_r = 0;
        public static int ReplayerStatus = 0;
        public static int RHS_Big_Mag;
        public static int RHS_Area_thresh;
        public static int reset_count;
        public static int rain_start = 0;
        public static float FlowVel_r_calc = 0;
    }


}
