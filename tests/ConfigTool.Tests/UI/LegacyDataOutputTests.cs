using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Control;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Property;
using UI;
using Xunit;

namespace ConfigTool.Tests.UI
{
    public class LegacyDataOutputTests
    {
        private static SpectrumBank Bank(SpecularComponent component, double value)
        {
            var bank = new SpectrumBank { From = 400, Pitch = 10, Size = 31, Data = Enumerable.Repeat(value, 31).ToArray() };
            bank.Properties[PropertyCode.SpecularComponent] = component;
            bank.Properties[PropertyCode.MeasurementArea] = MeasurementArea.MAV_8mm;
            bank.Properties[PropertyCode.MeasuredDate] = new MeasuredDate(new DateTimeOffset(2024, 5, 6, 7, 8, 9, TimeSpan.Zero));
            return bank;
        }

        /// <summary>
        /// A CM-700d sample is written one row per spectral bank; a sample holding both SCI and
        /// SCE is labelled with the SCI+SCE condition on both rows.
        /// </summary>
        [Theory]
        [InlineData(1, "ID_STCONFIG_MEASCOND_SC_I")]
        [InlineData(2, "ID_STCONFIG_MEASCOND_SC_IE")]
        public void SampleBanksAreWrittenWithTheirMeasurementCondition(int banks, string condition)
        {
            var sample = new Sample
            {
                Name = new DataName("s1"),
                Data = new MeasuredData(DataAttribute.Sample, new[] { Bank(SpecularComponent.SCI, 61.5), Bank(SpecularComponent.SCE, 60.5) }.Take(banks)),
            };
            var writer = new CSVDataOutput_700dSeries(new CM700dIDResourceConverterAdapter(), InstrumentHandlerFactory.CM700d);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
            CultureInfo culture = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                writer.SampleDataOutput(file, new List<Sample> { sample });
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);

            Assert.Equal(banks + 1, lines.Length);
            string[] row = lines[1].Split(',');
            Assert.Equal(new[] { "s1", "ID_STCONFIG_MEASCOND_MAV", condition, "ID_STCONFIG_MEASCOND_SC_I" }, new[] { row[0], row[2], row[3], row[4] });
            Assert.Equal("61.50", row[5]);
            Assert.Equal(5 + 31, lines[0].Split(',').Length);
        }
    }
}
