/*
 * Shrinks the fonts of the main form's labels, readouts, buttons, edit boxes, combo boxes, status
 * label and tab control by the shared FlowPulse.DPIScale factor. Each control gets a new Font with
 * its old family name and style and a point size divided by that factor, so a factor above 1 makes
 * text smaller and a factor of 1 leaves it as it is. The method only reads the current fonts and
 * the factor, so it must run after DPIScale holds its final value and after the controls have been
 * created, since each line reads and replaces a control's Font.
 */
using System.Windows.Forms;
using System.Windows;
using System.Drawing;
using ZedGraph;

namespace FlowPulsePC
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Each call divides the current size again, so calling it twice with DPIScale 1.25 takes a
        /// 12 pt font to 9.6 pt and then to 7.68 pt. DPIScale must be positive: with 0 the division
        /// gives infinity and with a negative value a negative size, and the Font constructor then
        /// throws ArgumentException, leaving the controls before the failing line already changed
        /// and the rest untouched.
        /// </summary>
        private void ScaleFontForm1()
        {
            // SizeInPoints is read rather than Size because this constructor takes its size in
            // points, so a font defined in pixels or another unit is converted instead of having
            // its number reinterpreted as points. Example: a 14 pt bold label with DPIScale 1.5
            // becomes a 9.333 pt bold label in the same family.
            ClockLabel.Font = new Font(ClockLabel.Font.Name, ClockLabel.Font.SizeInPoints / FlowPulse.DPIScale, ClockLabel.Font.Style);
            DeviceBulbLabel.Font = new Font(DeviceBulbLabel.Font.Name, DeviceBulbLabel.Font.SizeInPoints / FlowPulse.DPIScale, DeviceBulbLabel.Font.Style);
            FlowBulbLabel.Font = new Font(FlowBulbLabel.Font.Name, FlowBulbLabel.Font.SizeInPoints / FlowPulse.DPIScale, FlowBulbLabel.Font.Style);
            mALabel.Font = new Font(mALabel.Font.Name, mALabel.Font.SizeInPoints / FlowPulse.DPIScale, mALabel.Font.Style);
            SiteLabel.Font = new Font(SiteLabel.Font.Name, SiteLabel.Font.SizeInPoints / FlowPulse.DPIScale, SiteLabel.Font.Style);
            FlowRateLabel.Font = new Font(FlowRateLabel.Font.Name, FlowRateLabel.Font.SizeInPoints / FlowPulse.DPIScale, FlowRateLabel.Font.Style);
            SigStrengthLabel.Font = new Font(SigStrengthLabel.Font.Name, SigStrengthLabel.Font.SizeInPoints / FlowPulse.DPIScale, SigStrengthLabel.Font.Style);
            TiltAngleLabel.Font = new Font(TiltAngleLabel.Font.Name, TiltAngleLabel.Font.SizeInPoints / FlowPulse.DPIScale, TiltAngleLabel.Font.Style);
            PipeIDDisplay.Font = new Font(PipeIDDisplay.Font.Name, PipeIDDisplay.Font.SizeInPoints / FlowPulse.DPIScale, PipeIDDisplay.Font.Style);
            PipeIDDisplayLabel.Font = new Font(PipeIDDisplayLabel.Font.Name, PipeIDDisplayLabel.Font.SizeInPoints / FlowPulse.DPIScale, PipeIDDisplayLabel.Font.Style);
            LengthUnitDisplay.Font = new Font(LengthUnitDisplay.Font.Name, LengthUnitDisplay.Font.SizeInPoints / FlowPulse.DPIScale, LengthUnitDisplay.Font.Style);
            ConfidenceLabel.Font = new Font(ConfidenceLabel.Font.Name, ConfidenceLabel.Font.SizeInPoints / FlowPulse.DPIScale, ConfidenceLabel.Font.Style);
            FlowRateDisplay.Font = new Font(FlowRateDisplay.Font.Name, FlowRateDisplay.Font.SizeInPoints / FlowPulse.DPIScale, FlowRateDisplay.Font.Style);
            SignalStrengthValue.Font = new Font(SignalStrengthValue.Font.Name, SignalStrengthValue.Font.SizeInPoints / FlowPulse.DPIScale, SignalStrengthValue.Font.Style);
            // TiltAngle here is the form's own member; C# names are case-sensitive, so it has no
            // link to the float FlowPulse.tiltangle.
            TiltAngle.Font = new Font(TiltAngle.Font.Name, TiltAngle.Font.SizeInPoints / FlowPulse.DPIScale, TiltAngle.Font.Style);
            ConfidenceValue.Font = new Font(ConfidenceValue.Font.Name, ConfidenceValue.Font.SizeInPoints / FlowPulse.DPIScale, ConfidenceValue.Font.Style);
            VolumetricText.Font = new Font(VolumetricText.Font.Name, VolumetricText.Font.SizeInPoints / FlowPulse.DPIScale, VolumetricText.Font.Style);
            mAOutputText.Font = new Font(mAOutputText.Font.Name, mAOutputText.Font.SizeInPoints / FlowPulse.DPIScale, mAOutputText.Font.Style);
            toolStripStatusLabel1.Font = new Font(toolStripStatusLabel1.Font.Name, toolStripStatusLabel1.Font.SizeInPoints / FlowPulse.DPIScale, toolStripStatusLabel1.Font.Style);
            FlowHistoryLabel.Font = new Font(FlowHistoryLabel.Font.Name, FlowHistoryLabel.Font.SizeInPoints / FlowPulse.DPIScale, FlowHistoryLabel.Font.Style);
            // Unqualified inside Form1, PipeID resolves to the form's own member of that name, not
            // to the float field FlowPulse.PipeID, which this line neither reads nor changes.
            PipeID.Font = new Font(PipeID.Font.Name, PipeID.Font.SizeInPoints / FlowPulse.DPIScale, PipeID.Font.Style);
            AdjFacLabel.Font = new Font(AdjFacLabel.Font.Name, AdjFacLabel.Font.SizeInPoints / FlowPulse.DPIScale, AdjFacLabel.Font.Style);
            GainLabel.Font = new Font(GainLabel.Font.Name, GainLabel.Font.SizeInPoints / FlowPulse.DPIScale, GainLabel.Font.Style);
            DampingLabel.Font = new Font(DampingLabel.Font.Name, DampingLabel.Font.SizeInPoints / FlowPulse.DPIScale, DampingLabel.Font.Style);
            AccessLevelLabel.Font = new Font(AccessLevelLabel.Font.Name, AccessLevelLabel.Font.SizeInPoints / FlowPulse.DPIScale, AccessLevelLabel.Font.Style);
            StepLabel.Font = new Font(StepLabel.Font.Name, StepLabel.Font.SizeInPoints / FlowPulse.DPIScale, StepLabel.Font.Style);
            StepPersistLabel.Font = new Font(StepPersistLabel.Font.Name, StepPersistLabel.Font.SizeInPoints / FlowPulse.DPIScale, StepPersistLabel.Font.Style);
            UnitVolumeLabel.Font = new Font(UnitVolumeLabel.Font.Name, UnitVolumeLabel.Font.SizeInPoints / FlowPulse.DPIScale, UnitVolumeLabel.Font.Style);
            UnitTimeLabel.Font = new Font(UnitTimeLabel.Font.Name, UnitTimeLabel.Font.SizeInPoints / FlowPulse.DPIScale, UnitTimeLabel.Font.Style);
            DampPersistLabel.Font = new Font(DampPersistLabel.Font.Name, DampPersistLabel.Font.SizeInPoints / FlowPulse.DPIScale, DampPersistLabel.Font.Style);
            ManualParamLabel.Font = new Font(ManualParamLabel.Font.Name, ManualParamLabel.Font.SizeInPoints / FlowPulse.DPIScale, ManualParamLabel.Font.Style);
            RegistersLabel.Font = new Font(RegistersLabel.Font.Name, RegistersLabel.Font.SizeInPoints / FlowPulse.DPIScale, RegistersLabel.Font.Style);
            CalibrationLabel.Font = new Font(CalibrationLabel.Font.Name, CalibrationLabel.Font.SizeInPoints / FlowPulse.DPIScale, CalibrationLabel.Font.Style);
            DefaultLabel.Font = new Font(DefaultLabel.Font.Name, DefaultLabel.Font.SizeInPoints / FlowPulse.DPIScale, DefaultLabel.Font.Style);
            ParamAddressLabel.Font = new Font(ParamAddressLabel.Font.Name, ParamAddressLabel.Font.SizeInPoints / FlowPulse.DPIScale, ParamAddressLabel.Font.Style);
            ParamValueLabel.Font = new Font(ParamValueLabel.Font.Name, ParamValueLabel.Font.SizeInPoints / FlowPulse.DPIScale, ParamValueLabel.Font.Style);
            // A control added to the form is scaled only if a line of this form is added for it or
            // it inherits its font from a control scaled here; otherwise its text stays at its
            // original size beside reduced neighbours.
            DefaultBox.Font = new Font(DefaultBox.Font.Name, DefaultBox.Font.SizeInPoints / FlowPulse.DPIScale, DefaultBox.Font.Style);
            QueryParamButton.Font = new Font(QueryParamButton.Font.Name, QueryParamButton.Font.SizeInPoints / FlowPulse.DPIScale, QueryParamButton.Font.Style);
            GetButton.Font = new Font(GetButton.Font.Name, GetButton.Font.SizeInPoints / FlowPulse.DPIScale, GetButton.Font.Style);
            CalibrateButton.Font = new Font(CalibrateButton.Font.Name, CalibrateButton.Font.SizeInPoints / FlowPulse.DPIScale, CalibrateButton.Font.Style);
            ParamSendButton.Font = new Font(ParamSendButton.Font.Name, ParamSendButton.Font.SizeInPoints / FlowPulse.DPIScale, ParamSendButton.Font.Style);
            SiteText.Font = new Font(SiteText.Font.Name, SiteText.Font.SizeInPoints / FlowPulse.DPIScale, SiteText.Font.Style);
            PipeIDEdit.Font = new Font(PipeIDEdit.Font.Name, PipeIDEdit.Font.SizeInPoints / FlowPulse.DPIScale, PipeIDEdit.Font.Style);
            AdjFacEdit.Font = new Font(AdjFacEdit.Font.Name, AdjFacEdit.Font.SizeInPoints / FlowPulse.DPIScale, AdjFacEdit.Font.Style);
            LengthUnitCombo.Font = new Font(LengthUnitCombo.Font.Name, LengthUnitCombo.Font.SizeInPoints / FlowPulse.DPIScale, LengthUnitCombo.Font.Style);
            UnitVolumeCombo.Font = new Font(UnitVolumeCombo.Font.Name, UnitVolumeCombo.Font.SizeInPoints / FlowPulse.DPIScale, UnitVolumeCombo.Font.Style);
            UserSetButton.Font = new Font(UserSetButton.Font.Name, UserSetButton.Font.SizeInPoints / FlowPulse.DPIScale, UserSetButton.Font.Style);
            AccessLevelCombo.Font = new Font(AccessLevelCombo.Font.Name, AccessLevelCombo.Font.SizeInPoints / FlowPulse.DPIScale, AccessLevelCombo.Font.Style);
            DeviceSettingsLabel.Font = new Font(DeviceSettingsLabel.Font.Name, DeviceSettingsLabel.Font.SizeInPoints / FlowPulse.DPIScale, DeviceSettingsLabel.Font.Style);
            StepRespCombo.Font = new Font(StepRespCombo.Font.Name, StepRespCombo.Font.SizeInPoints / FlowPulse.DPIScale, StepRespCombo.Font.Style);
            StepPersistCombo.Font = new Font(StepPersistCombo.Font.Name, StepPersistCombo.Font.SizeInPoints / FlowPulse.DPIScale, StepPersistCombo.Font.Style);
            DampPersistCombo.Font = new Font(DampPersistCombo.Font.Name, DampPersistCombo.Font.SizeInPoints / FlowPulse.DPIScale, DampPersistCombo.Font.Style);
            mALowLabel.Font = new Font(mALowLabel.Font.Name, mALowLabel.Font.SizeInPoints / FlowPulse.DPIScale, mALowLabel.Font.Style);
            mAHighLabel.Font = new Font(mAHighLabel.Font.Name, mAHighLabel.Font.SizeInPoints / FlowPulse.DPIScale, mAHighLabel.Font.Style);
            FlowLowLabel.Font = new Font(FlowLowLabel.Font.Name, FlowLowLabel.Font.SizeInPoints / FlowPulse.DPIScale, FlowLowLabel.Font.Style);
            FlowHighLabel.Font = new Font(FlowHighLabel.Font.Name, FlowHighLabel.Font.SizeInPoints / FlowPulse.DPIScale, FlowHighLabel.Font.Style);
            LowTrimLabel.Font = new Font(LowTrimLabel.Font.Name, LowTrimLabel.Font.SizeInPoints / FlowPulse.DPIScale, LowTrimLabel.Font.Style);
            HighTrimLabel.Font = new Font(HighTrimLabel.Font.Name, HighTrimLabel.Font.SizeInPoints / FlowPulse.DPIScale, HighTrimLabel.Font.Style);
            FlowLowBox.Font = new Font(FlowLowBox.Font.Name, FlowLowBox.Font.SizeInPoints / FlowPulse.DPIScale, FlowLowBox.Font.Style);
            FlowHighBox.Font = new Font(FlowHighBox.Font.Name, FlowHighBox.Font.SizeInPoints / FlowPulse.DPIScale, FlowHighBox.Font.Style);
            mALowBox.Font = new Font(mALowBox.Font.Name, mALowBox.Font.SizeInPoints / FlowPulse.DPIScale, mALowBox.Font.Style);
            mAHighBox.Font = new Font(mAHighBox.Font.Name, mAHighBox.Font.SizeInPoints / FlowPulse.DPIScale, mAHighBox.Font.Style);
            LowTrimBox.Font = new Font(LowTrimBox.Font.Name, LowTrimBox.Font.SizeInPoints / FlowPulse.DPIScale, LowTrimBox.Font.Style);
            HighTrimBox.Font = new Font(HighTrimBox.Font.Name, HighTrimBox.Font.SizeInPoints / FlowPulse.DPIScale, HighTrimBox.Font.Style);
            // Setting a parent control's Font changes every child that has not been given its own
            // font. Scaling TabControl last means any control above that sits inside it already
            // has its own reduced Font and is not divided a second time, while children not listed
            // here that inherit from it shrink once through this line. The member is named like
            // the WinForms type, but because Font is an instance property the name binds to the
            // form's member.
            TabControl.Font = new Font(TabControl.Font.Name, TabControl.Font.SizeInPoints / FlowPulse.DPIScale, TabControl.Font.Style);
        }
    }
}
