/*
 * Pushes the values held in the instrument settings data onto the connected instrument, one group
 * at a time: measurement conditions, system settings, defaults (tolerances, selected tolerance
 * IDs, parametric factors, warning level) and the user equation. Each setter runs only when
 * capabilityofSettingFunctionHashSet holds the matching FunctionID, so an instrument receives only
 * the items it reports it can set. Items go out either together with their modified flags or not
 * at all when the relevant modified check fails. Tolerance and parametric defaults split three
 * ways: CM-M6 by exact instrument name, SCI/SCE-capable instruments, and all others. Within a
 * branch, one DataForm is mutated between calls to describe each target data pattern.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dradevio;

namespace Control
{
    /// <summary>
    /// This class provides APIs to deal with the instrument
    /// </summary>
    public partial class InstrumentHandler
    {
        /// <summary>
        /// Set Measure condition settings some items to the instrument
        /// </summary>
        private void SetMeasureConditionSettings()
        {
            // this parameter is not available in M type instruments
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_MODE))
                this.SetMeasurementMode(IDResourceConverter.MeasCondModeIDTable[instSettingsData.MeasMode], this.InstSettingsData.Modifies.IsModifiedMeasMode);

            // As with the mode above, the stored value is translated through an
            // IDResourceConverter table before it is sent, and the item's own modified flag
            // travels with it so the setter gets both the instrument-side ID and the change state.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_COND_SCIE))
                this.SetSpecularComponent(IDResourceConverter.MeasCondScieIDTable[instSettingsData.SpecComp], this.InstSettingsData.Modifies.IsModifiedSpecComp);

            // UV follows the same lookup-then-send pattern as the mode and SCI/SCE items.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_UV))
                this.SetUv(IDResourceConverter.MeasCondUvIDTable[instSettingsData.UV], this.InstSettingsData.Modifies.IsModifiedUV);

            // this parameter is not available in M and FD type instruments
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_MANUAVE_SMC))
            {
                // The SMC settings are sent as one structure; only the on/off value goes through
                // an ID table, while the count and threshold are copied unchanged from the
                // settings data.
                MeasCondSMC measCondSmc = new MeasCondSMC();
                // The stored on/off setting is mapped through OnOffIDTable to the value the
                // instrument expects, so this table must have an entry for every possible
                // IsSMCMode value.
                measCondSmc.enable = this.IDResourceConverter.OnOffIDTable[instSettingsData.IsSMCMode];
                measCondSmc.times = instSettingsData.SMCNum;
                measCondSmc.threshold = instSettingsData.SMCThreshold;
                // A single flag from IsSMCModified covers the whole structure, rather than one
                // flag per field as with the other items passed here.
                this.SetSMCCondition(measCondSmc, this.IsSMCModified());
            }

            // From here most items use parameterless calls, so the capability check is the only
            // decision this method makes for them.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_COND_OBSILL1))
                this.SetObsIlluminant1();

            // this parameter is not available in M type, FD type instruments
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_COND_OBSILL2))
                this.SetObsIlluminant2();

            // Color space is sent after both observer/illuminant items, in the fixed order these
            // checks run.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_COND_COLOR))
                this.SetColorSpace();

            // Equation is gated separately from the user equation, which SetUserEquationSettings
            // handles under FUNCID_COND_USEREQU.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_COND_EQUATION))
                this.SetEquation();

            // All fourteen custom item slots share this one capability check; there is no per-slot
            // gate.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_COND_CUSTOM))
            {
                // Custom items go out one slot at a time with zero-based indices: CustomItem1 goes
                // to index 0 and CustomItem14 to index 13, each with its own modified flag. Adding
                // a slot needs a settings field, a modified flag and a call with the next index.
                this.SetCustomItem(this.IDResourceConverter.CustomItemIDTable[instSettingsData.CustomItem1], 0,
                    this.InstSettingsData.Modifies.IsModifiedCustomItem1);
                this.SetCustomItem(this.IDResourceConverter.CustomItemIDTable[instSettingsData.CustomItem2], 1,
                    this.InstSettingsData.Modifies.IsModifiedCustomItem2);
                this.SetCustomItem(this.IDResourceConverter.CustomItemIDTable[instSettingsData.CustomItem3], 2,
                    this.InstSettingsData.Modifies.IsModifiedCustomItem3);
                this.SetCustomItem(this.IDResourceConverter.CustomItemIDTable[instSettingsData.CustomItem4], 3,
                    this.InstSettingsData.Modifies.IsModifiedCustomItem4);
                this.SetCustomItem(this.IDResourceConverter.CustomItemIDTable[instSettingsData.CustomItem5], 4,
                    this.InstSettingsData.Modifies.IsModifiedCustomItem5);
                this.SetCustomItem(this.IDResourceConverter.CustomItemIDTable[instSettingsData.CustomItem6], 5,
                    this.InstSettingsData.Modifies.IsModifiedCustomItem6);
                this.SetCustomItem(this.IDResourceConverter.CustomItemIDTable[instSettingsData.CustomItem7], 6,
                    this.InstSettingsData.Modifies.IsModifiedCustomItem7);
                this.SetCustomItem(this.IDResourceConverter.CustomItemIDTable[instSettingsData.CustomItem8], 7,
                    this.InstSettingsData.Modifies.IsModifiedCustomItem8);
                this.SetCustomItem(this.IDResourceConverter.CustomItemIDTable[instSettingsData.CustomItem9], 8,
                    this.InstSettingsData.Modifies.IsModifiedCustomItem9);
                this.SetCustomItem(this.IDResourceConverter.CustomItemIDTable[instSettingsData.CustomItem10], 9,
                    this.InstSettingsData.Modifies.IsModifiedCustomItem10);
                this.SetCustomItem(this.IDResourceConverter.CustomItemIDTable[instSettingsData.CustomItem11], 10,
                    this.InstSettingsData.Modifies.IsModifiedCustomItem11);
                this.SetCustomItem(this.IDResourceConverter.CustomItemIDTable[instSettingsData.CustomItem12], 11,
                    this.InstSettingsData.Modifies.IsModifiedCustomItem12);
                this.SetCustomItem(this.IDResourceConverter.CustomItemIDTable[instSettingsData.CustomItem13], 12,
                    this.InstSettingsData.Modifies.IsModifiedCustomItem13);
                this.SetCustomItem(this.IDResourceConverter.CustomItemIDTable[instSettingsData.CustomItem14], 13,
                    this.InstSettingsData.Modifies.IsModifiedCustomItem14);
            }

            // Display data is sent when the instrument reports FUNCID_DIRECTION.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_DIRECTION))
                this.SetDisplayData();

            // Automatic averaging takes no arguments here, unlike manual averaging just below.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_AUTOAVE))
                this.SetAutoAverageTimes();

            // Manual average count is passed with its value and modified flag, while the save mode
            // for manual averaging is a separate, separately gated call.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_MANUAVE))
                this.SetManualAverageTimes(instSettingsData.ManualAverageNum, this.InstSettingsData.Modifies.IsModifiedManualAverageNum);

            // Gated on FUNCID_MANUAVE_SAVE, independent of whether FUNCID_MANUAVE itself is
            // present.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_MANUAVE_SAVE))
                this.SetManualAverageSaveMode();

            // The remaining condition items below are each sent through a parameterless call under
            // their own capability check.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_COND_DISPTYPE))
                this.SetDisplayType();

            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_ANGLE))
                this.SetMeasurementAngle();

            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_TILTDETECTION))
                this.SetTiltDetection();

            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_AUTOTARGET))
                this.SetAutoTarget();

            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_OUTPUT_MINUS))
                this.SetOutputMinus();
        }


        /// <summary>
        /// Set system settings some items to the instrument
        /// </summary>
        private void SetSystemSettings()
        {
            // System settings follow the same pattern as the measurement conditions: each item is
            // sent only when its FunctionID is in the capability set, in the order listed.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_USERTYPE))
                this.SetUserType();

            // Language is independent of the user type check above; either may be sent without the
            // other.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_LANGUAGE))
                this.SetLanguage();

            // Date format is sent before the date and time value in this sequence.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_DATE_FORMAT))
                this.SetDateFormat();

            // Date and time has its own capability ID, separate from the date format.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_DATE_SET))
                this.SetDateTime();

            // Brightness and the auto power-off item below are each gated by their own screen or
            // standby ID.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_SCREEN_BRIGHT))
                this.SetBrightness();

            // Auto power-off is tied to FUNCID_STANDBY.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_STANDBY))
                this.SetAutoPowerOff();

            // Calibration interval is sent under FUNCID_WRN_WHITE.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_WRN_WHITE))
                this.SetCalibrationInterval();

            // Annual calibration has its own warning ID, separate from the interval above.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_WRN_ANNUAL))
                this.SetAnnualCalibration();

            // Set this parameter to only instruments having this one
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_USER_ENABLE) && this.hasUserCalibration)
                this.SetUserCalibrationEnable();

            // Zero calibration skip is gated only by capability, unlike user calibration enable,
            // which also needs hasUserCalibration.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_ZERO_CAL_SKIP))
                this.SetZeroCalibrationSkip();

            // Auto print is tied to FUNCID_COM_AUTOPRINT.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_COM_AUTOPRINT))
                this.SetAutoPrint();

            // Sound, screen direction and the items below each use a parameterless call under
            // their own capability ID.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_SOUND))
                this.SetSound();

            // Screen direction is a system setting here, distinct from SetDisplayData in the
            // measurement conditions.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_SCREEN_DIRECTION))
                this.SetScreenDirection();

            // Admin password is sent through a parameterless call when the instrument reports
            // FUNCID_ADMIN_PASSWORD.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_ADMIN_PASSWORD))
                this.SetAdminPassword();

            // Target protect and wake-on mode are the last system items in the sequence.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_TARGET_PROTECT))
                this.SetTargetProtect();

            // Wake-on mode is sent under FUNCID_WAKE_ON_MODE.
            if (capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_WAKE_ON_MODE))
                this.SetWakeOnMode();
        }


        /// <summary>
        /// Set default settings some items to the instrument
        /// </summary>
        private void SetDefaultSettings()
        {
            // Default tolerance values go first, then selected tolerance IDs, parametric factors
            // and warning level; each step is gated on its own, so an instrument may receive any
            // subset of them.
            if (this.capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_DATA_TOLERANCE))
                this.SetDefautlToleranceSettings();

            // Selected tolerance IDs have their own capability ID, separate from
            // FUNCID_DATA_TOLERANCE for the tolerance values.
            if (this.capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                this.SetDefautlSelectedTolerance();

            // Parametric factors branch by instrument the same way the tolerance values do.
            if (this.capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_DATA_PARAMETRIC))
                this.SetDefaultParametricSettings();

            // Warning level is the last default item and is gated only by
            // FUNCID_DATA_WARNING_LEVEL.
            if (this.capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_DATA_WARNING_LEVEL))
                this.SetWarningLevel();
        }


        /// <summary>
        /// Set user equation data
        /// </summary>
        private void SetUserEquationSettings()
        {
            // The user equation is gated separately from the standard equation set in the
            // measurement conditions.
            if (this.capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_COND_USEREQU))
                this.SetUserEquation();
        }


        /// <summary>
        /// Set default tolerances to the instrument
        /// </summary>
        private void SetDefautlToleranceSettings()
        {
            // A new DataForm is created for each run and handed to exactly one branch, which then
            // changes its fields between calls; the exact-name check for CM-M6 is tested before
            // the SCI/SCE capability check.
            DataForm dataForm = new DataForm();
            if (connectedInstInfo.InstName == "CM-M6")
            {
                this.SetDefaultToleranceM6(dataForm);
            }
            else if (this.capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_COND_SCIE))
            {
                // Instruments that report FUNCID_COND_SCIE get separate SCI and SCE tolerance
                // sets.
                this.SetDefaultToleranceSCIE(dataForm);
            }
            else
            {
                // All remaining instruments get a single tolerance set that is not tied to SCI or
                // SCE.
                this.SetDefaultTolerance(dataForm);
            }
        }


        /// <summary>
        /// Set default tolerances for SCI/SCE data to the instrument
        /// </summary>
        /// <param name="dataForm">the structure that contains a data pattern, Irradiation Direction, ObserveDataIndex</param>
        private void SetDefaultToleranceSCIE(DataForm dataForm)
        {
            // IsToleranceModified takes the flags for both illuminant tables and decides for the
            // pair; when it returns true, both illuminants are sent through
            // SetDefaultToleranceSettings, not just the one that changed.
            if (this.IsToleranceModified(this.InstSettingsData.Modifies.IsModifiedSCIDefaultTorerance1,
                                        this.InstSettingsData.Modifies.IsModifiedSCIDefaultTorerance2))
            {
                // DataType and IrradiationDirection are both assigned before each send, so nothing
                // carries over from earlier use of the shared DataForm.
                dataForm.DataType = DataType.SCI;
                dataForm.IrradiationDirection = IrradiationDirection.NotSet;
                this.SetDefaultToleranceSettings(dataForm, this.InstSettingsData.SCIDefaultTorerance1, this.InstSettingsData.SCIDefaultTorerance2);
            }

            // SCE is checked on its own flags, so an SCE change alone sends only the SCE set.
            if (this.IsToleranceModified(this.InstSettingsData.Modifies.IsModifiedSCEDefaultTorerance1,
                                        this.InstSettingsData.Modifies.IsModifiedSCEDefaultTorerance2))
            {
                // Both fields are assigned again here, so the SCE call does not depend on whether
                // the SCI block ran.
                dataForm.DataType = DataType.SCE;
                dataForm.IrradiationDirection = IrradiationDirection.NotSet;
                this.SetDefaultToleranceSettings(dataForm, this.InstSettingsData.SCEDefaultTorerance1, this.InstSettingsData.SCEDefaultTorerance2);
            }
        }


        /// <summary>
        /// Set default tolerances to the instrument
        /// </summary>
        /// <param name="dataForm">the structure that contains a data pattern, Irradiation Direction, ObserveDataIndex</param>
        private void SetDefaultTolerance(DataForm dataForm)
        {
            // Without SCI/SCE capability there is one table pair, checked with a single combined
            // modified test.
            if (this.IsToleranceModified(this.InstSettingsData.Modifies.IsModifiedDefaultTorerance1,
                                        this.InstSettingsData.Modifies.IsModifiedDefaultTorerance2))
            {
                // DataType.NotDefined marks tolerances that do not belong to an SCI or SCE
                // pattern.
                dataForm.DataType = DataType.NotDefined;
                dataForm.IrradiationDirection = IrradiationDirection.NotSet;
                this.SetDefaultToleranceSettings(dataForm, this.InstSettingsData.DefaultTorerance1, this.InstSettingsData.DefaultTorerance2);
            }
        }


        /// <summary>
        /// Set default tolerances to the instrument
        /// </summary>
        /// <param name="dataForm">the structure that contains a data pattern, Irradiation Direction, ObserveDataIndex</param>
        /// <param name="toleranceTable1">the list of tolerance setting data for ObservingIlluminant1</param>
        /// <param name="toleranceTable2">the list of tolerance setting data for ObservingIlluminant2</param>
        private void SetDefaultToleranceSettings(DataForm dataForm, List<ToleranceTable> toleranceTable1, List<ToleranceTable> toleranceTable2)
        {
            // ObservingIlluminant1
            ToleranceData toleranceForObservingIlluminant1 = this.ConvertDefaultToleranceDataForSet(0, dataForm.DataType, toleranceTable1, toleranceTable2);
            // Index 0 targets the first observer/illuminant. Its conversion gets both tables,
            // whereas the second conversion gets table 2 and null;
            // ConvertDefaultToleranceDataForSet must keep accepting that argument pattern.
            this.SetDefaultTolerance(dataForm, 0, toleranceForObservingIlluminant1);

            // ObservingIlluminant2
            ToleranceData toleranceForObservingIlluminant2 = this.ConvertDefaultToleranceDataForSet(1, dataForm.DataType, toleranceTable2, null);
            // Index 1 targets the second observer/illuminant, built only from toleranceTable2.
            this.SetDefaultTolerance(dataForm, 1, toleranceForObservingIlluminant2);
        }


        /// <summary>
        /// Set default tolerances(M6) to the instrument
        /// </summary>
        /// <param name="dataForm">the structure that contains a data pattern, Irradiation Direction, ObserveDataIndex</param>
        private void SetDefaultToleranceM6(DataForm dataForm)
        {
            // Composite direction is set once and stays in place for the next six calls; only
            // DataType changes between them.
            dataForm.DataType = DataType.SCIDP;
            dataForm.IrradiationDirection = IrradiationDirection.Composite;
            // The six composite calls pair each DataType with its own fields: SCIDP with DPM15,
            // SCEDP with DP15, D50SCIDP with DP25, D65SCIDP with DP45, A2SCIDP with DP75 and
            // F11SCIDP with DP110.
            this.SetDefaultToleranceSettingsM6(dataForm, this.InstSettingsData.ObsIllmi1DefaultToleranceDPM15, this.InstSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceDPM15, this.InstSettingsData.ObsIllmi2DefaultToleranceDPM15, this.InstSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceDPM15);

            // Only DataType is reassigned; IrradiationDirection stays Composite from the first
            // call.
            dataForm.DataType = DataType.SCEDP;
            this.SetDefaultToleranceSettingsM6(dataForm, this.InstSettingsData.ObsIllmi1DefaultToleranceDP15, this.InstSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP15, this.InstSettingsData.ObsIllmi2DefaultToleranceDP15, this.InstSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP15);

            dataForm.DataType = DataType.D50SCIDP;
            this.SetDefaultToleranceSettingsM6(dataForm, this.InstSettingsData.ObsIllmi1DefaultToleranceDP25, this.InstSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP25, this.InstSettingsData.ObsIllmi2DefaultToleranceDP25, this.InstSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP25);

            dataForm.DataType = DataType.D65SCIDP;
            this.SetDefaultToleranceSettingsM6(dataForm, this.InstSettingsData.ObsIllmi1DefaultToleranceDP45, this.InstSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP45, this.InstSettingsData.ObsIllmi2DefaultToleranceDP45, this.InstSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP45);

            dataForm.DataType = DataType.A2SCIDP;
            this.SetDefaultToleranceSettingsM6(dataForm, this.InstSettingsData.ObsIllmi1DefaultToleranceDP75, this.InstSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP75, this.InstSettingsData.ObsIllmi2DefaultToleranceDP75, this.InstSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP75);

            dataForm.DataType = DataType.F11SCIDP;
            this.SetDefaultToleranceSettingsM6(dataForm, this.InstSettingsData.ObsIllmi1DefaultToleranceDP110, this.InstSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceDP110, this.InstSettingsData.ObsIllmi2DefaultToleranceDP110, this.InstSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceDP110);

            // The firmware version string of the connected instrument decides whether a second
            // block of tolerances is sent. For example, version 1.05.0000 gets only the six
            // composite sets, while 1.10.0000 or later gets twelve.
            FirmwareVersion v = FirmwareVersion.Parse(connectedInstInfo.Version);
            if (v.CompareTo(FirmwareVersion.Parse("1.10.0000")) >= 0)
            {

                // DataType is reset to SCIDP here because the last composite call left it at
                // F11SCIDP.
                dataForm.DataType = DataType.SCIDP;
                // Switching to Specular sends the same six DataTypes again, this time with the
                // L-prefixed tables in the same pairing order.
                dataForm.IrradiationDirection = IrradiationDirection.Specular;

                this.SetDefaultToleranceSettingsM6(dataForm, this.InstSettingsData.ObsIllmi1DefaultToleranceLM15, this.InstSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceLM15, this.InstSettingsData.ObsIllmi2DefaultToleranceLM15, this.InstSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceLM15);

                // IrradiationDirection stays Specular for the rest of this block; only DataType
                // changes.
                dataForm.DataType = DataType.SCEDP;
                this.SetDefaultToleranceSettingsM6(dataForm, this.InstSettingsData.ObsIllmi1DefaultToleranceL15, this.InstSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceL15, this.InstSettingsData.ObsIllmi2DefaultToleranceL15, this.InstSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceL15);

                dataForm.DataType = DataType.D50SCIDP;
                this.SetDefaultToleranceSettingsM6(dataForm, this.InstSettingsData.ObsIllmi1DefaultToleranceL25, this.InstSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceL25, this.InstSettingsData.ObsIllmi2DefaultToleranceL25, this.InstSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceL25);

                dataForm.DataType = DataType.D65SCIDP;
                this.SetDefaultToleranceSettingsM6(dataForm, this.InstSettingsData.ObsIllmi1DefaultToleranceL45, this.InstSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceL45, this.InstSettingsData.ObsIllmi2DefaultToleranceL45, this.InstSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceL45);

                dataForm.DataType = DataType.A2SCIDP;
                this.SetDefaultToleranceSettingsM6(dataForm, this.InstSettingsData.ObsIllmi1DefaultToleranceL75, this.InstSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceL75, this.InstSettingsData.ObsIllmi2DefaultToleranceL75, this.InstSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceL75);

                dataForm.DataType = DataType.F11SCIDP;
                this.SetDefaultToleranceSettingsM6(dataForm, this.InstSettingsData.ObsIllmi1DefaultToleranceL110, this.InstSettingsData.Modifies.IsModifiedObsIllmi1DefaultToleranceL110, this.InstSettingsData.ObsIllmi2DefaultToleranceL110, this.InstSettingsData.Modifies.IsModifiedObsIllmi2DefaultToleranceL110);
            }
        }


        /// <summary>
        /// Set default tolerances(M6) to the instrument
        /// </summary>
        /// <param name="dataForm">the structure that contains a data pattern, Irradiation Direction, ObserveDataIndex</param>
        /// <param name="toleranceTable1">the list of tolerance setting data for ObservingIlluminant1</param>
        /// <param name="isModified1">the dictionary for ObservingIlluminant1 that contains flag for tolerance data is modified or not</param>
        /// <param name="toleranceTable2">the list of tolerance setting data for ObservingIlluminant2</param>
        /// <param name="isModified2">the dictionary for ObservingIlluminant2 that contains flag for tolerance data is modified or not</param>
        private void SetDefaultToleranceSettingsM6(DataForm dataForm, List<ToleranceTable> toleranceTable1, IDictionary<string, bool> isModified1,
            List<ToleranceTable> toleranceTable2, IDictionary<string, bool> isModified2)
        {
            // Unlike the non-M6 path, each illuminant has its own check, so only changed
            // illuminants are sent. For example, if only isModified2 reports a change, one call
            // goes out, with index 1.
            if (this.IsToleranceModifiedM6(isModified1))
            {
                // The M6 conversion takes only the one table for this illuminant, with no data
                // type or second table.
                ToleranceData toleranceForObservingIlluminant1 = this.ConvertDefaultToleranceDataForSetM6(toleranceTable1);
                this.SetDefaultTolerance(dataForm, 0, toleranceForObservingIlluminant1);
            }

            if (this.IsToleranceModifiedM6(isModified2))
            {
                // The second illuminant's table is converted and sent the same way, with index 1.
                ToleranceData toleranceForObservingIlluminant2 = this.ConvertDefaultToleranceDataForSetM6(toleranceTable2);
                this.SetDefaultTolerance(dataForm, 1, toleranceForObservingIlluminant2);
            }
        }


        /// <summary>
        /// Check SetDefautlToleranceId API can be exectute or not
        /// </summary>
        /// <returns>true:can be executed false:can not be executed</returns>
        private bool IsSetDefautlToleranceId()
        {
            // Without FUNCID_DATA_TOLERANCE this returns false for every instrument, before name
            // or firmware is checked.
            if (!this.capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_DATA_TOLERANCE))
                return false;

            // The firmware version is parsed before the name is checked, so it is parsed even for
            // instruments whose result does not depend on it.
            FirmwareVersion firmwareVersion = FirmwareVersion.Parse(connectedInstInfo.Version);
            // CM-17d and CM-16d return true at any firmware version.
            if (connectedInstInfo.InstName == "CM-17d" || connectedInstInfo.InstName == "CM-16d")
                return true;
            // CM-23d needs 1.10.0000 or later: version 1.05.0000 gives false and 1.10.0000 gives
            // true.
            if (connectedInstInfo.InstName == "CM-23d")
                return firmwareVersion.CompareTo(FirmwareVersion.Parse("1.10.0000")) >= 0;
            // CM-26dG, CM-26d, CM-25d and CM-25cG need 1.20.0000 or later; the ternary returns the
            // same value as the comparison itself.
            if (connectedInstInfo.InstName == "CM-26dG" || connectedInstInfo.InstName == "CM-26d" ||
                    connectedInstInfo.InstName == "CM-25d" || connectedInstInfo.InstName == "CM-25cG")
                return firmwareVersion.CompareTo(FirmwareVersion.Parse("1.20.0000")) >= 0 ? true : false;
            // Any name not listed, including CM-M6, returns false.
            return false;
        }


        /// <summary>
        /// Set default selected tolerances to the instrument
        /// </summary>
        private void SetDefautlSelectedTolerance()
        {
            // The whole list of selected tolerance IDs is sent only when IsModifiedToleranceId
            // reports a change in its modified flags.
            if (this.IsModifiedToleranceId(this.InstSettingsData.Modifies.IsModifiedDefaultToreranceId))
            {
                List<ToleranceId> toleranceIdList;
                List<string> defaultToreranceId = this.InstSettingsData.DefaultToreranceId;
                // The stored string IDs are turned into ToleranceId values through an out
                // parameter, which fills toleranceIdList before the SDK call uses it.
                this.ConvertDefaultToleranceIdForSet(defaultToreranceId, out toleranceIdList);

                // The SDK result and this method's own name, taken by reflection, go to
                // ExecuteSdkSetApi; the name is "SetDefautlSelectedTolerance", spelled as the
                // method is declared.
                this.ExecuteSdkSetApi(theSdk.SetSelectedTolerance(toleranceIdList, connectedInstInfo.ComPort), MethodBase.GetCurrentMethod().Name);
            }
        }


        /// <summary>
        /// Set default parametric factors to the instrument
        /// </summary>
        private void SetDefaultParametricSettings()
        {
            // Uses the same three-way choice as the tolerance defaults: CM-M6 by name first, then
            // SCI/SCE capability, then the general case.
            DataForm dataForm = new DataForm();
            if (this.connectedInstInfo.InstName == "CM-M6")
            {
                this.SetDefaultParametricM6(dataForm);
            }
            else if (this.capabilityofSettingFunctionHashSet.Contains(FunctionID.FUNCID_COND_SCIE))
            {
                // Instruments that report FUNCID_COND_SCIE get separate SCI and SCE coefficient
                // sets.
                this.SetDefaultParametricSCIE(dataForm);
            }
            else
            {
                // All other instruments get one coefficient set with DataType.NotDefined.
                this.SetDefaultParametric(dataForm);
            }
        }


        /// <summary>
        /// Set default parametric factors for SCI/SCE data to the instrument
        /// </summary>
        /// <param name="dataForm">the structure that contains a data pattern, Irradiation Direction, ObserveDataIndex</param>
        private void SetDefaultParametricSCIE(DataForm dataForm)
        {
            // SCI
            if (this.IsSCIParametricModified())
            {
                // SCI and SCE have separate modified checks, so either set can be sent without the
                // other.
                dataForm.DataType = DataType.SCI;
                dataForm.IrradiationDirection = IrradiationDirection.NotSet;

                // The coefficient lists are filled by position: CMC holds l then c, while
                // DeltaE00, DeltaE94 and DeltaE94SP each hold l, c, h. Changing this order changes
                // which value lands at which index.
                ParametricCoef coef = new ParametricCoef();
                coef.CMC = new List<double>();
                coef.DeltaE00 = new List<double>();
                coef.DeltaE94 = new List<double>();
                coef.DeltaE94SP = new List<double>();
                coef.CMC.Add(this.instSettingsData.SCIParametricCMCl);
                coef.CMC.Add(this.instSettingsData.SCIParametricCMCc);
                coef.DeltaE00.Add(this.instSettingsData.SCIParametricE00l);
                coef.DeltaE00.Add(this.instSettingsData.SCIParametricE00c);
                coef.DeltaE00.Add(this.instSettingsData.SCIParametricE00h);
                coef.DeltaE94.Add(this.instSettingsData.SCIParametricE94l);
                coef.DeltaE94.Add(this.instSettingsData.SCIParametricE94c);
                coef.DeltaE94.Add(this.instSettingsData.SCIParametricE94h);
                coef.DeltaE94SP.Add(this.instSettingsData.SCIParametricE94SPl);
                coef.DeltaE94SP.Add(this.instSettingsData.SCIParametricE94SPc);
                coef.DeltaE94SP.Add(this.instSettingsData.SCIParametricE94SPh);

                this.SetParametricCoef(dataForm, coef);
            }

            // SCE
            if (this.IsSCEParametricModified())
            {
                // Only DataType is set here. IrradiationDirection is NotSet if the SCI block ran,
                // and otherwise keeps the value a new DataForm starts with.
                dataForm.DataType = DataType.SCE;

                // A new ParametricCoef is built, so no SCI values carry over; the lists use the
                // same positional order as the SCI set.
                ParametricCoef coef = new ParametricCoef();
                coef.CMC = new List<double>();
                coef.DeltaE00 = new List<double>();
                coef.DeltaE94 = new List<double>();
                coef.DeltaE94SP = new List<double>();
                coef.CMC.Add(this.instSettingsData.SCEParametricCMCl);
                coef.CMC.Add(this.instSettingsData.SCEParametricCMCc);
                coef.DeltaE00.Add(this.instSettingsData.SCEParametricE00l);
                coef.DeltaE00.Add(this.instSettingsData.SCEParametricE00c);
                coef.DeltaE00.Add(this.instSettingsData.SCEParametricE00h);
                coef.DeltaE94.Add(this.instSettingsData.SCEParametricE94l);
                coef.DeltaE94.Add(this.instSettingsData.SCEParametricE94c);
                coef.DeltaE94.Add(this.instSettingsData.SCEParametricE94h);
                coef.DeltaE94SP.Add(this.instSettingsData.SCEParametricE94SPl);
                coef.DeltaE94SP.Add(this.instSettingsData.SCEParametricE94SPc);
                coef.DeltaE94SP.Add(this.instSettingsData.SCEParametricE94SPh);

                // The SCE set goes out through the same SetParametricCoef call as SCI, told apart
                // only by DataType.
                this.SetParametricCoef(dataForm, coef);
            }
        }


        /// <summary>
        /// Set default parametric factors to the instrument
        /// </summary>
        /// <param name="dataForm">the structure that contains a data pattern, Irradiation Direction, ObserveDataIndex</param>
        private void SetDefaultParametric(DataForm dataForm)
        {
            // A single modified check covers the whole non-SCI/SCE coefficient set.
            if (this.IsParametricModified())
            {
                // DataType.NotDefined and NotSet match the values the general tolerance path uses.
                dataForm.DataType = DataType.NotDefined;
                dataForm.IrradiationDirection = IrradiationDirection.NotSet;

                // Same positional layout as the SCI/SCE sets: CMC has two entries and each Delta E
                // list has three.
                ParametricCoef coef = new ParametricCoef();
                coef.CMC = new List<double>();
                coef.DeltaE00 = new List<double>();
                coef.DeltaE94 = new List<double>();
                coef.DeltaE94SP = new List<double>();
                coef.CMC.Add(this.instSettingsData.ParametricCMCl);
                coef.CMC.Add(this.instSettingsData.ParametricCMCc);
                coef.DeltaE00.Add(this.instSettingsData.ParametricE00l);
                coef.DeltaE00.Add(this.instSettingsData.ParametricE00c);
                coef.DeltaE00.Add(this.instSettingsData.ParametricE00h);
                coef.DeltaE94.Add(this.instSettingsData.ParametricE94l);
                coef.DeltaE94.Add(this.instSettingsData.ParametricE94c);
                coef.DeltaE94.Add(this.instSettingsData.ParametricE94h);
                coef.DeltaE94SP.Add(this.instSettingsData.ParametricE94SPl);
                coef.DeltaE94SP.Add(this.instSettingsData.ParametricE94SPc);
                coef.DeltaE94SP.Add(this.instSettingsData.ParametricE94SPh);

                // Nothing is sent when IsParametricModified returns false.
                this.SetParametricCoef(dataForm, coef);
            }
        }


        /// <summary>
        /// Set default parametric factors to the instrument
        /// </summary>
        /// <param name="dataForm">the structure that contains a data pattern, Irradiation Direction, ObserveDataIndex</param>
        private void SetDefaultParametricM6(DataForm dataForm)
        {
            // Composite direction is set once for all six M6 parametric calls; unlike the M6
            // tolerances, there is no firmware-dependent Specular block here.
            dataForm.DataType = DataType.SCIDP;
            dataForm.IrradiationDirection = IrradiationDirection.Composite;
            // DataTypes pair with the parametric tables in the same order as the M6 tolerances:
            // SCIDP with DPM15 through F11SCIDP with DP110.
            this.SetDefaultParametricSettingsM6(dataForm, this.instSettingsData.ParametricDPM15, this.InstSettingsData.Modifies.IsModifiedParametricDPM15);

            dataForm.DataType = DataType.SCEDP;
            this.SetDefaultParametricSettingsM6(dataForm, this.instSettingsData.ParametricDP15, this.InstSettingsData.Modifies.IsModifiedParametricDP15);

            dataForm.DataType = DataType.D50SCIDP;
            this.SetDefaultParametricSettingsM6(dataForm, this.instSettingsData.ParametricDP25, this.InstSettingsData.Modifies.IsModifiedParametricDP25);

            dataForm.DataType = DataType.D65SCIDP;
            this.SetDefaultParametricSettingsM6(dataForm, this.instSettingsData.ParametricDP45, this.InstSettingsData.Modifies.IsModifiedParametricDP45);

            dataForm.DataType = DataType.A2SCIDP;
            this.SetDefaultParametricSettingsM6(dataForm, this.instSettingsData.ParametricDP75, this.InstSettingsData.Modifies.IsModifiedParametricDP75);

            dataForm.DataType = DataType.F11SCIDP;
            this.SetDefaultParametricSettingsM6(dataForm, this.instSettingsData.ParametricDP110, this.InstSettingsData.Modifies.IsModifiedParametricDP110);
        }


        /// <summary>
        /// Set default parametric factors(M6) to the instrument
        /// </summary>
        /// <param name="dataForm">the structure that contains a data pattern, Irradiation Direction, ObserveDataIndex</param>
        /// <param name="parametricTable">the list of parametric setting data</param>
        /// <param name="isModified">the dictionary that contains flag for parametric data is modified or not</param>
        private void SetDefaultParametricSettingsM6(DataForm dataForm, List<ParametricTable> parametricTable, IDictionary<string, bool> isModified)
        {
            // Each data pattern is sent only if its own modified dictionary reports a change, so
            // the six calls above may send anywhere from none to six sets.
            if (this.IsModifiedParametric(isModified))
            {
                // Only CMC, DeltaE00 and DeltaE94 are filled here; DeltaE94SP is left as the new
                // ParametricCoef sets it.
                ParametricCoef coef = new ParametricCoef();

                coef.CMC = new List<double>();
                coef.DeltaE00 = new List<double>();
                coef.DeltaE94 = new List<double>();
                // Only the first table entry is read, and any further entries are ignored. An
                // empty list throws ArgumentOutOfRangeException here, but only once the modified
                // check has passed.
                coef.CMC.Add(parametricTable[0].ParametricCMCl);
                coef.CMC.Add(parametricTable[0].ParametricCMCc);
                coef.DeltaE00.Add(parametricTable[0].ParametricE00l);
                coef.DeltaE00.Add(parametricTable[0].ParametricE00c);
                coef.DeltaE00.Add(parametricTable[0].ParametricE00h);
                coef.DeltaE94.Add(parametricTable[0].ParametricE94l);
                coef.DeltaE94.Add(parametricTable[0].ParametricE94c);
                coef.DeltaE94.Add(parametricTable[0].ParametricE94h);

                // The coefficients are sent with the DataForm the caller prepared, so the DataType
                // and direction set by SetDefaultParametricM6 decide where they apply.
                this.SetParametricCoef(dataForm, coef);
            }
        }
    }
}
