/*
 * Connects the demo CM-5 and CR-5 cores through SensorMode.Demo(). For each one it checks that the
 * core reports its model name and yields measurement data after dark and white calibration.
 */
using System.Linq;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;
using Xunit;

namespace ConfigTool.Tests.CM5Sensor
{
    /// <summary>The demo cores: connect as their model, calibrate, measure.</summary>
    public class DemoCoreTests
    {
        [Fact]
        public void DemoCM5MeasuresAfterCalibration()
        {
            using (var core = DemoCM5Core.Connect(SensorMode.Demo()))
            {
                Assert.Equal("CM-5", (string)core.Info.Name);
                core.DarkCalibration();
                core.WhiteCalibration();
                var spectrum = core.MeasureByCurrentMeasurementCondition().Spectrums.First();
                // The demo spectrum must hold exactly one value per wavelength that the core's
                // Info reports.
                Assert.Equal((int)core.Info.WavelengthSize, spectrum.Data.Length);
            }
        }

        [Fact]
        public void DemoCR5MeasuresAfterCalibration()
        {
            using (var core = DemoCR5Core.Connect(SensorMode.Demo()))
            {
                Assert.Equal("CR-5", (string)core.Info.Name);
                core.DarkCalibration();
                core.WhiteCalibration();
                // For the CR-5 demo only the presence of banks is checked, not what they contain.
                Assert.NotEmpty(core.MeasureByCurrentMeasurementCondition().Banks);
            }
        }
    }
}
