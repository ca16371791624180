/*
 * Declares the process-wide state of the program as static fields in three classes: the
 * parameter-file reading position, the large FlowPulse store of device settings, readings, change
 * flags, parameter tables and graph objects, and the MyLanguage phrase table with a lookup method.
 * The only code is field initializers and one accessor. Several initializers derive values from
 * others (cross-section area, maximum rates, frequency step, unit strings); those are computed
 * once when the class is initialized and are not updated when their inputs change later. Every
 * field is public and mutable, so any part of the program can read or change it.
 */
using System;
using System.Windows.Forms;
using System.Windows;
using ZedGraph;

namespace FlowPulsePC
{
    public static class ParamFile
    {
        public static string FileName;
        public static string FolderName;
        public static string ChosenFile;
        public static string[] CurFileRec;
        public static string CurFile;
        public static string CurLine;
        public static string LoadParamString;
        public static int CurRecIndex = 0;
        public static int LastFileRead = 0;
        /// <summary>
        /// Starts at a fixed time far in the past, so any later timestamp compares greater than it.
        /// </summary>
        public static DateTime CurFileTime = new DateTime(1990, 8, 1, 0, 0, 0);
    }

    public static class FlowPulse
    {
        public static string DataCSVSepLine = "sep=,";
        public static string DataCSVSep = ",";
        public static string SiteID = "";
        /// <summary>
        /// Only Time gets an initializer here, so Date is null until assigned while Time starts as
        /// an empty string.
        /// </summary>
        public static string Date, Time="";
        /// <summary>
        /// Only FlowPulsePCVersion has a real value set here; the firmware, hardware and
        /// definition-file versions read N/A until assigned.
        /// </summary>
        public static string FlowPulsePCVersion = "3.4.0";
        public static string FlowPulseFirmwareVersion = "N/A";
        public static string FlowPulseHardwareVersion = "N/A";
        public static string FlowPulseDefFileVersion = "N/A";
        public static string ParamReplyString;
        public static string TraceString;
        public static string SaveParamString;
        public static string MyDrive, MyFolder, MyWorkFolder;
        public static string MyParamSendString, MyParamQueryString;
        public static int DeviceType = 0;//FlowPulse-C:0; FlowPulse-B:1
        public static int FlowPulseSerialHigh = 0;//FlowPulse serial number high byte
        public static int FlowPulseSerialLow = 0;//FlowPulse serial number low byte
        /// <summary>
        /// Starts at 1, which makes Form1's ScaleFontForm1 leave every font size unchanged; that
        /// method divides by this value, so it must stay positive.
        /// </summary>
        public static float DPIScale = 1;
        public static int ConnCheck = 0;
        public static int HandShakeWait = 0;
        public static int ModbusMode = 0;
        public static int ModbusSlaveID = 0;
        public static int DelIndex = 0, DelIndex_r = 0, DelIndex2 = 0;
        public static int CurParamAddress = 0, CurParamValue = 0;
        public static float mAOutput = 0; //For debug
        public static float myFlow = 0, myFlow_r = 0, abs_flow = 0;//For debug
        public static float myFlow2 = 0; //For debug
        public static float SampFreq = 48000;
        public static float NTap = 2048;
        /// <summary>
        /// Computed once from the two lines above: 48000 / 2048 = 23.4375. Assigning SampFreq or
        /// NTap later does not change UnitFreq; it has to be recomputed by the code that changes
        /// them.
        /// </summary>
        public static float UnitFreq = SampFreq / NTap;
        public static float AvgDopBand = 0;
        public static float FlowVel = 0;
        public static float FlowVel2 = 0;
        public static float FlowVel_r = 0, FlowVel_abs = 0;
        public static float FlowScaleMax = 6, FlowScaleFtMax = 15;
        /// <summary>
        /// PipeIDPrev starts equal to PipeID, so comparing the two shows no change until one of
        /// them is assigned.
        /// </summary>
        public static float PipeID = 100, PipeIDPrev = 100;
        /// <summary>
        /// PipeIA uses PipeID divided by 1000 as a diameter: with PipeID 100 it is π × 0.1² / 4 ≈
        /// 0.007854. It is fixed at initialization and follows later PipeID changes only if other
        /// code recomputes it.
        /// </summary>
        public static float VelCal = 1, PipeIA = (float)Math.PI * (float)Math.Pow((double)(PipeID / 1000), 2) / 4;
        public static float FlowRate = 0;
        public static float FlowRate2 = 0;
        public static float FlowRate_r = 0;
        public static float FlowRate_abs = 0;
        public static float MaxFlowSpeed = 6000;//6 board
        public static float MaxFlowSpeedAllowed = 12000;//12 board
        public static float MaxFlowRateAllowed = MaxFlowSpeedAllowed / 1000 * PipeIA * 1000;
        public static float MaxFlowRate = MaxFlowSpeed / 1000 * PipeIA * 1000;
        public static float MaxFlowRateDec = 0, MaxFlowRateFrac = 0;
        public static float MinFlowSpeed = 0;//2 for FlowPulse-C
        public static float MinFlowRate = 0, MinFlowRateDec = 0, MinFlowRateFrac = 0;
        public static float RelayLowSpeed = 0, RelayLowRate = 0, RelayLowRateDec = 0, RelayLowRateFrac = 0;
        public static float RelayHighSpeed = 0, RelayHighRate = 0, RelayHighRateDec = 0, RelayHighRateFrac = 0;
        public static int DeviceMode = 0;//ADC:0, Serial:1,MicroFlow:2
        public static int ManualCallPC485 = 0;

        /// <summary>
        /// Microflow param
        /// </summary>
        public static int MicroFlowType = 0;
        public static int MicroFlowTypeSet = 0;
        public static float SigStrength = 0, SigStrengthMax = 50, Confidence = 0;
        public static float AdjFac = 1; //AF
        public static float PipeIDLimit = 10000;
        public static float TransRead; //test
        public static float MyLevel, MyDistance;
        public static int FlowRateUnit = 0;//L/s, L/m, L/hr
        public static int LengthUnit;//mm:0, in:1

        public static string DefParamDesc = "";
        public static int DefParamAdd = 110;
        public static int DefParamVal = 0;
        public static int DefParamCurVal = 0;
        public static int SetPipeIDReminder = -1;
        public static int UnusualPipeID = 15;          //MicroFlow

        public static float RecordDispScalingFactor = 1;

        /// <summary>
        /// Both strings are copied from the phrase table when FlowPulse's static fields are
        /// initialized and are not read again; MyLanguage.Phrases starts as 500 null entries, so if
        /// the phrases have not been loaded by then these two stay null until assigned directly.
        /// </summary>
        public static string UnitVolString = MyLanguage.Phrases[23];
        public static string UnitTimeString = MyLanguage.Phrases[29];

        public static bool SaveParamToCSVFlag;
        public static bool SendDefaultParamMsgFlag = false;
        public static bool ProcessTraceFlag;
        public static bool ProcessParamReplyFlag;
        public static bool ProcessInitParamFlag = true;

        public static bool GetParamMsgFlag;
        public static bool SendParamMsgFlag;
        public static bool ProcessSaveParamFlag;
        public static bool ProcessSaveParamCSVFlag;
        public static bool ProcessLoadParamFlag;
        public static bool ManualSetParamFlag;
        public static int CalibrationStatus = 2; // 0:waiting cal result; 1:waiting refresh; 2:default
        public static bool CalibrationCheck = false;
        public static bool TraceCheckonReboot = false;
        public static int rainflag = 0; // v3.3.0
        public static int adminmode = 0;
        //LCD Light
        public static bool SystemBulbStatus, SystemBulbLight;

        //Hardware version light
        public static bool DeviceBulbStatus, DeviceBulbLight;

        //Trace
        public static int TraceMsgFlag = 0, TraceStatus = 0;
        //Reset
        public static int ResetMsgFlag = 0;
        //Hello handshake
        public static int HelloMsgFlag = 0;

        //To know the data has been changed
        public static bool StepThreshChanged, StepLimitChanged, PipeIDChanged, VelCalChanged, SensitivityChanged, DampingChanged;
        public static bool UnitVolChanged, UnitTimeChanged;
        public static int UnitVolChangeDelay, UnitTimeChangeDelay;
        public static bool RelayTypeChanged, RelayLowChanged, RelayHighChanged, RelayModeChanged;
        public static bool PersistChanged, LowPersistChanged, HighPersistChanged;
        public static bool ModbusModeChanged, ModbusSlaveIDChanged;
        public static bool PipeTypeChanged, LiquidTypeChanged, FlowTypeChanged, MaxFlowChanged, MinFlowChanged;
        public static int PipeIDChangeDelay, RelayLowChangeStatus, RelayHighChangeStatus, MaxFlowChangeStatus = 0, MinFlowChangeStatus = 0;
        public static int FlowType = 1;
        public static int RelayType = 0, RelayMode = 0;
        public static int Persist = 0, LowPersist = 0, HighPersist = 0;
        public static int UnitVol = 1, UnitTime = 1;
        public static int UnitVolPrev = 1, UnitTimePrev = 1;
        public static int VelDistUnit, VelTimeUnit;

        public static int NoiseLog = 0;
        public static bool  NoiseLogChanged = false;

        public static int Avg = 0;
        public static bool AvgChanged = false;

        public static int AccessLevel = 0, AccessLevelCode=0;
        public static bool AccessLevelChanged;

        public static int maLow = 4000, maHigh = 20000, maLoTrim = 500, maHiTrim = 0;
        public static bool maLowChanged, maHighChanged, LoTrimChanged, HiTrimChanged, maLoTrimChanged, maHiTrimChanged;
        public static int Sensitivity = 0, StepThresh = 0, StepLimit = 0, StepResp = 0, Damping = 0;
        public static bool StepRespChanged;

        public static int PipeType = 0, LiquidType = 0;
        public static int AppType = 0;
        public static int AlarmStatus = 0;

        //Simulate sampled flow data
        public static int SimFlowMode = 0;//0 to simulate real capacitance
        /// <summary>
        /// 1024 entries, the same length as the Trace arrays of DataFileConverter and Replayer.
        /// </summary>
        public static float[] TraceNum = new float[1024];
        public static bool SimFlowChanged;
        public static int SimFlowChangedSwitch = 0;

        //Factory reset
        public static bool FactoryResetFlag = false;
        public static bool UserConfirmSaveSetting = false;
        //We do not know if FlowPulse performs a factory reset or not
        public static bool  FactoryResetPerformed = false;
        public static bool WaitingHDReply;
        public static int WaitingHDReplyCount = 0;
        public static bool ParamSendClicked;
        public static bool ParamQueryClicked;

        //Parameter default list
        public static int[] FPParamDefault = new int[300];

        //New defined parameters
        //default damping, persistency, and steady state delay
        public static bool DampPersistChanged, StepPersistChanged;
        public static int DampPersist = 0, StepPersist = 0;     //default to 0

        public static float MyMax=0;
        public static float MyMin=0;
        public static bool AppTypeChanged=false;
        public static float mRange = 0; //test for the range for flow-rate
        public static float mMult = 0;
        public static float mOffSet = 0;

        /// <summary>
        /// These six tables and FPParamDefault each hold 300 entries, so a parameter address used
        /// as an index must be 0 to 299; DefParamAdd starts at 110, inside that range.
        /// </summary>
        public static float[] ParamDef = new float[300];
        public static float[] ParamMin = new float[300];
        public static float[] ParamMax = new float[300];
        public static float[] ParamScale = new float[300];
        public static float[] ParamAccess = new float[300];
        public static float[] ParamFormat = new float[300];
        /// <summary>
        /// The point lists exist, empty, from initialization, while the GraphPane and LineItem
        /// fields below stay null until other code creates them.
        /// </summary>
        public static PointPairList MyPoints1 = new PointPairList();
        public static PointPairList MyPoints2 = new PointPairList();
        public static PointPairList MyPoints3 = new PointPairList();
        public static PointPairList MyPoints4 = new PointPairList();
        public static PointPairList MyPoints5 = new PointPairList();
        public static PointPairList MyPoints6 = new PointPairList();
        public static PointPairList MyPoints7 = new PointPairList();
        public static PointPairList MyPoints8 = new PointPairList();
        public static PointPairList MyPoints9 = new PointPairList();
        public static PointPairList MyPoints10 = new PointPairList();
        public static PointPairList MyPoints11 = new PointPairList();

        public static PointPairList MyPoints12 = new PointPairList();
        public static PointPairList MyPoints13 = new PointPairList();

        public static GraphPane MyGraph;
        public static GraphPane MyRecGraph;
        public static GraphPane MyRepGraph;
        public static LineItem MyLine1;
        public static LineItem MyLine2;
        public static LineItem MyLine3;
        public static LineItem MyLine4;
        public static LineItem MyLine5;
        public static LineItem MyLine6;
        public static LineItem MyLine7;
        public static LineItem MyLine8;
        public static LineItem MyLine9;
        public static LineItem MyLine10;
        public static LineItem MyLine11;

        public static LineItem MyLine13;

        public static float tiltangle = 0;

        //Autofire feature

        public static float[] xprob = new float[300];
        public static bool isAutoFired = false;
        public static float max_score = 3000;
        public static float score_reduction = 20;


        // V3.3.0
        public static bool newtrace = false;
    }

    public static class MyLanguage
    {
        /// <summary>
        /// Tags and Phrases have 500 slots each, all null until filled.
        /// </summary>
        public static string[] Tags = new string[500];
        public static string[] Phrases = new string[500];
        public static string LanguageType = "English";
        /// <summary>
        /// Returns the stored entry with no checks: an index outside 0 to 499 throws
        /// IndexOutOfRangeException and an unfilled slot gives null. Prompt reads Phrases[1]
        /// directly for its button text.
        /// </summary>
        public static string GetPhrase(int index)
        {
            return Phrases[index];
        }
    }



}
