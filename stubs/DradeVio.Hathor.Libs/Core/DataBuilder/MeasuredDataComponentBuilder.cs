// Stand-in for the vendor framework's measured data part builder (DradeVio.Hathor.Libs.Core.DataBuilder.MeasuredDataComponentBuilder).
using System;
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Core.DataBuilder
{
    /// <summary>Collects the properties of one bank and builds it.</summary>
    public abstract class MeasuredDataComponentBuilder
    {
        protected MeasuredDataComponent Component { get; }

        protected MeasuredDataComponentBuilder(MeasuredDataComponent component)
        {
            Component = component;
        }

        /// <summary>Adds the property, replacing one of the same code; a null property is skipped.</summary>
        public MeasuredDataComponentBuilder Property(IProperty property)
        {
            if (property != null)
            {
                Component.Properties[property.Code] = property;
            }
            return this;
        }

        public MeasuredDataComponentBuilder MeasuredBy(DeviceModel name, DeviceVariation variation, DeviceSerial serial)
        {
            return Property(name).Property(variation).Property(serial);
        }

        public MeasuredDataComponentBuilder TimeStamp(DateTimeOffset date)
        {
            return Property(new MeasuredDate(date));
        }

        internal MeasuredDataComponent Build()
        {
            return Component;
        }
    }
}
