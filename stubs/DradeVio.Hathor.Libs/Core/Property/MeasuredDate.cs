// Stand-in for the vendor framework's measured-data property MeasuredDate (DradeVio.Hathor.Libs.Core.Property.MeasuredDate).
using System;

namespace DradeVio.Hathor.Libs.Core.Property
{
    public class MeasuredDate : PropertyBase<DateTimeOffset?>
    {
        public MeasuredDate(DateTimeOffset? value) : base(PropertyCode.MeasuredDate, value)
        {
        }
    }
}
