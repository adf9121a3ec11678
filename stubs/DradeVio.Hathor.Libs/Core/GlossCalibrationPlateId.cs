// Stand-in for the vendor framework's gloss calibration plate id (DradeVio.Hathor.Libs.Core.GlossCalibrationPlateId).
namespace DradeVio.Hathor.Libs.Core
{
    public class GlossCalibrationPlateId : CalibrationPlateId
    {
        public GlossCalibrationPlateId(string id, int maxLength) : base(id, maxLength)
        {
        }
    }
}
