// Stand-in for the vendor framework's measured data part base (DradeVio.Hathor.Libs.Core.MeasuredDataComponent).
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Core
{
    public abstract class MeasuredDataComponent : IMeasuredDataComponent
    {
        public IDictionary<PropertyCode, IProperty> Properties { get; } = new Dictionary<PropertyCode, IProperty>();

        public bool HasProperty(PropertyCode code)
        {
            return Properties.ContainsKey(code);
        }

        public IProperty Property(PropertyCode code)
        {
            IProperty property;
            return Properties.TryGetValue(code, out property) ? property : null;
        }
    }
}
