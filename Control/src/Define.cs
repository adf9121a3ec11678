using System;
using Dradevio;

namespace Control
{
    /// <summary>
    /// デバイス情報クラス
    /// </summary>
    public class ConnectableInstInfo
    {
        #region 測定器情報
        /// <summary>
        /// 初期化
        /// </summary>
        public ConnectableInstInfo()
        {

        }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="comNum">com番号</param>
		/// <param name="instName">機種名</param>
		public ConnectableInstInfo(int comNum, string instName)
        {
            // SerialNum stays 0 and Version stays null here, and the combo box shows the model
            // name.
            ComPort = comNum;
            InstName = instName;
            DisplayText = instName;
        }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="comPort">com番号</param>
		/// <param name="serialNum">シリアルNo</param>
		/// <param name="instName">機種名</param>
		/// <param name="version">バージョン</param>
        public ConnectableInstInfo(int comPort, int serialNum , string instName, string version)
        {
            // DisplayText is set to the model name, not to a combination with port or serial, so
            // two units of the same model show the same combo box text.
            ComPort = comPort;
            SerialNum = serialNum;
            Version = version;
            InstName = instName;
            DisplayText = instName;
        }

        /// <summary>
        /// COMポート
        /// </summary>
        public int ComPort { get; set; }

        /// <summary>
        /// シリアルNo
        /// </summary>
        public int SerialNum { get; set; }
        
        /// <summary>
        /// バージョン
        /// </summary>
        public string Version { get; set; }
        
        /// <summary>
        /// 測定器機種名
        /// </summary>
        public string InstName { get; set; }

        /// <summary>
        /// コンボボックスへ表示するテキスト
        /// </summary>
        public string DisplayText { get; set; }

        /// <summary>
        /// 定期校正日
        /// </summary>
        public DateTime? PeriodicalCalDate { get; set; }
        #endregion
    }

    /// <summary>
    /// デバイス情報クラス（接続済み）
    /// </summary>
    public class ConnectedInstInfo : ConnectableInstInfo
    {
        #region 測定器情報

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConnectedInstInfo()
        {

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="comNum"></param>
        /// <param name="info"></param>
        public ConnectedInstInfo(int comNum, InstrumentInfo info)
        {
            // DisplayText is not assigned here, so it stays null unless the caller sets it. The
            // calibration dates and diagnosis results also stay unset.
            ComPort = comNum;
            Version = info.Version;
            InstName = info.Name;
            SerialNum = info.SerialNum;
        }

        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="info"></param>
        public ConnectedInstInfo(ConnectedInstInfo info)
        {
            // Only port, version, name and serial are copied. DisplayText, PeriodicalCalDate, the
            // other calibration dates, the diagnosis fields and VariationCode keep their defaults
            // in the new object, so a caller who needs them must copy them separately.
            ComPort = info.ComPort;
            Version = info.Version;
            InstName = info.InstName;
            SerialNum = info.SerialNum;
        }

        /// <summary>
        /// ホワイト校正日
        /// </summary>
        public DateTime? WhiteCalDate { get; set; }

        /// <summary>
        /// ゼロ校正日
        /// </summary>
        public DateTime? ZeroCalDate { get; set; }

        /// <summary>
        /// 光沢校正日
        /// </summary>
        public DateTime? GlossCalDate { get; set; }

        /// <summary>
        /// 年次校正日
        /// </summary>
        public DateTime? AnnualCalDate { get; set; }

        /// <summary>
        /// ユーザ校正日
        /// </summary>
        public DateTime? UserCalDate { get; set; }

        /// <summary>
        /// 診断日時
        /// </summary>
        public DateTime DiagnosisDate { get; set; }

        /// <summary>
        /// 再現性
        /// </summary>
        public DiagnosisResult Repeatability { get; set; }

        /// <summary>
        /// 再現精度
        /// </summary>
        public DiagnosisResult Reproductivity { get; set; }

        /// <summary>
        /// 光源
        /// </summary>
        public DiagnosisResult Lightsource { get; set; }

        /// <summary>
        /// 変動係数コード
        /// </summary>
        public int VariationCode { get; set; }

        #endregion
    }

    /// <summary>
    /// Firmバージョン未サポートの測定器の場合に発生する例外です。
    /// </summary>
    public class FirmVersionNotSupportedException : Exception
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FirmVersionNotSupportedException()
        {

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message"></param>
        public FirmVersionNotSupportedException(string message) : base(message)
        {

        }
    }

    /// <summary>
    /// SDK例外
    /// </summary>
    public class SDKException : Exception
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SDKException()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SDKException(String message) : base(message)
        {
        }

        /// <summary>
        /// SDKの返却値
        /// </summary>
        public ReturnMessage ReturnMessage { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ret"></param>
        public SDKException(ReturnMessage ret)
        {
            // No message is passed to the base class, so base.Message is the default Exception
            // text. Message then reads that text followed by the error code in brackets.
            this.ReturnMessage = ret;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ret"></param>
        public SDKException(String message, ReturnMessage ret) : base(message)
        {
            this.ReturnMessage = ret;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message"></param>
        /// <param name="iD"></param>
        /// <param name="ret"></param>
        public SDKException(String message, String iD, ReturnMessage ret) : base(message)
        {
            // The iD argument is accepted but not stored in any member.
            this.ReturnMessage = ret;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message"></param>
        /// <param name="iD"></param>
        public SDKException(String message, String iD) : base(message)
        {
        }

        /// <summary>
        /// メッセージを取得または設定
        /// </summary>
        public override string Message
        {
            get
            {
                // With no SDK return value, only the plain message is returned. With one, the
                // error code is appended, for example "Open failed" with errorCode 12 gives "Open
                // failed [12]".
                if(ReturnMessage == null)
				{
                    return base.Message;
                }
                else
				{
                    string retMsg =
                        string.Format ("{0} [{1}]", base.Message, ReturnMessage.errorCode);
                    return retMsg;
                }
            }
        }
    }
}
