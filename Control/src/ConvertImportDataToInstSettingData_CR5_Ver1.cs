/*
 * Builds a CM-5 settings object from an imported CR-5 settings record, using the same adapter
 * tables and validator as the CM-5 converter but forcing several values. Specular component is
 * always set to include, and Illuminant2 is always none. Illuminant1 is limited to A or C, falling
 * back to A. The three custom data setting items are remapped to CR1 variants by
 * SetCustomDataSetting before the table lookup. No spectral display or wavelength fields are
 * assigned, and from firmware 1.20.0000 the target-protect flag is imported. Any exception during
 * the mapping is replaced by one carrying the message ID_ERROR_READSETTINGFILE, and the
 * validator's NotSupportedList is returned through the out parameter.
 */
using System;
using System.Collections.Generic;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// CR-5専用のインポートデータ -> 装置設定値クラス変換クラス
    /// </summary>
    public class ConvertImportDataToInstSettingData_CR5_Ver1 : IConvertImportDataToInstSettingData_CM5
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConvertImportDataToInstSettingData_CR5_Ver1()
        {
            // Fixed at 1 and get-only, matching the import file version this converter handles.
            this.FileVersion = 1;
        }

        /// <summary>
        /// このクラスが変換するインポートファイルのバージョン
        /// </summary>
        public int FileVersion { get; }

        /// <summary>
        /// CR5専用の装置操作主画面遷移用データ登録
        /// </summary>
        /// <param name="fileData">インポートデータ</param>
        /// <param name="instSettingsData">現在の装置設定値</param>
        /// <param name="iDResourceConverter">CR5専用のIDリソース変換クラス</param>
        /// <param name="connectedFirmwareVersion">接続中のファームウェアバージョン</param>
        /// <param name="outerNotSupportedList">変換対象外要素のリスト</param>
        /// <returns>変換後の設定値データ</returns>
        public CM5InstSettingsData ConvertImportDataToInstSettingData(CM5InstSettingsExportData fileData, CM5InstSettingsData instSettingsData, CM5IDResourceConverterAdapter iDResourceConverter, string connectedFirmwareVersion, out Dictionary<string, string> outerNotSupportedList)
        {
            // A fresh object, so the spectral display, spectral wavelength and wavelength-target
            // fields, which are never assigned here, keep the CM5InstSettingsData defaults.
            CM5InstSettingsData retInstSettingsData = new CM5InstSettingsData();
            // One validator instance per conversion, so its NotSupportedList reflects only this
            // file's entries.
            CM5ImportDataValidator validator = new CM5ImportDataValidator();

            try
            {
                // An integer with no table entry makes the indexer throw, and the catch below
                // turns that into the settings-file read error.
                retInstSettingsData.MeasurementType = iDResourceConverter.MeasurementTypeTableCM5[(CM5Const.CM5MeasCondModeEnum)fileData.MeasurementType];
                retInstSettingsData.MeasurementArea = iDResourceConverter.MeasurementAreaTableCM5[(CM5Const.CM5MeasurementAreaEnum)fileData.MeasurementArea];
                // The file's SpecularComponent value is ignored. The include entry is always used.
                retInstSettingsData.SpecularComponent = iDResourceConverter.SpecularComponentTableCM5[CM5Const.CM5SpecularComponentEnum.CM5_SPECULAR_INCLUDE];
                retInstSettingsData.MeasurementAutoAverage = fileData.MeasurementAutoAverage;
                retInstSettingsData.MeasurementManualAverage = fileData.MeasurementManualAverage;
                // The one-step shift is the same as in the CM-5 converter, so a file value of 0
                // looks up enum value 1.
                retInstSettingsData.CalibrationMode = iDResourceConverter.CalibrationModeTableCM5[(CM5Const.CM5WhiteCalTypeEnum)(fileData.CalibrationMode + 1)];// CR5はMANUALスタート(1)
                retInstSettingsData.ShutterSetatus = iDResourceConverter.ShutterStatusTableCM5[(CM5Const.CM5ShutterStatusEnum)fileData.ShutterSetatus];
                retInstSettingsData.Observer = iDResourceConverter.ColorimetricConditionObserverTableCM5[(ColorimetricConditionObserverEnum)fileData.Observer];
                // Throws if the file's Illuminant1 value has no entry in
                // ImportColorimetricIlluminant, and that failure is converted by the catch.
                ColorimetricConditionIlluminantEnum idx = CM5InstSettingsData.ImportColorimetricIlluminant[fileData.Illuminant1];
                // Only these two illuminants are accepted for Illuminant1.
                List<ColorimetricConditionIlluminantEnum> list = new List<ColorimetricConditionIlluminantEnum> { ColorimetricConditionIlluminantEnum.A, ColorimetricConditionIlluminantEnum.C };
                // Both the accepted value and the fallback are looked up in the Illuminant2 table.
                // For example, a file illuminant outside A and C is replaced by A.
                retInstSettingsData.Illuminant1 = list.Contains(idx) ? iDResourceConverter.ColorimetricConditionIlluminant2TableCM5[idx] : iDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.A];
                // The file's Illuminant2 value is not read at all.
                retInstSettingsData.Illuminant2 = iDResourceConverter.ColorimetricConditionIlluminant2TableCM5[ColorimetricConditionIlluminantEnum.none];// なしで固定
                retInstSettingsData.ColorSpace = iDResourceConverter.ColorimetricConditionColorSpaceTableCM5[CM5InstSettingsData.ImportColorimetricColorSpace[fileData.ColorSpace]];
                // An unknown color index falls back to CI_2 here, and again in the table lookup on
                // the next line, as in the CM-5 converter.
                var colorIndexData = CM5InstSettingsData.ImportColorimetricColorIndex.ContainsKey(fileData.ColorIndex) ? CM5InstSettingsData.ImportColorimetricColorIndex[fileData.ColorIndex] : ColorimetricConditionColorIndexEnum.CI_2;
                retInstSettingsData.ColorIndex = iDResourceConverter.ColorimetricConditionColorIndexTableCM5.ContainsKey(colorIndexData) ? iDResourceConverter.ColorimetricConditionColorIndexTableCM5[colorIndexData] : iDResourceConverter.ColorimetricConditionColorIndexTableCM5[ColorimetricConditionColorIndexEnum.CI_2];
                // Equation uses the dictionary-then-table mapping with no fallback, so an unknown
                // value throws.
                retInstSettingsData.Equation = iDResourceConverter.ColorimetricConditionEquationTableCM5[CM5InstSettingsData.ImportColorimetricEquation[fileData.Equation]];
                // The eight parametric factors pass through SetParametricValue rather than being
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
                // If the field is numeric, any non-zero value converts to true. No spectral
                // display or wavelength fields follow this one, unlike the CM-5 converter.
                retInstSettingsData.IsColorAssesment = Convert.ToBoolean(fileData.IsColorAssesment);

                retInstSettingsData.IsCustomDataDisplay = Convert.ToBoolean(fileData.IsCustomDataDisplay);
                // Each of the nine custom color items is resolved by the validator with CR5 passed
                // as the instrument, so results can differ from the CM-5 converter for the same
                // file value.
                retInstSettingsData.CustomColorSpaceItem1 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem1, InstrumentHandlerFactory.CR5);
                retInstSettingsData.CustomColorSpaceItem2 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem2, InstrumentHandlerFactory.CR5);
                retInstSettingsData.CustomColorSpaceItem3 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem3, InstrumentHandlerFactory.CR5);
                retInstSettingsData.CustomColorSpaceItem4 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem4, InstrumentHandlerFactory.CR5);
                retInstSettingsData.CustomColorSpaceItem5 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem5, InstrumentHandlerFactory.CR5);
                retInstSettingsData.CustomColorSpaceItem6 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem6, InstrumentHandlerFactory.CR5);
                retInstSettingsData.CustomColorSpaceItem7 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem7, InstrumentHandlerFactory.CR5);
                retInstSettingsData.CustomColorSpaceItem8 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem8, InstrumentHandlerFactory.CR5);
                retInstSettingsData.CustomColorSpaceItem9 = validator.SetCustomColorValueUserIndex(iDResourceConverter.CustomDisplayColorSpaceTableCM5, fileData.CustomColorSpaceItem9, InstrumentHandlerFactory.CR5);

                // The raw value is first remapped by SetCustomDataSetting, and the resulting enum
                // is then looked up in the shared table.
                retInstSettingsData.CustomDataSettingItem1 = iDResourceConverter.CustomDiplayDataSettingsItemTableCM5[SetCustomDataSetting(fileData.CustomDataSettingItem1)];
                retInstSettingsData.CustomDataSettingItem2 = iDResourceConverter.CustomDiplayDataSettingsItemTableCM5[SetCustomDataSetting(fileData.CustomDataSettingItem2)];
                retInstSettingsData.CustomDataSettingItem3 = iDResourceConverter.CustomDiplayDataSettingsItemTableCM5[SetCustomDataSetting(fileData.CustomDataSettingItem3)];

                // DefaultTolerance, UsbMemoryFileFormat and Brightness are copied unchanged, with
                // no table lookup.
                retInstSettingsData.DefaultTolerance = fileData.DefaultTolerance;
                retInstSettingsData.IsSimpleWizardScreenOn = Convert.ToBoolean(fileData.IsSimpleWizardScreenOn);
                retInstSettingsData.IsAutoWhiteCalibrationOn = Convert.ToBoolean(fileData.IsAutoWhiteCalibrationOn);
                retInstSettingsData.UsbMemoryFileFormat = fileData.UsbMemoryFileFormat;
                // Baud rate, language and date format use the same cast-and-lookup as the CM-5
                // converter, and unknown values throw.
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

                // Same validation as the CM-5 converter, except that true is passed as the last
                // argument.
                retInstSettingsData.UserIndexDataList = validator.ValidateUserIndexTable(fileData.UserIndexDataList, instSettingsData.UserIndexDataList, connectedFirmwareVersion, true);

                #region CM-7500d
                // Ver1.20以上
                if (FirmwareVersion.Parse(connectedFirmwareVersion).CompareTo(FirmwareVersion.Parse("1.20.0000")) >= 0)
                {
                    // Assigned only when the connected firmware is 1.20.0000 or later. Below that,
                    // it keeps the new object's default.
                    retInstSettingsData.IsTargetProtectOn = Convert.ToBoolean(fileData.IsTargetProtectOn);
                }
                #endregion
            }
            catch
            {
                // The original exception is discarded, so callers see only this message key
                // whatever failed.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            // Reached only after every mapping succeeded, so the out list is set only on success.
            outerNotSupportedList = validator.NotSupportedList;
            return retInstSettingsData;
        }

        /// <summary>
        /// カスタムデータ表示条件の設定
        /// </summary>
        /// <param name="customDataSettingItem">カスタムデータ表示条件</param>
        /// <returns></returns>
        private CustomDiplayDispCondItemEnum SetCustomDataSetting(int customDataSettingItem)
        {
            // CR5用の表示条件に置き換える
            if (customDataSettingItem == (int)CustomDiplayDispCondItemEnum.L_a_b)
            {
                // A file value equal to L_a_b becomes its CR1 variant. L_u_v and Yxy are handled
                // the same way below.
                return CustomDiplayDispCondItemEnum.L_a_b_CR1;
            }
            else if (customDataSettingItem == (int)CustomDiplayDispCondItemEnum.L_u_v)
            {
                return CustomDiplayDispCondItemEnum.L_u_v_CR1;
            }
            else if (customDataSettingItem == (int)CustomDiplayDispCondItemEnum.Yxy)
            {
                return CustomDiplayDispCondItemEnum.Yxy_CR1;
            }
            else
            {
                // Every other value is cast through unchanged. A value with no table entry throws
                // at the caller's lookup, not here.
                return (CustomDiplayDispCondItemEnum)customDataSettingItem;
            }
        }
    }
}
