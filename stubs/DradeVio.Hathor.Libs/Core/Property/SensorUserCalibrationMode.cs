// Stand-in for the vendor framework's measured-data property SensorUserCalibrationMode (DradeVio.Hathor.Libs.Core.Property.SensorUserCalibrationMode).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class SensorUserCalibrationMode : PropertyBase<SensorUserCalibrationModeEnum>
    {
        public static readonly SensorUserCalibrationMode False = new SensorUserCalibrationMode(SensorUserCalibrationModeEnum.False);

        public static readonly SensorUserCalibrationMode True = new SensorUserCalibrationMode(SensorUserCalibrationModeEnum.True);

        public SensorUserCalibrationMode(SensorUserCalibrationModeEnum value) : base(PropertyCode.SensorUserCalibrationMode, value)
        {
        }
    }
}
