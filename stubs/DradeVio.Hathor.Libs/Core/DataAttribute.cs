// Stand-in for the vendor framework's data origin (DradeVio.Hathor.Libs.Core.DataAttribute).
using System;

namespace DradeVio.Hathor.Libs.Core
{
    /// <summary>Where measured data came from (a measurement, a stored sample, the demo, ...), as a number.</summary>
    public struct DataAttribute : IEquatable<DataAttribute>
    {
        public static readonly DataAttribute InitValue = new DataAttribute(0);

        public static readonly DataAttribute Measure = new DataAttribute(1);

        public static readonly DataAttribute Measured = Measure;

        public static readonly DataAttribute Measurement = Measure;

        public static readonly DataAttribute Sample = new DataAttribute(2);

        public static readonly DataAttribute WhiteCalibration = new DataAttribute(3);

        public static readonly DataAttribute Demo = new DataAttribute(4);

        public DataAttribute(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public static implicit operator int(DataAttribute attribute)
        {
            return attribute.Value;
        }

        public static bool operator ==(DataAttribute left, DataAttribute right)
        {
            return left.Value == right.Value;
        }

        public static bool operator !=(DataAttribute left, DataAttribute right)
        {
            return left.Value != right.Value;
        }

        public bool Equals(DataAttribute other)
        {
            return other.Value == Value;
        }

        public override bool Equals(object obj)
        {
            return obj is DataAttribute && Equals((DataAttribute)obj);
        }

        public override int GetHashCode()
        {
            return Value;
        }
    }
}
