/*
 * Writes one target to the instrument as a chain of serial commands, each built by setting its
 * Send_ fields and checked by CommandResponseValidate on its response code before the next one is
 * sent. The order is fixed: a header command with measurement conditions, data type, date and
 * name; then one command per spectrum bank, or up to two colorimetric commands; then one command
 * per usable color tolerance; and finally the parametric coefficients. The Convert and Get helpers
 * read the target's banks and turn its properties, color items and tolerance codes into the
 * instrument's enumerations and scaled integers.
 */
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Core.QC;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Cmmisdk.DataBuilder;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using DradeVio.Hathor.Libs.Sensor.SerialCommandRunner;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    public abstract partial class AbstractCM5Series : BindableBase, ISensor, IDisposable
    {

        #region Targetの設定を行う

        /// <summary>
        /// ターゲットをデバイスに登録する
        /// </summary>
        /// <param name="target">Target</param>
        /// <param name="targetNumber">ターゲット番号</param>
        /// <param name="parametricCoefficientCollection">LegacyParametricCoefficientCollection</param>
        private void WriteTargetMain(Target target, int targetNumber, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            //［金額保護］チェック
            if (GetTargetDataProtect() == CM5Const.CM5OnOffAttributeEnum.ON)
            {
                // Runs only when the instrument reports target data protection as ON. It then
                // passes a fixed error code through the same validation used for real responses,
                // before any command is sent.
                CommandResponseValidate("ER69");
            }

            // The header command goes first and carries the target number, so the spectrum,
            // colorimetric and tolerance commands that follow are sent after it.
            var command = new TDS_Property_Command();

            //一括書込コマンドに必要な値を、Targetからセットする。
            command.Send_TargetNo.Value = targetNumber;
            // Area, mode and specular settings each come from the first bank that carries the
            // property. Values the helpers do not list fall back to a default.
            command.Send_MeasCondArea.Value = ConvertToTdsMeasCondArea(target);
            command.Send_MeasCondMode.Value = ConvertToTdsMeasCondMode(target);
            command.Send_SpecularComponent.Value = ConvertToTdsSpecularComponent(target);

            //分光データがあれば反射率、表色データがあれば表色をデータ属性にセットする。
            if (target.Data.Spectrums.Count() > 0)
            {
                // Spectra take precedence over colors. If the target has neither, Send_DataAttr is
                // never assigned and the command goes out with whatever value it starts with.
                command.Send_DataAttr.Value = TDS_DataAttrEnum.REFLECTIVITY;
            }
            else if (target.Data.Colors.Count() > 0)
            {
                command.Send_DataAttr.Value = TDS_DataAttrEnum.COLORIMETRIC;
            }

            //日時プロパティのバインディング
            var created_date = GetMeasuredDateFromTarget(target);
            // The date is split into separate fields. The offset and anything below a whole second
            // are not sent.
            command.Send_Year.Value = created_date.Year;
            command.Send_Month.Value = created_date.Month;
            command.Send_Day.Value = created_date.Day;
            command.Send_Hour.Value = created_date.Hour;
            command.Send_Minute.Value = created_date.Minute;
            command.Send_Second.Value = created_date.Second;

            //ターゲット名プロパティのバインディング
            command.Send_Comment.Value = GetSendComment(target.Name.Value, command.Send_Comment.Length);

            // The header's response is checked before any data command is built, so a rejected
            // header is handled before reference data is sent.
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            //反射率
            if (target.Data.Spectrums.Count() > 0)
            {
                foreach (var sp in target.Data.Spectrums)
                {
                    // One spectrum command is sent for each spectrum bank, in enumeration order.
                    var command_sp = new TDS_Spectrum_Commnad();

                    //分光の波長は、360～740で決め打ちで。
                    double[] sprctrum;
                    var dataBuilder = new CmmisdkDataBuilder();
                    // The spectrum is converted over the fixed 360–740 range given by the tuple,
                    // and the resulting array is returned through the out parameter.
                    dataBuilder.ConvertSpectrumData(sp, (360, 740, 10), out sprctrum);
                    // Index i of the converted array is written to index i of
                    // Send_ReflectanceData, so that collection must have at least as many entries
                    // as the array.
                    for (int i = 0; i < sprctrum.Length; i++)
                    {
                        command_sp.Send_ReflectanceData[i].Value = sprctrum[i];
                    }

                    _serialCommandRunner.Execute(command_sp);
                    CommandResponseValidate(command_sp.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                };
            }
            //表色
            else if (target.Data.Colors.Count() > 0)
            {
                command.Send_DataAttr.Value = TDS_DataAttrEnum.COLORIMETRIC;

                // Counts the colorimetric commands already sent. The check below stops the loop
                // once two banks have been written, so a third bank and any later ones are
                // ignored.
                int colorBankLoop = 0;

                foreach (var color in target.Data.Colors)
                {
                    if (colorBankLoop > 1) break;

                    // ColorBank を TDS_Colorimetric_Command に入れる
                    var c = new TDS_Colorimetric_Command();
                    // The color space for the whole bank is taken from its first entry. The
                    // observer set below is also taken from that first entry.
                    c.Send_DispCondColorSpace.Value = _colorSpaceToTdsDispCondColorSpace[color[0].OriginalColorSpace];

                    // Every entry in the bank is converted, but only entries 0 and 1 are stored,
                    // in the Light1 and Light2 fields. For a bank of three illuminants, the third
                    // is read and then dropped.
                    for (int colorCount = 0; colorCount < color.Count; colorCount++)
                    {
                        var colorItem = new ObservationConditionItem();
                        colorItem.Observer = color[0].Observer;
                        colorItem.Illuminant = color[colorCount].Illuminant;

                        var x = color[colorCount].X;
                        var y = color[colorCount].Y;
                        var z = color[colorCount].Z;

                        // データの色空間が XYZ になっていたので、変換してから入れます
                        if (color[0].OriginalColorSpace == ColorSpaceEnum.Lab)
                        {
                            // The entries hold XYZ. They are converted to Lab or Hunter Lab when
                            // the bank's original space is one of those; for any other space, X, Y
                            // and Z are sent as they are.
                            ColorimetricConverter.ConvertXyzToLab(color[colorCount], out x, out y, out z);
                        }
                        else if (color[0].OriginalColorSpace == ColorSpaceEnum.Hunter)
                        {
                            ColorimetricConverter.ConvertXyzToHunterLab(color[colorCount], out x, out y, out z);
                        }

                        // Entry 0 fills the first illuminant slot and entry 1 fills the second,
                        // each with its own illuminant code mapped from that entry.
                        if (colorCount == 0)
                        {
                            c.Send_Light1ColorValue1.Value = GetTdsValue(x);
                            c.Send_Light1ColorValue2.Value = GetTdsValue(y);
                            c.Send_Light1ColorValue3.Value = GetTdsValue(z);
                            c.Send_DispCondIll1.Value = _illuminantToTdsDispCondIll[color[colorCount].Illuminant];
                        }
                        else if (colorCount == 1)
                        {
                            c.Send_Light2ColorValue1.Value = GetTdsValue(x);
                            c.Send_Light2ColorValue2.Value = GetTdsValue(y);
                            c.Send_Light2ColorValue3.Value = GetTdsValue(z);
                            c.Send_DispCondIll2.Value = _illuminantToTdsDispCondIll[color[colorCount].Illuminant];
                        }
                    }
                    // The observer code is set once per bank from the first entry, after all the
                    // per-illuminant values have been filled in.
                    c.Send_DispCondObs.Value = _observerToTdsDispCondObs[color[0].Observer];

                    _serialCommandRunner.Execute(c);
                    CommandResponseValidate(c.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                    // The counter is advanced only after the command has been sent and its
                    // response checked.
                    colorBankLoop += 1;
                }
            }

            // Each tolerance set of the target is walked in turn. Within a set, every keyed item
            // is examined; the index paired with each key in the Select is not used by the checks
            // below.
            var tolerances = target.Tolerances;
            foreach (var tolKey in tolerances.Keys)
            {
                var tol = tolerances[tolKey];
                foreach (var toleranceItem in tol.Tolerances.Keys.Select((x, i) => (x, i)))
                {
                    // Only color list items produce a command. Any other key, and any tolerance
                    // type other than the two handled here, is passed over without being sent.
                    if (toleranceItem.x is ICalcColorListItem)
                    {
                        // もし tol.Tolerances の項目が、ICalcColorListItemならば、判定結果の有無はOnに設定
                        var calce_color_tolerance = tol.Tolerances[toleranceItem.x];
                        // An upper/lower tolerance becomes a color-value command. The list item's
                        // code is mapped to the instrument's value ID, and that ID also picks the
                        // scale factor passed to SetValue.
                        if (calce_color_tolerance is UpperLowerTolerance)
                        {
                            var upperLowerTolerance = calce_color_tolerance as UpperLowerTolerance;
                            var cmd = new TTS_ColorValue_Command();
                            cmd.Send_TargetNo.Value = targetNumber;
                            cmd.Send_ToleranceType.Value = TTS_ToleranceTypeEnum.COLOR_VALUE;
                            cmd.Send_ToleranceTypeValue.Value = ConvertToTtsColorValue((ListItemCode)toleranceItem.x.Id);
                            // The enabled flags are written as 1 or 0 and cast to the presence
                            // enumeration.
                            cmd.Send_UpperLimitUsePresence.Value = (TTS_UsePresenceEnum)(upperLowerTolerance.Upper.Enabled ? 1 : 0);
                            cmd.Send_UpperLimitValue.Value = SetValue(ConvertToTtsColorValue((ListItemCode)toleranceItem.x.Id), upperLowerTolerance.Upper.Value);
                            cmd.Send_LowerLimitUsePresence.Value = (TTS_UsePresenceEnum)(upperLowerTolerance.Lower.Enabled ? 1 : 0);
                            // The lower limit is negated before scaling. For example, a stored 0.5
                            // on LAB_L becomes -0.5 × 10 = -5.
                            cmd.Send_LowerLimitValue.Value = SetValue(ConvertToTtsColorValue((ListItemCode)toleranceItem.x.Id), upperLowerTolerance.Lower.Value * -1);
                            _serialCommandRunner.Execute(cmd);
                            CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                        }
                        else if (calce_color_tolerance is NormTolerance)
                        {
                            // A norm tolerance becomes an equation command. Only an upper limit is
                            // set, taken from the distance.
                            var normTolerance = calce_color_tolerance as NormTolerance;
                            var cmd = new TTS_Equation_Command();
                            cmd.Send_TargetNo.Value = targetNumber;
                            cmd.Send_ToleranceType.Value = TTS_ToleranceTypeEnum.COLOR_EQUATION;
                            cmd.Send_ToleranceTypeValue.Value = ConvertToTtsEquation((ListItemCode)toleranceItem.x.Id);
                            cmd.Send_UpperLimitUsePresence.Value = (TTS_UsePresenceEnum)(normTolerance.Distance.Enabled ? 1 : 0);
                            // Unlike the color-value limits, the distance is assigned without
                            // going through SetValue's scaling.
                            cmd.Send_UpperLimitValue.Value = normTolerance.Distance.Value;
                            _serialCommandRunner.Execute(cmd);
                            CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                        }
                    }
                }
            }

            // Coefficients are written only after every target, data and tolerance command above
            // has been sent and checked.
            WriteParametricCoefficient(parametricCoefficientCollection);
            // The cached target table is emptied after writing so its earlier contents are not
            // reused.
            _targetTable.Clear();
        }

        #endregion

        #region Target調査

        /// <summary>
        /// Targetの測定径を、TDSの測定条件に変換する
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private TDS_MeasCondAreaEnum ConvertToTdsMeasCondArea(Target target)
        {
            // Reads the first bank carrying a measurement area. An area other than 30 mm or 8 mm
            // falls to SAV through the default case.
            var m = GetProperties<MeasurementArea>(target, PropertyCode.MeasurementArea).FirstOrDefault();

            // An area not listed below, including 4 mm, maps to SAV.
            TDS_MeasCondAreaEnum measCondArea = TDS_MeasCondAreaEnum.LAV;

            switch (m.Value)
            {
                case MeasurementAreaEnum.Area30mm:
                    measCondArea = TDS_MeasCondAreaEnum.LAV;
                    break;
                case MeasurementAreaEnum.Area8mm:
                    measCondArea = TDS_MeasCondAreaEnum.MAV;
                    break;
                case MeasurementAreaEnum.Area4mm:
                default:
                    measCondArea = TDS_MeasCondAreaEnum.SAV;
                    break;
            }
            return measCondArea;
        }
        /// <summary>
        /// Targetの測定モードを、TDSの測定条件に変換する
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private TDS_MeasCondModeEnum ConvertToTdsMeasCondMode(Target target)
        {
            // Uses the first bank's measured type. Any type not listed leaves the REFLECTANCE
            // default in place.
            var m = GetProperties<MeasuredType>(target, PropertyCode.MeasuredType).FirstOrDefault();

            TDS_MeasCondModeEnum measCondMode = TDS_MeasCondModeEnum.REFLECTANCE;

            switch (m.Value)
            {
                case MeasuredTypeEnum.Reflectance: measCondMode = TDS_MeasCondModeEnum.REFLECTANCE; break;
                case MeasuredTypeEnum.Transmittance: measCondMode = TDS_MeasCondModeEnum.TRANSMITTANCE; break;
                case MeasuredTypeEnum.ReflectancePlate: measCondMode = TDS_MeasCondModeEnum.REFLECTANCE_PLATE; break;
                case MeasuredTypeEnum.TransmittanceLiquid: measCondMode = TDS_MeasCondModeEnum.TRANSMITTANCE_LIQUID; break;
            }

            return measCondMode;
        }
        /// <summary>
        /// Targetの正反射光処理を、TDSの測定条件に変換する
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private TDS_SpecularComponentEnum ConvertToTdsSpecularComponent(Target target)
        {
            // Uses the first bank's specular setting. Anything other than SCI or SCE leaves SCI in
            // place.
            var m = GetProperties<SpecularComponent>(target, PropertyCode.SpecularComponent).FirstOrDefault();

            TDS_SpecularComponentEnum specularComponent = TDS_SpecularComponentEnum.SCI;

            switch (m.Value)
            {
                case SpecularComponentEnum.SCI: specularComponent = TDS_SpecularComponentEnum.SCI; break;
                case SpecularComponentEnum.SCE: specularComponent = TDS_SpecularComponentEnum.SCE; break;
            }

            return specularComponent;
        }
        /// <summary>
        /// 何かしらのプロパティを返す
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sample"></param>
        /// <param name="pCode"></param>
        /// <returns></returns>
        private IEnumerable<T> GetProperties<T>(Sample sample, PropertyCode pCode)
        {
            // Keeps only the banks that implement IMeasuredDataComponent and report the property.
            // Each property is cast to T through object, so a T that does not match the stored
            // property type fails at the cast. The query is deferred, so it runs when the caller
            // enumerates it, for example through FirstOrDefault.
            var x = from t in sample.Data.Banks
                    where t is IMeasuredDataComponent && (t as IMeasuredDataComponent).HasProperty(pCode)
                    select (T)(object)(t as IMeasuredDataComponent).Property(pCode);
            return x;
        }

        private DateTimeOffset GetMeasuredDateFromTarget(Target target)
        {
            // The date source depends on the data attribute. Unmeasured and white-calibration
            // targets use the target's creation date; every other target uses the latest measured
            // date found across its banks.
            DateTimeOffset? measuredDate = null;

            if (DataAttribute.InitValue == target.Data.DataAttribute ||    // 未測色状態のView
                DataAttribute.WhiteCalibration == target.Data.DataAttribute     // 白校正
                )
            {
                var x = target.CreatedDate.Value;
                measuredDate = (DateTimeOffset)x.Value;
            }
            else
            {
                // 測定器で測った日付がある場合は、測定器で計測されたデータを返します
                measuredDate = (from pitem in GetProperties<MeasuredDate>(target, PropertyCode.MeasuredDate)
                                select pitem.Value).Max();

            }
            // Both branches end in a nullable value, and .Value unwraps it here.
            return measuredDate.Value;
        }


        #endregion

        #region Tolerance

        /// <summary>
        /// 色の項目によって、値を最大値に合わせて拡張する
        /// </summary>
        /// <param name="toleranceId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private int SetValue(TTS_ColorValueEnum toleranceId, double value)
        {
            // Scales a tolerance limit to the integer the instrument expects. The two yellowness
            // IDs are multiplied by 1000 and every other ID by 10.
            switch (toleranceId)
            {
                case TTS_ColorValueEnum.YELLOWNESS_E313_73:
                case TTS_ColorValueEnum.YELLOWNESS_D1925:
                    value *= 1000;
                    break;
                default:
                    value *= 10;
                    break;
            }
            // The cast truncates toward zero: 1.25 on LAB_A gives 12.5 and then 12, and -1.25
            // gives -12.
            return (int)value;
        }
        /// <summary>
        /// Tolerance対応表
        /// TDSのIDを返します
        /// </summary>
        /// <param name="listItemCode"></param>
        /// <returns></returns>
        private TTS_ColorValueEnum ConvertToTtsColorValue(ListItemCode listItemCode)
        {
            // Maps a list item code to the instrument's color-value ID. Any code not listed maps
            // to LAB_L.
            TTS_ColorValueEnum toleranceValue = TTS_ColorValueEnum.LAB_L;
            switch (listItemCode)
            {
                case ListItemCode.Hunter_B: toleranceValue = TTS_ColorValueEnum.HUNTER_B; break;
                case ListItemCode.Hunter_A: toleranceValue = TTS_ColorValueEnum.HUNTER_A; break;
                case ListItemCode.Hunter_L: toleranceValue = TTS_ColorValueEnum.HUNTER_L; break;
                case ListItemCode.YELLOWNESS_E313_96: toleranceValue = TTS_ColorValueEnum.YELLOWNESS_E313_96; break;
                case ListItemCode.YELLOWNESS_E313_73: toleranceValue = TTS_ColorValueEnum.YELLOWNESS_E313_73; break;
                case ListItemCode.YELLOWNESS_D1925: toleranceValue = TTS_ColorValueEnum.YELLOWNESS_D1925; break;
                case ListItemCode.WHITENESS_E313_96: toleranceValue = TTS_ColorValueEnum.WHITENESS_E313_96; break;
                case ListItemCode.WHITENESS_E313_73: toleranceValue = TTS_ColorValueEnum.WHITENESS_E313_73; break;
                case ListItemCode.WHITENESS_Hunter: toleranceValue = TTS_ColorValueEnum.WHITENESS_HUNTER; break;
                case ListItemCode.BLUE_REFLECTANCE_WB_E313_73: toleranceValue = TTS_ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73; break;
                case ListItemCode.ISO_BRIGHTNESS: toleranceValue = TTS_ColorValueEnum.ISO_BRIGHTNESS; break;
                case ListItemCode.XYZ_X: toleranceValue = TTS_ColorValueEnum.XYZ_X; break;
                case ListItemCode.XYZ_Y: toleranceValue = TTS_ColorValueEnum.XYZ_Y; break;
                case ListItemCode.XYZ_Z: toleranceValue = TTS_ColorValueEnum.XYZ_Z; break;
                case ListItemCode.xyY_x: toleranceValue = TTS_ColorValueEnum.YXY_X; break;
                case ListItemCode.xyY_y: toleranceValue = TTS_ColorValueEnum.YXY_Y; break;
                case ListItemCode.LCH_C: toleranceValue = TTS_ColorValueEnum.LCH_C; break;
                case ListItemCode.LCH_H: toleranceValue = TTS_ColorValueEnum.LCH_H; break;
                case ListItemCode.LAB_L: toleranceValue = TTS_ColorValueEnum.LAB_L; break;
                case ListItemCode.LAB_A: toleranceValue = TTS_ColorValueEnum.LAB_A; break;
                case ListItemCode.LAB_B: toleranceValue = TTS_ColorValueEnum.LAB_B; break;
            }
            return toleranceValue;
        }
        /// <summary>
        /// Tolerance対応表
        /// TDSのIDを返します
        /// </summary>
        /// <param name="listItemCode"></param>
        /// <returns></returns>
        private TTS_EquationEnum ConvertToTtsEquation(ListItemCode listItemCode)
        {
            // Maps a color-difference code to the instrument's equation ID. Any code not listed
            // maps to DE1976.
            TTS_EquationEnum equationValue = TTS_EquationEnum.DE1976;
            switch (listItemCode)
            {
                case ListItemCode.dEHunter: equationValue = TTS_EquationEnum.DE_HUNTER; break;
                case ListItemCode.dE2000: equationValue = TTS_EquationEnum.DE2000; break;
                case ListItemCode.dE94: equationValue = TTS_EquationEnum.DE1994; break;
                case ListItemCode.dECMC: equationValue = TTS_EquationEnum.CMC; break;
                case ListItemCode.dE76: equationValue = TTS_EquationEnum.DE1976; break;
            }
            return equationValue;
        }
        #endregion
    }
}
