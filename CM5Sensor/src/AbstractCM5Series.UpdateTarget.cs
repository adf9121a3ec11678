/*
 * Reads, rewrites and caches the CM-5 target and sample records over the serial command runner.
 * The main update path first gets the target's properties (from `_targetTable` or a fresh TPR
 * query) and reads its data, choosing spectral or colorimetric commands by the data attribute. It
 * then writes the properties with the current time and name, writes the same data back, and writes
 * the tolerances and parametric coefficients. Finally it re-reads TPR and replaces the cache
 * entry. Every command's response code goes through CommandResponseValidate before the next step.
 * Helpers scale doubles into the sensor's integer notation and build the custom display color
 * value list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.QC;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using Prism.Mvvm;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// CM-5 series Sensor Model
    /// </summary>
    public abstract partial class AbstractCM5Series : BindableBase, ISensor, IDisposable
    {
        #region private

        /// <summary>
        /// Update target
        /// </summary>
        /// <param name="targetNumber"></param>
        /// <param name="name"></param>
        /// <param name="bankToleranceCollection"></param>
        /// <param name="parametricCoefficientCollection"></param>
        /// <exception cref="CommandException"></exception>
        private void UpdateTargetMain(
            int targetNumber,
            string name,
            BankToleranceCollection bankToleranceCollection,
            LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            // The data attribute in this TPR result decides which read and write commands run
            // below, and its measurement condition fields are copied into TDS_Property.
            TPR_Command tprCommand = GetTprCommand(targetNumber);

            TDR_Command tdrCommand = null;
            TDR_1_Command tdr1Command = null;

            // The stored data is read here, before any write, because the TDS data commands
            // further down resend exactly the values read by TDR or TDR_1.
            if (tprCommand.Recv_DataAttr.Value == TPR_DataAttrEnum.SPECTRUM)
            {
                tdrCommand = new TDR_Command { Send_TargetNo = { Value = targetNumber } };
                _serialCommandRunner.Execute(tdrCommand);
                this.CommandResponseValidate(tdrCommand.Recv_ResponseCode.AsString());
            }
            else if (tprCommand.Recv_DataAttr.Value == TPR_DataAttrEnum.COLORIMETRIC)
            {
                tdr1Command = new TDR_1_Command { Send_TargetNo = { Value = targetNumber } };
                _serialCommandRunner.Execute(tdr1Command);
                this.CommandResponseValidate(tdr1Command.Recv_ResponseCode.AsString());
            }

            TDS_Property_Command tdsPropertyCommand = new TDS_Property_Command
            {
                Send_TargetNo = { Value = targetNumber },
                Send_MeasCondArea = { Value = (TDS_MeasCondAreaEnum)tprCommand.Recv_MeasCondArea.Value },
                Send_MeasCondMode = { Value = (TDS_MeasCondModeEnum)tprCommand.Recv_MeasCondMode.Value },
                Send_SpecularComponent = { Value = (TDS_SpecularComponentEnum)tprCommand.Recv_SpecularComponent.Value },
                Send_DataAttr = { Value = (TDS_DataAttrEnum)tprCommand.Recv_DataAttr.Value },
            };

            // The timestamp sent with the properties is the local time at the moment of the
            // update, split into separate year, month, day, hour, minute and second fields.
            DateTimeOffset now = DateTimeOffset.Now;
            tdsPropertyCommand.Send_Year.Value = now.Year;
            tdsPropertyCommand.Send_Month.Value = now.Month;
            tdsPropertyCommand.Send_Day.Value = now.Day;
            tdsPropertyCommand.Send_Hour.Value = now.Hour;
            tdsPropertyCommand.Send_Minute.Value = now.Minute;
            tdsPropertyCommand.Send_Second.Value = now.Second;
            // The name is fitted to the field's fixed length, so "abc" in an 8-byte field goes out
            // as "abc" followed by five spaces.
            tdsPropertyCommand.Send_Comment.Value = GetSendComment(name, tdsPropertyCommand.Send_Comment.Length);

            _serialCommandRunner.Execute(tdsPropertyCommand);
            this.CommandResponseValidate(tdsPropertyCommand.Recv_ResponseCode.AsString());

            // The same attribute test as above, so tdrCommand or tdr1Command is the one filled in
            // by the matching read branch.
            if (tprCommand.Recv_DataAttr.Value == TPR_DataAttrEnum.SPECTRUM)
            {
                TDS_Spectrum_Commnad tdsSpectrumCommand = new TDS_Spectrum_Commnad();
                // Each reflectance value read by TDR is copied into the send slot with the same
                // index, so the loop length comes from the received array.
                for (int i = 0; i < tdrCommand.Recv_Ref.Length; i++)
                {
                    tdsSpectrumCommand.Send_ReflectanceData[i].Value = tdrCommand.Recv_Ref[i].Value;
                }
                _serialCommandRunner.Execute(tdsSpectrumCommand);
                this.CommandResponseValidate(tdsSpectrumCommand.Recv_ResponseCode.AsString());
            }
            else if (tprCommand.Recv_DataAttr.Value == TPR_DataAttrEnum.COLORIMETRIC)
            {
                // Color values arrive as doubles and go out multiplied by 100, and the int cast
                // drops the fraction, so 52.5 becomes 5250 and 12.345 becomes 1234.
                TDS_Colorimetric_Command tdsColorimetricCommand = new TDS_Colorimetric_Command
                {
                    Send_DispCondColorSpace = { Value = (TDS_DispCondColorSpaceEnum)tdr1Command.Recv_DispCondColorSpace.Value },
                    Send_Light1ColorValue1 = { Value = (int)(tdr1Command.Recv_Light1ColorValue1.Value * 100) },
                    Send_Light1ColorValue2 = { Value = (int)(tdr1Command.Recv_Light1ColorValue2.Value * 100) },
                    Send_Light1ColorValue3 = { Value = (int)(tdr1Command.Recv_Light1ColorValue3.Value * 100) },
                    Send_Light2ColorValue1 = { Value = (int)(tdr1Command.Recv_Light2ColorValue1.Value * 100) },
                    Send_Light2ColorValue2 = { Value = (int)(tdr1Command.Recv_Light2ColorValue2.Value * 100) },
                    Send_Light2ColorValue3 = { Value = (int)(tdr1Command.Recv_Light2ColorValue3.Value * 100) },
                    Send_DispCondObs = { Value = (TDS_DispCondObsEnum)tdr1Command.Recv_DispCondObs.Value },
                    Send_DispCondIll1 = { Value = (TDS_DispCondIllEnum)tdr1Command.Recv_DispCondIll1.Value },
                    Send_DispCondIll2 = { Value = (TDS_DispCondIllEnum)tdr1Command.Recv_DispCondIll2.Value }
                };

                _serialCommandRunner.Execute(tdsColorimetricCommand);
                this.CommandResponseValidate(tdsColorimetricCommand.Recv_ResponseCode.AsString());
            }

            // Tolerances are written after the target data so that they attach to the target
            // number just rewritten.
            ExecuteTtsCommand(tprCommand.Recv_DataAttr.Value, targetNumber, bankToleranceCollection);

            WriteParametricCoefficient(parametricCoefficientCollection);

            // A fresh TPR is read after all writes so that the cached entry reflects what the
            // sensor now holds, and later GetTprCommand calls for this target return it without a
            // serial round trip.
            tprCommand = new TPR_Command { Send_TargetNo = { Value = targetNumber } };
            _serialCommandRunner.Execute(tprCommand);
            this.CommandResponseValidate(tprCommand.Recv_ResponseCode.AsString());

            _targetTable[targetNumber] = tprCommand;
        }

        /// <summary>
        /// Execute tolerance setting command (TTS).
        /// </summary>
        /// <param name="dataAttr"></param>
        /// <param name="targetNumber"></param>
        /// <param name="bankToleranceCollection"></param>
        /// <exception cref="CommandException"></exception>
        /// <remarks></remarks>
        private void ExecuteTtsCommand(TPR_DataAttrEnum dataAttr, int targetNumber, BankToleranceCollection bankToleranceCollection)
        {
            // Each group's tolerances are sent one command per list item, so the number of TTS
            // commands equals the number of qualifying items across all groups.
            foreach (GroupTrait group in bankToleranceCollection.Keys)
            {
                BankTolerance bankTolerance = bankToleranceCollection[group];

                // The index produced by Select is discarded, so only the item keys matter and the
                // loop order is the key enumeration order.
                foreach ((IListItem item, int _) in bankTolerance.Tolerances.Keys.Select((x, i) => (x, i)))
                {
                    // Only color calculation items map to TTS color values or equations, and any
                    // other list item is passed over without a command.
                    if (!(item is ICalcColorListItem))
                    {
                        continue;
                    }

                    var listItemTolerance = bankTolerance.Tolerances[item];
                    // Upper/lower tolerances become color value commands with separate enable
                    // flags and limits, while norm tolerances become equation commands that carry
                    // only an upper limit. Any other tolerance type sends nothing.
                    if (listItemTolerance is UpperLowerTolerance upperLowerTolerance)
                    {
                        var ttsCommand = new TTS_ColorValue_Command();
                        ttsCommand.Send_TargetNo.Value = targetNumber;
                        ttsCommand.Send_ToleranceType.Value = TTS_ToleranceTypeEnum.COLOR_VALUE;
                        ttsCommand.Send_ToleranceTypeValue.Value = this.ConvertToTtsColorValue((ListItemCode)item.Id);

                        ttsCommand.Send_UpperLimitUsePresence.Value = upperLowerTolerance.Upper.Enabled ? TTS_UsePresenceEnum.PRESENCE : TTS_UsePresenceEnum.ABSENCE;
                        ttsCommand.Send_UpperLimitValue.Value = this.SetValue(
                            this.ConvertToTtsColorValue((ListItemCode)item.Id),
                            upperLowerTolerance.Upper.Value);

                        ttsCommand.Send_LowerLimitUsePresence.Value = upperLowerTolerance.Lower.Enabled ? TTS_UsePresenceEnum.PRESENCE : TTS_UsePresenceEnum.ABSENCE;
                        // The lower limit is negated before conversion, so a lower tolerance of
                        // 0.5 is passed to SetValue as -0.5.
                        ttsCommand.Send_LowerLimitValue.Value = this.SetValue(
                            this.ConvertToTtsColorValue((ListItemCode)item.Id),
                            upperLowerTolerance.Lower.Value * -1.0);

                        _serialCommandRunner.Execute(ttsCommand);
                        // If validation throws here, the loop stops at this item, and the
                        // tolerances sent before it remain written on the sensor.
                        this.CommandResponseValidate(ttsCommand.Recv_ResponseCode.AsString());
                    }
                    else if (listItemTolerance is NormTolerance normTolerance)
                    {
                        var ttsCommand = new TTS_Equation_Command();
                        ttsCommand.Send_TargetNo.Value = targetNumber;
                        ttsCommand.Send_ToleranceType.Value = TTS_ToleranceTypeEnum.COLOR_EQUATION;
                        ttsCommand.Send_ToleranceTypeValue.Value = this.ConvertToTtsEquation((ListItemCode)item.Id);

                        ttsCommand.Send_UpperLimitUsePresence.Value = normTolerance.Distance.Enabled ? TTS_UsePresenceEnum.PRESENCE : TTS_UsePresenceEnum.ABSENCE;
                        // The distance is the only bound of a norm tolerance and goes out as the
                        // upper limit, with no lower limit fields set.
                        ttsCommand.Send_UpperLimitValue.Value = normTolerance.Distance.Value;

                        _serialCommandRunner.Execute(ttsCommand);
                        this.CommandResponseValidate(ttsCommand.Recv_ResponseCode.AsString());
                    }
                }
            }
        }

        /// <summary>
        /// Load sample information
        /// </summary>
        /// <param name="number"></param>
        /// <returns>SPR_Command,This method return null when a sample does not exist.</returns>
        /// <exception cref="CommandException"></exception>
        private SPR_Command LoadSampleInfo(int number)
        {
            // Samples that were read successfully are cached by number, so repeated lookups do not
            // query the sensor again.
            if (_sampleTable.ContainsKey(number))
            {
                return _sampleTable[number];
            }

            SPR_Command sprCommand = new SPR_Command { Send_SampleNo = { Value = number } };
            _serialCommandRunner.Execute(sprCommand);

            string responseString = sprCommand.Recv_ResponseCode.AsString();
            // This response code is checked before validation so that a missing sample yields null
            // instead of an exception. Because nothing is cached for it, the next call queries the
            // sensor again.
            if (responseString == "ER10")
            {
                // When specifying a sample which doesn't exist
                return null;
            }

            this.CommandResponseValidate(responseString);

            // Only validated responses reach the cache. Add would throw if the number were already
            // present, but the ContainsKey check above rules that out on this path.
            _sampleTable.Add(number, sprCommand);

            return sprCommand;
        }


        /// <summary>
        /// DateTime converter
        /// </summary>
        /// <param name="sprCommand"></param>
        /// <returns></returns>
        private DateTimeOffset ConvertToDateTimeOffset(SPR_Command sprCommand)
        {
            // The DateTime has an unspecified kind, so the DateTimeOffset constructor applies the
            // local time zone offset. Out-of-range fields such as month 0 make DateTime throw
            // ArgumentOutOfRangeException.
            return new DateTimeOffset(
                new DateTime(
                    sprCommand.Recv_Year.Value,
                    sprCommand.Recv_Month.Value,
                    sprCommand.Recv_Day.Value,
                    sprCommand.Recv_Hour.Value,
                    sprCommand.Recv_Minute.Value,
                    sprCommand.Recv_Second.Value));
        }

        private TPR_Command GetTprCommand(int targetNumber)
        {
            // By specification, the TPR command is registered in the sensor at the time of TTR/TRR reception.
            // Therefore, we have not sent TPR since then.
            if (_targetTable != null
                && _targetTable.ContainsKey(targetNumber))
            {
                return _targetTable[targetNumber];
            }

            // A TPR fetched here is returned but not stored; only UpdateTargetMain writes entries
            // into `_targetTable`.
            var tprCommand = new TPR_Command { Send_TargetNo = { Value = targetNumber } };
            _serialCommandRunner.Execute(tprCommand);
            this.CommandResponseValidate(tprCommand.Recv_ResponseCode.AsString());

            return tprCommand;
        }

        /// <summary>
        /// Get the transmission character string considering the maximum length
        /// </summary>
        /// <param name="value">Notes</param>
        /// <param name="maxLength">Maximum length</param>
        /// <returns></returns>
        private byte[] GetSendComment(string value, int maxLength)
        {
            // Padding then truncating always yields exactly maxLength characters: with maxLength
            // 8, "abc" gains five spaces and "abcdefghij" becomes "abcdefgh". A null value throws
            // on PadRight.
            string text = value.PadRight(maxLength);

            if (text.Length > maxLength)
            {
                text = text.Substring(0, maxLength);
            }
            // ASCII encoding gives one byte per character, so the byte count matches maxLength.
            // Characters outside ASCII are replaced by '?' under the default fallback.
            return System.Text.Encoding.ASCII.GetBytes(text);
        }

        /// <summary>
        /// Write parametric coefficient
        /// </summary>
        /// <exception cref="CommandException"></exception>
        private void WriteParametricCoefficient(LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            // CRR supplies the display condition color difference equation, which selects the
            // coefficient set to change below. The command is built from the device variation and
            // firmware version.
            var commandCRR = new CRR_Command(this._info.Variation, this._info.FirmwareVersion);
            _serialCommandRunner.Execute(commandCRR);
            this.CommandResponseValidate(commandCRR.Recv_ResponseCode.AsString());

            // The current coefficients are read first so that PCS can resend the sets for the
            // equations not being changed unaltered.
            var commandPCR = new PCR_Command();
            _serialCommandRunner.Execute(commandPCR);
            this.CommandResponseValidate(commandPCR.Recv_ResponseCode.AsString());

            var commandPCS = new PCS_Command
            {
                Send_ToleranceCMCParaml = { Value = commandPCR.Recv_ToleranceCMCParaml.Value },
                Send_ToleranceCMCParamc = { Value = commandPCR.Recv_ToleranceCMCParamc.Value },
                Send_ToleranceE1994Paraml = { Value = commandPCR.Recv_ToleranceE1994Paraml.Value },
                Send_ToleranceE1994Paramc = { Value = commandPCR.Recv_ToleranceE1994Paramc.Value },
                Send_ToleranceE1994Paramh = { Value = commandPCR.Recv_ToleranceE1994Paramh.Value },
                Send_ToleranceE2000Paraml = { Value = commandPCR.Recv_ToleranceE2000Paraml.Value },
                Send_ToleranceE2000Paramc = { Value = commandPCR.Recv_ToleranceE2000Paramc.Value },
                Send_ToleranceE2000Paramh = { Value = commandPCR.Recv_ToleranceE2000Paramh.Value },
            };

            // Only the first entry of the collection is used, and its L, C and H coefficients fill
            // whichever set the current equation needs.
            var parameter = parametricCoefficientCollection.FirstOrDefault().Value;
            // CMC takes two coefficients while DE1994 and DE2000 take three. For any other
            // equation value no field is overwritten, and PCS simply resends the values PCR
            // returned.
            switch (commandCRR.Recv_DispCondEquation.Value)
            {
                case CRR_DispCondEquationEnum.CMC:
                    commandPCS.Send_ToleranceCMCParaml.Value = this.GetParametricCoefficientValue(parameter.ParametricCoefficientL);
                    commandPCS.Send_ToleranceCMCParamc.Value = this.GetParametricCoefficientValue(parameter.ParametricCoefficientC);
                    break;
                case CRR_DispCondEquationEnum.DE1994:
                    commandPCS.Send_ToleranceE1994Paraml.Value = this.GetParametricCoefficientValue(parameter.ParametricCoefficientL);
                    commandPCS.Send_ToleranceE1994Paramc.Value = this.GetParametricCoefficientValue(parameter.ParametricCoefficientC);
                    commandPCS.Send_ToleranceE1994Paramh.Value = this.GetParametricCoefficientValue(parameter.ParametricCoefficientH);
                    break;
                case CRR_DispCondEquationEnum.DE2000:
                    commandPCS.Send_ToleranceE2000Paraml.Value = this.GetParametricCoefficientValue(parameter.ParametricCoefficientL);
                    commandPCS.Send_ToleranceE2000Paramc.Value = this.GetParametricCoefficientValue(parameter.ParametricCoefficientC);
                    commandPCS.Send_ToleranceE2000Paramh.Value = this.GetParametricCoefficientValue(parameter.ParametricCoefficientH);
                    break;
            }

            _serialCommandRunner.Execute(commandPCS);
            this.CommandResponseValidate(commandPCS.Recv_ResponseCode.AsString());
        }

        /// <summary>
        /// Math.Round with no mode rounds midpoints to even, so 0.125 gives 12.5, which goes out as
        /// 12, whereas GetTdsValue would give 13.
        /// </summary>
        private int GetParametricCoefficientValue(double value)
        {
            // This rounds to the nearest integer, so a coefficient read back as 1.15 goes out as
            // 115 again.
            return (int)Math.Round(value * 100.0);
        }

        /// <summary>
        /// Convert to value notation of TDS string
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private int GetTdsValue(double value)
        {
            // Midpoints round away from zero, so 0.125 becomes 12.5 and then 13, and -0.125
            // becomes -13.
            return (int)(Math.Round((value * 100), 0, MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Convert to CM5ColorValueEnum list
        /// </summary>
        /// <param name="customDisplayEnable">Disp condition custom display</param>
        /// <param name="customDisplayData">User specified custom display data</param>
        /// <param name="colorimetricConditionData">Colorimetric condition data</param>
        /// <returns>CM5ColorValueEnum list</returns>
        /// <remarks></remarks>
        private List<CM5Const.CM5ColorValueEnum> GetColorValueList(
            bool customDisplayEnable,
            CM5CustomDisplayData customDisplayData,
            CM5ColorimetricConditionData colorimetricConditionData)
        {
            // The list holds the custom display values first, in slot order, followed by whatever
            // the color space and color index helpers add.
            List<CM5Const.CM5ColorValueEnum> list = new List<CM5Const.CM5ColorValueEnum>();
            // With custom display off, all nine slots are skipped and the list starts empty before
            // the color space and index are added.
            if (customDisplayEnable)
            {
                list = AddColorValue(list, customDisplayData.ColorValue1);
                list = AddColorValue(list, customDisplayData.ColorValue2);
                list = AddColorValue(list, customDisplayData.ColorValue3);
                list = AddColorValue(list, customDisplayData.ColorValue4);
                list = AddColorValue(list, customDisplayData.ColorValue5);
                list = AddColorValue(list, customDisplayData.ColorValue6);
                list = AddColorValue(list, customDisplayData.ColorValue7);
                list = AddColorValue(list, customDisplayData.ColorValue8);
                list = AddColorValue(list, customDisplayData.ColorValue9);
            }

            list = AddColorSpace(list, colorimetricConditionData.ColorSpace);
            list = AddColorIndex(list, colorimetricConditionData.ColorIndex);

            return list;
        }

        /// <summary>
        /// Add color value
        /// </summary>
        /// <param name="list">CM5ColorValueEnum list</param>
        /// <param name="colorValue">addition value</param>
        /// <returns>CM5ColorValueEnum list</returns>
        /// <remarks></remarks>
        private List<CM5Const.CM5ColorValueEnum> AddColorValue(List<CM5Const.CM5ColorValueEnum> list, CustomDisplayColorValueEnum colorValue)
        {
            // The value is accepted only when it falls within one of the two enum ranges tested
            // below; anything between or beyond them is ignored.
            bool isValidValue = false;

            // When "None" is specified, Invalid members are skipped and added to the list as the most recently added members.
            // When users may specify XYZ, XYZxy, or Yxy invalid members are not added to the head
            // Following the specification 27.3.11 CM5-S SPECTROPHOTOMETER COMMUNICATION PROTOCOL, ""CD Operation Panel Display Setting"
            if (colorValue >= CustomDisplayColorValueEnum.NONE && colorValue <= CustomDisplayColorValueEnum.XYZ_xy_Y
                || colorValue >= CustomDisplayColorValueEnum.L_star && colorValue <= CustomDisplayColorValueEnum.C_star_H)
            {
                isValidValue = true;
            }

            // The mapped value is checked against the list, so two slots that map to the same
            // color value add it once, and its position is that of the first slot.
            if (isValidValue
                && !list.Contains(_customDisplayDispCondItemValueToCm5ColorValue[colorValue]))
            {
                list.Add(_customDisplayDispCondItemValueToCm5ColorValue[colorValue]);
            }
            // The list passed in is modified in place and returned, so callers reassigning it keep
            // the same instance.
            return list;
        }

        #endregion
    }
}
