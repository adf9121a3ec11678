/*
 * Defines the CUS command, which sends three display condition items and nine user-defined color
 * values, then expects a response code. Each send entry is created by a helper that appends it to
 * SendParams and sets its range. The constructor's call order therefore fixes the send order. The
 * item range depends on whether the device variation is CR5, and the custom value range depends on
 * whether the firmware is before V1.20.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// CUSコマンド
    /// </summary>
    class CUS_Command : SerialCommandBase
    {
        public string Id => "CustomDisplaySet";
        public string Info => string.Empty;

        /// <summary>
        /// 表示条件項目1
        /// </summary>
        public EnumCommandParameter<CUS_DispCondItemEnum> Send_DispCondItem1 { get; }

        /// <summary>
        /// 表示条件項目2
        /// </summary>
        public EnumCommandParameter<CUS_DispCondItemEnum> Send_DispCondItem2 { get; }

        /// <summary>
        ///  表示条件項目3
        /// </summary>
        public EnumCommandParameter<CUS_DispCondItemEnum> Send_DispCondItem3 { get; }

        /// <summary>
        /// ユーザ定義1
        /// </summary>
        public EnumCommandParameter<CUS_ColorValueEnum> Send_Custom1 { get; }

        /// <summary>
        /// ユーザ定義2
        /// </summary>
        public EnumCommandParameter<CUS_ColorValueEnum> Send_Custom2 { get; }

        /// <summary>
        /// ユーザ定義3
        /// </summary>
        public EnumCommandParameter<CUS_ColorValueEnum> Send_Custom3 { get; }

        /// <summary>
        /// ユーザ定義4
        /// </summary>
        public EnumCommandParameter<CUS_ColorValueEnum> Send_Custom4 { get; }

        /// <summary>
        /// ユーザ定義5
        /// </summary>
        public EnumCommandParameter<CUS_ColorValueEnum> Send_Custom5 { get; }

        /// <summary>
        /// ユーザ定義6
        /// </summary>
        public EnumCommandParameter<CUS_ColorValueEnum> Send_Custom6 { get; }

        /// <summary>
        /// ユーザ定義7
        /// </summary>
        public EnumCommandParameter<CUS_ColorValueEnum> Send_Custom7 { get; }

        /// <summary>
        /// ユーザ定義8
        /// </summary>
        public EnumCommandParameter<CUS_ColorValueEnum> Send_Custom8 { get; }

        /// <summary>
        /// ユーザ定義9
        /// </summary>
        public EnumCommandParameter<CUS_ColorValueEnum> Send_Custom9 { get; }

        /// <summary>
        /// 戻りパラメータ定義
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }

        /// <summary>
        /// 表示条件項目 CR5
        /// </summary>
        const CUS_DispCondItemEnum DISP_COND_ITEM_MIN_CR5 = CUS_DispCondItemEnum.NONE;
        /// <summary>
        /// CR5 devices stop at ILLUMINANT1_COLOR_EQUATION.
        /// </summary>
        const CUS_DispCondItemEnum DISP_COND_ITEM_MAX_CR5 = CUS_DispCondItemEnum.ILLUMINANT1_COLOR_EQUATION;

        /// <summary>
        /// 表示条件項目 CR30/18
        /// </summary>
        const CUS_DispCondItemEnum DISP_COND_ITEM_MIN_CR30_18 = CUS_DispCondItemEnum.NONE;
        /// <summary>
        /// Other variations extend to ILLUMINANT2_COLOR_EQUATION, the same end CUR_Command uses
        /// when reading.
        /// </summary>
        const CUS_DispCondItemEnum DISP_COND_ITEM_MAX_CR30_18 = CUS_DispCondItemEnum.ILLUMINANT2_COLOR_EQUATION;

        /// <summary>
        /// ユーザ定義 V1.20未満
        /// </summary>
        const CUS_ColorValueEnum CUSTOM_MIN_BEFORE_V1_10 = CUS_ColorValueEnum.NONE;
        /// <summary>
        /// Selected when IsFirmwareVersionBeforeV1_20 is true, capping custom values at DE_HUNTER.
        /// </summary>
        const CUS_ColorValueEnum CUSTOM_MAX_BEFORE_V1_10 = CUS_ColorValueEnum.DE_HUNTER;

        /// <summary>
        /// ユーザ定義 V1.20以降
        /// </summary>
        const CUS_ColorValueEnum CUSTOM_MIN_FROM_1_20 = CUS_ColorValueEnum.NONE;
        /// <summary>
        /// Selected for firmware from V1.20, extending custom values to USER_INDEX10, the same end
        /// CUR_Command uses.
        /// </summary>
        const CUS_ColorValueEnum CUSTOM_MAX_FROM_1_20 = CUS_ColorValueEnum.USER_INDEX10;

        /// <summary>
        /// Both arguments are read only while building the parameters. A command built for one
        /// device keeps those ranges even if the device changes later.
        /// </summary>
        public CUS_Command(DeviceVariation variation, DeviceFirmwareVersion firmwareVersion)
            : base("CUS",1 , ',', false)
        {
            // Each helper call appends to SendParams as a side effect. Items 1–3 therefore come
            // first, custom 1–9 next, and swapping any two assignments swaps their positions in
            // what is sent.
            Send_DispCondItem1 = SetSendDispCondItemMinMax(variation);
            Send_DispCondItem2 = SetSendDispCondItemMinMax(variation);
            Send_DispCondItem3 = SetSendDispCondItemMinMax(variation);
            Send_Custom1 = SetSendCustomMinMax(firmwareVersion);
            Send_Custom2 = SetSendCustomMinMax(firmwareVersion);
            Send_Custom3 = SetSendCustomMinMax(firmwareVersion);
            Send_Custom4 = SetSendCustomMinMax(firmwareVersion);
            Send_Custom5 = SetSendCustomMinMax(firmwareVersion);
            Send_Custom6 = SetSendCustomMinMax(firmwareVersion);
            Send_Custom7 = SetSendCustomMinMax(firmwareVersion);
            Send_Custom8 = SetSendCustomMinMax(firmwareVersion);
            Send_Custom9 = SetSendCustomMinMax(firmwareVersion);

            // Recv parameters
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        /// <summary>
        /// Creates a display condition parameter, appends it to SendParams, and bounds it by
        /// variation. For example, a CR5 variation gives NONE to ILLUMINANT1_COLOR_EQUATION, and
        /// any other gives NONE to ILLUMINANT2_COLOR_EQUATION.
        /// </summary>
        EnumCommandParameter<CUS_DispCondItemEnum> SetSendDispCondItemMinMax(DeviceVariation variation)
        {
            var item = EnumCommandParameter<CUS_DispCondItemEnum>.Create("");
            SendParams.Add(item);
            if(CM5DeviceVariationUtils.IsCR5(variation))
            {
                item.Min = DISP_COND_ITEM_MIN_CR5;
                item.Max = DISP_COND_ITEM_MAX_CR5;
            }
            else
            {
                item.Min = DISP_COND_ITEM_MIN_CR30_18;
                item.Max = DISP_COND_ITEM_MAX_CR30_18;
            }
            return item;
        }

        /// <summary>
        /// Creates a user-defined color parameter, appends it to SendParams, and bounds it by
        /// firmware. Before V1.20 the range is NONE to DE_HUNTER; otherwise it is NONE to
        /// USER_INDEX10.
        /// </summary>
        EnumCommandParameter<CUS_ColorValueEnum> SetSendCustomMinMax(DeviceFirmwareVersion firmwareVersion)
        {
            var item = EnumCommandParameter<CUS_ColorValueEnum>.Create("");
            SendParams.Add(item);
            if(CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_20(firmwareVersion))
            {
                item.Min = CUSTOM_MIN_BEFORE_V1_10;
                item.Max = CUSTOM_MAX_BEFORE_V1_10;
            }
            else
            {
                item.Min = CUSTOM_MIN_FROM_1_20;
                item.Max = CUSTOM_MAX_FROM_1_20;
            }
            return item;
        }
    }
}
