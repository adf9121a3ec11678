// Stand-in for the vendor framework's enum field (DradeVio.Hathor.Libs.Sensor.SerialCommand.EnumCommandParameter<T>).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace DradeVio.Hathor.Libs.Sensor.SerialCommand
{
    /// <summary>An enum member sent as its number in decimal; only Min..Max (by number), and AvailableValueList when set, is accepted.</summary>
    public class EnumCommandParameter<T> : CommandParameterBase where T : struct, Enum
    {
        private EnumCommandParameter(string name) : base(name)
        {
        }

        public static EnumCommandParameter<T> Create(string name = "")
        {
            return new EnumCommandParameter<T>(name);
        }

        public T Value { get; set; }

        public T? Min { get; set; }

        public T? Max { get; set; }

        /// <summary>When set, only these values are accepted (besides the Min..Max range).</summary>
        public List<T> AvailableValueList { get; set; }

        public override byte[] ToPacket()
        {
            CheckRange(Value);
            return Encoding.ASCII.GetBytes(Convert.ToInt64(Value).ToString(CultureInfo.InvariantCulture));
        }

        protected override void Parse(string text)
        {
            long number;
            if (text.Length == 0 || !long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out number))
            {
                throw Malformed(text);
            }
            var value = (T)Enum.ToObject(typeof(T), number);
            CheckRange(value);
            Value = value;
        }

        private void CheckRange(T value)
        {
            var number = Convert.ToInt64(value);
            if ((Min.HasValue && number < Convert.ToInt64(Min.Value)) || (Max.HasValue && number > Convert.ToInt64(Max.Value))
                || (AvailableValueList != null && !AvailableValueList.Contains(value)))
            {
                throw OutOfRange(value);
            }
        }
    }
}
