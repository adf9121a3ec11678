/*
 * Runs CM5InstrumentHandler against simulated CM-5 and CR-5 instruments, reached through COM port
 * strings. The tests cover connecting and loading, and applying settings and user indexes before
 * reading them back through a new connection. They also read samples measured through CM5Core, and
 * export and import binary .cnd settings files. Every simulator a test creates is kept in a list
 * and disposed along with the test class instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CM5Instrument;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;
using Control;
using Xunit;
using static ConfigTool.Tests.TestHelpers;

namespace ConfigTool.Tests.Control.Legacy
{
    /// <summary>The CM-5 / CR-5 handler against the simulated instrument, reached through a COM port the setting sends to it.</summary>
    public class CM5InstrumentHandlerTests : IDisposable
    {
        private readonly List<SimulatedInstrument> _instruments = new List<SimulatedInstrument>();

        public void Dispose()
        {
            _instruments.ForEach(i => i.Dispose());
        }

        /// <summary>
        /// Creates a simulator of the given model, records it for disposal and returns the COM port
        /// string the handler connects with.
        /// </summary>
        private string Port(string model)
        {
            var instrument = new SimulatedInstrument(model);
            _instruments.Add(instrument);
            return ComPort(instrument);
        }

        [Theory]
        [InlineData("CM-5", SimulatedInstrument.CM5)]
        [InlineData("CR-5", SimulatedInstrument.CR5)]
        public void ConnectsThroughTheFactoryAndLoadsInfoAndSettings(string instName, string model)
        {
            string com = Port(model);
            var handler = ConnectAndLoad<CM5InstrumentHandler>(instName, com);

            Assert.True(handler.IsConnected());
            Assert.Equal(instName, handler.ConnectedInstInfo().InstName);
            // The port number is the text after the first three characters of the port string, so
            // for COM7 it must be 7.
            Assert.Equal(int.Parse(com.Substring(3)), handler.ConnectedInstInfo().ComPort);
            // Language and Illuminant1 must come from the handler's own tables, and
            // DefaultTolerance must hold at least one entry.
            Assert.Contains(handler.InstSettingsData.Language, handler.LanguageTable);
            Assert.Contains(handler.InstSettingsData.Illuminant1, handler.Illuminant1Table);
            Assert.NotEmpty(handler.InstSettingsData.DefaultTolerance);
            handler.Disconnect();
            Assert.False(handler.IsConnected());
        }

        [Fact]
        public void AppliedSettingsAreReadBackAfterReconnecting()
        {
            string com = Port(SimulatedInstrument.CM5);
            var handler = ConnectAndLoad<CM5InstrumentHandler>("CM-5", com);
            var data = handler.InstSettingsData;
            // First picks a language other than the loaded one, and throws if the table holds no
            // other.
            string language = handler.LanguageTable.First(l => l != data.Language);
            data.Language = language;
            data.Modifies.IsModifiedLanguage = true;
            // Brightness flips to 2 when it was 1 and to 1 otherwise, so it always differs from
            // the loaded value. The result is captured for the assertion.
            data.Brightness = data.Brightness == 1 ? 2 : 1;
            data.Modifies.IsModifiedBrightness = true;
            int brightness = data.Brightness;
            handler.ApplyStandaloneConfigSettings();
            handler.Disconnect();

            var reloaded = ConnectAndLoad<CM5InstrumentHandler>("CM-5", com).InstSettingsData;

            Assert.Equal(language, reloaded.Language);
            Assert.Equal(brightness, reloaded.Brightness);
        }

        [Fact]
        public void UserIndexAndClassAreWrittenToTheInstrument()
        {
            string com = Port(SimulatedInstrument.CM5);
            var handler = ConnectAndLoad<CM5InstrumentHandler>("CM-5", com);
            var index = handler.InstSettingsData.UserIndexDataList[1];
            index.UserIndexName = "GLOSS";
            index.UserIndexDifinitionFormula = "(L+A)/2";
            index.UserClassDifinitionFormula = "CLASS(1,\"LOW\",10,\"HIGH\")";
            index.IsUserIndexData = true;
            index.IsUserClassData = true;
            // This is the only flag set, yet the name, both formulas and both enable flags are all
            // expected back.
            handler.InstSettingsData.Modifies.IsModifiedUserIndexDataList[1].IsModifiedUserIndexFormula = true;
            handler.ApplyStandaloneConfigSettings();

            var reloaded = ConnectAndLoad<CM5InstrumentHandler>("CM-5", com);
            var read = reloaded.InstSettingsData.UserIndexDataList[1];

            Assert.True(read.IsUserIndexData && read.IsUserClassData);
            Assert.Equal("GLOSS", read.UserIndexName);
            Assert.Equal("(L+A)/2", read.UserIndexDifinitionFormula);
            Assert.Equal("CLASS(1,\"LOW\",10,\"HIGH\")", read.UserClassDifinitionFormula);

            // Cleared, the index and its class are deleted from the instrument.
            read.IsUserIndexData = false;
            read.IsUserClassData = false;
            reloaded.InstSettingsData.Modifies.IsModifiedUserIndexDataList[1].IsModifiedUserIndexFormula = true;
            reloaded.ApplyStandaloneConfigSettings();
            var deleted = ConnectAndLoad<CM5InstrumentHandler>("CM-5", com).InstSettingsData.UserIndexDataList[1];
            Assert.False(deleted.IsUserIndexData || deleted.IsUserClassData);
        }

        [Fact]
        public void SamplesMeasuredOnTheInstrumentAreRead()
        {
            string com = Port(SimulatedInstrument.CM5);
            // The core talks to the simulator's PortName directly. Its using block ends before the
            // handler connects to the same simulator, which then holds the one measured sample.
            using (var core = CM5Core.Connect(_instruments[0].PortName, 2000))
            {
                core.DarkCalibration();
                core.WhiteCalibration();
                core.MeasureByCurrentMeasurementCondition();
            }
            var handler = ConnectAndLoad<CM5InstrumentHandler>("CM-5", com);

            var sample = handler.GetAllSampleData().Single();

            // The handler's spectrum must equal the simulator's next measurement rounded to two
            // decimals.
            Assert.Equal(_instruments[0].NextMeasurement.Select(v => Math.Round(v, 2)), sample.Data.Spectrums.Single().Data);
            // The measurement must leave no target data behind.
            Assert.Empty(handler.GetAllTargetData());
        }

        [Theory]
        [InlineData("CM-5", SimulatedInstrument.CM5)]
        [InlineData("CR-5", SimulatedInstrument.CR5)]
        public void BinarySettingsFileImportsBackAsTheEditedValues(string instName, string model)
        {
            string com = Port(model);
            var handler = ConnectAndLoad<CM5InstrumentHandler>(instName, com);
            // A second handler loads the untouched settings, which serve as the baseline the
            // imported file is compared against.
            var loaded = ConnectAndLoad<CM5InstrumentHandler>(instName, com).InstSettingsData;
            // The version the instrument reports is passed to both the export and the import.
            string version = handler.ConnectedInstInfo().Version;
            handler.InstSettingsData.MeasurementManualAverage = 7;
            handler.InstSettingsData.Observer = handler.ObserverTable.First(o => o != handler.InstSettingsData.Observer);
            handler.InstSettingsData.ParametricCMCl = 1.15;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cnd");
            try
            {
                var export = new CM5InstSettingsDataExport();
                export.ExportFile(export.GetExportData(handler.ConnectedInstInfo(), handler.InstSettingsData, handler.IDResourceConverter), file, instName, version);

                var import = new CM5InstSettingsDataImport(new CM5ImportDataConverter(CM5ConvertImportDataToInstSettingDataCollectionFactory.Create(instName)));
                var read = import.GetImportSettingFileData(file, instName, handler.InstSettingsData, handler.IDResourceConverter, version, out var notSupported);
                // Fields edited before export differ from the baseline and come back flagged as
                // modified. Language was left alone, so it keeps the baseline value and has no
                // flag. ParametricCMCl is checked by value only.
                var difference = import.ExtractInstSettingsDataDifference(read, loaded, instName);

                Assert.Equal(7, difference.MeasurementManualAverage);
                Assert.True(difference.Modifies.IsModifiedMeasurementManualAverage);
                Assert.Equal(handler.InstSettingsData.Observer, difference.Observer);
                Assert.True(difference.Modifies.IsModifiedObserver);
                Assert.Equal(1.15, difference.ParametricCMCl);
                Assert.Equal(loaded.Language, difference.Language);
                Assert.False(difference.Modifies.IsModifiedLanguage);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The three rows are a wrong extension, a .cnd file of 20 zero bytes, and length -1, for
        /// which no file is written at all.
        /// </summary>
        [Theory]
        [InlineData(".cm5", 20, "ID_ERROR_SELECT_FILE_EXTENSION")]
        [InlineData(".cnd", 20, "ID_ERROR_READSETTINGFILE")]
        [InlineData(".cnd", -1, "ID_ERROR_READ_NOTHING_FILE")]
        public void ImportRefusesAFileItCannotRead(string extension, int length, string errorId)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            if (length >= 0)
            {
                File.WriteAllBytes(file, new byte[length]);
            }
            try
            {
                var import = new CM5InstSettingsDataImport(new CM5ImportDataConverter(CM5ConvertImportDataToInstSettingDataCollectionFactory.Create("CM-5")));
                var error = Assert.Throws<Exception>(() => import.GetImportSettingFileData(file, "CM-5", new CM5InstSettingsData(), new CM5IDResourceConverterAdapter(), "1.20.0000", out Dictionary<string, string> _));

                Assert.Equal(errorId, error.Message);
            }
            finally
            {
                // File.Delete does not throw when the file is absent, so the -1 row needs no
                // special case here.
                File.Delete(file);
            }
        }
    }
}
