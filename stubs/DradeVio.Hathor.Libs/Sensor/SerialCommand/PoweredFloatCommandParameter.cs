// Stand-in for the vendor framework's scaled decimal field (DradeVio.Hathor.Libs.Sensor.SerialCommand.PoweredFloatCommandParameter).
using System;
using System.Globalization;
using System.Text;

namespace DradeVio.Hathor.Libs.Sensor.SerialCommand
{
    /// <summary>A decimal number sent as a fixed-width integer of value x 10^power (e.g. length 5, power 2: 12.34 is "01234").</summary>
    public class PoweredFloatCommandParameter : SerialCommandParameter_t<double>
    {
        public PoweredFloatCommandParameter(int length, int power, string name = "") : base(name)
        {
            Length = length;
            Power = power;
        }

        public int Length { get; }

        public int Power { get; }

        public double? Min { get; set; }

        public double? Max { get; set; }

        public override byte[] ToPacket()
        {
            CheckRange(Value);
            var scaled = (long)Math.Round(Value * Math.Pow(10, Power), MidpointRounding.AwayFromZero);
            var sign = scaled < 0 ? "-" : string.Empty;
            var text = sign + Math.Abs(scaled).ToString(CultureInfo.InvariantCulture).PadLeft(Length - sign.Length, '0');
            if (text.Length > Length)
            {
                throw OutOfRange(Value);
            }
            return Encoding.ASCII.GetBytes(text);
        }

        protected override void Parse(string text)
        {
            long scaled;
            if (text.Length != Length ||
                !long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out scaled))
            {
                throw Malformed(text);
            }
            var value = scaled / Math.Pow(10, Power);
            CheckRange(value);
            Value = value;
        }

        private void CheckRange(double value)
        {
            if ((Min.HasValue && value < Min.Value) || (Max.HasValue && value > Max.Value))
            {
                throw OutOfRange(value);
            }
        }
    }
}
