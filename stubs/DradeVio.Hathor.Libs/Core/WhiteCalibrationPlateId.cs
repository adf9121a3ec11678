// Stand-in for the vendor framework's white calibration plate id (DradeVio.Hathor.Libs.Core.WhiteCalibrationPlateId).
using DradeVio.Hathor.Libs.Sensor.Constants;

namespace DradeVio.Hathor.Libs.Core
{
    public class WhiteCalibrationPlateId : CalibrationPlateId
    {
        /// <summary>The id length a plate of each standard carries.</summary>
        private const int StandardIdLength = 7;

        public WhiteCalibrationPlateId(string id, int maxLength) : base(id, maxLength)
        {
        }

        /// <summary>A plate whose id is a number (as the demo instruments give it).</summary>
        public WhiteCalibrationPlateId(int id, int maxLength) : base(id.ToString(System.Globalization.CultureInfo.InvariantCulture), maxLength)
        {
        }

        public WhiteCalibrationPlateId(string id, WhiteCalibrationStandard standard) : base(id, StandardIdLength)
        {
            Standard = standard;
        }

        public WhiteCalibrationStandard Standard { get; }
    }
}
