// Stand-in for the vendor framework's variable-length text field (DradeVio.Hathor.Libs.Sensor.SerialCommand.VariableLengthStringCommandParameter).
using System.Text;

namespace DradeVio.Hathor.Libs.Sensor.SerialCommand
{
    /// <summary>Text of up to Length characters, sent and read as it is.</summary>
    public class VariableLengthStringCommandParameter : CommandParameterBase
    {
        public VariableLengthStringCommandParameter(int length, string name = "") : base(name)
        {
            Length = length;
        }

        /// <summary>The longest text the field takes.</summary>
        public int Length { get; }

        public string Value { get; set; } = string.Empty;

        public override byte[] ToPacket()
        {
            var value = Value ?? string.Empty;
            if (value.Length > Length)
            {
                throw OutOfRange(value);
            }
            return Encoding.ASCII.GetBytes(value);
        }

        protected override void Parse(string text)
        {
            if (text.Length > Length)
            {
                throw Malformed(text);
            }
            Value = text;
        }

        public string AsString(SensorStringCharSet charSet = SensorStringCharSet.ASCII)
        {
            return Value;
        }
    }
}
