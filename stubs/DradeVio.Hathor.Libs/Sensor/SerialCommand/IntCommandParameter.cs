// Stand-in for the vendor framework's integer field (DradeVio.Hathor.Libs.Sensor.SerialCommand.IntCommandParameter).
using System.Globalization;
using System.Text;

namespace DradeVio.Hathor.Libs.Sensor.SerialCommand
{
    /// <summary>An integer sent as a fixed-width decimal field, padded with zeros (or spaces).</summary>
    public class IntCommandParameter : CommandParameterBase
    {
        private readonly char _pad;

        private IntCommandParameter(int length, char pad, string name) : base(name)
        {
            Length = length;
            _pad = pad;
        }

        public static IntCommandParameter CreateFixedLength(int length, string name = "")
        {
            return new IntCommandParameter(length, '0', name);
        }

        public static IntCommandParameter CreateSpaceFixedLength(int length, string name = "")
        {
            return new IntCommandParameter(length, ' ', name);
        }

        public int Length { get; }

        public int Value { get; set; }

        public int? Min { get; set; }

        public int? Max { get; set; }

        public override byte[] ToPacket()
        {
            CheckRange(Value);
            var digits = System.Math.Abs((long)Value).ToString(CultureInfo.InvariantCulture);
            var sign = Value < 0 ? "-" : string.Empty;
            var text = _pad == '0'
                ? sign + digits.PadLeft(Length - sign.Length, '0')
                : (sign + digits).PadLeft(Length, ' ');
            if (text.Length > Length)
            {
                throw OutOfRange(Value);
            }
            return Encoding.ASCII.GetBytes(text);
        }

        protected override void Parse(string text)
        {
            int value;
            if (text.Length != Length ||
                !int.TryParse(text.Trim(), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
            {
                throw Malformed(text);
            }
            CheckRange(value);
            Value = value;
        }

        private void CheckRange(int value)
        {
            if ((Min.HasValue && value < Min.Value) || (Max.HasValue && value > Max.Value))
            {
                throw OutOfRange(value);
            }
        }
    }
}
