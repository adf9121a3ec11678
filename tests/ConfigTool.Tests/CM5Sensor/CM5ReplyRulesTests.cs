using System;
using System.Linq;
using CM5Instrument;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;
using Xunit;
using static DradeVio.Hathor.Sensors.CM5Sensor.CM5.CM5Const;

namespace ConfigTool.Tests.CM5Sensor
{
    /// <summary>How the driver treats the instrument's replies and the values it is asked to send.</summary>
    public class CM5ReplyRulesTests : IDisposable
    {
        private readonly SimulatedInstrument _instrument = new SimulatedInstrument();

        public void Dispose()
        {
            _instrument.Dispose();
        }

        [Theory]
        [InlineData("ER00", typeof(CommandInvalidSensorException))]
        [InlineData("ER03", typeof(InvalidParameterSensorException))]
        [InlineData("ER20", typeof(WriteDataSensorException))]
        [InlineData("ER69", typeof(DataProtectedSensorException))]
        public void ErrorCodeRaisesItsSensorException(string code, Type expected)
        {
            using (var core = CM5Core.SimpleConnect(_instrument.PortName, 2000))
            {
                _instrument.Answer("WZS", code);
                var error = Assert.ThrowsAny<HathorSensorException>(() => core.SetWizardDisplay(CM5OnOffAttributeEnum.ON));
                Assert.IsType(expected, error);
                Assert.Equal(code, error.ErrorCode);
            }
        }

        [Theory]
        [InlineData("OK00,7", typeof(HathorArgumentOutOfRangeSensorException))]
        [InlineData("OK00,x", typeof(HathorSensorException))]
        [InlineData("OK00,3,4", typeof(ReceivedDataEndFuncSensorException))]
        [InlineData("OK00", typeof(HathorSensorException))]
        [InlineData("NG00,3", typeof(HathorSensorException))]
        public void MalformedReplyIsRefused(string reply, Type expected)
        {
            using (var core = CM5Core.SimpleConnect(_instrument.PortName, 2000))
            {
                _instrument.Answer("DBR", reply);
                var error = Assert.ThrowsAny<HathorSensorException>(() => core.GetDisplayBrightness());
                Assert.IsType(expected, error);
            }
        }

        [Theory]
        [InlineData(0)]
        [InlineData(6)]
        public void OutOfRangeValueIsNotSent(int brightness)
        {
            using (var core = CM5Core.SimpleConnect(_instrument.PortName, 2000))
            {
                Assert.Throws<ArgumentOutOfRangeException>(() => core.SetDisplayBrightness(brightness));
                Assert.DoesNotContain(_instrument.Received, p => p.StartsWith("DBS"));
            }
        }

        [Fact]
        public void ConnectToAPortWithoutInstrumentFails()
        {
            var closed = new SimulatedInstrument();
            var portName = closed.PortName;
            closed.Dispose();
            Assert.Throws<ConnectFailedSensorException>(() => CM5Core.Connect(portName, 500));
        }

        [Fact]
        public void SilentInstrumentTimesOut()
        {
            using (var core = CM5Core.SimpleConnect(_instrument.PortName, 300))
            {
                _instrument.Answer("DBR", null);
                Assert.Throws<SensorTimeoutException>(() => core.GetDisplayBrightness());
            }
        }
    }
}
