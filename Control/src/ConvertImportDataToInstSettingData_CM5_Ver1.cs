/*
 * Builds a new CM-5 settings object from an imported settings record. Most raw integer fields are
 * cast to an enum and looked up in the adapter's tables. Parametric and custom color values go
 * through CM5ImportDataValidator, and plain numbers are copied as they are. The connected firmware
 * version selects what is imported: from 1.10.0000 the spectral display value is read through a
 * different table and the wavelength-target flag is taken, and from 1.20.0000 the target-protect
 * flag is taken. Any exception raised during the mapping is replaced by one carrying the message
 * ID_ERROR_READSETTINGFILE. The current settings feed only the user index validation, and the
 * validator's NotSupportedList is handed back through the out parameter.
 */
using System;
using System.Collections.Generic;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// CM-5専用のインポートデータ -> 装置設定値クラス変換クラス
    /// </summary>
    public class ConvertImportDataToInstSettingData_CM5_Ver1 : IConvertImportDataToInstSettingData_CM5
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConvertImportDataToInstSettingData_CM5_Ver1()
        {
            // Fixed at 1 and get-only, so each instance reports the import file version it
            // handles.
            this.FileVersion = 1;
        }

        /// <summary>
        /// このクラスが変換するインポートファイルのバージョン
        /// </summary>
        public int FileVersion { get; }

        /// <summary>
        /// CM-5専用の装置操作主画面遷移用データ登録
        /// </summary>
        /// <param name="fileData">インポートデータ</param>
        /// <param name="instSettingsData">現在の装置設定値</param>
        /// <param name="iDResourceConverter">CM5専用のIDリソース変換クラス</param>
        /// <param name="connectedFirmwareVersion">接続中のファームウェアバージョン</param>
        /// <param name="outerNotSupportedList">変換対象外要素のリスト</param>
        /// <returns>変換後の設定値データ</returns>
        public CM5InstSettingsData ConvertImportDataToInstSettingData(CM5InstSettingsExportData fileData, CM5InstSettingsData instSettingsData, CM5IDResourceConverterAdapter iDResourceConverter, string connectedFirmwareVersion, out Dictionary<string, string> outerNotSupportedList)
        {
            // A fresh object, so any field not assigned below keeps the CM5InstSettingsData
            // default rather than the value in instSettingsData.
            CM5InstSettingsData retInstSettingsData = new CM5InstSettingsData();
            // Its NotSupportedList is read once after all validator calls, so a single instance
            // serves the whole conversion.
            CM5ImportDataValidator validator = new CM5ImportDataValidator();

            try
            {
                // The cast accepts any integer, but a value with no table entry makes the indexer
                // throw KeyNotFoundException. The catch below turns that into the settings-file
                // read error.
                retInstSettingsData.MeasurementType = iDResourceConverter.MeasurementTypeTableCM5[(CM5Const.CM5MeasCondModeEnum)fileData.MeasurementType];
                retInstSettingsData.MeasurementArea = iDResourceConverter.MeasurementAreaTableCM5[(CM5Const.CM5MeasurementAreaEnum)fileData.MeasurementArea];
                retInstSettingsData.SpecularComponent = iDResourceConverter.SpecularComponentTableCM5[(CM5Const.CM5SpecularComponentEnum)fileData.SpecularComponent];
                retInstSettingsData.MeasurementAutoAverage = fileData.MeasurementAutoAverage;
                retInstSettingsData.MeasurementManualAverage = fileData.MeasurementManualAverage;
                // File values are one lower than the enum used as the key, so a file value of 0
                // looks up enum value 1.
                retInstSettingsData.CalibrationMode = iDResourceConverter.CalibrationModeTableCM5[(CM5Const.CM5WhiteCalTypeEnum)(fileData.CalibrationMode + 1)];// CM-5はAUTOスタート(0)
                retInstSettingsData.ShutterSetatus = iDResourceConverter.ShutterStatusTableCM5[(CM5Const.CM5ShutterStatusEnum)fileData.ShutterSetatus];
                // Observer is cast to a shared enum rather than a CM5Const one before the lookup.
                retInstSettingsData.Observer = iDResourceConverter.ColorimetricConditionObserverTableCM5[(ColorimetricConditionObserverEnum)fileData.Observer];
                // Two lookups: the file integer is first mapped to an illuminant enum through
                // ImportColorimetricIlluminant, then that enum is mapped through the adapter
                // table. A missing key at either step throws.
                retInstSettingsData.Illuminant1 = iDResourceConverter.ColorimetricConditionIlluminant1TableCM5[CM5InstSettingsData.ImportColorimetricIlluminant[fileData.Illuminant1]];
                // A file value of 0 maps straight to the none entry without consulting
                // ImportColorimetricIlluminant. Other values take the same two-step path as
                // Illuminant1, but into the Illuminant2 table.
                retInstSettingsData.Illuminant2 = fileData.Illuminant2 == 0 ? iDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.none] : iDResourceConverter.ColorimetricConditionIlluminant2TableCM5[CM5InstSettingsData.ImportColorimetricIlluminant[fileData.Illuminant2]];
                retInstSettingsData.ColorSpace = iDResourceConverter.ColorimetricConditionColorSpaceTableCM5[CM5InstSettingsData.ImportColorimetricColorSpace[fileData.ColorSpace]];

                // Unlike the other fields, an unknown color index does not fail. It falls back to
                // CI_2 here, and again in the table lookup below if the mapped enum has no entry
                // there.
                var colorIndexData = CM5InstSettingsData.ImportColorimetricColorIndex.ContainsKey(fileData.ColorIndex) ? CM5InstSettingsData.ImportColorimetricColorIndex[fileData.ColorIndex] : ColorimetricConditionColorIndexEnum.CI_2;
                // Only CI_2 itself missing from the table would still throw.
                retInstSettingsData.ColorIndex = iDResourceConverter.ColorimetricConditionColorIndexTableCM5.ContainsKey(colorIndexData) ? iDResourceConverter.ColorimetricConditionColorIndexTableCM5[colorIndexData] : iDResourceConverter.ColorimetricConditionColorIndexTableCM5[ColorimetricConditionColorIndexEnum.CI_2];
                
                // Equation uses the same two-step dictionary-then-table mapping as the
                // illuminants, with no fallback.
                retInstSettingsData.Equation = iDResourceConverter.ColorimetricConditionEquationTableCM5[CM5InstSettingsData.ImportColorimetricEquation[fileData.Equation]];
                // The eight parametric factors are passed through SetParametricValue rather than
                // copied directly.
                retInstSettingsData.ParametricE94l = validator.SetParametricValue(fileData.ParametricE94l);
                retInstSettingsData.ParametricE94c = validator.SetParametricValue(fileData.ParametricE94c);
                retInstSettingsData.ParametricE94h = validator.SetParametricValue(fileData.ParametricE94h);
                retInstSettingsData.ParametricCMCl = validator.SetParametricValue(fileData.ParametricCMCl);
                retInstSettingsData.ParametricCMCc = validator.SetParametricValue(fileData.ParametricCMCc);
                retInstSettingsData.ParametricE00l = validator.SetParametricValue(fileData.ParametricE00l);
                retInstSettingsData.ParametricE00c = validator.SetParametricValue(fileData.ParametricE00c);
                retInstSettingsData.ParametricE00h = validator.SetParametricValue(fileData.ParametricE00h);
                retInstSettingsData.HueMode = iDResourceConverter.HueModeTableCM5[(CM5Const.CM5HueModeEnum)fileData.HueMode];
                // If the field is numeric, Convert.ToBoolean gives true for any non-zero value,
                // and the same holds for every flag converted this way below.
                retInstSettingsData.IsColorAssesment = Convert.ToBoolean(fileData.IsColorAssesment);
                string spectralDataDestiny = string.Empty;
                // CompareTo >= 0 means the connected firmware is 1.10.0000 or later. Both version
                // strings are parsed inside the try block, so a parse failure also surfaces as the
                // settings-file read error.
                if (FirmwareVersion.Parse(connectedFirmwareVersion).CompareTo(FirmwareVersion.Parse("1.10.0000")) >= 0)
                {
                    // On older firmware this flag is never assigned and keeps the new object's
                    // default.
                    retInstSettingsData.IsSpectralWavelengthDataTarget = Convert.ToBoolean(fileData.IsSpectralWavelengthDataTarget);
                    // The same raw SpectralDataDisplay number is read as a data-attribute enum on
                    // newer firmware and as an on/off enum on older firmware. It therefore maps
                    // through different tables and can yield different display strings.
                    spectralDataDestiny = iDResourceConverter.SpectralDataDisplayTableCM5[(CM5Const.CM5DataAttrEnum)fileData.SpectralDataDisplay];
                }
                else
                {
                    spectralDataDestiny = iDResourceConverter.SpectralDataDisplayOnOffTableCM5[(CM5Const.CM5OnOffAttributeEnum)fileData.SpectralDataDisplay];
                }
                retInstSettingsData.SpectralDataDisplay = spectralDataDestiny;
                // The three wavelength selections are cast directly to the wavelength enum, with
                // no fallback for values missing from the table.
                retInstSettingsData.SpectralWavelength1 = iDResourceConverter.WavelengthTableCM5[(CM5Const.CM5WavelengthEnum)(fileData.SpectralWavelength1)];
                retInstSettingsData.SpectralWavelength2 = iDResourceConverter.WavelengthTableCM5[(CM5Const.CM5WavelengthEnum)(fileData.SpectralWavelength2)];
                retInstSettingsData.SpectralWavelength3 = iDResourceConverter.WavelengthTableCM5[(CM5Const.CM5WavelengthEnum)(fileData.SpectralWavelength3)];

                retInstSettingsData.IsCustomDataDisplay = Convert.ToBoolean(fileData.IsCustomDataDisplay);
                // Each of the nine custom color items is resolved by the validator against the
                // custom color space table, with CM5 passed as the instrument.
                retInstSettingsData.CustomColorSpaceItem1 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem1, InstrumentHandlerFactory.CM5);
                retInstSettingsData.CustomColorSpaceItem2 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem2, InstrumentHandlerFactory.CM5);
                retInstSettingsData.CustomColorSpaceItem3 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem3, InstrumentHandlerFactory.CM5);
                retInstSettingsData.CustomColorSpaceItem4 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem4, InstrumentHandlerFactory.CM5);
                retInstSettingsData.CustomColorSpaceItem5 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem5, InstrumentHandlerFactory.CM5);
                retInstSettingsData.CustomColorSpaceItem6 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem6, InstrumentHandlerFactory.CM5);
                retInstSettingsData.CustomColorSpaceItem7 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem7, InstrumentHandlerFactory.CM5);
                retInstSettingsData.CustomColorSpaceItem8 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem8, InstrumentHandlerFactory.CM5);
                retInstSettingsData.CustomColorSpaceItem9 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem9, InstrumentHandlerFactory.CM5);

                // Unlike the CR-5 converter, these values are cast directly, with no substitution
                // of CR1 variants.
                retInstSettingsData.CustomDataSettingItem1 = iDResourceConverter.CustomDiplayDataSettingsItemTableCM5[(CustomDiplayDispCondItemEnum)fileData.CustomDataSettingItem1];
                retInstSettingsData.CustomDataSettingItem2 = iDResourceConverter.CustomDiplayDataSettingsItemTableCM5[(CustomDiplayDispCondItemEnum)fileData.CustomDataSettingItem2];
                retInstSettingsData.CustomDataSettingItem3 = iDResourceConverter.CustomDiplayDataSettingsItemTableCM5[(CustomDiplayDispCondItemEnum)fileData.CustomDataSettingItem3];
                // DefaultTolerance, UsbMemoryFileFormat and Brightness are copied unchanged, with
                // no table lookup.
                retInstSettingsData.DefaultTolerance = fileData.DefaultTolerance;
                retInstSettingsData.IsSimpleWizardScreenOn = Convert.ToBoolean(fileData.IsSimpleWizardScreenOn);
                retInstSettingsData.IsAutoWhiteCalibrationOn = Convert.ToBoolean(fileData.IsAutoWhiteCalibrationOn);
                retInstSettingsData.UsbMemoryFileFormat = fileData.UsbMemoryFileFormat;
                retInstSettingsData.Baudrate = iDResourceConverter.BaudrateTableCM5[(CM5Const.CM5BaudrateEnum)fileData.Baudrate];
                retInstSettingsData.IsAutoPrintOn = Convert.ToBoolean(fileData.IsAutoPrintOn);
                retInstSettingsData.Brightness = fileData.Brightness;
                retInstSettingsData.Language = iDResourceConverter.LanguageTableCM5[(CM5Const.CM5LanguageEnum)fileData.Language];
                retInstSettingsData.DateFormat = iDResourceConverter.DateFormatTableCM5[(CM5Const.CM5DateFormatEnum)fileData.DateFormat];
                retInstSettingsData.IsPeriodicMessageOn = Convert.ToBoolean(fileData.IsPeriodicMessageOn);
                retInstSettingsData.IsKeySettingMeasurement = Convert.ToBoolean(fileData.IsKeySettingMeasurement);
                retInstSettingsData.IsKeySettingPrint = Convert.ToBoolean(fileData.IsKeySettingPrint);
                retInstSettingsData.IsKeySettingCalibration = Convert.ToBoolean(fileData.IsKeySettingCalibration);
                retInstSettingsData.IsKeySettingTargetSample = Convert.ToBoolean(fileData.IsKeySettingTargetSample);
                retInstSettingsData.IsKeySettingDetailList = Convert.ToBoolean(fileData.IsKeySettingDetailList);
                retInstSettingsData.IsKeySettingMenu = Convert.ToBoolean(fileData.IsKeySettingMenu);
                retInstSettingsData.IsKeySettingCursor = Convert.ToBoolean(fileData.IsKeySettingCursor);
                retInstSettingsData.IsKeySettingEnterEdit = Convert.ToBoolean(fileData.IsKeySettingEnterEdit);
                retInstSettingsData.IsKeySettingBack = Convert.ToBoolean(fileData.IsKeySettingBack);

                // The imported user index list is validated against the currently held list and
                // the firmware version. This converter passes false as the last argument, where
                // the CR-5 converter passes true.
                retInstSettingsData.UserIndexDataList = validator.ValidateUserIndexTable(fileData.UserIndexDataList, instSettingsData.UserIndexDataList, connectedFirmwareVersion, false);

                #region CM-7500d
                // Ver1.20以上
                if (FirmwareVersion.Parse(connectedFirmwareVersion).CompareTo(FirmwareVersion.Parse("1.20.0000")) >= 0)
                {
                    // Assigned only on firmware 1.20.0000 or later. Below that, it keeps the new
                    // object's default.
                    retInstSettingsData.IsTargetProtectOn = Convert.ToBoolean(fileData.IsTargetProtectOn);
                }
                #endregion
            }
            catch
            {
                // The bare catch discards the original exception and its type, so callers see only
                // this message key.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            // Reached only when every mapping succeeded, so the out list is never observed after a
            // failed conversion.
            outerNotSupportedList = validator.NotSupportedList;
            return retInstSettingsData;
        }
    }
}
