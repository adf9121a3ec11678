/*
 * Checks two ways of connecting CM5Core, each against a SimulatedInstrument made for the test and
 * disposed after it. SimpleConnect gives the identity and condition read at connect. A full
 * Connect changes the averaging only while it is open. The second test chains three connections to
 * the same simulated port, so what one connection leaves on the instrument is what the next one
 * reads.
 */
using System;
using System.Linq;
using CM5Instrument;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;
using Xunit;

namespace ConfigTool.Tests.CM5Sensor
{
    public class CM5CoreTests : IDisposable
    {
        private readonly SimulatedInstrument _instrument = new SimulatedInstrument();

        public void Dispose()
        {
            _instrument.Dispose();
        }

        [Fact]
        public void SimpleConnectReadsIdentityAndCondition()
        {
            using (var core = CM5Core.SimpleConnect(_instrument.PortName, 2000))
            {
                Assert.Equal("CM-5", (string)core.Info.Name);
                // The serial's display string may carry leading zeros, so they are trimmed before
                // the comparison with 1234.
                Assert.Equal("1234", core.Info.Serial.DispString.TrimStart('0'));
                Assert.Equal("1.20.0000", core.Info.FirmwareVersion.DispString);
                Assert.Equal(CM5Const.CM5MeasCondModeEnum.REFLECTANCE, core.MeasCondMode);
            }
        }

        [Fact]
        public void FullConnectMeasuresSinglyAndGivesTheAveragingBackOnDisconnect()
        {
            using (var core = CM5Core.SimpleConnect(_instrument.PortName, 2000))
            {
                core.SetMeasurementCondition(CM5Const.CM5MeasCondModeEnum.REFLECTANCE, CM5Const.CM5MeasurementAreaEnum.MAV, CM5Const.CM5SpecularComponentEnum.SCE, 5);
            }
            using (var core = CM5Core.Connect(_instrument.PortName, 2000))
            {
                // While the full connection is open the averaging reads 1, though 5 was set, and
                // the area MAV set before is kept.
                Assert.Equal((1, CM5Const.CM5MeasurementAreaEnum.MAV), (core.MeasCondAutoAverageTimes, core.MeasurementArea));
            }
            using (var core = CM5Core.SimpleConnect(_instrument.PortName, 2000))
            {
                // A fresh connection after the full one is disposed reads 5 again, so the
                // averaging set before Connect is back.
                Assert.Equal(5, core.MeasCondAutoAverageTimes);
            }
        }
    }
}
