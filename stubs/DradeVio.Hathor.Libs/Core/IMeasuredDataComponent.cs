// Stand-in for the vendor framework's measured data part (DradeVio.Hathor.Libs.Core.IMeasuredDataComponent).
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Core
{
    /// <summary>One bank of measured data (a spectrum, colour values, colorimetric values) with its properties.</summary>
    public interface IMeasuredDataComponent
    {
        IDictionary<PropertyCode, IProperty> Properties { get; }

        bool HasProperty(PropertyCode code);

        IProperty Property(PropertyCode code);
    }
}
