/*
 * Builds the lists of color-value codes and color-difference equations to request from a
 * CM5-series instrument, reads absolute color indices over the serial link, and builds a target
 * from stored target responses. Index reads send one TIR or RTR command per index through
 * _serialCommandRunner. A response code of "ER10" leaves that entry as an empty string. Any other
 * response code passes through CommandResponseValidate before the ASCII value is taken. For the
 * European Pharmacopoeia index, the hue mode is switched to each other mode for extra reads and
 * then set back, so the instrument keeps its starting mode. Many ISensor members here throw
 * NotSupportedException or return fixed values.
 */
using DradeVio.Hathor.Libs.Sensor;
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Mvvm;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using DradeVio.Hathor.Libs.Core.Colorimetric;
using DradeVio.Hathor.Libs.Core.QC;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    public abstract partial class AbstractCM5Series : BindableBase, ISensor
    {
        /// <summary>
        /// Appends the three color-value codes of the given color space, skipping any already
        /// present, and returns the same list instance it was given. Color spaces not handled by
        /// the switch leave the list unchanged. For example, [LAB_L] with LCH becomes [LAB_L,
        /// LCH_C, LCH_H], because LCH shares LAB_L with LAB.
        /// </summary>
        private List<CM5Const.CM5ColorValueEnum> AddColorSpace(List<CM5Const.CM5ColorValueEnum> list, ColorimetricConditionColorSpaceEnum colorSpace)
        {
            switch (colorSpace)
            {
                case ColorimetricConditionColorSpaceEnum.LAB:
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.LAB_L))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.LAB_L);
                    }
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.LAB_A))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.LAB_A);
                    }
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.LAB_B))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.LAB_B);
                    }
                    break;
                case ColorimetricConditionColorSpaceEnum.LCH:
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.LAB_L))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.LAB_L);
                    }
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.LCH_C))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.LCH_C);
                    }
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.LCH_H))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.LCH_H);
                    }
                    break;
                case ColorimetricConditionColorSpaceEnum.HUNTER_LAB:
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.HUNTER_L))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.HUNTER_L);
                    }
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.HUNTER_A))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.HUNTER_A);
                    }
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.HUNTER_B))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.HUNTER_B);
                    }
                    break;
                // YXY reuses XYZ_Y as its luminance component, so adding YXY after XYZ appends
                // only YXY_X and YXY_Y.
                case ColorimetricConditionColorSpaceEnum.YXY:
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.XYZ_Y))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.XYZ_Y);
                    }
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.YXY_X))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.YXY_X);
                    }
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.YXY_Y))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.YXY_Y);
                    }
                    break;
                case ColorimetricConditionColorSpaceEnum.XYZ:
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.XYZ_X))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.XYZ_X);
                    }
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.XYZ_Y))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.XYZ_Y);
                    }
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.XYZ_Z))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.XYZ_Z);
                    }
                    break;
            }

            return list;
        }

        /// <summary>
        /// Appends the single color-value code for one color index, skipping it if already present,
        /// and returns the same list. An index not handled by the switch leaves the list unchanged.
        /// </summary>
        private List<CM5Const.CM5ColorValueEnum> AddColorIndex(List<CM5Const.CM5ColorValueEnum> list, ColorimetricConditionColorIndexEnum colorIndex)
        {
            switch (colorIndex)
            {
                case ColorimetricConditionColorIndexEnum.WHITENESS_E313_73:
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.WHITENESS_E313_73))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.WHITENESS_E313_73);
                    }
                    break;
                case ColorimetricConditionColorIndexEnum.WHITENESS_E313_96:
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.WHITENESS_E313_96))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.WHITENESS_E313_96);
                    }
                    break;
                case ColorimetricConditionColorIndexEnum.YELLOWNESS_E313_73:
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.YELLOWNESS_E313_73))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.YELLOWNESS_E313_73);
                    }
                    break;
                case ColorimetricConditionColorIndexEnum.YELLOWNESS_D1925:
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.YELLOWNESS_D1925))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.YELLOWNESS_D1925);
                    }
                    break;
                case ColorimetricConditionColorIndexEnum.YELLOWNESS_E313_96:
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.YELLOWNESS_E313_96))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.YELLOWNESS_E313_96);
                    }
                    break;
                case ColorimetricConditionColorIndexEnum.BLUE_REFLECTANCE_WB_E313_73:
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73);
                    }
                    break;
                case ColorimetricConditionColorIndexEnum.ISO_BRIGHTNESS:
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.ISO_BRIGHTNESS))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.ISO_BRIGHTNESS);
                    }
                    break;
                // The index enum's HUNTER_WI corresponds to the color-value enum's
                // WHITENESS_HUNTER, so the names differ here.
                case ColorimetricConditionColorIndexEnum.HUNTER_WI:
                    if (!list.Contains(CM5Const.CM5ColorValueEnum.WHITENESS_HUNTER))
                    {
                        list.Add(CM5Const.CM5ColorValueEnum.WHITENESS_HUNTER);
                    }
                    break;
            }

            return list;
        }

        /// <summary>
        /// Builds the equation list in a fixed order: first the equations required by custom
        /// display slots 1 to 9, in slot order, then the equation from the colorimetric condition.
        /// Duplicates are dropped, so each equation appears once at the position where it was first
        /// added. customDisplayData is read only when customDisplayEnable is true, but
        /// colorimetricConditionData is always read.
        /// </summary>
        private List<CM5Const.CM5EquationEnum> GetEquationList(bool customDisplayEnable, CM5CustomDisplayData customDisplayData, CM5ColorimetricConditionData colorimetricConditionData)
        {
            List<CM5Const.CM5EquationEnum> equationList = new List<CM5Const.CM5EquationEnum>();

            if (customDisplayEnable)
            {
                equationList = AddCustomEquation(equationList, customDisplayData.ColorValue1);
                equationList = AddCustomEquation(equationList, customDisplayData.ColorValue2);
                equationList = AddCustomEquation(equationList, customDisplayData.ColorValue3);
                equationList = AddCustomEquation(equationList, customDisplayData.ColorValue4);
                equationList = AddCustomEquation(equationList, customDisplayData.ColorValue5);
                equationList = AddCustomEquation(equationList, customDisplayData.ColorValue6);
                equationList = AddCustomEquation(equationList, customDisplayData.ColorValue7);
                equationList = AddCustomEquation(equationList, customDisplayData.ColorValue8);
                equationList = AddCustomEquation(equationList, customDisplayData.ColorValue9);
            }

            // Runs after the custom slots, so if a slot already added the same equation, the
            // condition equation is not added again.
            equationList = AddConditionEquation(equationList, colorimetricConditionData.Equation);

            return equationList;
        }

        /// <summary>
        /// Only five custom display values need an equation, and for those the equation comes from
        /// _customDisplayDispCondItemValueToCm5Equation. All other slot values, including empty
        /// slots, leave the list unchanged. The same list instance is returned.
        /// </summary>
        private List<CM5Const.CM5EquationEnum> AddCustomEquation(List<CM5Const.CM5EquationEnum> list, CustomDisplayColorValueEnum colorValue)
        {
            bool check = false;
            switch (colorValue)
            {
                case CustomDisplayColorValueEnum.COLOR_FASTENESS_GREY_SCALE:
                case CustomDisplayColorValueEnum.SIGNIFICANCE:
                case CustomDisplayColorValueEnum.ACCEPTANCE_OR_REJECTION:
                case CustomDisplayColorValueEnum.E_RELATIVE_COLOR_STRENGTH:
                case CustomDisplayColorValueEnum.FILE_NAME:
                    check = true;
                    break;
            }

            // The && short-circuits, so the map is only consulted for the five values matched
            // above.
            if (check && !list.Contains(_customDisplayDispCondItemValueToCm5Equation[colorValue]))
            {
                list.Add(_customDisplayDispCondItemValueToCm5Equation[colorValue]);
            }

            return list;
        }

        /// <summary>
        /// Maps the condition's difference equation to the instrument's equation code and appends
        /// it unless it is already present. Values not in the switch add nothing.
        /// </summary>
        private List<CM5Const.CM5EquationEnum> AddConditionEquation(List<CM5Const.CM5EquationEnum> list, ColorimetricConditionEquationEnum equation)
        {
            switch (equation)
            {
                case ColorimetricConditionEquationEnum.DE1976:
                    if (!list.Contains(CM5Const.CM5EquationEnum.DE1976))
                    {
                        list.Add(CM5Const.CM5EquationEnum.DE1976);
                    }
                    break;
                case ColorimetricConditionEquationEnum.CMC:
                    if (!list.Contains(CM5Const.CM5EquationEnum.CMC))
                    {
                        list.Add(CM5Const.CM5EquationEnum.CMC);
                    }
                    break;
                case ColorimetricConditionEquationEnum.DE1994:
                    if (!list.Contains(CM5Const.CM5EquationEnum.DE1994))
                    {
                        list.Add(CM5Const.CM5EquationEnum.DE1994);
                    }
                    break;
                case ColorimetricConditionEquationEnum.DE2000:
                    if (!list.Contains(CM5Const.CM5EquationEnum.DE2000))
                    {
                        list.Add(CM5Const.CM5EquationEnum.DE2000);
                    }
                    break;
                // The condition enum's HUNTER_LAB_DE corresponds to the equation enum's DE_HUNTER.
                case ColorimetricConditionEquationEnum.HUNTER_LAB_DE:
                    if (!list.Contains(CM5Const.CM5EquationEnum.DE_HUNTER))
                    {
                        list.Add(CM5Const.CM5EquationEnum.DE_HUNTER);
                    }
                    break;
            }

            return list;
        }

        public void DisplayMeasuredData(InstrumentScreenDisplaySettingsData screenData, Libs.Core.QC.Evaluation evaluation)
        {
            throw new NotSupportedException();
        }

        public void DisplayClear()
        {
            // NOP
        }

        /// <summary>
        /// No target number counts as a job target on this series.
        /// </summary>
        public bool IsJobTargetNumber(int targetNumber)
        {
            return false;
        }

        public void WriteTargetForJob(Target target, int targetNumber, int[] groupList = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reads every absolute index whose key is in _colorAbsoluteToTirColorAbsolute, one TIR
        /// command per key, and stores each result under the type from GetColorimetricType. It then
        /// adds the European Pharmacopoeia results for the other hue modes. The result pairs the
        /// dictionary with _specularComponentSensorSetting. Because values.Add throws on a
        /// duplicate key, no two reads may map to the same type.
        /// </summary>
        public Tuple<CM5Const.CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>> GetColorAbsoluteTransparentIndexRead()
        {
            Dictionary<ColorimetricTypeEnum, string> values = new Dictionary<ColorimetricTypeEnum, string>();
            foreach (CM5Const.CM5ColorAbsoluteEnum enumValue in _colorAbsoluteToTirColorAbsolute.Keys)
            {
                TIR_Command tirCommand = new TIR_Command();
                tirCommand.Send_Index.Value = _colorAbsoluteToTirColorAbsolute[enumValue];

                _serialCommandRunner.Execute(tirCommand);

                string value = string.Empty;
                // With "ER10" the response is not validated and the entry is kept as an empty
                // string, so the dictionary still has one entry per key.
                if (tirCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) != "ER10")
                {
                    CommandResponseValidate(tirCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                    // The field is fixed-width ASCII, and trailing NUL padding is trimmed so that
                    // only the text value is kept.
                    value = tirCommand.Recv_ColorAbsolute.AsString(SensorStringCharSet.ASCII).TrimEnd(new char[] { '\0' });
                }

                ColorimetricTypeEnum type = GetColorimetricType(enumValue);
                values.Add(type, value);
            }

            // The loop above stored the PHAMA_EU reading under the current hue mode's type. This
            // helper adds readings for the remaining modes and skips the current one, so no key is
            // added twice.
            GetColorAbsoluteTransparentIndexReadForPhamaEu(values);

            return new Tuple<CM5Const.CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>>(_specularComponentSensorSetting, values);
        }

        /// <summary>
        /// Same flow as GetColorAbsoluteTransparentIndexRead, but it sends RTR commands using the
        /// indices in _colorAbsoluteToRtrColorAbsolute, then adds the RTR-based European
        /// Pharmacopoeia readings for the other hue modes.
        /// </summary>
        public Tuple<CM5Const.CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>> GetColorAbsoluteTriggerTransparentIndexRead()
        {
            Dictionary<ColorimetricTypeEnum, string> values = new Dictionary<ColorimetricTypeEnum, string>();
            foreach (CM5Const.CM5ColorAbsoluteEnum enumValue in _colorAbsoluteToRtrColorAbsolute.Keys)
            {
                RTR_Command rtrCommand = new RTR_Command();
                rtrCommand.Send_Index.Value = _colorAbsoluteToRtrColorAbsolute[enumValue];

                _serialCommandRunner.Execute(rtrCommand);

                string value = string.Empty;
                // Same "ER10" rule as the TIR read: no validation, and an empty string is stored.
                if (rtrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) != "ER10")
                {
                    CommandResponseValidate(rtrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                    value = rtrCommand.Recv_ColorAbsolute.AsString(SensorStringCharSet.ASCII).TrimEnd(new char[] { '\0' });
                }

                ColorimetricTypeEnum type = GetColorimetricType(enumValue);
                values.Add(type, value);
            }

            GetColorAbsoluteTriggerTransparentIndexReadForPhamaEu(values);

            return new Tuple<CM5Const.CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>>(_specularComponentSensorSetting, values);
        }

        /// <summary>
        /// Translates an instrument absolute-index code into the application's colorimetric type.
        /// Any code not in the switch falls back to GARDNER. For PHAMA_EU the result is not fixed;
        /// it depends on the hue mode currently set on the calibration curve.
        /// </summary>
        public ColorimetricTypeEnum GetColorimetricType(CM5Const.CM5ColorAbsoluteEnum colorAbsolute)
        {
            ColorimetricTypeEnum type = ColorimetricTypeEnum.GARDNER;

            switch (colorAbsolute)
            {
                case CM5Const.CM5ColorAbsoluteEnum.GARDNER:
                    type = ColorimetricTypeEnum.GARDNER;
                    break;
                case CM5Const.CM5ColorAbsoluteEnum.IODINE:
                    type = ColorimetricTypeEnum.IODINE;
                    break;
                case CM5Const.CM5ColorAbsoluteEnum.HAZEN_APHA:
                    type = ColorimetricTypeEnum.APHA;
                    break;
                // Resolved through the current hue mode, so the same code yields a different type
                // after SetCalibratioCurVeModeForEuropeanPharmacopoeia changes the mode.
                case CM5Const.CM5ColorAbsoluteEnum.PHAMA_EU:
                    type = GetHueModeColorimetricType();
                    break;
                case CM5Const.CM5ColorAbsoluteEnum.US_PHAMA:
                    type = ColorimetricTypeEnum.USP_YI;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Reads the current European Pharmacopoeia hue mode and maps it to the matching type. A
        /// mode not in the switch falls back to EUROPEAN_PHARMACOPOEIA_AUTO. For example, B_FIXED
        /// gives EUROPEAN_PHARMACOPOEIA_B.
        /// </summary>
        private ColorimetricTypeEnum GetHueModeColorimetricType()
        {
            CM5Const.CM5HueModeEnum hueMode = GetCalibratioCurVeModeForEuropeanPharmacopoeia();

            ColorimetricTypeEnum type = ColorimetricTypeEnum.EUROPEAN_PHARMACOPOEIA_AUTO;

            switch (hueMode)
            {
                case CM5Const.CM5HueModeEnum.AUTO:
                    type = ColorimetricTypeEnum.EUROPEAN_PHARMACOPOEIA_AUTO;
                    break;
                case CM5Const.CM5HueModeEnum.B_FIXED:
                    type = ColorimetricTypeEnum.EUROPEAN_PHARMACOPOEIA_B;
                    break;
                case CM5Const.CM5HueModeEnum.BY_FIXED:
                    type = ColorimetricTypeEnum.EUROPEAN_PHARMACOPOEIA_BY;
                    break;
                case CM5Const.CM5HueModeEnum.Y_FIXED:
                    type = ColorimetricTypeEnum.EUROPEAN_PHARMACOPOEIA_Y;
                    break;
                case CM5Const.CM5HueModeEnum.GY_FIXED:
                    type = ColorimetricTypeEnum.EUROPEAN_PHARMACOPOEIA_GY;
                    break;
                case CM5Const.CM5HueModeEnum.R_FIXED:
                    type = ColorimetricTypeEnum.EUROPEAN_PHARMACOPOEIA_R;
                    break;
            }

            return type;
        }

        /// <summary>
        /// Records the current hue mode, then for every other mode in _hueModeToVmsHueMode it sets
        /// that mode and sends a TIR read of PHAMA_EU. Each result is stored under
        /// _hueModeToColorimetricType for that mode. Finally it sets the recorded mode again, so
        /// later PHAMA_EU reads and GetColorimetricType see the starting mode.
        /// </summary>
        private void GetColorAbsoluteTransparentIndexReadForPhamaEu(Dictionary<ColorimetricTypeEnum, string> values)
        {
            CM5Const.CM5HueModeEnum preHueModeValue = GetCalibratioCurVeModeForEuropeanPharmacopoeia();

            foreach (CM5Const.CM5HueModeEnum enumValue in _hueModeToVmsHueMode.Keys)
            {
                // The caller has already stored the current mode's reading, so reading it again
                // here would add a duplicate key. For example, if the mode is B_FIXED, B_FIXED is
                // skipped and every other mode is read.
                if (enumValue != preHueModeValue)
                {
                    // The mode must be set before the command, because the PHAMA_EU index reports
                    // its value under whichever hue mode is active.
                    SetCalibratioCurVeModeForEuropeanPharmacopoeia(enumValue);

                    TIR_Command tirCommand = new TIR_Command();
                    tirCommand.Send_Index.Value = TIR_ColorAbsoluteEnum.PHAMA_EU;

                    _serialCommandRunner.Execute(tirCommand);

                    string value = string.Empty;
                    // An "ER10" response still adds an entry, with an empty string, for this
                    // mode's type.
                    if (tirCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) != "ER10")
                    {
                        CommandResponseValidate(tirCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                        value = tirCommand.Recv_ColorAbsolute.AsString(SensorStringCharSet.ASCII).TrimEnd(new char[] { '\0' });
                    }

                    values.Add(_hueModeToColorimetricType[enumValue], value);
                }
            }

            // Runs after the loop, restoring the mode even when it was already current and no
            // switch happened.
            SetCalibratioCurVeModeForEuropeanPharmacopoeia(preHueModeValue);
        }

        /// <summary>
        /// RTR counterpart of GetColorAbsoluteTransparentIndexReadForPhamaEu: it skips the current
        /// mode, reads PHAMA_EU by RTR for each other mode, stores each result under that mode's
        /// type, and then sets the original mode again.
        /// </summary>
        private void GetColorAbsoluteTriggerTransparentIndexReadForPhamaEu(Dictionary<ColorimetricTypeEnum, string> values)
        {
            // As in the TIR version, the mode is set before each read and restored afterwards.
            CM5Const.CM5HueModeEnum preHueModeValue = GetCalibratioCurVeModeForEuropeanPharmacopoeia();

            foreach (CM5Const.CM5HueModeEnum enumValue in _hueModeToVmsHueMode.Keys)
            {
                if (enumValue != preHueModeValue)
                {
                    SetCalibratioCurVeModeForEuropeanPharmacopoeia(enumValue);

                    RTR_Command rtrCommand = new RTR_Command();
                    rtrCommand.Send_Index.Value = RTR_ColorAbsoluteEnum.PHAMA_EU;

                    _serialCommandRunner.Execute(rtrCommand);

                    string value = string.Empty;
                    if (rtrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) != "ER10")
                    {
                        CommandResponseValidate(rtrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                        value = rtrCommand.Recv_ColorAbsolute.AsString(SensorStringCharSet.ASCII).TrimEnd(new char[] { '\0' });
                    }

                    // The key comes from _hueModeToColorimetricType, so every mode listed in
                    // _hueModeToVmsHueMode must also have an entry there.
                    values.Add(_hueModeToColorimetricType[enumValue], value);
                }
            }

            SetCalibratioCurVeModeForEuropeanPharmacopoeia(preHueModeValue);
        }

        public MeasuredData GetTotalTriggerDataForAdditionalMeasurement(int autoAverageTimes, MeasuredData primaryData)
        {
            throw new NotSupportedException();
        }

        public void WriteJobHeader(in JobInfo jobInfo)
        {
            throw new NotSupportedException();
        }

        public void WriteJobStep(int jobNum, in IJobStep step)
        {
            throw new NotSupportedException();
        }

        public void WriteJobImage(int jobNum, in JobImage image)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<ListItemCode> GetUsableToleranceListItemCodes()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Checks the link by sending one STR command and validating its response code.
        /// </summary>
        public bool CheckConnection()
        {
            try
            {
                STR_Command strCommand = new STR_Command();
                _serialCommandRunner.Execute(strCommand);
                CommandResponseValidate(strCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            }
            catch (HathorSensorException)
            {
                return false;
            }

            return true;
        }

        public void SetUserIlluminantDocumentData(UserIlluminantDocumentData userIlluminantDocumentData)
        {
            // NOP
        }

        public bool ExistsUserIlluminantInTargetDataColor(int targetNumber)
        {
            return false;
        }

        /// <summary>
        /// Returns null rather than an empty array, so callers must check for null before
        /// enumerating.
        /// </summary>
        public ISensorToleranceData[] ReadToleranceDataList(int targetNumber = -1)
        {
            return null;
        }

        public void WriteTargetLegacy(int targetNumber, Target target, ISensorToleranceData[] sensorToleranceDataList, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotSupportedException();
        }

        public void UpdateTarget(int targetNumber, string name, ISensorToleranceData[] sensorToleranceDataList, int[] groupList = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Turns the responses of an already-run TPR command and TDR_1 command into a Target. TPR
        /// supplies the measurement mode, area, specular component and timestamp. TDR_1 supplies
        /// the color space, observer and two illuminants, each with three color values. Enum values
        /// are translated through the class's lookup maps, and the timestamp array is ordered year,
        /// month, day, hour, minute, second.
        /// </summary>
        private Target BuildTargetForReadTargetColorimetricWithoutCalculateInvert(int targetNumber, TPR_Command tprCommand, TDR_1_Command tdrCommand)
        {
            TargetDataProperty targetDataProperty = new TargetDataProperty
            {
                MeasuredType = _measCondModeToCM5MeasCondMode[tprCommand.Recv_MeasCondMode.Value],
                MeasurementArea = _measCondAreaToCM5MeasurementArea[tprCommand.Recv_MeasCondArea.Value],
                Date = new int[]
                {
                    tprCommand.Recv_Year.Value, tprCommand.Recv_Month.Value, tprCommand.Recv_Day.Value,
                    tprCommand.Recv_Hour.Value, tprCommand.Recv_Minute.Value, tprCommand.Recv_Second.Value
                },
                DataAttribute = 1
            };

            // Any TPR specular value other than SCI is treated as SCE.
            var specularComponent = tprCommand.Recv_SpecularComponent.Value == TPR_SpecularComponentEnum.SCI ? CM5Const.CM5SpecularComponentEnum.SCI : CM5Const.CM5SpecularComponentEnum.SCE;
            var colorData = new List<DataPropertyData>();
            // The color space is passed as its integer value. The observer and both illuminants go
            // through the TDR maps, and illuminant 1 and 2 each carry their own three color
            // values.
            colorData.Add(new DataPropertyDataColor(specularComponent, (int)tdrCommand.Recv_DispCondColorSpace.Value,
                _tdrDispCondObsToObserver[tdrCommand.Recv_DispCondObs.Value],
                _tdrDispCondIllToIlluminant[tdrCommand.Recv_DispCondIll1.Value], tdrCommand.Recv_Light1ColorValue1.Value,
                tdrCommand.Recv_Light1ColorValue2.Value, tdrCommand.Recv_Light1ColorValue3.Value,
                _tdrDispCondIllToIlluminant[tdrCommand.Recv_DispCondIll2.Value], tdrCommand.Recv_Light2ColorValue1.Value,
                tdrCommand.Recv_Light2ColorValue2.Value, tdrCommand.Recv_Light2ColorValue3.Value, false));

            // CM5DataPropertyCreator combines the property and color data with _info and _status,
            // and the target is built with only its measured data set.
            var measuredData = new CM5DataPropertyCreator().CreateMeasuredDataForTargetColorimetricWithoutCalculateInvert(_info, _status, targetDataProperty, colorData);
            var target = new Libs.Core.DataBuilder.SensorTargetBuilder().MeasuredData(measuredData).Build();

            return target;
        }
    }
}
