using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Control;
using Dradevio;
using Xunit;

namespace ConfigTool.Tests.Control
{
    [Collection("InstrumentSdk")]
    public class InstrumentHandlerTests
    {
        private static InstrumentHandler ConnectListed(string model, int serial)
        {
            Environment.SetEnvironmentVariable(ColorManagementMISDK.DevicesVariable, $"CM-23d:500;{model}:{serial}");
            var handler = new InstrumentHandler();
            var instrument = handler.GetConnectableInstInfoList().Single(x => x.InstName == $"{model}({serial})");
            handler.Connect(instrument.ComPort);
            handler.LoadInstrumentInfoAndSettings();
            return handler;
        }

        [Fact]
        public void MeasurementSettingAppliedToListedInstrumentIsReadBack()
        {
            var handler = ConnectListed("CM-26d", 1001);
            handler.InstSettingsData.AutoAverageNum = 5;
            handler.InstSettingsData.Modifies.IsModifiedAutoAverageNum = true;
            handler.ApplyStandaloneConfigSettings();
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);

            var reloaded = ConnectListed("CM-26d", 1001);

            Assert.Equal(5, reloaded.InstSettingsData.AutoAverageNum);
            Assert.Equal(1001, reloaded.ConnectedInstInfo.SerialNum);
        }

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
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cm26d");
            export.ExportFile(export.GetExportData(handler.ConnectedInstInfo, "1.0.0", handler.CapabilityofSettingFunctionList,
                handler.InstSettingsData, handler.IDResourceConverter), file);
            handler.InstSettingsData.AutoAverageNum = 2;
            handler.InstSettingsData.Brightness = 1;

            var imported = Import(handler, file, out _);
            File.Delete(file);

            Assert.Equal(7, imported.AutoAverageNum);
            Assert.Equal(4, imported.Brightness);
        }
    }
}
