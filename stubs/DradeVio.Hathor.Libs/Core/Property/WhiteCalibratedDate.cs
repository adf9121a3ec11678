// Stand-in for the vendor framework's measured-data property WhiteCalibratedDate (DradeVio.Hathor.Libs.Core.Property.WhiteCalibratedDate).
using System;

namespace DradeVio.Hathor.Libs.Core.Property
{
    public class WhiteCalibratedDate : PropertyBase<DateTimeOffset?>
    {
        public WhiteCalibratedDate(DateTimeOffset? value) : base(PropertyCode.WhiteCalibratedDate, value)
        {
        }
    }
}
