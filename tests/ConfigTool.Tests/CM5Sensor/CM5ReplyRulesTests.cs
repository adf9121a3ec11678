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

        [Fact]
        public void ErrorCodeRaisesItsSensorException()
        {
            using (var core = CM5Core.SimpleConnect(_instrument.PortName, 2000))
            {
                _instrument.Answer("WZS", "ER69");
                var error = Assert.ThrowsAny<HathorSensorException>(() => core.SetWizardDisplay(CM5OnOffAttributeEnum.ON));
                Assert.IsType<DataProtectedSensorException>(error);
                Assert.Equal("ER69", error.ErrorCode);
            }
        }

        /// <summary>The brightness read command takes 1 to 5 only.</summary>
        [Fact]
        public void ReadValueOutsideTheCommandsRangeIsRefused()
        {
            using (var core = CM5Core.SimpleConnect(_instrument.PortName, 2000))
            {
                _instrument.Answer("DBR", "OK00,7");
                Assert.Throws<HathorArgumentOutOfRangeSensorException>(() => core.GetDisplayBrightness());
            }
        }

        /// <summary>The brightness set command takes 1 to 5 only: each bound keeps its value from the line.</summary>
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

        /// <summary>The CM-5 driver refuses an instrument of another model, after trying once more.</summary>
        [Fact]
        public void ConnectToAnotherModelFailsAfterOneRetry()
        {
            using (var cr5 = new SimulatedInstrument(SimulatedInstrument.CR5))
            {
                Assert.Throws<ConnectFailedSensorException>(() => CM5Core.Connect(cr5.PortName, 2000));
                Assert.Equal(2, cr5.Received.Count(p => p.StartsWith("IDR")));
            }
        }
    }
}
