// Stand-in for the vendor framework's fixed-width text field (DradeVio.Hathor.Libs.Sensor.SerialCommand.StringCommandParameter).
using System.Text;

namespace DradeVio.Hathor.Libs.Sensor.SerialCommand
{
    /// <summary>Text of at most Length characters, sent padded with spaces to Length; read back without the padding.</summary>
    public class StringCommandParameter : CommandParameterBase
    {
        public StringCommandParameter(int length, string name = "") : base(name)
        {
            Length = length;
        }

        public int Length { get; }

        public string Value { get; set; } = string.Empty;

        public override byte[] ToPacket()
        {
            var value = Value ?? string.Empty;
            if (value.Length > Length)
            {
                throw OutOfRange(value);
            }
            return Encoding.ASCII.GetBytes(value.PadRight(Length, ' '));
        }

        protected override void Parse(string text)
        {
            if (text.Length > Length)
            {
                throw Malformed(text);
            }
            Value = text.TrimEnd(' ');
        }

        public string AsString(SensorStringCharSet charSet = SensorStringCharSet.ASCII)
        {
            return Value;
        }
    }
}
