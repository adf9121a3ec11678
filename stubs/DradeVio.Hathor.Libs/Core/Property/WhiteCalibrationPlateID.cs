// Stand-in for the vendor framework's measured-data property WhiteCalibrationPlateID (DradeVio.Hathor.Libs.Core.Property.WhiteCalibrationPlateID).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class WhiteCalibrationPlateID : PropertyBase<string>
    {
        public WhiteCalibrationPlateID(string value) : base(PropertyCode.WhiteCalibrationPlateID, value)
        {
        }
    }
}
