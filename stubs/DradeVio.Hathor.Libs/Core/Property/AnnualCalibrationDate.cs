// Stand-in for the vendor framework's measured-data property AnnualCalibrationDate (DradeVio.Hathor.Libs.Core.Property.AnnualCalibrationDate).
using System;

namespace DradeVio.Hathor.Libs.Core.Property
{
    public class AnnualCalibrationDate : PropertyBase<DateTime>
    {
        public AnnualCalibrationDate(DateTime value) : base(PropertyCode.AnnualCalibrationDate, value)
        {
        }
    }
}
