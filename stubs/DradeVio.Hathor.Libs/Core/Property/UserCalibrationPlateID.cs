// Stand-in for the vendor framework's measured-data property UserCalibrationPlateID (DradeVio.Hathor.Libs.Core.Property.UserCalibrationPlateID).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class UserCalibrationPlateID : PropertyBase<string>
    {
        public UserCalibrationPlateID(string value) : base(PropertyCode.UserCalibrationPlateID, value)
        {
        }
    }
}
