/*
 * Checks the CSV writers for the 700d series, CM5 and CR5 on Sample and Target objects built from
 * SpectrumBank and ColorBank data. One test instead uses the records a connected CM-700d handler
 * returns. Described sets the bank properties that appear in the rows' condition columns. Bank
 * makes a 31-point spectrum starting at 400 with a pitch of 10. Output writes under the invariant
 * culture so that rows split on commas.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Control;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Color;
using DradeVio.Hathor.Libs.Core.Property;
using UI;
using Xunit;
using static ConfigTool.Tests.TestHelpers;

namespace ConfigTool.Tests.UI
{
    public class LegacyDataOutputTests
    {
        private static T Described<T>(T bank, SpecularComponent component) where T : MeasuredDataComponent
        {
            // The area and specular entries come out in the written rows as the MAV and SC_*
            // resource IDs.
            bank.Properties[PropertyCode.SpecularComponent] = component;
            bank.Properties[PropertyCode.MeasurementArea] = MeasurementArea.MAV_8mm;
            bank.Properties[PropertyCode.MeasuredType] = MeasuredType.Reflectance;
            bank.Properties[PropertyCode.MeasuredDate] = new MeasuredDate(new DateTimeOffset(2024, 5, 6, 7, 8, 9, TimeSpan.Zero));
            return bank;
        }

        private static SpectrumBank Bank(SpecularComponent component, double value)
        {
            // 31 equal values cover 400 to 700 at a pitch of 10, since (700-400)/10+1 = 31. This
            // matches the 31 wavelength columns counted in the header checks.
            return Described(new SpectrumBank { From = 400, Pitch = 10, Size = 31, Data = Enumerable.Repeat(value, 31).ToArray() }, component);
        }

        /// <summary>
        /// A CM-700d sample is written one row per spectral bank (a sample holding both SCI and
        /// SCE: see StoredSamplesAndTargetsOfACM700dAreWritten).
        /// </summary>
        [Theory]
        [InlineData(1, "ID_STCONFIG_MEASCOND_SC_I")]
        public void SampleBanksAreWrittenWithTheirMeasurementCondition(int banks, string condition)
        {
            var sample = new Sample
            {
                Name = new DataName("s1"),
                Data = new MeasuredData(DataAttribute.Sample, new[] { Bank(SpecularComponent.SCI, 61.5), Bank(SpecularComponent.SCE, 60.5) }.Take(banks)),
            };
            var writer = new CSVDataOutput_700dSeries(new CM700dIDResourceConverterAdapter(), InstrumentHandlerFactory.CM700d);

            string[] lines = Output(file => writer.SampleDataOutput(file, new List<Sample> { sample }));

            Assert.Equal(banks + 1, lines.Length);
            string[] row = lines[1].Split(',');
            // Column 3 is the sample's condition (SC_IE for the stored samples below), and column
            // 4 is the bank's own component.
            Assert.Equal(new[] { "s1", "ID_STCONFIG_MEASCOND_MAV", condition, "ID_STCONFIG_MEASCOND_SC_I" }, new[] { row[0], row[2], row[3], row[4] });
            Assert.Equal("61.50", row[5]);
            // The header has five leading cells plus one per spectral point, 5 + 31 = 36. The
            // first value, 61.5, prints as 61.50 in column 5.
            Assert.Equal(5 + 31, lines[0].Split(',').Length);
        }
    
        /// <summary>
        /// The samples and targets a CM-700d holds are read through its handler and written, a row
        /// per bank the first condition's mode gives.
        /// </summary>
        [Fact]
        public void StoredSamplesAndTargetsOfACM700dAreWritten()
        {
            // These variables set how many samples and targets the simulated CM-700d holds: 2
            // samples and 1 target here.
            Environment.SetEnvironmentVariable("CM700D_SAMPLES", "2");
            Environment.SetEnvironmentVariable("CM700D_TARGETS", "1");
            var handler = ConnectAndLoad<CM700dInstrumentHandler>(InstrumentHandlerFactory.CM700d, "COM60");
            // Setting condition 1 to SC_IE before applying gives each stored record an SCI row and
            // an SCE row, hence two rows per name.
            handler.InstSettingsData.CM700dConditionDataDictionary[CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number1].Mode = "ID_STCONFIG_MEASCOND_SC_IE";
            handler.InstSettingsData.Modifies.IsModifiedCM700dConditionDataDictionary[CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number1].IsModifiedMode = true;
            handler.ApplyStandaloneConfigSettings();
            var writer = new CSVDataOutput_700dSeries(new CM700dIDResourceConverterAdapter(), InstrumentHandlerFactory.CM700d);

            var samples = Output(file => writer.SampleDataOutput(file, handler.GetAllSampleData())).Skip(1).Select(l => l.Split(',')).ToList();
            var targets = Output(file => writer.TargetDataOutput(file, handler.GetAllTargetData())).Skip(1).Select(l => l.Split(',')).ToList();

            Assert.Equal(new[] { "Sample1", "Sample1", "Sample2", "Sample2" }, samples.Select(r => r[0]));
            Assert.All(samples, r => Assert.Equal("ID_STCONFIG_MEASCOND_SC_IE", r[3]));
            // The four rows have four different first spectral values, so each bank carries its
            // own data.
            Assert.Equal(4, samples.Select(r => r[5]).Distinct().Count());
            Assert.Equal(new[] { "Target1", "Target1" }, targets.Select(r => r[0]));
        }

        /// <summary>
        /// CM-5 targets held as colour values only (no spectrum) still get a row, with "---" in
        /// every wavelength column, after the measured targets' rows.
        /// </summary>
        [Fact]
        public void ColourOnlyTargetsAreWrittenWithoutSpectralValues()
        {
            var measured = new Target { Name = new DataName("t1"), Data = new MeasuredData(DataAttribute.Measure, new[] { Bank(SpecularComponent.SCI, 42.0) }) };
            // A ColorBank with no colour values added gives a target that holds no spectrum.
            var colourOnly = new Target { Name = new DataName("t2"), Data = new MeasuredData(DataAttribute.Measure, new[] { Described(new ColorBank(), SpecularComponent.SCE) }) };
            var writer = new CSVDataOutput_CM5(new CM5IDResourceConverterAdapter(), InstrumentHandlerFactory.CM5);

            string[] lines = Output(file => writer.TargetDataOutput(file, new List<Target> { measured, colourOnly }));

            Assert.Equal(3, lines.Length);
            // The CM5 header has six leading cells before the 31 wavelength columns, one more than
            // the 700d series.
            Assert.Equal(6 + 31, lines[0].Split(',').Length);
            Assert.Equal(new[] { "t1", "42.00" }, new[] { lines[1].Split(',')[0], lines[1].Split(',')[6] });
            // The colour-only row still names its specular component in column 4 and puts "---" in
            // column 6, the first wavelength column.
            Assert.Equal(new[] { "t2", "ID_STCONFIG_MEASCOND_SC_E", "---" }, new[] { lines[2].Split(',')[0], lines[2].Split(',')[4], lines[2].Split(',')[6] });
        }

        /// <summary>
        /// A CR-5 sample is written one row per colour value, with its X, Y and Z in the header's
        /// last three columns and no more cells than the header.
        /// </summary>
        [Fact]
        public void CR5ColourRowsFillTheHeadersColumns()
        {
            var bank = Described(new ColorBank(), SpecularComponent.SCI);
            // ColorXYZ takes X, Y and Z first, then the observer and illuminant. The row prints
            // the three values with two decimals.
            bank.Add(new ColorXYZ(41.5, 43.25, 40.0, ObserverEnum.Angle10, IlluminantEnum.C));
            var sample = new Sample { Name = new DataName("s1"), Data = new MeasuredData(DataAttribute.Sample, new[] { bank }) };
            var writer = new CSVDataOutput_CR5(new CM5IDResourceConverterAdapter(), InstrumentHandlerFactory.CR5);

            string[] lines = Output(file => writer.SampleDataOutput(file, new List<Sample> { sample }));

            Assert.Equal(2, lines.Length);
            Assert.Equal(10, lines[0].Split(',').Length);
            // Selecting cell 0 and every cell from 7 on must give exactly four cells. This puts X,
            // Y and Z in columns 7 to 9 and keeps the row at the header's ten cells.
            Assert.Equal(new[] { "s1", "41.50", "43.25", "40.00" }, lines[1].Split(',').Where((cell, i) => i == 0 || i >= 7));
        }
    }
}
