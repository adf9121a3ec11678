// Stand-in for the vendor framework's reply code field (DradeVio.Hathor.Libs.Sensor.SerialCommand.ResponseCommandParameter).
using System.Text;

namespace DradeVio.Hathor.Libs.Sensor.SerialCommand
{
    /// <summary>The code that starts every reply: "OK" plus two digits on success, "ER" plus two digits on an error.</summary>
    public class ResponseCommandParameter : CommandParameterBase
    {
        public ResponseCommandParameter(int length, string name = "") : base(name)
        {
            Length = length;
        }

        public int Length { get; }

        public string Value { get; set; } = string.Empty;

        /// <summary>True unless the code is an "OK" code.</summary>
        public bool IsError
        {
            get { return !Value.StartsWith("OK"); }
        }

        public override byte[] ToPacket()
        {
            return Encoding.ASCII.GetBytes(Value);
        }

        protected override void Parse(string text)
        {
            if (text.Length != Length || !(text.StartsWith("OK") || text.StartsWith("ER")))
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
