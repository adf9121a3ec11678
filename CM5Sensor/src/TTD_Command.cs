using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// Resets a reference's tolerances to their defaults.
    /// </summary>
    internal class TTD_Command : SerialCommandBase
    {
        public TTD_Command()
            : base("TTD", 1, ',')
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // The reference number field is five characters wide and the allowed range goes up to
            // 1000.
            SendParams.Add(Send_TargetNo = IntCommandParameter.CreateFixedLength(5, ""));
            Send_TargetNo.Min = 1;
            Send_TargetNo.Max = 1000;
        }

        public string Id { get { return "TargetToleranceDefaultSet"; } }

        public string Info { get { return string.Empty; } }

        //出力されるパラメータ↓
        public ResponseCommandParameter Recv_ResponseCode { get; }

        //入力されるパラメータ↓
        public IntCommandParameter Send_TargetNo { get; }

    }
}
