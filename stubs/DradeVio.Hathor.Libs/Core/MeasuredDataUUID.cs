// Stand-in for the vendor framework's measured data id (DradeVio.Hathor.Libs.Core.MeasuredDataUUID).
using System;

namespace DradeVio.Hathor.Libs.Core
{
    public class MeasuredDataUUID : IEquatable<MeasuredDataUUID>
    {
        public MeasuredDataUUID(Guid value)
        {
            Value = value;
        }

        public Guid Value { get; }

        public bool Equals(MeasuredDataUUID other)
        {
            return other != null && other.Value == Value;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as MeasuredDataUUID);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
    }
}
