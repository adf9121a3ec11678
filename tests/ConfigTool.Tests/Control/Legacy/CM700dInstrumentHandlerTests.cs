/*
 * Exercises CM700dInstrumentHandler against simulated instruments reached through ConnectAndLoad,
 * which builds the handler from the model name, connects on a COM port and loads info and
 * settings. An edit is made on InstSettingsData and marked in the parallel Modifies tree, then
 * ApplyStandaloneConfigSettings writes it and a fresh connection reads it back. A later connection
 * on the same port sees what an earlier one wrote, so each test takes its own port number. Export
 * and import use temp files that are deleted in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Control;
using Xunit;
using static ConfigTool.Tests.TestHelpers;
using Key = Control.CM700dInstSettingsData.CM700dConditionDataKeyEnum;
using Area = Control.CM700dInstSettingsData.DefaultAreaKeyEnum;

namespace ConfigTool.Tests.Control.Legacy
{
    /// <summary>The CM-700d series handlers against the simulated instruments of the driver stand-in.</summary>
    public class CM700dInstrumentHandlerTests
    {
        /// <summary>CM-600d, the model no other test connects, stands for the three.</summary>
        [Fact]
        public void ConnectsThroughTheFactoryAndLoadsInfoAndSettings()
        {
            var handler = ConnectAndLoad<CM700dInstrumentHandler>("CM-600d", "COM43");

            Assert.True(handler.IsConnected());
            Assert.Equal("CM-600d", handler.ConnectedInstInfo().InstName);
            Assert.Equal(43, handler.ConnectedInstInfo().ComPort);
            Assert.NotNull(handler.ConnectedInstInfo().PeriodicalCalDate);
            // Distinct counts the different illuminant entries, so a table that repeats one value
            // does not reach eleven.
            Assert.Equal(11, handler.Illuminant1Table.Distinct().Count());

            handler.Disconnect();
            Assert.False(handler.IsConnected());
        }

        [Fact]
        public void AppliedSettingsAreReadBackAfterReconnecting()
        {
            var handler = ConnectAndLoad<CM700dInstrumentHandler>("CM-700d", "COM44");
            var data = handler.InstSettingsData;
            data.Language = "ID_LANGUAGE_JP";
            // Each edit has a matching flag in Modifies, keyed the same way: by condition key,
            // then area key, then the tolerance item's code.
            data.Modifies.IsModifiedLanguage = true;
            var condition = data.CM700dConditionDataDictionary[Key.Number3];
            condition.Observer = "ID_OBSERVER_2";
            condition.IsDisplayPassFail = true;
            condition.IsDisplayAssessments = true;
            data.Modifies.IsModifiedCM700dConditionDataDictionary[Key.Number3].IsModifiedObserver = true;
            var tolerance = data.DefaultToleranceDataDictionary[Area.DefaultArea2];
            tolerance.ColorSpace = "ID_COLORSPACE_LCH";
            data.Modifies.IsModifiedDefaultToleranceDataDictionary[Area.DefaultArea2].IsModifiedColorSpace = true;
            tolerance.SCIDefaultToleranceData1[0].UpperLimit = 0.7;
            // The tolerance flag is keyed by the item's ItemCode, not by its position in the list.
            data.Modifies.IsModifiedDefaultToleranceDataDictionary[Area.DefaultArea2].IsModifiedSCIDefaultToleranceData1[tolerance.SCIDefaultToleranceData1[0].ItemCode] = true;
            handler.ApplyStandaloneConfigSettings();
            handler.Disconnect();

            // A new handler on the same port reads the instrument afresh, so the asserts see what
            // was written rather than the objects edited above.
            var reloaded = ConnectAndLoad<CM700dInstrumentHandler>("CM-700d", "COM44").InstSettingsData;

            Assert.Equal("ID_LANGUAGE_JP", reloaded.Language);
            var readCondition = reloaded.CM700dConditionDataDictionary[Key.Number3];
            Assert.Equal("ID_OBSERVER_2", readCondition.Observer);
            // The pass/fail and assessment display flags set above come back together with
            // IsDisplayAbs, while the difference and spectral-graph flags stay off.
            Assert.True(readCondition.IsDisplayAbs && readCondition.IsDisplayPassFail && readCondition.IsDisplayAssessments);
            Assert.False(readCondition.IsDisplayDif || readCondition.IsDisplaySpecGraph);
            // Condition Number4 was not edited and still reads ID_OBSERVER_10, which shows that
            // the edit to Number3 did not spread.
            Assert.Equal("ID_OBSERVER_10", reloaded.CM700dConditionDataDictionary[Key.Number4].Observer);
            var readTolerance = reloaded.DefaultToleranceDataDictionary[Area.DefaultArea2];
            Assert.False(readTolerance.IsNoData);
            Assert.Equal("ID_COLORSPACE_LCH", readTolerance.ColorSpace);
            // Item codes are read back from the instrument as well, for example entry 1 of the SCE
            // list in area 2.
            Assert.Equal("ID_TOLERANCE_LIST_LABEL_CST_700d", readTolerance.SCEDefaultToleranceData1[1].ItemCode);
            Assert.Equal(0.7, readTolerance.SCIDefaultToleranceData1[0].UpperLimit);
            // Area 3 was never edited and reads back with IsNoData set, unlike area 2, which now
            // holds data.
            Assert.True(reloaded.DefaultToleranceDataDictionary[Area.DefaultArea3].IsNoData);
        }

        [Fact]
        public void CalibrationPlateDataIsWrittenToTheInstrument()
        {
            var handler = ConnectAndLoad<CM700dInstrumentHandler>("CM-700d", "COM45");
            var plate = handler.CalibPlateData;
            // Entry 550 of the SCI data is saved first, so the test can show that writing the
            // plate ID and the SCE change leaves it as it was.
            double sci = plate.SavSciWhiteCalibrationPlateData[550];
            plate.WhitePlateID = "7654321";
            plate.SavSceWhiteCalibrationPlateData[550] = 88.25;
            handler.SetCalibrationPlateData(plate);
            // The data is reloaded from the instrument into CalibPlateData, so the asserts check
            // what was written and not the edited object.
            handler.LoadCalibrationPlateData();

            Assert.Equal("7654321", handler.CalibPlateData.WhitePlateID);
            Assert.Equal(88.25, handler.CalibPlateData.SavSceWhiteCalibrationPlateData[550]);
            Assert.Equal(sci, handler.CalibPlateData.SavSciWhiteCalibrationPlateData[550]);
        }

        [Fact]
        public void ExportedSettingsFileImportsBackAsTheEditedValues()
        {
            var handler = ConnectAndLoad<CM700dInstrumentHandler>("CM-700d-U", "COM46");
            // A second connection, loaded before any edit is made, gives the baseline that the
            // imported file is compared against.
            var loaded = ConnectAndLoad<CM700dInstrumentHandler>("CM-700d-U", "COM46").InstSettingsData;
            handler.InstSettingsData.LowPowerMin = 30;
            handler.InstSettingsData.CM700dConditionDataDictionary[Key.Number1].Illuminant2 = "ID_ILLM_F11";
            // A GUID name keeps runs apart. The .cm700du extension fits the CM-700d-U model the
            // import is asked for, and a mismatched extension is refused, as the next test shows.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cm700du");
            try
            {
                var export = new CM700dInstSettingsDataExport();
                export.ExportFile(export.GetExportData("1.0.0", handler.ConnectedInstInfo(), handler.InstSettingsData), file);

                // The converter collection is created for the same model string that
                // GetImportSettingFileData is given.
                var import = new CM700dInstSettingsDataImport(new CM700dImportDataConverter(CM700dConvertImportDataToInstSettingDataCollectionFactory.Create("CM-700d-U")));
                var read = import.GetImportSettingFileData(file, "CM-700d-U", null, out var notSupported);
                // The difference keeps the imported values and sets Modifies flags only where they
                // differ from the baseline. LowPowerMin and condition 1's Illuminant2 are flagged,
                // while Language and condition 2 are not.
                var difference = import.ExtractInstSettingsDataDifference(read, loaded);

                Assert.Empty(notSupported);
                Assert.Equal(30, difference.LowPowerMin);
                Assert.True(difference.Modifies.IsModifiedLowPowerMin);
                Assert.False(difference.Modifies.IsModifiedLanguage);
                Assert.Equal("ID_ILLM_F11", difference.CM700dConditionDataDictionary[Key.Number1].Illuminant2);
                Assert.True(difference.Modifies.IsModifiedCM700dConditionDataDictionary[Key.Number1].IsModifiedIlluminant2);
                Assert.False(difference.Modifies.IsModifiedCM700dConditionDataDictionary[Key.Number2].IsModifiedIlluminant2);
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// Each case spoils the exported file in one way: an extension that does not fit the model,
        /// a changed FileVersion, condition key Number8 renamed to a second Number1, or an "x" put
        /// in front of the LowPowerMin value. The edit text is the old and new strings joined by
        /// "|".
        /// </summary>
        [Theory]
        [InlineData(".cm600d", null, "ID_ERROR_SELECT_FILE_EXTENSION")]
        [InlineData(".cm700d", "<FileVersion>1</FileVersion>|<FileVersion>2</FileVersion>", "ID_ERROR_READSETTINGFILE")]
        [InlineData(".cm700d", "<Key>Number8</Key>|<Key>Number1</Key>", "ID_ERROR_READSETTINGFILE")]
        [InlineData(".cm700d", "<LowPowerMin>|<LowPowerMin>x", "ID_ERROR_READSETTINGFILE")]
        public void ImportRefusesAFileItCannotRead(string extension, string edit, string errorId)
        {
            var handler = ConnectAndLoad<CM700dInstrumentHandler>("CM-700d", "COM47");
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            try
            {
                var export = new CM700dInstSettingsDataExport();
                export.ExportFile(export.GetExportData("1.0.0", handler.ConnectedInstInfo(), handler.InstSettingsData), file);
                if (edit != null)
                {
                    var parts = edit.Split('|');
                    // Replace changes every occurrence of the old text in the file, not only the
                    // first.
                    File.WriteAllText(file, File.ReadAllText(file).Replace(parts[0], parts[1]));
                }

                var import = new CM700dInstSettingsDataImport(new CM700dImportDataConverter(CM700dConvertImportDataToInstSettingDataCollectionFactory.Create("CM-700d")));
                // The import throws a plain Exception whose Message is the error's resource ID.
                var error = Assert.Throws<Exception>(() => import.GetImportSettingFileData(file, "CM-700d", null, out Dictionary<string, string> _));

                Assert.Equal(errorId, error.Message);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
