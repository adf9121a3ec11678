/*
 * Checks DataOutputViewModel and the CSV writers for SDK models. An instrument is connected
 * through ConnectListed, measured with a remote key press and written through Output, which runs
 * the writer under the invariant culture so cells split on commas. Other tests pass hand-built
 * SampleDataPack samples straight to CSVDataOutput_26dGSeries or CSVDataOutput_25cG to check
 * quoting, the no-data error and the C3 bank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Control;
using Dradevio;
using UI;
using Xunit;
using static ConfigTool.Tests.TestHelpers;

namespace ConfigTool.Tests.UI
{
    /// <summary>
    /// Shares the InstrumentSdk collection with the other tests that set the SDK device variable,
    /// so none of them overlap.
    /// </summary>
    [Collection("InstrumentSdk")]
    public class DataOutputTests
    {
        private static string[] Cells(string line)
        {
            // A plain split is enough here because the names hold no commas. The quoting test
            // compares raw lines instead.
            return line.Split(',');
        }

        /// <summary>
        /// The data output page's job: a sample measured by a key press on the instrument is read
        /// back and written with the columns of the connected model's writer.
        /// </summary>
        [Theory]
        [InlineData("CM-26d", "360[nm]", "740[nm]")]
        [InlineData("CM-26dG", "360[nm]", "ID_DATAOUTPUT_FILEHEADER_GLOSS")]
        [InlineData("CM-25cG", "360[nm]", "ID_DATAOUTPUT_FILEHEADER_GLOSS")]
        [InlineData("CM-17d", "400[nm]", "700[nm]")]
        public void MeasuredSampleIsWrittenWithTheModelsColumns(string model, string firstWave, string lastHeader)
        {
            var handler = ConnectListed(model, 3001);
            handler.RemoteModeON();
            // The measurement is taken between RemoteModeON and RemoteModeOFF, in the same order
            // ApplyAndMeasure uses.
            handler.MeasureBtn();
            handler.RemoteModeOFF();

            // IsAllSamplesOutput set to true writes the samples. Rows passes false to get the
            // targets instead.
            string[] lines = Output(file => new DataOutputViewModel(handler) { IsAllSamplesOutput = true }.OutputFile(file));
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);

            string[] header = Cells(lines[0]);
            // The file holds one header line and one sample line, and the sample line must have as
            // many cells as the header.
            Assert.Equal(2, lines.Length);
            // The first "[nm]" column is the model's first wavelength, for example 400[nm] for
            // CM-17d. Gloss models end the header with the gloss column.
            Assert.Equal(firstWave, header.First(x => x.EndsWith("[nm]")));
            Assert.Equal(lastHeader, header.Last());
            Assert.Equal("Sample1", Cells(lines[1])[0]);
            Assert.Equal(header.Length, Cells(lines[1]).Length);
        }

        private static void ApplyAndMeasure(InstrumentHandler handler)
        {
            handler.ApplyStandaloneConfigSettings();
            handler.RemoteModeON();
            handler.MeasureBtn();
            handler.RemoteModeOFF();
        }

        private static List<string[]> Rows(InstrumentHandler handler, bool samples)
        {
            string[] lines = Output(file => new DataOutputViewModel(handler) { IsAllSamplesOutput = samples }.OutputFile(file));
            // Skip(1) drops the header line, so index 0 is the first data row.
            return lines.Skip(1).Select(Cells).ToList();
        }

        /// <summary>
        /// Each sample is measured under the instrument's conditions of the time: its banks and
        /// its condition column follow the specular component applied, and its values differ.
        /// </summary>
        [Fact]
        public void SamplesAreWrittenWithTheConditionsTheyWereMeasuredUnder()
        {
            var handler = ConnectListed("CM-26d", 3002);
            // There are two applied specular settings with one measurement each. SCI+SCE gives
            // Sample1 an SC_I row and an SC_E row, and SCE alone gives Sample2 a single row, three
            // rows in all.
            foreach (string component in new[] { "ID_STCONFIG_MEASCOND_SC_IE", "ID_STCONFIG_MEASCOND_SC_E" })
            {
                handler.InstSettingsData.SpecComp = component;
                handler.InstSettingsData.Modifies.IsModifiedSpecComp = true;
                ApplyAndMeasure(handler);
            }

            var rows = Rows(handler, true);

            // Columns 0, 5 and 6 hold the name, the specular setting applied and the bank's own
            // component.
            Assert.Equal(new[] { "Sample1 ID_STCONFIG_MEASCOND_SC_IE ID_STCONFIG_MEASCOND_SC_I", "Sample1 ID_STCONFIG_MEASCOND_SC_IE ID_STCONFIG_MEASCOND_SC_E", "Sample2 ID_STCONFIG_MEASCOND_SC_E ID_STCONFIG_MEASCOND_SC_E" },
                rows.Select(r => $"{r[0]} {r[5]} {r[6]}"));
            // Column 7 differs across all three rows, so each bank carries its own measured
            // values.
            Assert.Equal(3, rows.Select(r => r[7]).Distinct().Count());
        }

        /// <summary>
        /// The targets an instrument holds are written, one row per bank, under their names.
        /// </summary>
        [Fact]
        public void StoredTargetsAreWritten()
        {
            // The "::2" fields leave the firmware field empty and list two stored targets. Passing
            // false writes targets, so two rows are expected.
            var rows = Rows(ConnectListed("CM-26d", 3003, "::2"), false);

            Assert.Equal(new[] { "Target1", "Target2" }, rows.Select(r => r[0]));
        }

        /// <summary>
        /// A CM-M6 sample is written one row per angle measured; an angle switched off gives none.
        /// </summary>
        [Fact]
        public void MultiAngleSampleIsWrittenOneRowPerMeasuredAngle()
        {
            var handler = ConnectListed("CM-M6", 3004);
            // With the 110 angle switched off, one measurement gives five rows, and each row has a
            // different value in column 7.
            handler.InstSettingsData.IsMeasurementAngle110 = false;
            handler.InstSettingsData.Modifies.IsModifiedIsMeasurementAngle110 = true;
            ApplyAndMeasure(handler);

            var rows = Rows(handler, true);

            Assert.Equal(5, rows.Count);
            Assert.Equal(5, rows.Select(r => r[7]).Distinct().Count());
        }

        [Fact]
        public void NoStoredSampleGivesTheNoDataMessage()
        {
            var writer = new CSVDataOutput_26dGSeries(new IDResourceConverter(), "CM-26d");

            // An empty list makes the writer throw a plain Exception whose Message is the no-data
            // resource ID.
            var e = Assert.Throws<Exception>(() => Output(file => writer.SampleDataOutput(file, new List<SampleDataAndProperty>())));

            Assert.Equal("ID_ERROR_DATAOUTPUT_NODATA", e.Message);
        }

        private static SampleDataAndProperty Sample(string name, MeasCondMode mode, params DataId[] banks)
        {
            // The sample is an MAV sample with the given mode. Each listed bank gets 39 copies of
            // 50.0, and SpecCount is set to the same 39.
            var pack = new SampleDataPack { name = name, meas_mode = mode, meas_area = MeasArea.MAV };
            foreach (DataId bank in banks)
            {
                pack.data[bank] = Enumerable.Repeat(50.0, 39).ToList();
            }
            return new SampleDataAndProperty(pack, new ConnectedInstInfo()) { SpecCount = 39 };
        }

        /// <summary>
        /// A comma or a leading space makes the writer quote the name, and inner quotes are
        /// doubled, so say "hi" is written as "say ""hi""". A plain name is written bare.
        /// </summary>
        [Theory]
        [InlineData("plain", "plain")]
        [InlineData("a,b", "\"a,b\"")]
        [InlineData("say \"hi\"", "\"say \"\"hi\"\"\"")]
        [InlineData(" lead", "\" lead\"")]
        public void NamesAreQuotedOnlyWhenACsvReaderWouldSplitOrTrimThem(string name, string written)
        {
            var writer = new CSVDataOutput_26dGSeries(new IDResourceConverter(), "CM-26d");

            string[] lines = Output(file => writer.SampleDataOutput(file, new List<SampleDataAndProperty> { Sample(name, MeasCondMode.MEASCOND_MODE_COLOR, DataId.DATAID_SCI) }));

            // Checking for the trailing comma with StartsWith compares the whole first cell, which
            // Cells would split wrongly when a quoted name holds a comma.
            Assert.StartsWith(written + ",", lines[1]);
        }

        /// <summary>
        /// The C3 bank is written only in opacity mode, and opacity rows carry no spectrum.
        /// </summary>
        [Theory]
        [InlineData(MeasCondMode.MEASCOND_MODE_COLOR, 1, "50.00")]
        [InlineData(MeasCondMode.MEASCOND_MODE_OPACITY, 2, "---")]
        public void BankC3RowsAndSpectraFollowTheMeasurementMode(MeasCondMode mode, int rows, string firstValue)
        {
            var writer = new CSVDataOutput_25cG(new IDResourceConverter(), "CM-25cG");

            string[] lines = Output(file => writer.SampleDataOutput(file, new List<SampleDataAndProperty> { Sample("s", mode, DataId.DATAID_SCI, DataId.BankC3) }));

            // Colour mode writes one row, the SCI row with 50.00 in column 4. Opacity mode also
            // writes the C3 row, and its first row shows "---" where the spectrum would be.
            Assert.Equal(rows, lines.Length - 1);
            Assert.Equal(firstValue, Cells(lines[1])[4]);
        }
    }
}
