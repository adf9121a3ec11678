// Stand-in for the vendor framework's variable-length text field (DradeVio.Hathor.Libs.Sensor.SerialCommand.VariableLengthStringCommandParameter).
using System;
using System.Text;

namespace DradeVio.Hathor.Libs.Sensor.SerialCommand
{
    /// <summary>Text bytes of up to Length bytes, sent and read as they are.</summary>
    public class VariableLengthStringCommandParameter : CommandParameterBase
    {
        public VariableLengthStringCommandParameter(int length, string name = "") : base(name)
        {
            Length = length;
        }

        /// <summary>The longest text the field takes.</summary>
        public int Length { get; }

        public byte[] Value { get; set; } = new byte[0];

        public override byte[] ToPacket()
        {
            var value = Value ?? new byte[0];
            if (value.Length > Length)
            {
                throw OutOfRange(Encoding.ASCII.GetString(value));
            }
            var packet = new byte[value.Length];
            Array.Copy(value, packet, value.Length);
            return packet;
        }

        protected override void Parse(byte[] field)
        {
            if (field.Length > Length)
            {
                throw Malformed(Encoding.ASCII.GetString(field));
            }
            Value = field;
        }

        public string AsString(SensorStringCharSet charSet = SensorStringCharSet.ASCII)
        {
            return Encoding.ASCII.GetString(Value ?? new byte[0]);
        }
    }
}
