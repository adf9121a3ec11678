/*
 * Describes the DCR reply that holds counts of stored measurements, and declares no send
 * parameters. RecvParams gets a response code followed by four fixed-length integers: the saved
 * count, the standard-data count and the limit for each. Each count is bounded from 0 up to the
 * value of its matching limit, and each limit has its Min equal to its Max.
 */
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// ユーザーが保存した測定値の個数を読み込むコマンド
    /// </summary>
    class DCR_Command : SerialCommandBase
    {

        #region public property
        /// <summary>
        /// コマンド名
        /// </summary>
        public string Id => "DataCountRead";

        /// <summary>
        /// コマンドの説明
        /// </summary>
        public string Info => string.Empty;

        /// <summary>
        /// 受信パラメータ：レスポンスコマンド
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get; }

        /// <summary>
        /// 受信パラメータ：保存済個数
        /// </summary>
        public IntCommandParameter Recv_SavedCount { get; }

        /// <summary>
        /// 受信パラメータ：標準器系列測定保存済個数
        /// </summary>
        public IntCommandParameter Recv_StandardDataCount { get; }

        /// <summary>
        /// 受信パラメータ：一次画面最大保存可能数
        /// </summary>
        public IntCommandParameter Recv_SavedCountLimit { get; }

        /// <summary>
        /// 受信パラメータ：標準器系列可能最大保存数
        /// </summary>
        public IntCommandParameter Recv_StandardDataCountLimit { get; }

        #endregion

        #region constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DCR_Command() : base("DCR")
        {
            // 受信パラメータの宣言
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // The fixed length of 5 has room for the largest bound here, 4000, which needs four
            // digits.
            RecvParams.Add(Recv_SavedCount = IntCommandParameter.CreateFixedLength(5, string.Empty));

            // The saved count ranges from 0 to 4000, the same number the limit field below is
            // pinned to.
            Recv_SavedCount.Min = 0;
            Recv_SavedCount.Max = 4000;

            RecvParams.Add(Recv_StandardDataCount = IntCommandParameter.CreateFixedLength(5, string.Empty));

            // The standard-data count ranges from 0 to 1000, which is the value its limit field is
            // pinned to.
            Recv_StandardDataCount.Min = 0;
            Recv_StandardDataCount.Max = 1000;

            RecvParams.Add(Recv_SavedCountLimit = IntCommandParameter.CreateFixedLength(5, string.Empty));

            // Min equals Max, so 4000 is the only value inside the range for this field.
            Recv_SavedCountLimit.Min = 4000;
            Recv_SavedCountLimit.Max = 4000;

            RecvParams.Add(Recv_StandardDataCountLimit = IntCommandParameter.CreateFixedLength(5, string.Empty));

            // This limit is pinned to 1000 in the same way, matching the top of the standard-data
            // count's range.
            Recv_StandardDataCountLimit.Min = 1000;
            Recv_StandardDataCountLimit.Max = 1000;
        }
        #endregion
    }
}
