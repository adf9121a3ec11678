/*
 * Exercises InstrumentHandler against the instrument SDK. Settings, user equations and calibration
 * plates are written and then read back through a fresh connection, and settings files go through
 * export and import. Demo, wireless-network, remote-mode, sample and wireless-setting paths are
 * covered as well. ConnectListed connects by model and serial number, optionally with a firmware
 * suffix, and read-back tests reconnect with the same pair. Some tests change process-wide state:
 * the SDK singleton's offline mode and an environment variable. The InstrumentSdk collection keeps
 * xUnit from running them in parallel with the rest of that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Control;
using Dradevio;
using Xunit;
using static ConfigTool.Tests.TestHelpers;

namespace ConfigTool.Tests.Control
{
    [Collection("InstrumentSdk")]
    public class InstrumentHandlerTests
    {
        [Fact]
        public void MeasurementSettingAppliedToListedInstrumentIsReadBack()
        {
            // The value and its modified flag are both set before applying. The read-back comes
            // from a new connection, so it shows what the instrument holds rather than this
            // handler's copy.
            var handler = ConnectListed("CM-26d", 1001);
            handler.InstSettingsData.AutoAverageNum = 5;
            handler.InstSettingsData.Modifies.IsModifiedAutoAverageNum = true;
            handler.ApplyStandaloneConfigSettings();
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);

            var reloaded = ConnectListed("CM-26d", 1001);

            Assert.Equal(5, reloaded.InstSettingsData.AutoAverageNum);
            Assert.Equal(1001, reloaded.ConnectedInstInfo.SerialNum);
        }

        /// <summary>
        /// Builds an importer whose converter comes from a factory keyed by the connected model. It
        /// reads the file against the handler's capability lists, its current settings, its UV
        /// coefficient flag and its resource converter, and passes notSupported out to the caller.
        /// </summary>
        private static InstSettingsData Import(InstrumentHandler handler, string file, out Dictionary<string, string> notSupported)
        {
            var import = new InstSettingsDataImport(new ImportDataConverter(ConvertImportDataToInstSettingDataCollectionFactory.Create(handler.ConnectedInstInfo.InstName)));
            return import.GetImportSettingFileData(file, handler.ConnectedInstInfo.InstName, handler.CapabilityofSettingItemList,
                handler.CapabilityofSettingFunctionList, handler.InstSettingsData, handler.HasUVCCoefficient, handler.IDResourceConverter, out notSupported);
        }

        [Fact]
        public void ExportedSettingsFileImportsBackIntoTheSameValues()
        {
            var handler = ConnectListed("CM-26d", 1002);
            handler.InstSettingsData.AutoAverageNum = 7;
            handler.InstSettingsData.Brightness = 4;
            var export = new InstSettingsDataExport();
            // A GUID file name in the temp folder keeps runs from colliding. The .cm26d extension
            // matches the CM-26d; a CM-26d file saved as .cm25d is refused further down.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cm26d");
            export.ExportFile(export.GetExportData(handler.ConnectedInstInfo, "1.0.0", handler.CapabilityofSettingFunctionList,
                handler.InstSettingsData, handler.IDResourceConverter), file);
            // The values change after export, so the assertions can only pass if 7 and 4 came from
            // the file. The import is also handed handler.InstSettingsData, which now holds 2 and
            // 1.
            handler.InstSettingsData.AutoAverageNum = 2;
            handler.InstSettingsData.Brightness = 1;

            var imported = Import(handler, file, out _);
            File.Delete(file);

            Assert.Equal(7, imported.AutoAverageNum);
            Assert.Equal(4, imported.Brightness);
        }

        /// <summary>
        /// ExportWithVersion stamps each version string into the file, and the test only requires
        /// Brightness 4 to survive the import.
        /// </summary>
        [Theory]
        [InlineData("1.00.0005")]
        [InlineData("1")]
        [InlineData("2")]
        [InlineData("3")]
        public void OlderSettingsFileVersionImportsThroughItsConverter(string version)
        {
            var handler = ConnectListed("CM-26d", 1003);
            handler.InstSettingsData.Brightness = 4;
            string file = ExportWithVersion(handler, version);
            handler.InstSettingsData.Brightness = 1;

            var imported = Import(handler, file, out _);
            File.Delete(file);

            Assert.Equal(4, imported.Brightness);
        }

        /// <summary>
        /// Each row pairs a file version and an extension with the resource ID the import throws as
        /// its message. Versions 5 and 0.9 fail with two different read errors. A version 4 file
        /// with the CM-25d extension fails the extension check.
        /// </summary>
        [Theory]
        [InlineData("5", ".cm26d", "ID_ERROR_READSETTINGFILE_NOTSUPPORTED")]
        [InlineData("0.9", ".cm26d", "ID_ERROR_READSETTINGFILE")]
        [InlineData("4", ".cm25d", "ID_ERROR_SELECT_FILE_EXTENSION")]
        public void SettingsFileOfUnknownVersionOrOtherModelIsRefused(string version, string extension, string errorId)
        {
            var handler = ConnectListed("CM-26d", 1004);
            string file = ExportWithVersion(handler, version, extension);

            // Assert.Throws passes only when the thrown type is exactly Exception, not a type
            // derived from it.
            var error = Assert.Throws<Exception>(() => Import(handler, file, out _));
            File.Delete(file);

            Assert.Equal(errorId, error.Message);
        }

        // Writes the instrument's settings file as the given file version.
        private static string ExportWithVersion(InstrumentHandler handler, string version, string extension = ".cm26d")
        {
            var export = new InstSettingsDataExport();
            var data = export.GetExportData(handler.ConnectedInstInfo, "1.0.0", handler.CapabilityofSettingFunctionList,
                handler.InstSettingsData, handler.IDResourceConverter);
            // FileVersion is overwritten between GetExportData and ExportFile, so the file carries
            // the chosen version while the rest of its content stays as exported.
            data.FileVersion = version;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            export.ExportFile(data, file);
            return file;
        }

        [Fact]
        public void CalibrationPlateFileIsReadAndWrittenToTheInstrument()
        {
            var handler = ConnectListed("CM-25d", 1005);
            string file = Path.Combine(AppContext.BaseDirectory, "Control", "Data", "white_25d.cwm");

            var plate = new CalibrationPlateDataFileImport().WhiteCalibrationDataImportFor25d(file, handler.ConnectedInstInfo, handler.CalibPlateData);
            handler.SetCalibrationPlateData(plate);
            var reloaded = ConnectListed("CM-25d", 1005).CalibPlateData;

            Assert.Equal(12345, reloaded.WhitePlateID);
            // Plate values are indexed by wavelength, here 400 in the SCI table and 700 in the SCE
            // table.
            Assert.Equal(90.0, reloaded.MavSCIWhiteCalibrationPlateData[400]);
            Assert.Equal(88.0, reloaded.MavSCEWhiteCalibrationPlateData[700]);
        }

        [Fact]
        public void MalformedCalibrationPlateFileIsRefused()
        {
            var handler = ConnectListed("CM-25d", 1006);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cwm");
            // The ID line and the 400-700-10 range come first; at a step of 10 that range needs 31
            // values. The SCI block then holds a single number followed by text that is not a
            // number, and the import must throw.
            File.WriteAllLines(file, new[] { "12345\tCM-25d", "400-700-10", "SCI", "90.00", "not a number" });

            var error = Assert.Throws<Exception>(() => new CalibrationPlateDataFileImport().WhiteCalibrationDataImportFor25d(file, handler.ConnectedInstInfo, handler.CalibPlateData));
            File.Delete(file);

            Assert.Equal("ID_ERROR_READCALFILEDATA", error.Message);
        }

        [Fact]
        public void ValidUserEquationIsWrittenAndReadBack()
        {
            var handler = ConnectListed("CM-26d", 1007);
            var equation = new UserEquationInfo(1, "[L]+[A]*2", "");
            // The validator returns the formula through its out parameter, and that formula is
            // what gets stored rather than the raw input. The final assertion expects it to equal
            // the input text.
            Assert.True(new UserEquationValidator().ValidateUserEquation(handler.CapabilityofSettingItemList.UserEquationItemTable, equation, out string formula, true));
            handler.InstSettingsData.UserEquationTable[0].Formula = formula;
            handler.InstSettingsData.Modifies.IsModifiedUserEquationTable[0] = new ModifiedUserIndexData(true, true, false, false, new List<bool>());
            handler.ApplyStandaloneConfigSettings();

            var reloaded = ConnectListed("CM-26d", 1007);

            Assert.Equal("[L]+[A]*2", reloaded.InstSettingsData.UserEquationTable[0].Formula);
        }

        /// <summary>
        /// With names (firmware 1.20 or later) the names read are kept: an Apply that renames a
        /// group alone writes the instrument's own equation names back, not default ones.
        /// </summary>
        [Fact]
        public void UserEquationNamesSurviveAnUnrelatedApply()
        {
            var handler = ConnectListed("CM-26d", 1021, ":1.30.0000");
            // Index 2 gets a formula plus the names LX2 and GRD, is flagged as modified and is
            // applied on a firmware 1.30 instrument.
            handler.InstSettingsData.UserEquationTable[2] = new UserEquationInfo("[L]+[A]*2", "", "LX2", "GRD");
            handler.InstSettingsData.Modifies.IsModifiedUserEquationTable[2] = new ModifiedUserIndexData(true, true, true, false, new List<bool>());
            handler.ApplyStandaloneConfigSettings();

            var renamed = ConnectListed("CM-26d", 1021, ":1.30.0000");
            // The second Apply flags only group name 0 and leaves the equation table as loaded, so
            // names lost during that write would show in the final read-back.
            renamed.InstSettingsData.AllGroupNameTable[0] = "Paint";
            renamed.InstSettingsData.Modifies.IsModifiedAllGroupNameTable[0] = true;
            renamed.ApplyStandaloneConfigSettings();

            var reloaded = ConnectListed("CM-26d", 1021, ":1.30.0000").InstSettingsData;

            Assert.Equal("Paint", reloaded.AllGroupNameTable[0]);
            Assert.Equal(("LX2", "GRD"), (reloaded.UserEquationTable[2].FormulaName, reloaded.UserEquationTable[2].UserClassName));
        }

        /// <summary>
        /// The firmware the instrument reports opens the later firmware's branches: the wireless tab
        /// (the main window's condition, 1.30 for the CM-26d) and the UV user-equation items (1.20).
        /// </summary>
        [Theory]
        [InlineData("", false)]
        [InlineData(":1.30.0000", true)]
        public void LaterFirmwareOffersTheWirelessTabAndUvEquationItems(string firmware, bool later)
        {
            var handler = ConnectListed("CM-26d", 1020, firmware);

            // With the empty firmware argument the reported version must compare below 1.30.0000;
            // with :1.30.0000 it must compare at or above it.
            Assert.Equal(later, FirmwareVersion.Parse(handler.ConnectedInstInfo.Version).CompareTo(FirmwareVersion.Parse("1.30.0000")) >= 0);
            // The item table must offer [LF] only for the later firmware.
            Assert.Equal(later, handler.CapabilityofSettingItemList.UserEquationItemTable.Contains("[LF]"));
        }

        [Fact]
        public void DemoModeListsTheModelsAndConnectsToASimulatedOne()
        {
            // The true argument gives a handler whose list holds the models named in the test. The
            // CM-M6 entry is picked by its name prefix, because listed names carry a parenthesised
            // part that ConnectedInstInfo.InstName lacks; the list still holds eight entries after
            // connecting.
            var handler = new InstrumentHandler(true);
            var demo = handler.GetConnectableInstInfoList().Single(x => x.InstName.StartsWith("CM-M6("));

            handler.Connect(demo.ComPort);
            handler.LoadInstrumentInfoAndSettings();

            Assert.Equal("CM-M6", handler.ConnectedInstInfo.InstName);
            Assert.Equal(8, handler.GetConnectableInstInfoList().Count);
        }

        [Fact]
        public void InstrumentFoundOnTheWirelessNetworkIsConnected()
        {
            // The variable holds model:serial pairs separated by semicolons. It is set for the
            // whole process and is not reset here.
            Environment.SetEnvironmentVariable(ColorManagementMISDK.DevicesVariable, "CM-25d:2001;CM-26dG:2002");
            ColorManagementMISDK.GetInstance().SetOfflineMode(OnOff.OFF);
            var handler = new InstrumentHandler();

            handler.ConnectDHCPInstrument("CM-26dG", 2002);

            Assert.Equal("CM-26dG", handler.ConnectedInstInfo.InstName);
            Assert.Equal(2002, handler.ConnectedInstInfo.SerialNum);
        }

        [Fact]
        public void KeysPressedInRemoteModeOnlyAreAnswered()
        {
            var handler = ConnectListed("CM-26d", 1009);
            handler.RemoteModeON();
            Assert.True(handler.IsRemoteMode);
            Assert.NotNull(handler.MenuBtn());
            handler.RemoteModeOFF();
            Assert.False(handler.IsRemoteMode);

            // A key the instrument refuses is reported, and the handler no longer counts as connected.
            Assert.Throws<SDKException>(() => handler.MeasureBtn());
            Assert.False(handler.IsConnected);
        }

        [Fact]
        public void SamplesMeasuredOnTheInstrumentAreListedAndDeleted()
        {
            var handler = ConnectListed("CM-26d", 1010);
            handler.RemoteModeON();
            // Each MeasureBtn press in remote mode is expected to store one sample, so two presses
            // give the count of 2 checked below.
            handler.MeasureBtn();
            handler.MeasureBtn();
            handler.RemoteModeOFF();

            var samples = handler.GetAllSampleData();
            handler.DeleteAllSampleData();

            Assert.Equal(2, samples.Count);
            // The first data entry of the first sample must hold 39 values, and a listing after
            // DeleteAllSampleData must be empty.
            Assert.Equal(39, samples[0].SampleData.data.Values.First().Count);
            Assert.Empty(handler.GetAllSampleData());
        }

        [Fact]
        public void WirelessSettingAppliedIsReadBack()
        {
            var handler = ConnectListed("CM-26d", 1011);
            handler.WirelessSettingsData.AdHocInfo.PassKey = "secret12";
            // The pass key is paired with its modified flag before SetWiewlessSettings writes the
            // wireless settings.
            handler.WirelessSettingsData.Modifies.IsModifiedAdHocInfo.IsModifiedPassKey = true;
            handler.SetWiewlessSettings();

            var reloaded = ConnectListed("CM-26d", 1011);

            Assert.Equal("secret12", reloaded.WirelessSettingsData.AdHocInfo.PassKey);
        }

        /// <summary>
        /// The ad-hoc tab's connection test: after the address is written, the instrument is
        /// reconnected at that address.
        /// </summary>
        [Fact]
        public void InstrumentAnswersAtTheAdHocAddressWrittenToIt()
        {
            // Offline mode is switched off on the SDK singleton before the network connection made
            // below.
            ColorManagementMISDK.GetInstance().SetOfflineMode(OnOff.OFF);
            var handler = ConnectListed("CM-26d", 1021, ":1.30.0000");
            handler.WirelessSettingsData.AdHocInfo.IpAddress = new ComIP { IpAddress = new List<int> { 192, 168, 10, 26 } };
            handler.WirelessSettingsData.Modifies.IsModifiedAdHocInfo.IsModifiedIpAddress = true;
            handler.SetWiewlessSettings();
            handler.SetWakeOnModeDisableForConnectTest();
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);

            // The address string is IP followed by the dotted form of the four numbers written
            // above: 192, 168, 10, 26.
            handler.ConnectInstrument("IP192.168.10.26");

            Assert.Equal(1021, handler.ConnectedInstInfo.SerialNum);
            // An address that differs only in its last number finds no instrument and throws
            // SDKException.
            Assert.Throws<SDKException>(() => handler.ConnectInstrument("IP192.168.10.27"));
        }

        [Fact]
        public void MultiAngleCalibrationPlateFileIsReadAndWritten()
        {
            var handler = ConnectListed("CM-M6", 3002);
            // The header gives plate ID 777 with the model, then the 400-700-10 range, which needs
            // 31 values per angle at a step of 10.
            var lines = new List<string> { "777\tCM-M6", "400-700-10" };
            foreach (string angle in new[] { "AS-15 L", "AS-15 R", "AS15 L", "AS15 R", "AS25 L", "AS25 R", "AS45 L", "AS45 R", "AS75 L", "AS75 R", "AS110 L", "AS110 R" })
            {
                lines.Add(angle);
                // Each of the twelve angle labels is followed by 31 values. Since lines.Count % 7
                // lies between 0 and 6, every value is an integer from 80 to 86.
                lines.AddRange(Enumerable.Range(0, 31).Select(i => (80 + lines.Count % 7).ToString()));
            }
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cw6");
            File.WriteAllLines(file, lines);

            var plate = new CalibrationPlateDataFileImport_M6().WhiteCalibrationDataImportForM6(file, handler.ConnectedInstInfo, handler.CalibrationPlateData_M6);
            File.Delete(file);
            handler.SetCalibrationPlateDataForM6(plate, () => { });
            var reloaded = ConnectListed("CM-M6", 3002).CalibrationPlateData_M6;

            Assert.Equal(777, reloaded.WhitePlateID);
            // The R110 wave list read back through a new connection must match the one imported
            // from the file.
            Assert.Equal(plate.GetCalibrationWaveList(CalibrationPlateData_M6.Angle.R110), reloaded.GetCalibrationWaveList(CalibrationPlateData_M6.Angle.R110));
        }

        [Fact]
        public void WirelessSettingsFileImportsBack()
        {
            var handler = ConnectListed("CM-26d", 1012);
            handler.WirelessSettingsData.ScannerInfo.Pin = "4321";
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".wcsf");
            var export = new WirelessSettingsDataExport();
            // GetExportData keeps the gathered data in the export object, and ExportFile takes
            // only the path. Both calls must therefore go to the same instance, in this order.
            export.GetExportData(handler.ConnectedInstInfo, "1.0.0", handler.WirelessSettingsData);
            export.ExportFile(file);

            var imported = new WirelessSettingsDataImport().GetImportSettingFileData(file);
            File.Delete(file);

            Assert.Equal("4321", imported.ScannerInfo.Pin);
        }
    }
}
