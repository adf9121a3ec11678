/*
 * Defines the CUR command as a receive-only layout for a custom display reply. RecvParams holds
 * thirteen entries in a fixed order: the response code, three display condition items, then nine
 * user-defined color values. Both enum kinds get one constant range shared through private
 * constants, and nothing depends on device model or firmware.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// CURコマンド
    /// </summary>
    class CUR_Command : SerialCommandBase
    {
        public string Id => "CustomDisplayRead";
        public string Info => string.Empty;

        // 戻りパラメータ定義
        public ResponseCommandParameter Recv_ResponseCode { get; }

        /// <summary>
        /// Each of the three display condition items is bounded by DISP_COND_ITEM_MIN and
        /// DISP_COND_ITEM_MAX.
        /// </summary>
        public EnumCommandParameter<CUR_DispCondItemEnum> Recv_DispCondItem1 { get; }
        public EnumCommandParameter<CUR_DispCondItemEnum> Recv_DispCondItem2 { get; }
        public EnumCommandParameter<CUR_DispCondItemEnum> Recv_DispCondItem3 { get; }

        /// <summary>
        /// Each of the nine user-defined values is bounded by CUSTOM_MIN and CUSTOM_MAX.
        /// </summary>
        public EnumCommandParameter<CUR_ColorValueEnum> Recv_Custom1 { get; }
        public EnumCommandParameter<CUR_ColorValueEnum> Recv_Custom2 { get; }
        public EnumCommandParameter<CUR_ColorValueEnum> Recv_Custom3 { get; }
        public EnumCommandParameter<CUR_ColorValueEnum> Recv_Custom4 { get; }
        public EnumCommandParameter<CUR_ColorValueEnum> Recv_Custom5 { get; }
        public EnumCommandParameter<CUR_ColorValueEnum> Recv_Custom6 { get; }
        public EnumCommandParameter<CUR_ColorValueEnum> Recv_Custom7 { get; }
        public EnumCommandParameter<CUR_ColorValueEnum> Recv_Custom8 { get; }
        public EnumCommandParameter<CUR_ColorValueEnum> Recv_Custom9 { get; }


        /// <summary>
        /// DispCondItem
        /// </summary>
        const CUR_DispCondItemEnum DISP_COND_ITEM_MIN = CUR_DispCondItemEnum.NONE;
        /// <summary>
        /// These match the CUS_Command bounds for non-CR5 devices, so a reply is not restricted to
        /// the narrower CR5 range.
        /// </summary>
        const CUR_DispCondItemEnum DISP_COND_ITEM_MAX = CUR_DispCondItemEnum.ILLUMINANT2_COLOR_EQUATION;

        /// <summary>
        /// Custom
        /// </summary>
        const CUR_ColorValueEnum CUSTOM_MIN = CUR_ColorValueEnum.NONE;
        /// <summary>
        /// These match the CUS_Command bounds for firmware from V1.20, so a reply is not restricted
        /// to the range ending at DE_HUNTER.
        /// </summary>
        const CUR_ColorValueEnum CUSTOM_MAX = CUR_ColorValueEnum.USER_INDEX10;


        /// <summary>
        /// The constructor takes no variation or firmware version, so every instance gets identical
        /// ranges. Add calls run in field order: the response code first, then items 1–3, then
        /// custom 1–9. Reordering these calls or inserting an entry shifts the position of every
        /// later entry in RecvParams.
        /// </summary>
        public CUR_Command()
            : base("CUR", 1, ',', false)
        {
            // 制御レスポンスコード
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));

            // 表示条件項目1
            RecvParams.Add(Recv_DispCondItem1 = EnumCommandParameter<CUR_DispCondItemEnum>.Create(""));
            // Bounds are set after Add on the same object the list holds. This pattern repeats for
            // each of the twelve enum entries below.
            Recv_DispCondItem1.Min = DISP_COND_ITEM_MIN;
            Recv_DispCondItem1.Max = DISP_COND_ITEM_MAX;

            // 表示条件項目2
            RecvParams.Add(Recv_DispCondItem2 = EnumCommandParameter<CUR_DispCondItemEnum>.Create(""));
            Recv_DispCondItem2.Min = DISP_COND_ITEM_MIN;
            Recv_DispCondItem2.Max = DISP_COND_ITEM_MAX;

            // 表示条件項目3
            RecvParams.Add(Recv_DispCondItem3 = EnumCommandParameter<CUR_DispCondItemEnum>.Create(""));
            Recv_DispCondItem3.Min = DISP_COND_ITEM_MIN;
            Recv_DispCondItem3.Max = DISP_COND_ITEM_MAX;

            // ユーザ定義1
            RecvParams.Add(Recv_Custom1 = EnumCommandParameter<CUR_ColorValueEnum>.Create(""));
            Recv_Custom1.Min = CUSTOM_MIN;
            Recv_Custom1.Max = CUSTOM_MAX;

            // ユーザ定義2
            RecvParams.Add(Recv_Custom2 = EnumCommandParameter<CUR_ColorValueEnum>.Create(""));
            Recv_Custom2.Min = CUSTOM_MIN;
            Recv_Custom2.Max = CUSTOM_MAX;

            // ユーザ定義3
            RecvParams.Add(Recv_Custom3 = EnumCommandParameter<CUR_ColorValueEnum>.Create(""));
            Recv_Custom3.Min = CUSTOM_MIN;
            Recv_Custom3.Max = CUSTOM_MAX;

            // ユーザ定義4
            RecvParams.Add(Recv_Custom4 = EnumCommandParameter<CUR_ColorValueEnum>.Create(""));
            Recv_Custom4.Min = CUSTOM_MIN;
            Recv_Custom4.Max = CUSTOM_MAX;

            // ユーザ定義5
            RecvParams.Add(Recv_Custom5 = EnumCommandParameter<CUR_ColorValueEnum>.Create(""));
            Recv_Custom5.Min = CUSTOM_MIN;
            Recv_Custom5.Max = CUSTOM_MAX;

            // ユーザ定義6
            RecvParams.Add(Recv_Custom6 = EnumCommandParameter<CUR_ColorValueEnum>.Create(""));
            Recv_Custom6.Min = CUSTOM_MIN;
            Recv_Custom6.Max = CUSTOM_MAX;

            // ユーザ定義7
            RecvParams.Add(Recv_Custom7 = EnumCommandParameter<CUR_ColorValueEnum>.Create(""));
            Recv_Custom7.Min = CUSTOM_MIN;
            Recv_Custom7.Max = CUSTOM_MAX;

            // ユーザ定義8
            RecvParams.Add(Recv_Custom8 = EnumCommandParameter<CUR_ColorValueEnum>.Create(""));
            Recv_Custom8.Min = CUSTOM_MIN;
            Recv_Custom8.Max = CUSTOM_MAX;

            // ユーザ定義9
            RecvParams.Add(Recv_Custom9 = EnumCommandParameter<CUR_ColorValueEnum>.Create(""));
            Recv_Custom9.Min = CUSTOM_MIN;
            Recv_Custom9.Max = CUSTOM_MAX;
        }
    }
}
