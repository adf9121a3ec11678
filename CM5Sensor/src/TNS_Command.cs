using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// TargetNumberSetコマンド
    /// 測定対象のターゲット番号を設定する。
    /// </summary>
    class TNS_Command : SerialCommandBase
    {
        /// <summary>
        /// TargetNumberSet(TNS)発行用コマンドクラスを生成する
        /// </summary>
        public TNS_Command() :
            base("TNS", 1, ',', false)
        {
            // The response code is the first received field, ahead of any data.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // The target number is written as a fixed-length field of 5 and limited to 1 through
            // 1000.
            SendParams.Add(Send_TargetNo = IntCommandParameter.CreateFixedLength(5));
            Send_TargetNo.Min = 1;
            Send_TargetNo.Max = 1000;
        }

        /// <summary>
        /// The Id names the command for callers. The wire command is the "TNS" passed to the base
        /// constructor.
        /// </summary>
        public string Id { get { return "TargetNumberSet"; } }
        public string Info { get { return string.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public IntCommandParameter Send_TargetNo { get; }
    }
}
