/*
 * Copies tolerance settings read back from the sensor into the program's tolerance builders, and
 * maps sensor color values and color-difference equations to list item codes. The TTR_Command
 * overloads fill an UpperLowerToleranceBuilder with lower and upper limits, and the TTR_1_Command
 * overloads fill a NormToleranceBuilder with a single distance limit. Both decode the use/no-use
 * flags through IsEnabled, and the upper/lower path also scales raw integers through GetValue. The
 * two ConvertToListItemCode overloads give the same mapping for the TOR and TTR enum families,
 * using the observer and illuminant of the observation condition. All members are private helpers
 * and read or write no fields of the class.
 */
namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    using System;
    using DradeVio.Hathor.Libs.Core;
    using DradeVio.Hathor.Libs.Core.DataBuilder;
    using DradeVio.Hathor.Libs.Core.QC;
    using DradeVio.Hathor.Libs.Infrastructure;
    using DradeVio.Hathor.Libs.Sensor;
    using DradeVio.Hathor.Libs.Sensor.SerialCommand;
    using Prism.Mvvm;

    public abstract partial class AbstractCM5Series : BindableBase, ISensor, IDisposable
    {
        #region Methods

        #region ISerianCommand実装メソッド

        /// <summary>
        /// Ttrに記録されている値をToleranceオブジェクトに記録する
        /// </summary>
        /// <param name="toleranceBuilder"></param>
        /// <param name="ttrCommand"></param>
        private void SetToleranceBuilderValue(IToleranceBuilder toleranceBuilder, TTR_Command ttrCommand)
        {
            // Only an UpperLowerToleranceBuilder is filled; any other builder type, or null, falls
            // through and is left unchanged.
            if (toleranceBuilder is UpperLowerToleranceBuilder t)
            {
                // LowerLimit
                t.Lower.Enabled = this.IsEnabled(ttrCommand.Recv_LowerLimitUsePresence.Value);
                // The same scaling is used for both limits. The lower limit is then negated, so a
                // raw lower value of 25 on an LAB_L tolerance becomes 2.5 and is stored as -2.5,
                // while the upper limit keeps its sign.
                t.Lower.Value = this.GetValue(ttrCommand.Send_ToleranceTypeValue.Value, ttrCommand.Recv_LowerLimitValue.Value) * -1.0;
                // UpperLimit
                t.Upper.Enabled = this.IsEnabled(ttrCommand.Recv_UpperLimitUsePresence.Value);
                // The scale comes from the tolerance type sent with the command, not from the
                // received value, so both limits of one tolerance always share one scale.
                t.Upper.Value = this.GetValue(ttrCommand.Send_ToleranceTypeValue.Value, ttrCommand.Recv_UpperLimitValue.Value);
            }
        }
        /// <summary>
        /// Handles the single-limit command, where only the upper-limit fields of the response are
        /// read.
        /// </summary>
        private void SetToleranceBuilderValue(IToleranceBuilder toleranceBuilder, TTR_1_Command ttr1Command)
        {
            // As in the upper/lower overload, a builder of any other type, or null, is left
            // unchanged.
            if (toleranceBuilder is NormToleranceBuilder t)
            {
                t.Distance.Enabled = this.IsEnabled(ttr1Command.Recv_UpperLimitUsePresence.Value);
                // The received integer is assigned as it arrives, without the GetValue division,
                // so a raw 15 is stored as 15.
                t.Distance.Value = ttr1Command.Recv_UpperLimitValue.Value;
            }
        }

        /// <summary>
        /// Ttrの値がToleranceを使用しているかどうか判定
        /// </summary>
        /// <param name="ttrCommand"></param>
        /// <returns></returns>
        private bool IsToleranceEnabled(TTR_Command ttrCommand)
        {
            // A tolerance counts as used when at least one side is enabled; both flags must be
            // unused for the result to be false.
            return this.IsEnabled(ttrCommand.Recv_LowerLimitUsePresence.Value) ||
                    this.IsEnabled(ttrCommand.Recv_UpperLimitUsePresence.Value);
        }
        /// <summary>
        /// The single-limit form has only the upper-limit flag, so that flag alone decides the
        /// result.
        /// </summary>
        private bool IsToleranceEnabled(TTR_1_Command ttr1Command)
        {
            return this.IsEnabled(ttr1Command.Recv_UpperLimitUsePresence.Value);
        }

        /// <summary>
        /// 使用/未使用の値(enable)をbool変換する
        /// </summary>
        /// <param name="enable"></param>
        /// <returns></returns>
        private bool IsEnabled(object enable)
        {
            // The flag arrives as object, because the TOR and TTR commands use different enum
            // types. Any other type, including null, fails both type tests and yields false.
            bool result = false;

            // Each branch compares against the USE member of its own enum, so a TOR flag is never
            // checked against the TTR enum or the other way round.
            if (enable is TOR_UsePresenceEnum)
            {
                result = (TOR_UsePresenceEnum)enable == TOR_UsePresenceEnum.USE;
            }
            else if (enable is TTR_UsePresenceEnum)
            {
                result = (TTR_UsePresenceEnum)enable == TTR_UsePresenceEnum.USE;
            }

            return result;
        }

        /// <summary>
        /// Ttrの値をデータ記録用の値に変換
        /// </summary>
        /// <param name="toleranceId"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private double GetValue(object toleranceId, int value)
        {
            // The int is widened to double before any division, so fractional results are kept
            // rather than truncated.
            double result = value;

            // 色度値(x値、y値)は1000で割り、小数3桁にする
            if (toleranceId is TOR_ColorValueEnum)
            {
                // Chromaticity x and y are sent as thousandths. For example, a raw 3127 becomes
                // 3.127. Every other TOR color value is sent as tenths, so a raw 25 becomes 2.5.
                if ((TOR_ColorValueEnum)toleranceId == TOR_ColorValueEnum.YXY_X || (TOR_ColorValueEnum)toleranceId == TOR_ColorValueEnum.YXY_Y)
                {
                    result = result / 1000.0;
                }
                else
                {
                    result = result / 10.0;
                }
            }
            else if (toleranceId is TTR_ColorValueEnum)
            {
                if ((TTR_ColorValueEnum)toleranceId == TTR_ColorValueEnum.YXY_X || (TTR_ColorValueEnum)toleranceId == TTR_ColorValueEnum.YXY_Y)
                {
                    result = result / 1000.0;
                }
                else
                {
                    result = result / 10.0;
                }
            }
            else
            {
                // An id that is neither color-value enum, such as an equation enum or null, is
                // also treated as tenths: a raw 12 becomes 1.2.
                result = result / 10.0;
            }
            return result;
        }


        /// <summary>
        /// TOR変換
        /// </summary>
        /// <param name="observationConditionItem"></param>
        /// <param name="colorValue"></param>
        /// <param name="equation"></param>
        /// <param name="outListItemCode"></param>
        /// <returns></returns>
        private static bool ConvertToListItemCode(ObservationConditionItem observationConditionItem, TOR_ColorValueEnum? colorValue, TOR_EquationEnum? equation, out ListItemCode outListItemCode)
        {
            // The return value tells whether a mapping was found. Callers should read the out
            // value only when it is true.
            bool ret = false;
            // The out parameter must be assigned on every path, so it starts at the zero value of
            // ListItemCode. That value is what the caller receives whenever false is returned.
            outListItemCode = (ListItemCode)0;

            // Stays null until a case matches. Null at the end is the signal for "no mapping".
            ListItemCode? listItemCode = null;
            // Observer and illuminant only matter for the whiteness, yellowness and
            // blue-reflectance indices, whose list item codes are tied to a specific condition.
            ObserverEnum observer = observationConditionItem.Observer;
            IlluminantEnum illuminant = observationConditionItem.Illuminant;

            // 色の値
            if (colorValue != null)
            {
                // Enum members without a case, and indices whose condition does not match, leave
                // the code null.
                switch (colorValue)
                {
                    case TOR_ColorValueEnum.XYZ_X:
                        listItemCode = ListItemCode.MeasureMode_XYZ_X;
                        break;
                    case TOR_ColorValueEnum.XYZ_Y:
                        listItemCode = ListItemCode.MeasureMode_XYZ_Y;
                        break;
                    case TOR_ColorValueEnum.XYZ_Z:
                        listItemCode = ListItemCode.MeasureMode_XYZ_Z;
                        break;
                    case TOR_ColorValueEnum.YXY_X:
                        listItemCode = ListItemCode.MeasureMode_YXY_X;
                        break;
                    case TOR_ColorValueEnum.YXY_Y:
                        listItemCode = ListItemCode.MeasureMode_YXY_Y;
                        break;
                    case TOR_ColorValueEnum.LAB_L:
                        listItemCode = ListItemCode.MeasureMode_LAB_L;
                        break;
                    case TOR_ColorValueEnum.LAB_A:
                        listItemCode = ListItemCode.MeasureMode_LAB_A;
                        break;
                    case TOR_ColorValueEnum.LAB_B:
                        listItemCode = ListItemCode.MeasureMode_LAB_B;
                        break;
                    case TOR_ColorValueEnum.LCH_C:
                        listItemCode = ListItemCode.MeasureMode_LCH_C;
                        break;
                    case TOR_ColorValueEnum.LCH_H:
                        listItemCode = ListItemCode.MeasureMode_LCH_H;
                        break;
                    case TOR_ColorValueEnum.HUNTER_L:
                        listItemCode = ListItemCode.MeasureMode_HUNTER_L;
                        break;
                    case TOR_ColorValueEnum.HUNTER_A:
                        listItemCode = ListItemCode.MeasureMode_HUNTER_A;
                        break;
                    case TOR_ColorValueEnum.HUNTER_B:
                        listItemCode = ListItemCode.MeasureMode_HUNTER_B;
                        break;
                    // This index maps only under the CIE 1931 observer with D65. For example, CIE
                    // 1931 with C gives no code here.
                    case TOR_ColorValueEnum.WHITENESS_E313_73:
                        if (observer == ObserverEnum.CIE_1931 && illuminant == IlluminantEnum.D65)
                        {
                            listItemCode = ListItemCode.MeasureMode_E313_WHITENESS_1931_D65_10_FREE;
                        }
                        break;
                    // Only the illuminant is checked for this index; the observer is not
                    // consulted.
                    case TOR_ColorValueEnum.WHITENESS_E313_96:
                        if (illuminant == IlluminantEnum.C)
                        {
                            listItemCode = ListItemCode.MeasureMode_E313_WHITENESS_1931_C_2_ISO;
                        }
                        break;
                    case TOR_ColorValueEnum.YELLOWNESS_E313_73:
                        if (observer == ObserverEnum.CIE_1931 && illuminant == IlluminantEnum.D65)
                        {
                            listItemCode = ListItemCode.MeasureMode_E313_YELLOWNESS_1931_D65_10_FREE;
                        }
                        break;
                    // This index maps under D65 with any observer.
                    case TOR_ColorValueEnum.YELLOWNESS_D1925:
                        if (illuminant == IlluminantEnum.D65)
                        {
                            listItemCode = ListItemCode.MeasureMode_E313_YELLOWNESS_1931_D65_10_ASTM;
                        }
                        break;
                    // This is the one index that maps under two illuminants, D65 or C, each to its
                    // own code. Any other illuminant gives no code.
                    case TOR_ColorValueEnum.YELLOWNESS_E313_96:
                        if (illuminant == IlluminantEnum.D65)
                        {
                            listItemCode = ListItemCode.MeasureMode_E313_YELLOWNESS_1931_D65_2_ISO;
                        }
                        else if (illuminant == IlluminantEnum.C)
                        {
                            listItemCode = ListItemCode.MeasureMode_E313_YELLOWNESS_1931_C_2_ISO;
                        }
                        break;
                    case TOR_ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73:
                        if (observer == ObserverEnum.CIE_1931 && illuminant == IlluminantEnum.D65)
                        {
                            listItemCode = ListItemCode.MeasureMode_ISO_BULE_REFLECTANCE_WB_1931_D65_10_FREE;
                        }
                        break;
                    // This index maps under every observation condition.
                    case TOR_ColorValueEnum.ISO_BRIGHTNESS:
                        listItemCode = ListItemCode.MeasureMode_ISO_BRIGHTNESS;
                        break;
                    case TOR_ColorValueEnum.WHITENESS_HUNTER:
                        if (observer == ObserverEnum.CIE_1931 && illuminant == IlluminantEnum.D65)
                        {
                            listItemCode = ListItemCode.MeasureMode_WHITENESS_1931_D65_10_FREE;
                        }
                        break;
                }
            }

            // 色差指標
            if (equation != null)
            {
                // This switch runs after the color-value switch. When both arguments are non-null
                // and the equation is one of the five listed, its code replaces any color-value
                // code. An unlisted equation leaves the earlier result in place.
                switch (equation)
                {
                    case TOR_EquationEnum.DE1976:
                        listItemCode = ListItemCode.MeasureMode_DELTA_EAB76;
                        break;
                    case TOR_EquationEnum.CMC:
                        listItemCode = ListItemCode.MeasureMode_DELTA_ECMC;
                        break;
                    case TOR_EquationEnum.DE1994:
                        listItemCode = ListItemCode.MeasureMode_DELTA_EAB94;
                        break;
                    case TOR_EquationEnum.DE2000:
                        listItemCode = ListItemCode.MeasureMode_DELTA_EAB2000;
                        break;
                    case TOR_EquationEnum.DE_HUNTER:
                        listItemCode = ListItemCode.MeasureMode_DELTA_EHUNTER;
                        break;
                }
            }

            // A false return here covers three cases: both inputs null, an unlisted enum member,
            // or a condition-dependent index whose observer or illuminant did not match.
            if (listItemCode != null)
            {
                outListItemCode = listItemCode.Value;
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Gives the same mapping as the TOR overload, but for the TTR enum types. Any change to
        /// one mapping table must be repeated in the other to keep the two command families
        /// consistent.
        /// </summary>
        private static bool ConvertToListItemCode(ObservationConditionItem observationConditionItem, TTR_ColorValueEnum? colorValue, TTR_EquationEnum? equation, out ListItemCode outListItemCode)
        {
            bool ret = false;
            // As in the TOR overload, the zero ListItemCode is what callers get whenever no
            // mapping is found.
            outListItemCode = (ListItemCode)0;


            ListItemCode? listItemCode = null;
            ObserverEnum observer = observationConditionItem.Observer;
            IlluminantEnum illuminant = observationConditionItem.Illuminant;

            // 色の値
            if (colorValue != null)
            {
                // The cases and their observer and illuminant conditions match the TOR overload
                // entry for entry.
                switch (colorValue)
                {
                    case TTR_ColorValueEnum.XYZ_X:
                        listItemCode = ListItemCode.MeasureMode_XYZ_X;
                        break;
                    case TTR_ColorValueEnum.XYZ_Y:
                        listItemCode = ListItemCode.MeasureMode_XYZ_Y;
                        break;
                    case TTR_ColorValueEnum.XYZ_Z:
                        listItemCode = ListItemCode.MeasureMode_XYZ_Z;
                        break;
                    case TTR_ColorValueEnum.YXY_X:
                        listItemCode = ListItemCode.MeasureMode_YXY_X;
                        break;
                    case TTR_ColorValueEnum.YXY_Y:
                        listItemCode = ListItemCode.MeasureMode_YXY_Y;
                        break;
                    case TTR_ColorValueEnum.LAB_L:
                        listItemCode = ListItemCode.MeasureMode_LAB_L;
                        break;
                    case TTR_ColorValueEnum.LAB_A:
                        listItemCode = ListItemCode.MeasureMode_LAB_A;
                        break;
                    case TTR_ColorValueEnum.LAB_B:
                        listItemCode = ListItemCode.MeasureMode_LAB_B;
                        break;
                    case TTR_ColorValueEnum.LCH_C:
                        listItemCode = ListItemCode.MeasureMode_LCH_C;
                        break;
                    case TTR_ColorValueEnum.LCH_H:
                        listItemCode = ListItemCode.MeasureMode_LCH_H;
                        break;
                    case TTR_ColorValueEnum.HUNTER_L:
                        listItemCode = ListItemCode.MeasureMode_HUNTER_L;
                        break;
                    case TTR_ColorValueEnum.HUNTER_A:
                        listItemCode = ListItemCode.MeasureMode_HUNTER_A;
                        break;
                    case TTR_ColorValueEnum.HUNTER_B:
                        listItemCode = ListItemCode.MeasureMode_HUNTER_B;
                        break;
                    // This index requires both the CIE 1931 observer and D65. Either condition
                    // failing leaves the code null.
                    case TTR_ColorValueEnum.WHITENESS_E313_73:
                        if (observer == ObserverEnum.CIE_1931 && illuminant == IlluminantEnum.D65)
                        {
                            listItemCode = ListItemCode.MeasureMode_E313_WHITENESS_1931_D65_10_FREE;
                        }
                        break;
                    case TTR_ColorValueEnum.WHITENESS_E313_96:
                        if (illuminant == IlluminantEnum.C)
                        {
                            listItemCode = ListItemCode.MeasureMode_E313_WHITENESS_1931_C_2_ISO;
                        }
                        break;
                    case TTR_ColorValueEnum.YELLOWNESS_E313_73:
                        if (observer == ObserverEnum.CIE_1931 && illuminant == IlluminantEnum.D65)
                        {
                            listItemCode = ListItemCode.MeasureMode_E313_YELLOWNESS_1931_D65_10_FREE;
                        }
                        break;
                    case TTR_ColorValueEnum.YELLOWNESS_D1925:
                        if (illuminant == IlluminantEnum.D65)
                        {
                            listItemCode = ListItemCode.MeasureMode_E313_YELLOWNESS_1931_D65_10_ASTM;
                        }
                        break;
                    case TTR_ColorValueEnum.YELLOWNESS_E313_96:
                        if (illuminant == IlluminantEnum.D65)
                        {
                            listItemCode = ListItemCode.MeasureMode_E313_YELLOWNESS_1931_D65_2_ISO;
                        }
                        else if (illuminant == IlluminantEnum.C)
                        {
                            listItemCode = ListItemCode.MeasureMode_E313_YELLOWNESS_1931_C_2_ISO;
                        }
                        break;
                    case TTR_ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73:
                        if (observer == ObserverEnum.CIE_1931 && illuminant == IlluminantEnum.D65)
                        {
                            listItemCode = ListItemCode.MeasureMode_ISO_BULE_REFLECTANCE_WB_1931_D65_10_FREE;
                        }
                        break;
                    case TTR_ColorValueEnum.ISO_BRIGHTNESS:
                        listItemCode = ListItemCode.MeasureMode_ISO_BRIGHTNESS;
                        break;
                    case TTR_ColorValueEnum.WHITENESS_HUNTER:
                        if (observer == ObserverEnum.CIE_1931 && illuminant == IlluminantEnum.D65)
                        {
                            listItemCode = ListItemCode.MeasureMode_WHITENESS_1931_D65_10_FREE;
                        }
                        break;
                }
            }

            // 色差指標
            if (equation != null)
            {
                // An equation code found here overrides any color-value code set above.
                switch (equation)
                {
                    case TTR_EquationEnum.DE1976:
                        listItemCode = ListItemCode.MeasureMode_DELTA_EAB76;
                        break;
                    case TTR_EquationEnum.CMC:
                        listItemCode = ListItemCode.MeasureMode_DELTA_ECMC;
                        break;
                    case TTR_EquationEnum.DE1994:
                        listItemCode = ListItemCode.MeasureMode_DELTA_EAB94;
                        break;
                    case TTR_EquationEnum.DE2000:
                        listItemCode = ListItemCode.MeasureMode_DELTA_EAB2000;
                        break;
                    case TTR_EquationEnum.DE_HUNTER:
                        listItemCode = ListItemCode.MeasureMode_DELTA_EHUNTER;
                        break;
                }
            }
            // The nullable value is unwrapped only after this check, so Value is never read from
            // null.
            if (listItemCode != null)
            {
                outListItemCode = listItemCode.Value;
                ret = true;
            }
            return ret;
        }
        #endregion
        #endregion
    }
}
