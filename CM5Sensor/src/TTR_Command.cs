/*
 * Defines the "TTR" read command for a target's colour-space tolerance. It sends a target number,
 * a tolerance type and the colour value the tolerance refers to. After the response code, it
 * receives an upper and a lower limit, each given as a used/unused flag followed by a value. The
 * properties hold the same parameter objects that the constructor adds to SendParams and
 * RecvParams.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class TTR_Command : SerialCommandBase
    {
        public TTR_Command()
            : base("TTR", 1, ',')
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            SendParams.Add(Send_TargetNo = IntCommandParameter.CreateFixedLength(5, ""));
            Send_TargetNo.Min = 1;
            Send_TargetNo.Max = 1000;
            // Min and Max are both COLOR_VALUE, so that is the only tolerance type in range.
            SendParams.Add(Send_ToleranceType = EnumCommandParameter<TTR_ToleranceTypeEnum>.Create(""));
            Send_ToleranceType.Min = TTR_ToleranceTypeEnum.COLOR_VALUE;
            Send_ToleranceType.Max = TTR_ToleranceTypeEnum.COLOR_VALUE;
            SendParams.Add(Send_ToleranceTypeValue = EnumCommandParameter<TTR_ColorValueEnum>.Create(""));
            Send_ToleranceTypeValue.Min = TTR_ColorValueEnum.XYZ_X;
            Send_ToleranceTypeValue.Max = TTR_ColorValueEnum.WHITENESS_HUNTER;
            // The received fields follow the response code in pair order: upper flag, upper value,
            // lower flag, lower value. The property declarations below are in a different order,
            // which does not change the lists.
            RecvParams.Add(Recv_UpperLimitUsePresence = EnumCommandParameter<TTR_UsePresenceEnum>.Create(""));
            Recv_UpperLimitUsePresence.Min = TTR_UsePresenceEnum.UNUSED;
            Recv_UpperLimitUsePresence.Max = TTR_UsePresenceEnum.USE;
            // The bounds 0x0001..0x00C8 are 1..200 in decimal. The limit values are created with
            // CreateSpaceFixedLength, unlike the send fields, which use CreateFixedLength.
            RecvParams.Add(Recv_UpperLimitValue = IntCommandParameter.CreateSpaceFixedLength(4, ""));
            Recv_UpperLimitValue.Min = 0x0001;
            Recv_UpperLimitValue.Max = 0x00C8;
            RecvParams.Add(Recv_LowerLimitUsePresence = EnumCommandParameter<TTR_UsePresenceEnum>.Create(""));
            Recv_LowerLimitUsePresence.Min = TTR_UsePresenceEnum.UNUSED;
            Recv_LowerLimitUsePresence.Max = TTR_UsePresenceEnum.USE;
            // The lower limit repeats the upper limit's length and its 1..200 bounds.
            RecvParams.Add(Recv_LowerLimitValue = IntCommandParameter.CreateSpaceFixedLength(4, ""));
            Recv_LowerLimitValue.Min = 0x0001;
            Recv_LowerLimitValue.Max = 0x00C8;


        }

        /// <summary>
        /// This Id names a read operation, whereas the TDS commands' Ids name data sets being
        /// written.
        /// </summary>
        public string Id { get { return "TargetColorSpaceToleranceDataRead"; } }
        public string Info { get { return string.Empty; } }

        //出力されるパラメータ↓
        public ResponseCommandParameter Recv_ResponseCode { get; }

        //入力されるパラメータ↓
        public IntCommandParameter Send_TargetNo { get; }

        public EnumCommandParameter<TTR_UsePresenceEnum> Recv_UpperLimitUsePresence { get; }

        public EnumCommandParameter<TTR_ToleranceTypeEnum> Send_ToleranceType { get; }

        public IntCommandParameter Recv_UpperLimitValue { get; }

        public EnumCommandParameter<TTR_ColorValueEnum> Send_ToleranceTypeValue { get; }

        public EnumCommandParameter<TTR_UsePresenceEnum> Recv_LowerLimitUsePresence { get; }

        public IntCommandParameter Recv_LowerLimitValue { get; }
    }
}
