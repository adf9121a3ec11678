// Stand-in for the vendor framework's white calibration plate ID property (DradeVio.Hathor.Libs.Core.Property.WhiteCalibrationPlateId).
using System;

namespace DradeVio.Hathor.Libs.Core.Property
{
    /// <summary>The ID of a white calibration plate, at most maxLength characters.</summary>
    public class WhiteCalibrationPlateId
    {
        public WhiteCalibrationPlateId(string id, int maxLength)
        {
            if (id == null || id.Length > maxLength)
            {
                throw new ArgumentException("White calibration plate ID longer than " + maxLength + " characters.");
            }

            DispString = id;
        }

        public string DispString { get; }
    }
}
