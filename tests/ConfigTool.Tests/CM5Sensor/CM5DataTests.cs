/*
 * Runs CM5Core against a SimulatedInstrument made for each test. It checks the calibration order a
 * measurement needs, and that a measurement comes back as one spectrum equal to the instrument's
 * NextMeasurement rounded to two decimals. It also checks that a target written into a numbered
 * slot can be read, renamed and deleted. Writes go over a full Connect, and most reads use a new
 * SimpleConnect to the same port, so what is checked is what the instrument stored, not state held
 * by one CM5Core. The last test checks, through the instrument's Received log, the order of the
 * packets sent for the pharmacopoeia index reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CM5Instrument;
using DradeVio.Hathor.Libs.Core.Colorimetric;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Core.QC;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;
using Xunit;

namespace ConfigTool.Tests.CM5Sensor
{
    /// <summary>User index/class, measuring and calibrating, samples and targets through CM5Core and CR5Core.</summary>
    public class CM5DataTests : IDisposable
    {
        private readonly SimulatedInstrument _instrument = new SimulatedInstrument();

        public void Dispose()
        {
            _instrument.Dispose();
        }

        [Fact]
        public void MeasuringNeedsCalibrationThenReturnsTheSpectrum()
        {
            using (var core = CM5Core.Connect(_instrument.PortName, 2000))
            {
                // Before any calibration a measurement fails, naming the dark calibration as not
                // done.
                Assert.Throws<DarkCalibrationUnexecutedSensorException>(() => core.MeasureByCurrentMeasurementCondition());
                // The instrument's ER11 for a white calibration before the zero calibration names the white one.
                Assert.Throws<WhiteCalibrationIncorrectProcedureSensorException>(() => core.WhiteCalibration());

                // Dark first, then white: in this order the measurement below succeeds.
                core.DarkCalibration();
                core.WhiteCalibration();
                var data = core.MeasureByCurrentMeasurementCondition();

                var spectrum = data.Spectrums.Single();
                // The expected values are NextMeasurement rounded to two decimals, since that is
                // what the driver gives back; a reading of 52.347, for instance, is expected as
                // 52.35.
                Assert.Equal(_instrument.NextMeasurement.Select(v => Math.Round(v, 2)), spectrum.Data);
                // The spectrum's first wavelength is 360.
                Assert.Equal(360, spectrum.From);
                // No area is set in this test, so the measurement carries the area in force after
                // Connect.
                Assert.Equal(MeasurementArea.LAV_30mm, spectrum.Property(PropertyCode.MeasurementArea));
            }
        }
    
        [Fact]
        public void WrittenTargetIsReadBackWithItsNameAndDeleted()
        {
            using (var core = CM5Core.Connect(_instrument.PortName, 2000))
            {
                core.DarkCalibration();
                core.WhiteCalibration();
                var data = core.MeasureByCurrentMeasurementCondition();
                var target = new DradeVio.Hathor.Libs.Core.Target
                {
                    Data = data,
                    Name = new DataName("Blue tile"),
                    CreatedDate = new MeasuredDate(new DateTimeOffset(2030, 5, 6, 7, 8, 9, TimeSpan.Zero)),
                };
                // The target goes into slot 3 with an empty coefficient collection.
                core.WriteTargetLegacy(target, 3, new LegacyParametricCoefficientCollection());
            }
            // A new connection reads what the instrument stored: one target, the one in slot 3,
            // with its name, area and spectrum kept.
            using (var core = CM5Core.SimpleConnect(_instrument.PortName, 2000))
            {
                var target = core.ReadTargets().Single();
                Assert.Equal("Blue tile", target.Name.Value);
                Assert.Equal(MeasurementArea.LAV_30mm, target.Data.Spectrums.Single().Property(PropertyCode.MeasurementArea));
                Assert.Equal(_instrument.NextMeasurement.Select(v => Math.Round(v, 2)), target.Data.Spectrums.Single().Data);
                // Deleting by the same slot number leaves no targets, which the third connection
                // confirms.
                core.DeleteTarget(3);
            }
            using (var core = CM5Core.SimpleConnect(_instrument.PortName, 2000))
            {
                Assert.Empty(core.ReadTargets());
            }
        }

        [Fact]
        public void OneTargetWrittenWithoutTolerancesIsRead()
        {
            using (var core = CM5Core.Connect(_instrument.PortName, 2000))
            {
                core.DarkCalibration();
                core.WhiteCalibration();
                var target = new DradeVio.Hathor.Libs.Core.Target { Data = core.MeasureByCurrentMeasurementCondition(), Name = new DataName("Red tile") };
                core.WriteTargetLegacy(target, 4, new LegacyParametricCoefficientCollection());

                // Slot 4 is read back on the same connection, with null for the two further
                // arguments and both out values discarded; name and spectrum still come back.
                var read = core.ReadTarget(4, null, null, out _, out _);

                Assert.Equal("Red tile", read.Name.Value);
                Assert.Equal(_instrument.NextMeasurement.Select(v => Math.Round(v, 2)), read.Data.Spectrums.Single().Data);
            }
        }
    
        [Fact]
        public void UpdatedTargetKeepsItsDataWithNewNameAndTolerance()
        {
            using (var core = CM5Core.Connect(_instrument.PortName, 2000))
            {
                core.DarkCalibration();
                core.WhiteCalibration();
                var target = new DradeVio.Hathor.Libs.Core.Target { Data = core.MeasureByCurrentMeasurementCondition(), Name = new DataName("Old") };
                // The target is first written to slot 2 under the name Old.
                core.WriteTargetLegacy(target, 2, new LegacyParametricCoefficientCollection());

                // One tolerance, on L*, with both limits enabled, is built for the NoTrait group.
                var item = (ColorListItem)ListItemFactory.Create(ListItemCode.MeasureMode_LAB_L);
                var tolerances = new BankToleranceCollection();
                var bank = new BankTolerance();
                bank.Tolerances[item] = new UpperLowerTolerance
                {
                    Upper = new ToleranceValue { Enabled = true, Value = 1.2 },
                    Lower = new ToleranceValue { Enabled = true, Value = -0.8 },
                };
                tolerances[DradeVio.Hathor.Libs.Core.GroupTrait.NoTrait] = bank;
                // A null target updates slot 2 in place. The name and tolerances change, and the
                // stored spectrum stays, as the next connection checks.
                core.UpdateTargetLegacy(null, 2, "New", tolerances, new LegacyParametricCoefficientCollection());
            }
            using (var core = CM5Core.SimpleConnect(_instrument.PortName, 2000))
            {
                var target = core.ReadTargets().Single();
                Assert.Equal("New", target.Name.Value);
                Assert.Equal(_instrument.NextMeasurement.Select(v => Math.Round(v, 2)), target.Data.Spectrums.Single().Data);
                // L* (6): upper limit 1.2 and lower limit 0.8 below, both in use, in tenths.
                Assert.Contains("TTS,00002,1,6,1,0012,1,0008", _instrument.Received);
            }
        }

        [Fact]
        public void PharmacopoeiaIndexOfATriggerReadingIsReadAndLabelledInEachHueMode()
        {
            using (var core = CM5Core.SimpleConnect(_instrument.PortName, 2000))
            {
                // Y_FIXED becomes the current hue mode before the trigger reading.
                core.SetCalibratioCurVeModeForEuropeanPharmacopoeia(CM5Const.CM5HueModeEnum.Y_FIXED);
                // Item2 maps each colorimetric type to its reading. The Subset check below needs
                // all six listed types among these keys, and extra keys are allowed.
                var values = core.GetColorAbsoluteTriggerTransparentIndexRead().Item2;

                // The current mode's reading is labelled by its hue mode, the others by the DE2000 type of theirs.
                Assert.Subset(new HashSet<ColorimetricTypeEnum>(values.Keys), new HashSet<ColorimetricTypeEnum>
                {
                    ColorimetricTypeEnum.EUROPEAN_PHARMACOPOEIA_Y, ColorimetricTypeEnum.DE2000, ColorimetricTypeEnum.DE2000BFixed,
                    ColorimetricTypeEnum.DE2000BYFixed, ColorimetricTypeEnum.DE2000GYFixed, ColorimetricTypeEnum.DE2000RFixed,
                });
                // After the main reads (the last is US_PHAMA, 5), each other mode is set before its PHAMA_EU read (4), then Y again.
                var sent = _instrument.Received.SkipWhile(p => p != "RTR,5").Skip(1).Where(p => p.StartsWith("VMS") || p.StartsWith("RTR"));
                // The five modes other than Y (1, 2, 3, 5, 6) each give a VMS and an RTR,4, which
                // is ten packets; a final VMS,4 sets Y back, for eleven in all.
                Assert.Equal(new[] { "VMS,1", "RTR,4", "VMS,2", "RTR,4", "VMS,3", "RTR,4", "VMS,5", "RTR,4", "VMS,6", "RTR,4", "VMS,4" }, sent);
            }
        }
    }
}
