// Stand-in for the vendor framework's fixed-width text field (DradeVio.Hathor.Libs.Sensor.SerialCommand.StringCommandParameter).
using System;
using System.Text;

namespace DradeVio.Hathor.Libs.Sensor.SerialCommand
{
    /// <summary>Text bytes in a field of Length bytes, sent padded with NUL bytes to Length.</summary>
    public class StringCommandParameter : CommandParameterBase
    {
        public StringCommandParameter(int length, string name = "") : base(name)
        {
            Length = length;
        }

        public int Length { get; }

        public byte[] Value { get; set; } = new byte[0];

        public override byte[] ToPacket()
        {
            var value = Value ?? new byte[0];
            if (value.Length > Length)
            {
                throw OutOfRange(Encoding.ASCII.GetString(value));
            }
            var packet = new byte[Length];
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
