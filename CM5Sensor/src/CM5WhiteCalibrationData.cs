/*
 * Holds a white calibration table that must have exactly 39 values; the caller's array is stored
 * by reference, not copied.
 */
using DradeVio.Hathor.Libs.Infrastructure;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    public class CM5WhiteCalibrationData
    {
        private double[] _calData;

        public CM5WhiteCalibrationData(double[] calData)
        {
            HathorAssert.Assert(calData.Length == 39);
            _calData = calData;
        }

        public double[] CalData { get => _calData; private set => _calData = value; }
    }
}
