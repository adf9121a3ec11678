// Stand-in for the vendor framework's serial command base (DradeVio.Hathor.Libs.Sensor.SerialCommand.SerialCommandBase).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor.Exceptions;

namespace DradeVio.Hathor.Libs.Sensor.SerialCommand
{
    /// <summary>
    /// A command whose packet is its name followed by the send parameters, joined by the separator,
    /// and whose reply is the receive parameters in order, joined the same way.
    /// </summary>
    public abstract class SerialCommandBase : ISerialCommand
    {
        protected SerialCommandBase(string command, int responseCount = 1, char separator = ',', bool isResponseArray = false)
        {
            Command = command;
            ResponseCount = responseCount;
            Separator = separator;
            IsResponseArray = isResponseArray;
            SendParams = new List<ISerialCommandParameter>();
            RecvParams = new List<ISerialCommandParameter>();
        }

        string ISerialCommand.Info
        {
            get { return string.Empty; }
        }

        public string Command { get; }

        public char Separator { get; }

        public int ResponseCount { get; }

        public bool IsResponseArray { get; }

        public bool IsResponseFinished { get; private set; }

        protected IList<ISerialCommandParameter> SendParams { get; }

        protected IList<ISerialCommandParameter> RecvParams { get; }

        public virtual byte[] ToPacket()
        {
            var parts = new List<byte[]> { Encoding.ASCII.GetBytes(Command) };
            parts.AddRange(SendParams.Select(p => p.ToPacket()));
            var packet = new List<byte>();
            foreach (var part in parts)
            {
                if (packet.Count > 0)
                {
                    packet.Add((byte)Separator);
                }
                packet.AddRange(part);
            }
            return packet.ToArray();
        }

        public void FromPacket(byte[] packet, int i)
        {
            FromPacket(packet);
        }

        /// <summary>
        /// Reads the receive parameters in order. A reply that ends early, lacks a separator, or holds bytes after
        /// the last field is refused; after an error code the rest is not read.
        /// </summary>
        public virtual void FromPacket(byte[] packet)
        {
            var idx = 0;
            var isError = false;
            for (var n = 0; n < RecvParams.Count; n++)
            {
                var param = RecvParams[n];
                var isLastText = n == RecvParams.Count - 1 && param is VariableLengthStringCommandParameter;
                if (idx > packet.Length || (idx == packet.Length && !isLastText))
                {
                    throw new HathorSensorException(string.Format("Response format for the command ({0}) is not correct : {1}", Command, Encoding.ASCII.GetString(packet)));
                }
                var next = Array.IndexOf(packet, (byte)Separator, idx);
                var length = (next < 0 || isLastText) ? packet.Length - idx : next - idx;
                try
                {
                    idx = param.FromPacket(packet, idx, length);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    var message = string.Format(TheGlobalization.Default.T((IDString)"IDS_RECV_PARAM_OUT_OF_RANGE_MESSAGE"), Command);
                    TheLogger.Error(message + "\t" + ex.ParamName);
                    throw new HathorArgumentOutOfRangeSensorException(message);
                }
                var response = param as ResponseCommandParameter;
                if (response != null && response.IsError)
                {
                    isError = true;
                    break;
                }
                if (idx < packet.Length)
                {
                    if (packet[idx] != Separator)
                    {
                        throw new HathorSensorException(string.Format("Response format for the command ({0}) is not correct : {1}", Command, Encoding.ASCII.GetString(packet)));
                    }
                    idx++;
                }
            }
            if (!isError && idx < packet.Length)
            {
                throw new ReceivedDataEndFuncSensorException(string.Format("Data received while NoCommandSequence End Function. ({0}) : {1}", Command, Encoding.ASCII.GetString(packet)));
            }
            IsResponseFinished = true;
        }
    }
}
