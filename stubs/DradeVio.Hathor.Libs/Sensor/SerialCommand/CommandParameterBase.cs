// Stand-in for the vendor framework's common part of the serial command parameters.
using System;
using System.Text;
using DradeVio.Hathor.Libs.Sensor.Exceptions;

namespace DradeVio.Hathor.Libs.Sensor.SerialCommand
{
    /// <summary>Text conversion shared by the parameters: fields travel as ASCII text.</summary>
    public abstract class CommandParameterBase : ISerialCommandParameter
    {
        protected CommandParameterBase(string name)
        {
            Name = name ?? string.Empty;
        }

        public string Name { get; }

        public abstract byte[] ToPacket();

        public int FromPacket(byte[] packet, int index, int length)
        {
            if (index < 0 || length < 0 || index + length > packet.Length)
            {
                throw new HathorSensorException(string.Format("Parameter {0} lies outside the packet.", Name));
            }
            var field = new byte[length];
            Array.Copy(packet, index, field, 0, length);
            Parse(field);
            return index + length;
        }

        /// <summary>Sets the value from the field's bytes; throws HathorSensorException when the field is malformed
        /// and ArgumentOutOfRangeException when the value lies outside Min..Max.</summary>
        protected virtual void Parse(byte[] field)
        {
            Parse(Encoding.ASCII.GetString(field));
        }

        protected virtual void Parse(string text)
        {
            throw new NotSupportedException();
        }

        protected HathorSensorException Malformed(string text)
        {
            return new HathorSensorException(string.Format("Parameter {0}: malformed field \"{1}\".", Name, text));
        }

        protected ArgumentOutOfRangeException OutOfRange(object value)
        {
            return new ArgumentOutOfRangeException(Name, value, string.Format("Parameter {0} is out of range: {1}", Name, value));
        }
    }
}
