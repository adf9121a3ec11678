/*
 * Implements ISerialCommand directly, so building and parsing the TPR exchange both happen in this
 * class. ToPacket joins "TPR" and the 5-wide target number with commas through CombineToPacket.
 * FromPacket walks RecvParams in order. It measures each field up to the next comma and lets the
 * parameter consume it. It requires a comma between fields and stops early when the response code
 * reports an error. Afterwards ErrorHandling rejects a successful reply that still has unread
 * bytes. IsResponseFinished becomes true only when FromPacket finishes without throwing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// TargetParameterReadコマンド
    /// カレントターゲットの各種属性データを読み込む。
    /// </summary>
    class TPR_Command : ISerialCommand
    {
        /// <summary>
        /// TargetParameterRead(TPR)発行用コマンドクラスを生成する
        /// </summary>
        public TPR_Command()
        {
            // Starts false; only the end of FromPacket sets it to true.
            IsResponseFinished = false;
            SendParams = new List<ISerialCommandParameter>();
            RecvParams = new List<ISerialCommandParameter>();

            // The order of the Add calls is the order in which ToPacket writes fields and
            // FromPacket reads them.
            SendParams.Add(Send_TargetNo = IntCommandParameter.CreateFixedLength(5));
            Send_TargetNo.Min = 1;
            Send_TargetNo.Max = 1000;

            // The response code comes first so FromPacket can stop at an error before reading any
            // other field.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(Recv_MeasCondMode = EnumCommandParameter<TPR_MeasCondModeEnum>.Create());
            Recv_MeasCondMode.Min = TPR_MeasCondModeEnum.REFLECTANCE;
            Recv_MeasCondMode.Max = TPR_MeasCondModeEnum.TRANSMITTANCE_LIQUID;
            RecvParams.Add(Recv_MeasCondArea = EnumCommandParameter<TPR_MeasCondAreaEnum>.Create());
            Recv_MeasCondArea.Min = TPR_MeasCondAreaEnum.LAV;
            Recv_MeasCondArea.Max = TPR_MeasCondAreaEnum.SAV;
            RecvParams.Add(Recv_SpecularComponent = EnumCommandParameter<TPR_SpecularComponentEnum>.Create());
            Recv_SpecularComponent.Min = TPR_SpecularComponentEnum.SCI;
            Recv_SpecularComponent.Max = TPR_SpecularComponentEnum.SCE;
            RecvParams.Add(Recv_DataAttr = EnumCommandParameter<TPR_DataAttrEnum>.Create());
            Recv_DataAttr.Min = TPR_DataAttrEnum.REFLECTIVITY;
            Recv_DataAttr.Max = TPR_DataAttrEnum.COLORIMETRIC;
            // The timestamp is a 4-wide year from 2000 to 2050, followed by 2-wide month, day,
            // hour, minute and second.
            RecvParams.Add(Recv_Year = IntCommandParameter.CreateFixedLength(4));
            Recv_Year.Min = 2000;
            Recv_Year.Max = 2050;
            RecvParams.Add(Recv_Month = IntCommandParameter.CreateFixedLength(2));
            Recv_Month.Min = 1;
            Recv_Month.Max = 12;
            RecvParams.Add(Recv_Day = IntCommandParameter.CreateFixedLength(2));
            Recv_Day.Min = 1;
            Recv_Day.Max = 31;
            RecvParams.Add(Recv_Hour = IntCommandParameter.CreateFixedLength(2));
            Recv_Hour.Min = 0;
            Recv_Hour.Max = 23;
            RecvParams.Add(Recv_Minute = IntCommandParameter.CreateFixedLength(2));
            Recv_Minute.Min = 0;
            Recv_Minute.Max = 59;
            RecvParams.Add(Recv_Second = IntCommandParameter.CreateFixedLength(2));
            Recv_Second.Min = 0;
            Recv_Second.Max = 59;
            // The comment must stay last. FromPacket gives it every remaining byte, so commas
            // inside it are not split, and it may be empty.
            RecvParams.Add(Recv_Comment = new VariableLengthStringCommandParameter(20));
        }

        public string Id { get { return "TargetDataParameterRead"; } }
        public string Info { get { return string.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public IntCommandParameter Send_TargetNo { get; }
        public EnumCommandParameter<TPR_MeasCondModeEnum> Recv_MeasCondMode { get; }
        public EnumCommandParameter<TPR_MeasCondAreaEnum> Recv_MeasCondArea { get; }
        public EnumCommandParameter<TPR_SpecularComponentEnum> Recv_SpecularComponent { get; }
        public EnumCommandParameter<TPR_DataAttrEnum> Recv_DataAttr { get; }
        public IntCommandParameter Recv_Year { get; }
        public IntCommandParameter Recv_Month { get; }
        public IntCommandParameter Recv_Day { get; }
        public IntCommandParameter Recv_Hour { get; }
        public IntCommandParameter Recv_Minute { get; }
        public IntCommandParameter Recv_Second { get; }
        public VariableLengthStringCommandParameter Recv_Comment { get; }


        /// <summary>
        /// このデータを送信する際に、コマンド部分などに置換するプロパティ。
        /// </summary>
        public string Command { get { return "TPR"; } }
        /// <summary>
        /// Key-Valueの区切り文字のプロパティ。
        /// 0,100,200 であれば、「,」カンマ。
        /// T,0,100,200 であれば、「,」カンマ。
        /// </summary>
        public char Separator { get { return ','; } }

        public int ResponseCount { get { return 1; } }

        private IList<ISerialCommandParameter> SendParams { get; }
        private IList<ISerialCommandParameter> RecvParams { get; }

        /// <summary>
        /// コマンドのパケットを受信終了したかどうか
        /// </summary>
        public bool IsResponseFinished { get; private set; }

        /// <summary>
        /// 複数のプロパティで配列形式のレスポンスになっているかどうか
        /// </summary>
        public bool IsResponseArray { get { return false; } }

        /// <summary>
        /// パケットから、受信データを取得する。
        /// </summary>
        /// <param name="packet">パケット</param>
        /// <param name="i">Index</param>
        public void FromPacket(byte[] packet, int i) { throw new System.NotSupportedException(); }
        /// <summary>
        /// Parses the reply into RecvParams. The two-argument overload above always throws
        /// NotSupportedException.
        /// </summary>
        public void FromPacket(byte[] packet)
        {
            // idx is the read position in packet. isAnyError keeps the response code's error flag
            // for ErrorHandling.
            var idx = 0;
            var packetLength = packet.Length;
            var isAnyError = false;

            foreach (var recvParam in RecvParams)
            {
                // Running out of bytes is fatal for every field except the comment. The comment
                // may start exactly at the end, which gives it length 0, but any position beyond
                // the end is rejected.
                if (idx >= packetLength)
                {
                    if (!(recvParam is VariableLengthStringCommandParameter) ||
                        (recvParam is VariableLengthStringCommandParameter && idx > packetLength))
                    {
                        throw new HathorSensorException(string.Format("Response format for the command ({0}) is not correct : {1}", this.Command, packet));
                    }
                }

                // Measures the field up to the next comma. For example, from idx 5 with the next
                // comma at index 7 the length is 2; with no later comma it is the rest of the
                // packet.
                var length = LengthOfNextCommand(packet, idx, Separator);
                if (recvParam is VariableLengthStringCommandParameter)
                {
                    // Replaces the comma-based length so the comment takes everything left.
                    length = packetLength - idx;
                }
                // The parameter returns the position after what it consumed. That position must be
                // at a comma or at the end.
                idx = recvParam.FromPacket(packet, idx, length);

                // When bytes remain, the next byte must be a comma, which is skipped. Any other
                // byte rejects the reply.
                if (idx < packetLength)
                {
                    if (packet[idx] != Separator)
                    {
                        throw new HathorSensorException(string.Format("Response format for the command ({0}) is not correct : {1}", this.Command, packet));
                    }
                    idx++;
                }

                // Only the response code is checked. On an error the loop breaks, and the
                // remaining fields are left unparsed.
                if (recvParam is ResponseCommandParameter)
                {
                    var responseParam = (ResponseCommandParameter)recvParam;
                    isAnyError = responseParam.IsError;
                    if (responseParam.IsError)
                    {
                        break;
                    }
                }
            }

            // With an error reply any trailing bytes are accepted. With a successful one, unread
            // bytes raise ReceivedDataEndFuncSensorException.
            ErrorHandling(isAnyError, idx, packetLength, packet);

            // Reached only if nothing above threw, so a rejected reply leaves the flag unchanged.
            IsResponseFinished = true;
        }


        /// <summary>
        /// 指定された区切り文字までのバイト長を返す
        /// 指定された区切り文字が見つからなければ、banに残っているバイト長を返す
        /// </summary>
        /// <param name="packet">検索したいAsciiEncodingされたバイト列</param>
        /// <param name="from">検索開始位置</param>
        /// <param name="separator">区切り文字</param>
        /// <returns>指定された区切り文字までのバイト長</returns>
        private int LengthOfNextCommand(byte[] packet, int from, char separator)
        {
            // Searches for the separator as a single byte starting at from, which matches the
            // ASCII packets this class builds.
            var idx = System.Array.IndexOf(packet, (byte)separator, from);
            if (idx >= 0)
            {
                // Returns an offset relative to from, not an absolute index.
                return idx - from;
            }
            return packet.Length - from;
        }
        /// <summary>
        /// 指定されたインデックスが、指定された長さより小さいか
        /// </summary>
        /// <param name="idx">現在のインデックス</param>
        /// <param name="packetLength">長さ</param>
        /// <returns>trueの場合、インデックスが長さより小さい</returns>
        private bool IsAnotherCommandReceived(int idx, int packetLength)
        {
            // True means bytes remain after idx.
            return idx < packetLength;
        }
        /// <summary>
        /// エラーかどうかのチェック
        /// </summary>
        /// <param name="isError">エラーかどうか</param>
        /// <param name="idx">Indexes</param>
        /// <param name="packetLength">パケットの長さ</param>
        /// <param name="packet">パケットデーター</param>
        private void ErrorHandling(bool isError, int idx, int packetLength, byte[] packet)
        {
            // Throws only when the reply reported no error and yet unread bytes remain.
            if (!isError && this.IsAnotherCommandReceived(idx, packetLength))
            {
                throw new ReceivedDataEndFuncSensorException(string.Format("Data received while NoCommandSequence End Function. ({0}) : {1}", Command, packet));
            }
        }

        /// <summary>
        /// 送信パケットを生成して返す
        /// </summary>
        /// <returns></returns>
        public virtual byte[] ToPacket()
        {
            // The command text comes first, then each send parameter in list order. The result is
            // "TPR", a comma, then the target number bytes.
            var args = new List<byte[]> { Encoding.ASCII.GetBytes(Command) };

            foreach (var sendParam in SendParams)
            {
                args.Add(sendParam.ToPacket());
            }

            return CombineToPacket(args, Separator);
        }

        /// <summary>
        /// 複数のbyte配列を区切り文字で連結する
        /// </summary>
        /// <param name="args">パケットの配列たち</param>
        /// <param name="separator">区切り文字</param>
        /// <returns>連結したパケット</returns>
        private static byte[] CombineToPacket(List<byte[]> args, char separator)
        {
            // The size is every argument plus one separator each, minus the trailing one. For
            // "TPR" and a 5-byte number that is (4 + 6) - 1 = 9 bytes.
            var packet = new byte[args.Sum(c => c.Length + 1) - 1];

            var idx = 0;
            foreach (var arg in args)
            {
                // A separator is written before each argument except the first, so the packet has
                // none at either end.
                if (idx != 0)
                {
                    packet[idx] = (byte)separator;
                    idx++;
                }

                arg.CopyTo(packet, idx);
                idx += arg.Length;
            }
            return packet;
        }
    }
}
