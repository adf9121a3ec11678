/*
 * Defines the serial commands for the CM5 device. Each class pairs a three-letter command code
 * with an ordered list of send parameters, which are written into the outgoing packet, and an
 * ordered list of receive parameters, which are parsed from the reply; Min and Max set the allowed
 * value ranges. Most classes derive from SerialCommandBase with response count 1 and a comma
 * separator. UNR_Command and ULR_Command implement ISerialCommand directly, with their own packet
 * building and parsing, so that their last text field receives every remaining reply byte, commas
 * included. The highest user index number depends on the firmware version: 3 before V1_20,
 * otherwise 10.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using DradeVio.Hathor.Libs.Sensor.Exceptions;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    #region SHR_Command Read Shutter Status Command
    /// <summary>
    /// Reads the shutter state; the reply is parsed as a response code followed by a shutter status
    /// enum value.
    /// </summary>
    internal class SHR_Command : SerialCommandBase
    {
        public string Id { get { return "ShutterStatusRead"; } }
        public string Info { get { return String.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public EnumCommandParameter<SHR_ShutterStatusEnum> Recv_ShutterStatus { get; }
        public SHR_Command()
             : base("SHR", 1, ',', false)
        {
            // Receive parameters are matched to reply fields in the order they are added, so the
            // response code has to be added before the status.
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(Recv_ShutterStatus = EnumCommandParameter<SHR_ShutterStatusEnum>.Create(string.Empty));
            // Limits the accepted status to the enum range CLOSE through OPEN; the parameter
            // enforces this range.
            Recv_ShutterStatus.Min = SHR_ShutterStatusEnum.CLOSE;
            Recv_ShutterStatus.Max = SHR_ShutterStatusEnum.OPEN;
        }
    }
    #endregion
    #region SHS_Command Set Shutter Status Command
    /// <summary>
    /// Sets the shutter state: one enum value is sent, and the reply carries only a response code.
    /// </summary>
    internal class SHS_Command : SerialCommandBase
    {
        public string Id { get { return "ShutterStatusSet"; } }
        public string Info { get { return String.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public EnumCommandParameter<SHS_ShutterStatusEnum> Send_ShutterStatus { get; }
        public SHS_Command()
             : base("SHS", 1, ',', false)
        {
            // The send parameter's value must be assigned before the packet is built, and it must
            // lie within CLOSE through OPEN.
            SendParams.Add(Send_ShutterStatus = EnumCommandParameter<SHS_ShutterStatusEnum>.Create(string.Empty));
            Send_ShutterStatus.Min = SHS_ShutterStatusEnum.CLOSE;
            Send_ShutterStatus.Max = SHS_ShutterStatusEnum.OPEN;
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
    }
    #endregion
    #region PRR_Command Read Target Data Protect On/Off
    /// <summary>
    /// Reads whether target data protection is on or off; the reply is a response code followed by
    /// an OFF/ON enum value.
    /// </summary>
    internal class PRR_Command : SerialCommandBase
    {
        public string Id { get { return "TargetDataProtectRead"; } }
        public string Info { get { return String.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public EnumCommandParameter<PRR_ProtectStatusEnum> Recv_ProtectStatus { get; }
        public PRR_Command()
             : base("PRR", 1, ',', false)
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(Recv_ProtectStatus = EnumCommandParameter<PRR_ProtectStatusEnum>.Create(string.Empty));
            Recv_ProtectStatus.Min = PRR_ProtectStatusEnum.OFF;
            Recv_ProtectStatus.Max = PRR_ProtectStatusEnum.ON;
        }
    }
    #endregion
    #region PRS_Command Set Target Data Protect On/Off
    /// <summary>
    /// Sets target data protection to OFF or ON; the reply carries only a response code.
    /// </summary>
    internal class PRS_Command : SerialCommandBase
    {
        public string Id { get { return "TargetDataProtectSet"; } }
        public string Info { get { return String.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public EnumCommandParameter<PRS_ProtectStatusEnum> Send_ProtectStatus { get; }
        public PRS_Command()
             : base("PRS", 1, ',', false)
        {
            SendParams.Add(Send_ProtectStatus = EnumCommandParameter<PRS_ProtectStatusEnum>.Create(string.Empty));
            Send_ProtectStatus.Min = PRS_ProtectStatusEnum.OFF;
            Send_ProtectStatus.Max = PRS_ProtectStatusEnum.ON;
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
    }
    #endregion
    #region MAR_Command Read Manual Averaged Measurement Times
    /// <summary>
    /// Reads the manual averaging count, a fixed-length integer limited to 1 through 30.
    /// </summary>
    internal class MAR_Command : SerialCommandBase
    {
        public string Id { get { return "ManualAveragedMeasurementTimesRead"; } }
        public string Info { get { return String.Empty; } }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public IntCommandParameter Recv_MeasCondManuAve { get; }
        public MAR_Command()
             : base("MAR", 1, ',', false)
        {
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // Fixed length 2 matches the range below, whose largest value, 30, has two digits.
            RecvParams.Add(Recv_MeasCondManuAve = IntCommandParameter.CreateFixedLength(2, string.Empty));
            Recv_MeasCondManuAve.Min = 1;
            Recv_MeasCondManuAve.Max = 30;
        }
    }
    #endregion
    #region MAS_Command Set Manual Averaged Measurement Times
    /// <summary>
    /// Writes the manual averaging count; the value sent must lie between 1 and 30.
    /// </summary>
    internal class MAS_Command : SerialCommandBase
    {
        public string Id { get { return "ManualAveragedMeasurementTimesSet"; } }
        public string Info { get { return String.Empty; } }

        public IntCommandParameter Send_MeasCondManuAve { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public MAS_Command()
             : base("MAS", 1, ',', false)
        {
            SendParams.Add(Send_MeasCondManuAve = IntCommandParameter.CreateFixedLength(2, string.Empty));
            Send_MeasCondManuAve.Min = 1;
            Send_MeasCondManuAve.Max = 30;
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
    }
    #endregion
    #region UNR_Command Read Personal Information
    /// <summary>
    /// Reads the name and text stored under a user index number. It builds and parses packets
    /// itself, so the text field can take the whole rest of the reply.
    /// </summary>
    internal class UNR_Command : ISerialCommand
    {
        public UNR_Command(DeviceFirmwareVersion firmwareVersion)
        {
            // Starts as false and is set to true only when the reply's response code reports an
            // error, which ends parsing early.
            IsResponseFinished = false;
            SendParams = new List<ISerialCommandParameter>();
            RecvParams = new List<ISerialCommandParameter>();

            SendParams.Add(Send_UserIndexNo = IntCommandParameter.CreateFixedLength(2, string.Empty));
            Send_UserIndexNo.Min = 1;
            // Devices with firmware before V1_20 accept indexes 1 to 3, later firmware accepts 1
            // to 10; UNS, UND, ULR and ULS use the same rule.
            Send_UserIndexNo.Max = CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_20(firmwareVersion) ? 3 : 10;
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // Reply fields in order: response code, name (built with 10), text (built with 100).
            // FromPacket relies on the text being the third field.
            RecvParams.Add(Recv_UserIndexName = new VariableLengthStringCommandParameter(10));
            RecvParams.Add(Recv_UserIndex = new VariableLengthStringCommandParameter(100));
        }

        #region Implementation of ISerialCommand
        public string Id { get { return "UserIndexRead"; } }
        public string Info { get { return String.Empty; } }
        public string Command { get { return "UNR"; } }
        public char Separator { get { return ','; } }
        public int ResponseCount { get { return 1; } }
        public int DataCount { get; private set; }
        public bool IsResponseFinished { get; private set; }
        public bool IsResponseArray { get { return true; } }

        public IntCommandParameter Send_UserIndexNo { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public VariableLengthStringCommandParameter Recv_UserIndexName { get; }
        public VariableLengthStringCommandParameter Recv_UserIndex { get; }

        /// <summary>
        /// Both lists are created in the constructor and belong to this instance; their order sets
        /// the field order on the wire.
        /// </summary>
        private IList<ISerialCommandParameter> SendParams { get; }
        private IList<ISerialCommandParameter> RecvParams { get; }

        /// <summary>
        /// Joins the ASCII command code and each send parameter's bytes with commas. For example,
        /// if the index number packs to two bytes, the packet is "UNR", a comma and those two
        /// bytes, 6 bytes in all.
        /// </summary>
        public byte[] ToPacket()
        {
            var args = new List<byte[]>();
            args.Add(ASCIIEncoding.ASCII.GetBytes(Command));
            foreach (var param in SendParams)
            {
                args.Add(param.ToPacket());
            }

            return CombineToPacket(args, Separator);
        }

        /// <summary>
        /// This overload always throws NotSupportedException; replies must be parsed with
        /// FromPacket(byte[], int).
        /// </summary>
        public void FromPacket(byte[] packet)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Walks the reply once, keeping a byte position. Each receive parameter parses its field,
        /// the following comma is skipped, and the next parameter starts after it.
        /// </summary>
        public void FromPacket(byte[] packet, int i)
        {
            var currentPos = 0;
            var paramCount = 0;
            var packetLength = packet.Length;

            foreach (var param in RecvParams)
            {
                // Throws if the reply runs out before every parameter has been parsed, unless an
                // error code has already ended the parse.
                if (currentPos >= packetLength)
                {
                    throw new HathorSensorException(
                        string.Format("Response format for the command ({0}) is not correct : {1}", Command, packet));
                }

                // By default a field runs up to the next comma, or to the end of the packet if no
                // comma follows.
                var packetLen = LengthOfNextCommand(packet, currentPos, Separator);
                // The third field (paramCount 2, the text) gets all remaining bytes. For example,
                // if the reply ends with ",a,b", the text parameter receives "a,b" and is not cut
                // off at the inner comma.
                if (paramCount == 2)
                {
                    packetLen = packetLength - currentPos;
                }

                paramCount++;

                try
                {
                    // The parameter returns the position just after the bytes it consumed; the
                    // separator check below starts from there.
                    currentPos = param.FromPacket(packet, currentPos, packetLen);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    var message = string.Format(
                          TheGlobalization.Default.T((IDString)"IDS_RECV_PARAM_OUT_OF_RANGE_MESSAGE")
                        , String.IsNullOrEmpty(Command) ? String.Empty : Command);

                    TheLogger.Error(message + (!String.IsNullOrEmpty(ex.ParamName) ? "\t" + ex.ParamName : String.Empty));
                    throw new HathorArgumentOutOfRangeSensorException(message);
                }

                // When bytes remain after a field, the next byte must be the comma separator, or
                // the reply is rejected as malformed. At the very end no separator is expected.
                if (currentPos < packetLength)
                {
                    if (packet[currentPos] != Separator)
                    {
                        throw new HathorSensorException(
                            string.Format("Response format for the command ({0}) is not correct : {1}", Command, packet));
                    }
                    currentPos++;
                }

                // An error response code stops parsing at once, so the name and text stay unparsed
                // and IsResponseFinished is set to true.
                if (param is ResponseCommandParameter && (param as ResponseCommandParameter).IsError)
                {
                    IsResponseFinished = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Joins the byte arrays with one separator byte between neighbours. The size is the sum of
        /// (length + 1) minus 1: for parts of 3 and 2 bytes, (4 + 3) - 1 = 6, enough for one comma.
        /// The command code is always the first part, so the list is never empty.
        /// </summary>
        private static byte[] CombineToPacket(List<byte[]> args, char separator)
        {
            byte[] result = new byte[args.Sum(c => c.Length + 1) - 1];
            int i = 0;

            foreach (var arg in args)
            {
                // A nonzero write position means something has already been written, so a
                // separator goes in first; the first part is written without one.
                if (i != 0)
                {
                    result[i] = (byte)separator;
                    i++;
                }

                arg.CopyTo(result, i);
                i += arg.Length;
            }

            return result;
        }

        /// <summary>
        /// Calculate length of a next Command
        /// </summary>
        /// <returns>Length of next command</returns>
        private int LengthOfNextCommand(byte[] packet, int from, char separator)
        {
            // Searches for the separator byte from the given position onward. The length returned
            // excludes the separator itself, e.g. position 4 with the next comma at 9 gives 5.
            int index = Array.IndexOf(packet, (byte)separator, from);
            if (index >= 0)
            {
                return index - from;
            }
            else
            {
                return packet.Length - from;
            }
        }
        #endregion
    }
    #endregion
    #region UNS_Command Write Personal Information
    /// <summary>
    /// Writes a user index entry: index number, name (built with 10) and text (built with 100),
    /// sent in that order. The reply carries only a response code.
    /// </summary>
    internal class UNS_Command : SerialCommandBase
    {
        public string Id { get { return "UserIndexSet"; } }
        public string Info { get { return String.Empty; } }

        public IntCommandParameter Send_UserIndexNo { get; }
        public VariableLengthStringCommandParameter Send_UserIndexName { get; }
        public VariableLengthStringCommandParameter Send_UserIndex { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public UNS_Command(DeviceFirmwareVersion firmwareVersion)
             : base("UNS", 1, ',', false)
        {
            SendParams.Add(Send_UserIndexNo = IntCommandParameter.CreateFixedLength(2, string.Empty));
            Send_UserIndexNo.Min = 1;
            Send_UserIndexNo.Max = CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_20(firmwareVersion) ? 3 : 10;
            SendParams.Add(Send_UserIndexName = new VariableLengthStringCommandParameter(10));
            SendParams.Add(Send_UserIndex = new VariableLengthStringCommandParameter(100));
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
    }
    #endregion
    #region UND_Command Delete User Index
    /// <summary>
    /// Deletes the entry at a user index number; the index range follows the same firmware rule as
    /// the other user index commands.
    /// </summary>
    internal class UND_Command : SerialCommandBase
    {
        public string Id { get { return "UserIndexDelete"; } }
        public string Info { get { return String.Empty; } }

        public IntCommandParameter Send_UserIndexNo { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public UND_Command(DeviceFirmwareVersion firmwareVersion)
             : base("UND", 1, ',', false)
        {
            SendParams.Add(Send_UserIndexNo = IntCommandParameter.CreateFixedLength(2, string.Empty));
            Send_UserIndexNo.Min = 1;
            Send_UserIndexNo.Max = CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_20(firmwareVersion) ? 3 : 10;
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
    }
    #endregion
    #region ULR_Command Read UserClass infmation code/read for user check
    /// <summary>
    /// Reads the user class string stored under a user index number. Parsing works as in
    /// UNR_Command, but there are only two reply fields.
    /// </summary>
    internal class ULR_Command : ISerialCommand
    {
        public ULR_Command(DeviceFirmwareVersion firmwareVersion)
        {
            IsResponseFinished = false;
            SendParams = new List<ISerialCommandParameter>();
            RecvParams = new List<ISerialCommandParameter>();

            SendParams.Add(Send_UserIndexNo = IntCommandParameter.CreateFixedLength(2, string.Empty));
            Send_UserIndexNo.Min = 1;
            Send_UserIndexNo.Max = CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_20(firmwareVersion) ? 3 : 10;
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // Reply fields: response code, then the user class string (built with 200). The string
            // is the last field and receives every remaining byte.
            RecvParams.Add(Recv_UserClass = new StringCommandParameter(200));
        }

        #region Implementation of ISerialCommand
        public string Id { get { return "UserClassRead"; } }
        public string Info { get { return String.Empty; } }
        public string Command { get { return "ULR"; } }
        public char Separator { get { return ','; } }
        public int ResponseCount { get { return 1; } }
        public int DataCount { get; private set; }
        public bool IsResponseFinished { get; private set; }
        public bool IsResponseArray { get { return true; } }

        public IntCommandParameter Send_UserIndexNo { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public StringCommandParameter Recv_UserClass { get; }

        private IList<ISerialCommandParameter> SendParams { get; }
        private IList<ISerialCommandParameter> RecvParams { get; }

        public byte[] ToPacket()
        {
            var args = new List<byte[]>();
            args.Add(ASCIIEncoding.ASCII.GetBytes(Command));
            foreach (var param in SendParams)
            {
                args.Add(param.ToPacket());
            }

            return CombineToPacket(args, Separator);
        }

        public void FromPacket(byte[] packet)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same walk as in UNR_Command: comma-delimited fields, a separator check after each field,
        /// and an early stop on an error response code.
        /// </summary>
        public void FromPacket(byte[] packet, int i)
        {
            var currentPos = 0;
            var paramCount = 0;
            var packetLength = packet.Length;

            foreach (var param in RecvParams)
            {
                if (currentPos >= packetLength)
                {
                    throw new HathorSensorException(
                        string.Format("Response format for the command ({0}) is not correct : {1}", Command, packet));
                }

                var packetLen = LengthOfNextCommand(packet, currentPos, Separator);
                // The second field (paramCount 1, the user class) takes the rest of the packet, so
                // commas inside it do not split it.
                if (paramCount == 1)
                {
                    packetLen = packetLength - currentPos;
                }

                paramCount++;

                try
                {
                    currentPos = param.FromPacket(packet, currentPos, packetLen);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    var message = string.Format(
                          TheGlobalization.Default.T((IDString)"IDS_RECV_PARAM_OUT_OF_RANGE_MESSAGE")
                        , String.IsNullOrEmpty(Command) ? String.Empty : Command);

                    TheLogger.Error(message + (!String.IsNullOrEmpty(ex.ParamName) ? "\t" + ex.ParamName : String.Empty));
                    throw new HathorArgumentOutOfRangeSensorException(message);
                }

                if (currentPos < packetLength)
                {
                    if (packet[currentPos] != Separator)
                    {
                        throw new HathorSensorException(
                            string.Format("Response format for the command ({0}) is not correct : {1}", Command, packet));
                    }
                    currentPos++;
                }

                if (param is ResponseCommandParameter && (param as ResponseCommandParameter).IsError)
                {
                    IsResponseFinished = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Builds the packet as in UNR_Command, e.g. 3 bytes of command code plus a 2-byte index
        /// gives 6 bytes with one comma.
        /// </summary>
        private static byte[] CombineToPacket(List<byte[]> args, char separator)
        {
            byte[] result = new byte[args.Sum(c => c.Length + 1) - 1];
            int i = 0;

            foreach (var arg in args)
            {
                if (i != 0)
                {
                    result[i] = (byte)separator;
                    i++;
                }

                arg.CopyTo(result, i);
                i += arg.Length;
            }

            return result;
        }

        /// <summary>
        /// Calculate length of a next Command
        /// </summary>
        /// <returns>Length of next command</returns>
        private int LengthOfNextCommand(byte[] packet, int from, char separator)
        {
            // Returns the distance from the start position to the next comma, or to the end of the
            // packet if no comma follows.
            int index = Array.IndexOf(packet, (byte)separator, from);
            if (index >= 0)
            {
                return index - from;
            }
            else
            {
                return packet.Length - from;
            }
        }
        #endregion
    }
    #endregion
    #region ULS_Command Write UserClass infmation code/read for user check
    /// <summary>
    /// Writes the user class string (built with 200) for a user index number; the reply carries
    /// only a response code.
    /// </summary>
    internal class ULS_Command : SerialCommandBase
    {
        public string Id { get { return "UserClassSet"; } }
        public string Info { get { return String.Empty; } }

        public IntCommandParameter Send_UserIndexNo { get; }
        public StringCommandParameter Send_UserClass { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public ULS_Command(DeviceFirmwareVersion firmwareVersion)
             : base("ULS", 1, ',', false)
        {
            SendParams.Add(Send_UserIndexNo = IntCommandParameter.CreateFixedLength(2, string.Empty));
            Send_UserIndexNo.Min = 1;
            Send_UserIndexNo.Max = CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_20(firmwareVersion) ? 3 : 10;
            SendParams.Add(Send_UserClass = new StringCommandParameter(200));
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
    }
    #endregion
}
