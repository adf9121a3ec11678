// Stand-in for the vendor framework's typed measured data part builder (DradeVio.Hathor.Libs.Core.DataBuilder.MeasuredDataComponentBuilder<TSelf>).
using System;
using DradeVio.Hathor.Libs.Core.Property;

namespace DradeVio.Hathor.Libs.Core.DataBuilder
{
    /// <summary>The common calls, returning the concrete builder so that chains go on.</summary>
    public abstract class MeasuredDataComponentBuilder<TSelf> : MeasuredDataComponentBuilder
        where TSelf : MeasuredDataComponentBuilder<TSelf>
    {
        protected MeasuredDataComponentBuilder(MeasuredDataComponent component) : base(component)
        {
        }

        public new TSelf Property(IProperty property)
        {
            base.Property(property);
            return (TSelf)this;
        }

        public new TSelf MeasuredBy(DeviceModel name, DeviceVariation variation, DeviceSerial serial)
        {
            base.MeasuredBy(name, variation, serial);
            return (TSelf)this;
        }

        public new TSelf TimeStamp(DateTimeOffset date)
        {
            base.TimeStamp(date);
            return (TSelf)this;
        }
    }
}
