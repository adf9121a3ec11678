/*
 * Describes the CRR colorimetric-parameter read. The constructor registers seven receive
 * parameters in RecvParams: a response code, observer angle, two illuminants, color space,
 * color-difference equation and index. The ranges of four of them depend on the device. The two
 * illuminants depend on whether CM5DeviceVariationUtils.IsCR5 is true for the variation, and the
 * equation and index depend on firmware version checks. Private helpers build those four: each
 * creates its parameter, adds it to RecvParams itself, sets the bounds and returns it, so the
 * point where each helper is called decides where its parameter sits.
 */
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// 測色パラメーターの読込コマンド
    /// </summary>
    class CRR_Command : SerialCommandBase
    {
        #region public property
        /// <summary>
        /// コマンド名
        /// </summary>
        public string Id => "ColorimetricParameterRead";

        /// <summary>
        /// コマンドの説明
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 受信パラメータ：レスポンスコマンド
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }

        /// <summary>
        /// 受信パラメータ：表示条件観測視野
        /// </summary>
        public EnumCommandParameter<CRR_DispCondObsEnum> Recv_DispCondObs1 { get; }

        /// <summary>
        /// 受信パラメータ：表示条件光源1
        /// </summary>
        public EnumCommandParameter<CRR_DispCondIllEnum> Recv_DispCondIll1 { get; }

        /// <summary>
        /// 受信パラメータ：表示条件光源2
        /// </summary>
        public EnumCommandParameter<CRR_DispCondIllEnum> Recv_DispCondIll2 { get; }

        /// <summary>
        /// 受信パラメータ：表示条件色空間
        /// </summary>
        public EnumCommandParameter<CRR_DispCondColorSpaceEnum> Recv_DispCondColorSpace { get; }

        /// <summary>
        /// 受信パラメータ：表示条件色差式
        /// </summary>
        public EnumCommandParameter<CRR_DispCondEquationEnum> Recv_DispCondEquation { get; }

        /// <summary>
        /// 受信パラメータ：表示条件指標
        /// </summary>
        public EnumCommandParameter<CRR_DispCondIndexEnum> Recv_Index { get; }

        #endregion

        #region constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CRR_Command(DeviceVariation variation, DeviceFirmwareVersion firmwareVersion) : base("CRR")
        {
            // 受信パラメータの宣言
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));

            // The observer angle is bounded from ANGLE2 to ANGLE10 for every variation and
            // firmware.
            RecvParams.Add(Recv_DispCondObs1 = EnumCommandParameter<CRR_DispCondObsEnum>.Create());

            Recv_DispCondObs1.Min = CRR_DispCondObsEnum.ANGLE2;
            Recv_DispCondObs1.Max = CRR_DispCondObsEnum.ANGLE10;

            // The helpers add to RecvParams as a side effect, so call order matters here. Ill1
            // must follow Obs1 and come before Ill2, and swapping these two lines would swap the
            // positions of the two illuminants in RecvParams.
            Recv_DispCondIll1 = SetRecvDispCondIll1MinMax(variation);
            Recv_DispCondIll2 = SetRecvDispCondIll2MinMax(variation);

            // The color space bounds, LAB to US_PHAMA, do not depend on the device.
            RecvParams.Add(Recv_DispCondColorSpace = EnumCommandParameter<CRR_DispCondColorSpaceEnum>.Create());

            Recv_DispCondColorSpace.Min = CRR_DispCondColorSpaceEnum.LAB;
            Recv_DispCondColorSpace.Max = CRR_DispCondColorSpaceEnum.US_PHAMA;

            // The equation comes before the index, and both come after the color space, again
            // through the helpers' own Add calls.
            Recv_DispCondEquation = SetRecvDispCondEquationMinMax(firmwareVersion);
            Recv_Index = SetRecvDispCondIndex(firmwareVersion);

        }

        /// <summary>
        /// Recv_DispCondEquationの最小値と最大値を設定
        /// </summary>
        /// <param name="aFirmwareVersion"></param>
        /// <returns></returns>
        private EnumCommandParameter<CRR_DispCondEquationEnum> SetRecvDispCondEquationMinMax(DeviceFirmwareVersion aFirmwareVersion)
        {
            EnumCommandParameter<CRR_DispCondEquationEnum> lParam;

            // The parameter is registered before its bounds are chosen. Both branches set the same
            // Min, NONE, and differ only in Max.
            RecvParams.Add(lParam = EnumCommandParameter<CRR_DispCondEquationEnum>.Create());

            // When IsFirmwareVersionBeforeV1_10 is true, the equation is capped at DE2000.
            // Otherwise the cap is HUNTER_LAB_DE.
            if (CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_10(aFirmwareVersion))
            {
                lParam.Min = CRR_DispCondEquationEnum.NONE;
                lParam.Max = CRR_DispCondEquationEnum.DE2000;
            }
            else
            {
                lParam.Min = CRR_DispCondEquationEnum.NONE;
                lParam.Max = CRR_DispCondEquationEnum.HUNTER_LAB_DE;
            }

            return lParam;
        }

        /// <summary>
        /// Recv_DispCondIll2の最小値と最大値を設定
        /// </summary>
        /// <param name="aVariation"></param>
        /// <returns></returns>
        private EnumCommandParameter<CRR_DispCondIllEnum> SetRecvDispCondIll2MinMax(DeviceVariation aVariation)
        {
            EnumCommandParameter<CRR_DispCondIllEnum> lParam;

            RecvParams.Add(lParam = EnumCommandParameter<CRR_DispCondIllEnum>.Create());

            // For CR5, Min and Max are both NONE, so NONE is the only value the second illuminant
            // can take. Other variations allow NONE through ID65.
            if (CM5DeviceVariationUtils.IsCR5(aVariation))
            {
                lParam.Min = CRR_DispCondIllEnum.NONE;
                lParam.Max = CRR_DispCondIllEnum.NONE;
            }
            else
            {
                lParam.Min = CRR_DispCondIllEnum.NONE;
                lParam.Max = CRR_DispCondIllEnum.ID65;
            }

            return lParam;
        }

        /// <summary>
        /// Recv_DispCondIll1の最小値と最大値を設定
        /// </summary>
        /// <param name="aVariation"></param>
        /// <returns></returns>
        private EnumCommandParameter<CRR_DispCondIllEnum> SetRecvDispCondIll1MinMax(DeviceVariation aVariation)
        {
            EnumCommandParameter<CRR_DispCondIllEnum> lParam;

            RecvParams.Add(lParam = EnumCommandParameter<CRR_DispCondIllEnum>.Create());

            // For CR5, Min and Max give only the ends, C and D65. AvailableValueList names exactly
            // the two values allowed, C and D65. Other variations get A through ID65 with no list.
            if (CM5DeviceVariationUtils.IsCR5(aVariation))
            {
                lParam.Min = CRR_DispCondIllEnum.C;
                lParam.Max = CRR_DispCondIllEnum.D65;
                lParam.AvailableValueList = new List<CRR_DispCondIllEnum>()
                {
                    CRR_DispCondIllEnum.C, CRR_DispCondIllEnum.D65
                };
            }
            else
            {
                lParam.Min = CRR_DispCondIllEnum.A;
                lParam.Max = CRR_DispCondIllEnum.ID65;
            }

            return lParam;
        }

        /// <summary>
        /// Recv_Indexの最小値と最大値を設定
        /// </summary>
        /// <param name="aFirmwareVersion"></param>
        /// <returns></returns>
        private EnumCommandParameter<CRR_DispCondIndexEnum> SetRecvDispCondIndex(DeviceFirmwareVersion aFirmwareVersion)
        {
            EnumCommandParameter<CRR_DispCondIndexEnum> lParam;

            RecvParams.Add(lParam = EnumCommandParameter<CRR_DispCondIndexEnum>.Create());

            // When IsFirmwareVersionBeforeV1_20 is true, the index goes up to USER_INDEX3, and
            // otherwise up to USER_INDEX10. NONE is the minimum in both cases.
            if (CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_20(aFirmwareVersion))
            {
                lParam.Min = CRR_DispCondIndexEnum.NONE;
                lParam.Max = CRR_DispCondIndexEnum.USER_INDEX3;
            }
            else
            {
                lParam.Min = CRR_DispCondIndexEnum.NONE;
                lParam.Max = CRR_DispCondIndexEnum.USER_INDEX10;
            }

            return lParam;
        }

        #endregion
    }
}
