// Stand-in for the vendor framework's measured-data property UserCalibratedDate (DradeVio.Hathor.Libs.Core.Property.UserCalibratedDate).
using System;

namespace DradeVio.Hathor.Libs.Core.Property
{
    public class UserCalibratedDate : PropertyBase<DateTimeOffset?>
    {
        public UserCalibratedDate(DateTimeOffset? value) : base(PropertyCode.UserCalibratedDate, value)
        {
        }
    }
}
