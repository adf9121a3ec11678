/*
 * Drives CR5Core against a simulated CR-5 over its port. One test checks that a calibrated
 * measurement returns the simulator's next XYZ values. The other checks that the sensor-trigger
 * mode sends its switching commands in order. xUnit builds a fresh class instance for each test,
 * so each test gets its own simulator, which Dispose releases.
 */
using System;
using System.Linq;
using CM5Instrument;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;
using Xunit;

namespace ConfigTool.Tests.CM5Sensor
{
    public class CR5CoreTests : IDisposable
    {
        private readonly SimulatedInstrument _instrument = new SimulatedInstrument(SimulatedInstrument.CR5);

        public void Dispose()
        {
            _instrument.Dispose();
        }

        [Fact]
        public void ConnectsAndMeasures()
        {
            using (var core = CR5Core.Connect(_instrument.PortName, 2000))
            {
                Assert.Equal("CR-5", (string)core.Info.Name);
                core.DarkCalibration();
                core.WhiteCalibration();
                // Colors.Single() throws unless exactly one colour entry comes back, and [0] takes
                // the first value of that entry.
                var color = core.MeasureByCurrentMeasurementCondition().Colors.Single()[0];
                Assert.Equal(_instrument.NextMeasurement, new[] { color.X, color.Y, color.Z });
            }
        }

        [Fact]
        public void RemoteTriggerModeIsSwitchedOnTheInstrument()
        {
            using (var core = CR5Core.Connect(_instrument.PortName, 2000))
            {
                core.DarkCalibration();
                core.WhiteCalibration();
                core.StartSensorTriggerMeasurementMode(d => { }, e => { });
                // The trigger loop polls the instrument; end the mode once it has.
                System.Threading.SpinWait.SpinUntil(() => _instrument.Received.Contains("RDR,0"), 10000);
                // Execution reaches this line once RDR,0 has arrived, or once SpinUntil's 10000 ms
                // limit runs out, which does not throw; in that second case the Assert.Contains
                // below is what fails.
                core.EndSensorTriggerMeasurementMode();
                // Only commands starting with SWS are kept, and their order counts: SWS,1 must
                // come before SWS,0, with no other SWS command between or after.
                Assert.Equal(new[] { "SWS,1", "SWS,0" }, _instrument.Received.Where(p => p.StartsWith("SWS")));
                Assert.Contains("RDR,0", _instrument.Received);
            }
        }
    }
}
