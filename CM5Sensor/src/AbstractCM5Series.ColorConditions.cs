/*
 * Reads the sensor's color display conditions over serial commands and turns the received codes
 * into this library's sensor enums, coefficient collections and tolerance builders. Each public
 * read creates a command (CRR, PRR or PCR), runs it through _serialCommandRunner, passes the
 * response code to CommandResponseValidate and only then reads the received fields. The overloads
 * that take a targetNumber ignore it and call the parameterless reads, so every target number gets
 * the same conditions. Private helpers convert observer and illuminant codes, rebuild color list
 * items with their parametric coefficients, and fill upper/lower or norm tolerance builders from
 * TOR responses.
 */
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.DataBuilder;
using DradeVio.Hathor.Libs.Core.QC;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Extension;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using DradeVio.Hathor.Libs.Sensor.SerialCommandRunner;
using Newtonsoft.Json;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    #region CM5SensorI/F Implementation
    public abstract partial class AbstractCM5Series : BindableBase, ISensor, IDisposable
    {
        #region ISensor interface implemntation
        /// <inheritdoc />
        public SensorColorSpaceEnum ReadColorSpace()
        {
            // Each call sends its own CRR request and nothing is cached. Reading the color space,
            // the color difference and the custom indexes one after another therefore costs three
            // serial round trips.
            CRR_Command command = new CRR_Command(_info.Variation, _info.FirmwareVersion);
            _serialCommandRunner.Execute(command);
            // The response code is checked before any display-condition field is read, so the
            // switch below only sees fields from a response that passed CommandResponseValidate.
            CommandResponseValidate((command.Recv_ResponseCode.AsString()));

            // Undefined is kept when the device reports a CRR color space that has no case below.
            SensorColorSpaceEnum colorSpace = SensorColorSpaceEnum.Undefined;
            switch (command.Recv_DispCondColorSpace.Value)
            {
                case CRR_DispCondColorSpaceEnum.LAB:
                    colorSpace = SensorColorSpaceEnum.LAB;
                    break;
                case CRR_DispCondColorSpaceEnum.LCH:
                    colorSpace = SensorColorSpaceEnum.LCH;
                    break;
                case CRR_DispCondColorSpaceEnum.HUNTER_LAB:
                    colorSpace = SensorColorSpaceEnum.HUNTER_LAB;
                    break;
                case CRR_DispCondColorSpaceEnum.YXY:
                    colorSpace = SensorColorSpaceEnum.YXY;
                    break;
                case CRR_DispCondColorSpaceEnum.XYZ:
                    colorSpace = SensorColorSpaceEnum.XYZ;
                    break;
            }
            return colorSpace;
        }

        /// <inheritdoc />
        public SensorColorDifferenceEnum ReadColorDifference()
        {
            CRR_Command command = new CRR_Command(_info.Variation, _info.FirmwareVersion);
            _serialCommandRunner.Execute(command);
            CommandResponseValidate((command.Recv_ResponseCode.AsString()));

            // Undefined covers two cases: NONE, which is mapped explicitly, and any equation code
            // with no case. The HUNTER_LAB_DE case maps to the HUNTER_LAB name of the sensor enum.
            SensorColorDifferenceEnum colorDifference = SensorColorDifferenceEnum.Undefined;
            switch (command.Recv_DispCondEquation.Value)
            {
                case CRR_DispCondEquationEnum.NONE:
                    colorDifference = SensorColorDifferenceEnum.Undefined;
                    break;
                case CRR_DispCondEquationEnum.DE1976:
                    colorDifference = SensorColorDifferenceEnum.DE1976;
                    break;
                case CRR_DispCondEquationEnum.CMC:
                    colorDifference = SensorColorDifferenceEnum.CMC;
                    break;
                case CRR_DispCondEquationEnum.DE1994:
                    colorDifference = SensorColorDifferenceEnum.DE1994;
                    break;
                case CRR_DispCondEquationEnum.DE2000:
                    colorDifference = SensorColorDifferenceEnum.DE2000;
                    break;
                case CRR_DispCondEquationEnum.HUNTER_LAB_DE:
                    colorDifference = SensorColorDifferenceEnum.HUNTER_LAB;
                    break;
            }
            return colorDifference;
        }

        /// <inheritdoc />
        public IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes()
        {
            CRR_Command command = new CRR_Command(_info.Variation, _info.FirmwareVersion);
            _serialCommandRunner.Execute(command);
            CommandResponseValidate((command.Recv_ResponseCode.AsString()));

            // The CRR response holds one index field, so the result is always a one-element list.
            // When no index is set, or the code has no case, that element is NONE and the list is
            // not empty.
            SensorCustomIndexEnum customIndex = SensorCustomIndexEnum.NONE;
            switch (command.Recv_Index.Value)
            {
                case CRR_DispCondIndexEnum.NONE:
                    customIndex = SensorCustomIndexEnum.NONE;
                    break;
                case CRR_DispCondIndexEnum.WHITENESS_E313_73:
                    customIndex = SensorCustomIndexEnum.WHITENESS_E313_73;
                    break;
                case CRR_DispCondIndexEnum.WHITENESS_E313_96:
                    customIndex = SensorCustomIndexEnum.WHITENESS_E313_96;
                    break;
                case CRR_DispCondIndexEnum.YELLOWNESS_E313_73:
                    customIndex = SensorCustomIndexEnum.YELLOWNESS_E313_73;
                    break;
                case CRR_DispCondIndexEnum.YELLOWNESS_D1925:
                    customIndex = SensorCustomIndexEnum.YELLOWNESS_D1925;
                    break;
                case CRR_DispCondIndexEnum.YELLOWNESS_E313_96:
                    customIndex = SensorCustomIndexEnum.YELLOWNESS_E313_96;
                    break;
                case CRR_DispCondIndexEnum.BLUE_REFLECTANCE_WB_E313_73:
                    customIndex = SensorCustomIndexEnum.BLUE_REFLECTANCE_WB_E313_73;
                    break;
                case CRR_DispCondIndexEnum.ISO_BRIGHTNESS:
                    customIndex = SensorCustomIndexEnum.ISO_BRIGHTNESS;
                    break;
                case CRR_DispCondIndexEnum.HUNTER_WI:
                    customIndex = SensorCustomIndexEnum.HUNTER_WI;
                    break;
            }
            return new List<SensorCustomIndexEnum> { customIndex };
        }

        /// <inheritdoc />
        public SensorColorSpaceEnum ReadColorSpace(int targetNumber)
        {
            // targetNumber is unused, so the reply is the same whatever target is asked for.
            return ReadColorSpace();
        }

        /// <inheritdoc />
        public SensorColorDifferenceEnum ReadColorDifference(int targetNumber)
        {
            // targetNumber is unused and the reply comes from the single CRR equation field.
            return ReadColorDifference();
        }

        /// <inheritdoc />
        public IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes(int targetNumber)
        {
            // targetNumber is unused, and the result is the same one-element list as the
            // parameterless overload.
            return ReadCustomIndexes();
        }

        /// <inheritdoc />
        public void WriteWarningLevel(int warningLevel)
        {
            // do nothing
        }

        /// <inheritdoc />
        [Execute]
        public bool ReadTargetProtect()
        {
            PRR_Command command = new PRR_Command();
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
            // Protection is assumed on by default. Only an OPENED status turns it off, so any
            // other status value, known or not, is reported as protected.
            var retIsTargetProtect = true;
            if (command.Recv_ProtectStatus.Value == PRR_ProtectStatusEnum.OPENED)
            {
                retIsTargetProtect = false;
            }
            return retIsTargetProtect;
        }

        /// <inheritdoc />
        /// <remarks>CIE test bank only plugin implement this method, only CM5RGB plugin support</remarks>
        public void UpdateTarget(MeasuredDataUUID measuredDataUUID, int targetNumber, string name,
            BankToleranceCollection bankToleranceCollection, int[] groupList = null)
        {
            // This sensor always throws here. Target updates go through UpdateTargetLegacy, which
            // takes legacy parametric coefficients instead of a group list.
            throw new NotSupportedException();
        }

        [Execute]
        /// <inheritdoc />
        /// <remarks>The method is defined in ISensor vI/F, however this method supports only CM5RGB plugin.</remarks>
        public void UpdateTargetLegacy(MeasuredDataUUID measuredDataUUID, int targetNumber, string name,
            BankToleranceCollection bankToleranceCollection,
            LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            // StatusUpdate runs only after UpdateTargetMain returns, so whatever it refreshes is
            // read after the target has been written. If UpdateTargetMain throws, StatusUpdate
            // does not run.
            UpdateTargetMain(targetNumber, name, bankToleranceCollection, parametricCoefficientCollection);
            StatusUpdate();
        }


        /// <inheritdoc />
        public int CompareSampleNumber(int sampleNumber, DateTime fromDate, DateTime toDate,
            ReadSampleParameter readSampleParameter = null)
        {
            // A missing sample (null) gives -1, the same value as a sample measured before
            // fromDate.
            var spr_command = LoadSampleInfo(sampleNumber);
            if (spr_command == null)
            {
                return -1;
            }

            // The comparisons below match DateTimeOffset against DateTime values, which convert
            // implicitly to DateTimeOffset and are compared as UTC instants. The range is
            // inclusive at both ends: with fromDate 10:00, toDate 12:00 and a measurement at
            // exactly 12:00, CompareTo returns 0 and the result is 0.
            var measurementDateTimeOffset = ConvertToDateTimeOffset(spr_command);

            if (measurementDateTimeOffset.CompareTo(fromDate) == -1)
            {
                return -1;
            }

            if (measurementDateTimeOffset.CompareTo(toDate) == 1)
            {
                return 1;
            }
            return 0;
        }

        /// <inheritdoc />
        [Execute]
        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target)
        {
            // CRR is read first to learn which color-difference equation is active. PCR returns
            // coefficients for every equation, and only the active equation's values are used
            // below.
            CRR_Command crrCommand = new CRR_Command(_info.Variation, _info.FirmwareVersion);
            _serialCommandRunner.Execute(crrCommand);
            CommandResponseValidate((crrCommand.Recv_ResponseCode.AsString()));

            PCR_Command pcr_command = new PCR_Command();
            _serialCommandRunner.Execute(pcr_command);
            CommandResponseValidate(pcr_command.Recv_ResponseCode.AsString());

            var legacyParametricCoefficientCollection = new LegacyParametricCoefficientCollection();
            
            // These 1.0 defaults are returned unchanged for DE1976, HUNTER_LAB_DE, NONE or any
            // other equation. They also remain for H under CMC, which sets only L and C.
            var legacyParametricCoefficient = new LegacyParametricCoefficient
            {
                ParametricCoefficientL = 1.0,
                ParametricCoefficientC = 1.0,
                ParametricCoefficientH = 1.0,
            };
            switch (crrCommand.Recv_DispCondEquation.Value)
            {
                case CRR_DispCondEquationEnum.CMC:
                    // Raw PCR values are divided by 100, so a received 200 gives 2.0 and 100 gives
                    // 1.0. Integer raw values are not truncated because the divisor is a double.
                    legacyParametricCoefficient.ParametricCoefficientL = pcr_command.Recv_ToleranceCMCParaml.Value / 100.0;
                    legacyParametricCoefficient.ParametricCoefficientC = pcr_command.Recv_ToleranceCMCParamc.Value / 100.0;
                    break;
                case CRR_DispCondEquationEnum.DE1994:
                    legacyParametricCoefficient.ParametricCoefficientL =
                        pcr_command.Recv_ToleranceE1994Paraml.Value / 100.0;
                    legacyParametricCoefficient.ParametricCoefficientC =
                        pcr_command.Recv_ToleranceE1994Paramc.Value / 100.0;
                    legacyParametricCoefficient.ParametricCoefficientH =
                        pcr_command.Recv_ToleranceE1994Paramh.Value / 100.0;
                    break;
                case CRR_DispCondEquationEnum.DE2000:
                    legacyParametricCoefficient.ParametricCoefficientL =
                        pcr_command.Recv_ToleranceE2000Paraml.Value / 100.0;
                    legacyParametricCoefficient.ParametricCoefficientC =
                        pcr_command.Recv_ToleranceE2000Paramc.Value / 100.0;
                    legacyParametricCoefficient.ParametricCoefficientH =
                        pcr_command.Recv_ToleranceE2000Paramh.Value / 100.0;
                    break;
            }

            // The collection always holds exactly one entry, under GroupTrait.NoTrait. The target
            // argument is never read.
            legacyParametricCoefficientCollection.Add(GroupTrait.NoTrait, legacyParametricCoefficient);

            return legacyParametricCoefficientCollection;
        }

        /// <inheritdoc />
        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target, int targetNumber)
        {
            // Both target and targetNumber are ignored, and the device-wide coefficients are read
            // with a null target.
            return ReadParametricCoefficients(null);
        }

        #endregion


        /// <summary>
        /// Only the averaging count changes. The current mode, measurement area and specular
        /// component are passed back unchanged so that SetMeasurementCondition rewrites them as
        /// they are.
        /// </summary>
        private void SetAverageTimes(int autoAverageTimes)
        {
            SetMeasurementCondition(this.MeasCondMode, this.MeasurementArea, this.MeasSpecularComponent,
                autoAverageTimes);
        }

        /// <summary>
        /// Obtains the observation conditions set as CIE settings on specified CM5. Observation conditions are made up of observer and illuminant.
        /// </summary>
        /// <returns></returns>
        private IEnumerable<SensorObserverIlluminant> ReadObservationIlluminantsMain()
        {
            CRR_Command command = new CRR_Command(_info.Variation, _info.FirmwareVersion);
            _serialCommandRunner.Execute(command);
            CommandResponseValidate((command.Recv_ResponseCode.AsString()));

            List<SensorObserverIlluminant> observerIlluminants = new List<SensorObserverIlluminant>();

            // The primary observer/illuminant pair is always returned, so the list is never empty
            // once validation passes.
            observerIlluminants.Add(new SensorObserverIlluminant(ObservationCondition.Primary,
                ConvertToSensorObserver(command.Recv_DispCondObs1.Value),
                ConvertToSensorIlluminant(command.Recv_DispCondIll1.Value)));

            // A secondary entry is added only when the second illuminant is set. The result
            // therefore holds one or two items.
            if (command.Recv_DispCondIll2.Value != CRR_DispCondIllEnum.NONE)
            {
                // The secondary entry takes its observer from the first observer field, so both
                // entries carry the same observer.
                observerIlluminants.Add(new SensorObserverIlluminant(ObservationCondition.Secondary,
                    ConvertToSensorObserver(command.Recv_DispCondObs1.Value),
                    ConvertToSensorIlluminant(command.Recv_DispCondIll2.Value)));
            }

            return observerIlluminants;
        }

        /// <summary>
        /// Convert to SensorObserverEnum from CRR_DispCondObsEnum.
        /// </summary>
        /// <param name="condObs"></param>
        /// <returns></returns>
        private SensorObserverEnum ConvertToSensorObserver(CRR_DispCondObsEnum condObs)
        {
            // Any observer code with no case falls back to the 2° observer rather than an
            // undefined value.
            SensorObserverEnum sensorObserver = SensorObserverEnum._2_angle;
            switch (condObs)
            {
                case CRR_DispCondObsEnum.ANGLE2:
                    sensorObserver = SensorObserverEnum._2_angle;
                    break;
                case CRR_DispCondObsEnum.ANGLE10:
                    sensorObserver = SensorObserverEnum._10_angle;
                    break;
            }
            return sensorObserver;
        }

        /// <summary>
        /// Convert to SensorIlluminantEnum from CRR_DispCondIllEnum.
        /// </summary>
        /// <param name="condIll"></param>
        /// <returns></returns>
        private SensorIlluminantEnum ConvertToSensorIlluminant(CRR_DispCondIllEnum condIll)
        {
            // NONE and any illuminant code with no case both become Undefined.
            SensorIlluminantEnum sensorIlluminant = SensorIlluminantEnum.Undefined;
            switch (condIll)
            {
                case CRR_DispCondIllEnum.NONE:
                    sensorIlluminant = SensorIlluminantEnum.Undefined;
                    break;
                case CRR_DispCondIllEnum.A:
                    sensorIlluminant = SensorIlluminantEnum.A;
                    break;
                case CRR_DispCondIllEnum.C:
                    sensorIlluminant = SensorIlluminantEnum.C;
                    break;
                case CRR_DispCondIllEnum.D50:
                    sensorIlluminant = SensorIlluminantEnum.D50;
                    break;
                case CRR_DispCondIllEnum.D65:
                    sensorIlluminant = SensorIlluminantEnum.D65;
                    break;
                case CRR_DispCondIllEnum.F2:
                    sensorIlluminant = SensorIlluminantEnum.F2;
                    break;
                case CRR_DispCondIllEnum.F6:
                    sensorIlluminant = SensorIlluminantEnum.F6;
                    break;
                case CRR_DispCondIllEnum.F7:
                    sensorIlluminant = SensorIlluminantEnum.F7;
                    break;
                case CRR_DispCondIllEnum.F8:
                    sensorIlluminant = SensorIlluminantEnum.F8;
                    break;
                case CRR_DispCondIllEnum.F10:
                    sensorIlluminant = SensorIlluminantEnum.F10;
                    break;
                case CRR_DispCondIllEnum.F11:
                    sensorIlluminant = SensorIlluminantEnum.F11;
                    break;
                case CRR_DispCondIllEnum.F12:
                    sensorIlluminant = SensorIlluminantEnum.F12;
                    break;
                case CRR_DispCondIllEnum.ID50:
                    sensorIlluminant = SensorIlluminantEnum.ID50;
                    break;
                case CRR_DispCondIllEnum.ID65:
                    sensorIlluminant = SensorIlluminantEnum.ID65;
                    break;
            }
            return sensorIlluminant;
        }

        /// <summary>
        /// Replace old version ColorListItem data with new version ColorListItem data.
        /// </summary>
        /// <param name="listItemCode"></param>
        /// <param name="conditionItem"></param>
        /// <returns></returns>
        private ColorListItem CreateColorListItem(ListItemCode listItemCode, ObservationConditionItem conditionItem)
        {
            // The default is an empty parameter collection. Only E2000used, E1994used and CMCused
            // replace it with coefficients read from the sensor.
            CalcColorParameterCollection calcColorParameterCollection = new CalcColorParameterCollection(
                Enumerable.Empty<CalcColorParameter>());

            switch (listItemCode)
            {
                case ListItemCode.E2000used:
                case ListItemCode.E1994used:
                case ListItemCode.CMCused:
                    CM5ParametricCoefficientData paraCoeffData;
                    // The coefficient data is fetched only for these three codes, so other list
                    // items cost no extra read.
                    GetParametricCoefficientData(out paraCoeffData);
                    List<CalcColorParameter> calcColorParameters = new List<CalcColorParameter>();
                    switch (listItemCode)
                    {
                        case ListItemCode.E2000used:
                            calcColorParameters.Add(new CalcColorParameter(CalcColorParameterEnum.L, paraCoeffData.ParametricE2000l));
                            calcColorParameters.Add(new CalcColorParameter(CalcColorParameterEnum.c, paraCoeffData.ParametricE2000c));
                            calcColorParameters.Add(new CalcColorParameter(CalcColorParameterEnum.h, paraCoeffData.ParametricE2000h));
                            break;
                        case ListItemCode.E1994used:
                            calcColorParameters.Add(new CalcColorParameter(CalcColorParameterEnum.L, paraCoeffData.ParametricE1994l));
                            calcColorParameters.Add(new CalcColorParameter(CalcColorParameterEnum.c, paraCoeffData.ParametricE1994c));
                            calcColorParameters.Add(new CalcColorParameter(CalcColorParameterEnum.h, paraCoeffData.ParametricE1994h));
                            break;
                        // CMC adds only L and c entries and no h entry, so its collection holds
                        // two parameters where the other equations hold three.
                        case ListItemCode.CMCused:
                            calcColorParameters.Add(new CalcColorParameter(CalcColorParameterEnum.L, paraCoeffData.ParametricCMCl));
                            calcColorParameters.Add(new CalcColorParameter(CalcColorParameterEnum.c, paraCoeffData.ParametricCMCc));
                            break;
                    }
                    calcColorParameterCollection = new CalcColorParameterCollection(calcColorParameters);

                    break;
            }

            // The factory result is used only when it is a non-null ColorListItem. Otherwise the
            // fallback at the end builds the item from the list code alone.
            var listItem = ListItemFactory.Create(listItemCode) as ColorListItem;
            if (listItem != null)
            {
                var listItemId = listItem.Id;
                ObservationConditionItem observationConditionItem;
                // Items that need no observation condition keep the factory's own condition. Items
                // that do need one take the caller's conditionItem.
                if (!listItem.IsNecessaryObservationCondition())
                {
                    observationConditionItem = listItem.ObservationConditionItem;
                }
                else
                {
                    observationConditionItem = conditionItem;
                }
                // The factory item's id, judgeability, scope and decimal digits are kept, while
                // the display strings and calculated parameters are regenerated for this
                // listItemCode.
                return new ColorListItem(listItemId, observationConditionItem, listItem.IsJudgeable, listItem.Scope,
                    ListItemFactory.GenerateDispStringFromIDSString(listItemCode),
                    ListItemFactory.GenerateDispStringSelectedFromIDSString(listItemCode),
                    listItem.DecimalDigit,
                    calcColorParameterCollection,
                    ListItemFactory.GenerateDispStringSerialPrintFromIDSString(listItemCode));
            }

            // Fallback item: the enum value of the list code becomes the id, the scope is
            // GlobalOnly and the decimal digits come from the factory default. No judgeable flag
            // is passed here.
            return new ColorListItem((int)listItemCode, conditionItem, ListItemScope.GlobalOnly,
                ListItemFactory.GenerateDispStringFromIDSString(listItemCode),
                ListItemFactory.GenerateDispStringSelectedFromIDSString(listItemCode),
                ListItemFactory.GetDefaultDecimalDigit(listItemCode),
                calcColorParameterCollection,
                ListItemFactory.GenerateDispStringSerialPrintFromIDSString(listItemCode));
        }

        /// <summary>
        /// Set the specified upper and lower tolerance create.
        /// </summary>
        /// <param name="toleranceBuilder"></param>
        /// <param name="tor1Command"></param>
        private void SetToleranceBuilderValue(IToleranceBuilder toleranceBuilder, TOR_1_Command tor1Command)
        {
            // Only an UpperLowerToleranceBuilder is filled. Any other builder type is left
            // untouched without an error.
            UpperLowerToleranceBuilder upperLowerToleranceBuilder = toleranceBuilder as UpperLowerToleranceBuilder;
            if (upperLowerToleranceBuilder != null)
            {
                upperLowerToleranceBuilder.Lower.Enabled =
                    IsEnabled(tor1Command.Recv_LowerLimitUsePresence.Value);
                // The lower limit is stored negated: a GetValue result of 1.5 becomes Lower.Value
                // -1.5. The color type comes from the Send_ field, the type that was requested,
                // not from the response.
                upperLowerToleranceBuilder.Lower.Value =
                    GetValue(tor1Command.Send_ToleranceColorTypeValue.Value, tor1Command.Recv_LowerLimitValue.Value) *
                    -1.0;
                upperLowerToleranceBuilder.Upper.Enabled =
                    IsEnabled(tor1Command.Recv_UpperLimitUsePresence.Value);
                // The upper limit uses the same color type conversion as the lower one but keeps
                // its sign.
                upperLowerToleranceBuilder.Upper.Value =
                    GetValue(tor1Command.Send_ToleranceColorTypeValue.Value, tor1Command.Recv_UpperLimitValue.Value);
            }
        }

        /// <summary>
        /// Set the specified Norm tolerance create.
        /// </summary>
        /// <param name="toleranceBuilder"></param>
        /// <param name="tor2Command"></param>
        private void SetToleranceBuilderValue(IToleranceBuilder toleranceBuilder, TOR_2_Command tor2Command)
        {
            // Only a NormToleranceBuilder is filled. Other builder types pass through unchanged.
            NormToleranceBuilder normToleranceBuilder = toleranceBuilder as NormToleranceBuilder;
            if (normToleranceBuilder != null)
            {
                // The distance tolerance uses the TOR_2 upper-limit presence and value fields, and
                // no lower limit is read.
                normToleranceBuilder.Distance.Enabled =
                    IsEnabled(tor2Command.Recv_UpperLimitUsePresence.Value);
                // The raw upper limit is divided by 10, so a received 25 gives a distance of 2.5.
                normToleranceBuilder.Distance.Value =
                    tor2Command.Recv_UpperLimitValue.Value / 10.0;
            }
        }
    }

    #endregion
}
