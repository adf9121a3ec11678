/*
 * Runs settings import end to end against simulated instruments. Settings are exported to a
 * temporary file, the target is given different values, and the file is imported against it. Only
 * the difference between the imported data and the target's current data is loaded into page view
 * models. Their Apply calls pass it to the handler before the handler writes, and each test
 * reconnects to check that the exported values came back. The CM-26d test uses one measurement
 * view model; the CM-M6 test drives four pages and reads tolerance data separately.
 */
using System;
using System.Collections.Generic;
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
        /// <summary>
        /// Exports 7, ID_COLORSPACE_YXY and ID_OBSERVER_10 from one CM-26d and gives a second one
        /// 2, ID_COLORSPACE_LCH and ID_OBSERVER_2, then expects the import to bring back the
        /// exported three.
        /// </summary>
        [Fact]
        public void ImportedMeasurementAndDisplayItemsAreAppliedToTheInstrument()
        {
            var source = ConnectListed("CM-26d", 3201);
            // These values are set only in the source handler's data and never written to its
            // instrument; the export reads them straight from InstSettingsData.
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
            // Alongside the new values, the Modifies flags mark these three items for the write
            // that follows.
            handler.InstSettingsData.Modifies.IsModifiedAutoAverageNum = true;
            handler.InstSettingsData.Modifies.IsModifiedColorSpace = true;
            handler.InstSettingsData.Modifies.IsModifiedObserver1 = true;
            handler.ApplyStandaloneConfigSettings();
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);
            // Reconnecting makes the handler's data come from the instrument, which is the
            // baseline the imported file is compared against.
            handler = ConnectListed("CM-26d", 3202);

            var import = new InstSettingsDataImport(new ImportDataConverter(ConvertImportDataToInstSettingDataCollectionFactory.Create("CM-26d")));
            var imported = import.GetImportSettingFileData(file, "CM-26d", handler.CapabilityofSettingItemList, handler.CapabilityofSettingFunctionList,
                handler.InstSettingsData, handler.HasUVCCoefficient, handler.IDResourceConverter, out _);
            // The file is removed as soon as it is read, before the apply or any assertion.
            File.Delete(file);
            var viewModel = new InstMeasurementSettingsViewModel(handler);
            // Only the difference is loaded; here it includes the three items whose file values
            // (7, YXY, 10) differ from the instrument's (2, LCH, 2).
            viewModel.LoadMeasureConditionSettings(import.ExtractInstSettingsDataDifference(imported, handler.InstSettingsData),
                handler.CapabilityofSettingItemList, handler.CapabilityofSettingFunctionList, handler.HasUVCCoefficient, handler.InstSettingsData.UserIllname);
            // Apply passes the loaded items to the handler, and the handler's write then sends
            // them to the instrument.
            viewModel.ApplyMeasureConditionSettings();
            handler.ApplyStandaloneConfigSettings();
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);

            var reloaded = ConnectListed("CM-26d", 3202).InstSettingsData;

            Assert.Equal(7, reloaded.AutoAverageNum);
            Assert.Equal("ID_COLORSPACE_YXY", reloaded.ColorSpace);
            Assert.Equal("ID_OBSERVER_10", reloaded.Observer1);
        }

        /// <summary>
        /// The CM-M6 window loads its four page view models from the instrument when it opens; an
        /// import reads the tolerance data, loads the file's difference to the instrument's data
        /// into the pages, and their Apply and the handler's write bring back what was exported.
        /// A CM-M6 file holds no password, so none is written. (The window's
        /// InstSettingsViewModel_M6 builds WPF views; these are its calls.)
        /// </summary>
        [Fact]
        public void ImportedM6SettingsAreAppliedThroughTheM6Pages()
        {
            // Null until the first Write. The local functions capture this variable, so each
            // reassignment below changes which connection ReadTolerances and Write act on.
            InstrumentHandler handler = null;
            // Reads the tolerance data, with the empty callback ignoring progress. It stores the
            // result both as the handler's data and as its modified flags, in that order, before
            // returning it.
            InstSettingsData ReadTolerances()
            {
                InstSettingsData read = handler.GetInstSettingsDataForToleranceData(() => { });
                handler.SetInstSettingsDataForToleranceData(read);
                handler.SetInstSettingsDataForToleranceDataModifies(read);
                return read;
            }
            // Connects afresh and reads the tolerances first, so the L45 table is filled from the
            // instrument before entry 0 is edited. It then sets eight values, flags them all as
            // modified, writes and disconnects.
            void Write(int brightness, int average, string colorSpace, string observer, string illuminant, string language, bool tilt, double upperL45)
            {
                handler = ConnectListed("CM-M6", 4102);
                ReadTolerances();
                InstSettingsData data = handler.InstSettingsData;
                data.Brightness = brightness;
                data.AutoAverageNum = average;
                data.ColorSpace = colorSpace;
                data.Observer1 = observer;
                data.Illminant1 = illuminant;
                data.Language = language;
                data.IsTiltDetection = tilt;
                data.ObsIllmi1DefaultToleranceL45[0].UpperLimit = upperL45;
                // One chained assignment, evaluated right to left, sets the L45 entry's flag and
                // the seven setting flags to true.
                data.Modifies.IsModifiedObsIllmi1DefaultToleranceL45[data.ObsIllmi1DefaultToleranceL45[0].ItemCode] = data.Modifies.IsModifiedBrightness
                    = data.Modifies.IsModifiedAutoAverageNum = data.Modifies.IsModifiedColorSpace = data.Modifies.IsModifiedObserver1
                    = data.Modifies.IsModifiedIllminant1 = data.Modifies.IsModifiedLanguage = data.Modifies.IsModifiedIsTiltDetection = true;
                handler.ApplyStandaloneConfigSettings();
                handler.Disconnect(handler.ConnectedInstInfo.ComPort);
            }

            // This is the state to export; each argument differs from the one in the second Write,
            // so every value checked at the end must come from the file.
            Write(4, 6, "ID_COLORSPACE_YXY", "ID_OBSERVER_10", "ID_ILLM_D50", "ID_LANGUAGE_US", true, 1.25);
            handler = ConnectListed("CM-M6", 4102);
            ReadTolerances();
            string file = Path.Combine(Path.GetTempPath(), "settings-m6-" + Guid.NewGuid() + ".cmm6");
            var export = new InstSettingsDataExport();
            export.ExportFile(export.GetExportData(handler.ConnectedInstInfo, "1.0.0", handler.CapabilityofSettingFunctionList,
                handler.InstSettingsData, handler.IDResourceConverter), file);
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);
            Write(2, 3, "ID_COLORSPACE_LCH", "ID_OBSERVER_2", "ID_ILLM_C", "ID_LANGUAGE_DE", false, 0.75);

            handler = ConnectListed("CM-M6", 4102);
            var system = new InstSystemSettingViewModel_M6(handler);
            var measure = new InstMeasurementSettingsViewModel_M6(handler);
            var display = new InstDisplayConditionViewModel_M6(handler);
            var defaults = new InstDefaultSettingsViewModel_M6(handler);
            // Feeds the same data to all four pages; only the defaults page is told whether the
            // data is an import.
            void Load(InstSettingsData data, bool isImport)
            {
                system.LoadSystemSettings(data);
                measure.LoadMeasureConditionSettings(data, handler.CapabilityofSettingItemList, handler.CapabilityofSettingFunctionList, handler.HasUVCCoefficient, string.Empty);
                display.LoadDisplayConditionSettings(data, handler.CapabilityofSettingItemList);
                defaults.LoadDefaultSettings(data, isImport);
            }
            // The first load uses the instrument's own data, as when the window opens, and its
            // tolerances are set afterwards.
            Load(handler.InstSettingsData, false);
            defaults.SetToleranceTables(ReadTolerances());
            var import = new InstSettingsDataImport(new ImportDataConverter(ConvertImportDataToInstSettingDataCollectionFactory.Create("CM-M6")));
            var imported = import.GetImportSettingFileData(file, "CM-M6", handler.CapabilityofSettingItemList, handler.CapabilityofSettingFunctionList,
                handler.InstSettingsData, handler.HasUVCCoefficient, handler.IDResourceConverter, out _);
            File.Delete(file);
            // Now the file's difference to the instrument's data replaces the pages' contents,
            // marked as an import.
            Load(import.ExtractInstSettingsDataDifference(imported, handler.InstSettingsData), true);
            var errors = new List<string>();
            system.ApplySystemSettings();
            measure.ApplyMeasureConditionSettings();
            display.ApplyDisplayConditionSettings();
            defaults.ApplyDefaultSettings(ref errors);
            handler.ApplyStandaloneConfigSettings();
            handler.Disconnect(handler.ConnectedInstInfo.ComPort);

            var reloaded = ConnectListed("CM-M6", 4102);
            // The L45 limit is read from freshly fetched tolerance data, not from the reconnected
            // handler's settings.
            InstSettingsData tolerances = reloaded.GetInstSettingsDataForToleranceData(() => { });

            Assert.Equal(4, reloaded.InstSettingsData.Brightness);
            Assert.Equal(6, reloaded.InstSettingsData.AutoAverageNum);
            Assert.Equal("ID_COLORSPACE_YXY", reloaded.InstSettingsData.ColorSpace);
            Assert.Equal("ID_OBSERVER_10", reloaded.InstSettingsData.Observer1);
            Assert.Equal("ID_ILLM_D50", reloaded.InstSettingsData.Illminant1);
            Assert.Equal("ID_LANGUAGE_US", reloaded.InstSettingsData.Language);
            Assert.True(reloaded.InstSettingsData.IsTiltDetection);
            // 1.25 was exported, and 0.75 was written over it before the import.
            Assert.Equal(1.25, tolerances.ObsIllmi1DefaultToleranceL45[0].UpperLimit);
        }
    }
}
