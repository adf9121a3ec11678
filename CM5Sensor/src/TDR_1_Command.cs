/*
 * Describes one TDR exchange that reads a target's colour values. A single 5-wide target number is
 * sent. The reply is declared as a response code, a colour-space selector, three values for each
 * of two lights, an observer selector and two illuminant selectors. Each field is created, added
 * to the base class's send or receive list and exposed as a property in one statement, so the
 * property and the list hold the same object. Min and Max bound the values each field accepts.
 */
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// typeLの測色値を取得。
    /// TargetDataReadコマンドで指定されたカレントターゲットの測色値／分光値のデータ取得を行う。
    /// TargetDataReadで分光値設定になっていなければ、typeMで測色値を取得。
    /// </summary>
    class TDR_1_Command : SerialCommandBase
    {
        
        /// <summary>
        /// TargetDataRead(TDR)発行用コマンドクラスを生成する
        /// </summary>
        public TDR_1_Command() : base("TDR", 1, ',', false)
        {
            // Assigning inside the Add call makes SendParams and Send_TargetNo refer to one
            // instance, so the bounds set on the next lines apply to the listed parameter.
            SendParams.Add(Send_TargetNo = IntCommandParameter.CreateFixedLength(5));
            Send_TargetNo.Min = 1;
            Send_TargetNo.Max = 1000;

            // The order of the Add calls below is the order of the reply fields, with the 4-wide
            // response code first.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // typeM
            RecvParams.Add(Recv_DispCondColorSpace = EnumCommandParameter<TDR_DispCondColorSpaceEnum>.Create());
            Recv_DispCondColorSpace.Min = TDR_DispCondColorSpaceEnum.LAB;
            Recv_DispCondColorSpace.Max = TDR_DispCondColorSpaceEnum.XYZ;
            // Each colour value is PoweredFloatCommandParameter(6, 2) bounded to -999999.00
            // through 999999.00. The first three values belong to the first light and the next
            // three to the second.
            RecvParams.Add(Recv_Light1ColorValue1 = new PoweredFloatCommandParameter(6, 2));
            Recv_Light1ColorValue1.Min = -999999.00;
            Recv_Light1ColorValue1.Max = 999999.00;
            RecvParams.Add(Recv_Light1ColorValue2 = new PoweredFloatCommandParameter(6, 2));
            Recv_Light1ColorValue2.Min = -999999.00;
            Recv_Light1ColorValue2.Max = 999999.00;
            RecvParams.Add(Recv_Light1ColorValue3 = new PoweredFloatCommandParameter(6, 2));
            Recv_Light1ColorValue3.Min = -999999.00;
            Recv_Light1ColorValue3.Max = 999999.00;
            RecvParams.Add(Recv_Light2ColorValue1 = new PoweredFloatCommandParameter(6, 2));
            Recv_Light2ColorValue1.Min = -999999.00;
            Recv_Light2ColorValue1.Max = 999999.00;
            RecvParams.Add(Recv_Light2ColorValue2 = new PoweredFloatCommandParameter(6, 2));
            Recv_Light2ColorValue2.Min = -999999.00;
            Recv_Light2ColorValue2.Max = 999999.00;
            RecvParams.Add(Recv_Light2ColorValue3 = new PoweredFloatCommandParameter(6, 2));
            Recv_Light2ColorValue3.Min = -999999.00;
            Recv_Light2ColorValue3.Max = 999999.00;

            // typeL has this item
            RecvParams.Add(Recv_DispCondObs = EnumCommandParameter<TDR_DispCondObsEnum>.Create());
            Recv_DispCondObs.Min = TDR_DispCondObsEnum.ANGLE2;
            Recv_DispCondObs.Max = TDR_DispCondObsEnum.ANGLE10;

            RecvParams.Add(Recv_DispCondIll1 = EnumCommandParameter<TDR_DispCondIllEnum>.Create());
            Recv_DispCondIll1.Min = TDR_DispCondIllEnum.A;
            Recv_DispCondIll1.Max = TDR_DispCondIllEnum.ID65;
            // The second illuminant's lower bound is NONE instead of A; this is its only
            // difference from the first.
            RecvParams.Add(Recv_DispCondIll2 = EnumCommandParameter<TDR_DispCondIllEnum>.Create());
            Recv_DispCondIll2.Min = TDR_DispCondIllEnum.NONE;
            Recv_DispCondIll2.Max = TDR_DispCondIllEnum.ID65;
        }

        /// <summary>
        /// Id is "TargetColorValueDataRead", while the command text given to the base is "TDR".
        /// Info is always empty.
        /// </summary>
        public string Id { get { return "TargetColorValueDataRead"; } }
        public string Info { get { return string.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public IntCommandParameter Send_TargetNo { get; }
        public EnumCommandParameter<TDR_DispCondColorSpaceEnum> Recv_DispCondColorSpace { get; }
        public PoweredFloatCommandParameter Recv_Light1ColorValue1 { get; }
        public PoweredFloatCommandParameter Recv_Light1ColorValue2 { get; }
        public PoweredFloatCommandParameter Recv_Light1ColorValue3 { get; }
        public PoweredFloatCommandParameter Recv_Light2ColorValue1 { get; }
        public PoweredFloatCommandParameter Recv_Light2ColorValue2 { get; }
        public PoweredFloatCommandParameter Recv_Light2ColorValue3 { get; }
        public EnumCommandParameter<TDR_DispCondObsEnum> Recv_DispCondObs { get; }
        public EnumCommandParameter<TDR_DispCondIllEnum> Recv_DispCondIll1 { get; }
        public EnumCommandParameter<TDR_DispCondIllEnum> Recv_DispCondIll2 { get; }
    }
}
