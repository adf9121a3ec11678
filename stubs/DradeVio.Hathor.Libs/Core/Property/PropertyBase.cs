// Stand-in for the vendor framework's property base (DradeVio.Hathor.Libs.Core.Property.PropertyBase<T>).
using System.Collections.Generic;

namespace DradeVio.Hathor.Libs.Core.Property
{
    /// <summary>A property holding one value; two properties are equal when code and value are.</summary>
    public abstract class PropertyBase<T> : IProperty
    {
        protected PropertyBase(PropertyCode code, T value)
        {
            Code = code;
            Value = value;
        }

        public PropertyCode Code { get; }

        public T Value { get; }

        public virtual string DispString
        {
            get { return Value == null ? string.Empty : Value.ToString(); }
        }

        public static bool operator ==(PropertyBase<T> left, PropertyBase<T> right)
        {
            return ReferenceEquals(left, null) ? ReferenceEquals(right, null) : left.Equals(right);
        }

        public static bool operator !=(PropertyBase<T> left, PropertyBase<T> right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            var other = obj as PropertyBase<T>;
            return other != null && other.Code == Code && EqualityComparer<T>.Default.Equals(other.Value, Value);
        }

        public override int GetHashCode()
        {
            return (int)Code ^ (Value == null ? 0 : Value.GetHashCode());
        }

        public override string ToString()
        {
            return DispString;
        }
    }
}
