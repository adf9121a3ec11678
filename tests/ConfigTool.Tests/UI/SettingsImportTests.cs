using System;
using System.IO;
using Control;
using UI;
using Xunit;
using static ConfigTool.Tests.TestHelpers;

namespace ConfigTool.Tests.UI
{
    /// <summary>
    /// Settings import, as the settings window joins it: the file is read against the connected
    /// instrument, its difference to the instrument's data is loaded into the measurement view
    /// model (which both the measurement and the display tab show), and Apply writes it.
    /// </summary>
    [Collection("InstrumentSdk")]
    public class SettingsImportTests
    {
        [Fact]
        public void ImportedMeasurementAndDisplayItemsAreAppliedToTheInstrument()
        {
            var source = ConnectListed("CM-26d", 3201);
            source.InstSettingsData.AutoAverageNum = 7;
            source.InstSettingsData.ColorSpace = "ID_COLORSPACE_YXY";
            source.InstSettingsData.Observer1 = "ID_OBSERVER_10";
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cm26d");
            var export = new InstSettingsDataExport();
            export.ExportFile(export.GetExportData(source.ConnectedInstInfo, "1.0.0", source.CapabilityofSettingFunctionList,
                source.InstSettingsData, source.IDResourceConverter), file);
            source.Disconnect(source.ConnectedInstInfo.ComPort);

            var handler = ConnectListed("CM-26d", 3202);
            handler.InstSettingsData.AutoAverageNum = 2;
            handler.InstSettingsData.ColorSpace = "ID_COLORSPACE_LCH";
            handler.InstSettingsData.Observer1 = "ID_OBSERVER_2";
            handler.InstSettingsData.Modifies.IsModifiedAutoAverageNum = true;
            handler.InstSettingsData.Modifies.IsModifiedColorSpace = true;
            handler.InstSettingsData.Modifies.IsModifiedObserver1 = true;
            handler.ApplyStandaloneConfigSettings();
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);
            handler = ConnectListed("CM-26d", 3202);

            var import = new InstSettingsDataImport(new ImportDataConverter(ConvertImportDataToInstSettingDataCollectionFactory.Create("CM-26d")));
            var imported = import.GetImportSettingFileData(file, "CM-26d", handler.CapabilityofSettingItemList, handler.CapabilityofSettingFunctionList,
                handler.InstSettingsData, handler.HasUVCCoefficient, handler.IDResourceConverter, out _);
            File.Delete(file);
            var viewModel = new InstMeasurementSettingsViewModel(handler);
            viewModel.LoadMeasureConditionSettings(import.ExtractInstSettingsDataDifference(imported, handler.InstSettingsData),
                handler.CapabilityofSettingItemList, handler.CapabilityofSettingFunctionList, handler.HasUVCCoefficient, handler.InstSettingsData.UserIllname);
            viewModel.ApplyMeasureConditionSettings();
            handler.ApplyStandaloneConfigSettings();
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);

            var reloaded = ConnectListed("CM-26d", 3202).InstSettingsData;

            Assert.Equal(7, reloaded.AutoAverageNum);
            Assert.Equal("ID_COLORSPACE_YXY", reloaded.ColorSpace);
            Assert.Equal("ID_OBSERVER_10", reloaded.Observer1);
        }
    }
}
