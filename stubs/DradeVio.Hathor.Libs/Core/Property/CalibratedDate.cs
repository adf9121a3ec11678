// Stand-in for the vendor framework's measured-data property CalibratedDate (DradeVio.Hathor.Libs.Core.Property.CalibratedDate).
using System;

namespace DradeVio.Hathor.Libs.Core.Property
{
    public class CalibratedDate : PropertyBase<DateTimeOffset?>
    {
        public CalibratedDate(DateTimeOffset? value) : base(PropertyCode.CalibratedDate, value)
        {
        }
    }
}
