/*
 * Describes a TDR exchange that reads a target's spectral data. One 5-wide target number from 1 to
 * 1000 is sent. The reply is declared as a 4-wide response code followed by 39 numeric values held
 * in Recv_Ref.
 */
using System.Linq;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// TargetDataReadコマンド
    /// ターゲット分光データの読み込みを行う。測色／分光データは、TargetColorValueDataReadコマンドを使用する。また、モジュールの測定条件データのリード、ライトについてはTargetColorValueParamaeterRead / Write コマンドを使用する。
    /// 測定条件IDによって取得できるデータが異なる。
    ///  2degree 正反射できる  SCI/SCE +SCIに正反射含む
    ///  2degree 正反射できない SCI/SCE +SCI
    ///  10degree SCI/SCE
    ///  測定条件IDに関してはTargetColorValueParameterRead commandで取得することができる。
    /// </summary>
    class TDR_Command : SerialCommandBase
    {
        /// <summary>
        /// TargetDataRead(TDR)発行用コマンドクラスを生成する
        /// </summary>
        public TDR_Command() : base("TDR", 1, ',', false)
        {
            SendParams.Add(Send_TargetNo = IntCommandParameter.CreateFixedLength(5));
            Send_TargetNo.Min = 1;
            Send_TargetNo.Max = 1000;

            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // Each element is stored in the array and appended to RecvParams in the same step.
            // Recv_Ref[i] is therefore the reply field right after i earlier values; for example,
            // Recv_Ref[0] directly follows the response code.
            Recv_Ref = new PoweredFloatCommandParameter[39];
            foreach (var i in Enumerable.Range(0, 39))
            {
                RecvParams.Add(Recv_Ref[i] = new PoweredFloatCommandParameter(5, 2));
                Recv_Ref[i].Min = -2.00;
                // Every value is PoweredFloatCommandParameter(5, 2) bounded to -2.00 through
                // 300.00.
                Recv_Ref[i].Max = 300.00;
            }
        }

        public string Id { get { return "TargetDataRead"; } }
        public string Info { get { return string.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public PoweredFloatCommandParameter[] Recv_Ref { get; }
        public IntCommandParameter Send_TargetNo { get; }
    }
}
