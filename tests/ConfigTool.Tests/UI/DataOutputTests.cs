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
    [Collection("InstrumentSdk")]
    public class DataOutputTests
    {
        private static string[] Cells(string line)
        {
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
            handler.MeasureBtn();
            handler.RemoteModeOFF();

            string[] lines = Output(file => new DataOutputViewModel(handler) { IsAllSamplesOutput = true }.OutputFile(file));
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);

            string[] header = Cells(lines[0]);
            Assert.Equal(2, lines.Length);
            Assert.Equal(firstWave, header.First(x => x.EndsWith("[nm]")));
            Assert.Equal(lastHeader, header.Last());
            Assert.Equal("Sample1", Cells(lines[1])[0]);
            Assert.Equal(header.Length, Cells(lines[1]).Length);
        }

        [Fact]
        public void NoStoredSampleGivesTheNoDataMessage()
        {
            var writer = new CSVDataOutput_26dGSeries(new IDResourceConverter(), "CM-26d");

            var e = Assert.Throws<Exception>(() => Output(file => writer.SampleDataOutput(file, new List<SampleDataAndProperty>())));

            Assert.Equal("ID_ERROR_DATAOUTPUT_NODATA", e.Message);
        }

        private static SampleDataAndProperty Sample(string name, MeasCondMode mode, params DataId[] banks)
        {
            var pack = new SampleDataPack { name = name, meas_mode = mode, meas_area = MeasArea.MAV };
            foreach (DataId bank in banks)
            {
                pack.data[bank] = Enumerable.Repeat(50.0, 39).ToList();
            }
            return new SampleDataAndProperty(pack, new ConnectedInstInfo()) { SpecCount = 39 };
        }

        [Theory]
        [InlineData("plain", "plain")]
        [InlineData("a,b", "\"a,b\"")]
        [InlineData("say \"hi\"", "\"say \"\"hi\"\"\"")]
        [InlineData(" lead", "\" lead\"")]
        public void NamesAreQuotedOnlyWhenACsvReaderWouldSplitOrTrimThem(string name, string written)
        {
            var writer = new CSVDataOutput_26dGSeries(new IDResourceConverter(), "CM-26d");

            string[] lines = Output(file => writer.SampleDataOutput(file, new List<SampleDataAndProperty> { Sample(name, MeasCondMode.MEASCOND_MODE_COLOR, DataId.DATAID_SCI) }));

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

            Assert.Equal(rows, lines.Length - 1);
            Assert.Equal(firstValue, Cells(lines[1])[4]);
        }
    }
}
