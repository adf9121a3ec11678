// Stand-in for the vendor framework's user calibration plate id (DradeVio.Hathor.Libs.Core.UserCalibrationPlateId).
namespace DradeVio.Hathor.Libs.Core
{
    public class UserCalibrationPlateId : CalibrationPlateId
    {
        public UserCalibrationPlateId(string id, int maxLength) : base(id, maxLength)
        {
        }
    }
}
