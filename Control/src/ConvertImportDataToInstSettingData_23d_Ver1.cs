/*
 * Builds a new InstSettingsData from a parsed import file of the InstSettingsExportData_23d type,
 * for file format version "1". Most settings are copied straight from the import data, and flag
 * values pass through Convert.ToBoolean. Custom items, the UV condition and the default tolerances
 * instead go through one ImportDataValidator. It checks each of them against the instrument's
 * capability lists and otherwise falls back to the matching value in the current instSettingsData.
 * The validator's NotSupportedList is handed back through the out parameter only after conversion
 * succeeds. Any exception during conversion is replaced by one carrying the resource ID
 * ID_ERROR_READSETTINGFILE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// インポートファイルのデータを測定器設定データにコンバートするクラス（CM-23d Ver1）
    /// </summary>
    public class ConvertImportDataToInstSettingData_23d_Ver1 : IConvertImportDataToInstSettingData
    {
        #region 初期化

        /// <summary>
        /// 初期化
        /// </summary>
        /// @version 2.0
        public ConvertImportDataToInstSettingData_23d_Ver1()
        {
            // The get-only property can be set only in a constructor, and this is the sole
            // constructor, so every instance reports the same format version.
            FileVersion = "1";
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// デフォルトトレランスIDリスト
        /// </summary>
        private static readonly List<string> _defaultToreranceIdList = new List<string>()
        {
            "ID_TOLERANCE_DLST",
            "ID_TOLERANCE_DSAST",
            "ID_TOLERANCE_DSBST",
            "ID_TOLERANCE_DCST",
            "ID_TOLERANCE_DHST",
            "ID_TOLERANCE_DESTSASB",
            "ID_TOLERANCE_MI"
        };

        /// <summary>
        /// ファイルフォーマットのバージョン
        /// </summary>
        public string FileVersion { get; }

        #endregion

        #region 測定器設定データコンバート

        /// <summary>
        /// 測定器設定データにコンバートする
        /// </summary>
        /// <param name="instSettingsExportData">インポートファイルのデータ</param>
        /// <param name="capabilityofSettingItemList">測定器設定仕様のリスト</param>
        /// <param name="capabilityofFunctionList">測定器機能仕様のリスト</param>
        /// <param name="instSettingsData">現在の測定器設定データ</param>
        /// <param name="hasUVCCoefficient">UVC係数ファイルの有無["C"光源, あり/なし]</param>
        /// <param name="iDResourceConverter">IDリソース変換器</param>
        /// <param name="outerNotSupportedList">設定項目</param>
        /// <returns>コンバートした測定器設定データ</returns>
        /// <exception cref="Exception"></exception>
        /// @version 2.0
        public InstSettingsData ConvertImportDataToInstSettingData(
            IInstSettingsExportData instSettingsExportData,
            Control.CapabilityofSettingItemList capabilityofSettingItemList,
            List<FunctionID> capabilityofFunctionList,
            InstSettingsData instSettingsData,
            Dictionary<string, bool> hasUVCCoefficient,
            IDResourceConverter iDResourceConverter,
            out Dictionary<string, string> outerNotSupportedList)
        {
            // Checks through HathorAssert.Assert2 that the caller passed the format-specific type.
            // The message names the actual runtime type, and the null-conditional operator leaves
            // the brackets empty when the argument itself is null.
            HathorAssert.Assert2(instSettingsExportData is InstSettingsExportData_23d, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]", MethodBase.GetCurrentMethod().Name, "C:\\ProgramData\\Jenkins\\.jenkins\\workspace\\ConfigTool-Build\\Control\\ConvertImportDataToInstSettingData_23d_Ver1.cs", 37);
            // The as-cast yields null for any other type. If execution continues past the
            // assertion, the first property read inside the try fails and surfaces as the generic
            // read-error exception.
            var input = instSettingsExportData as InstSettingsExportData_23d;
            // A fresh object is filled instead of editing instSettingsData, so the current
            // settings stay intact as the fallback source for each value the validator rejects.
            var instSettingsDataResult = new InstSettingsData();

            // One validator serves every check in this call, and its NotSupportedList is read only
            // after all checks below have run.
            var validator = new ImportDataValidator();

            // Everything from the first field read to the last assignment sits in this try, so a
            // failure anywhere gives the caller only the exception and never a partly filled
            // result.
            try
            {
                #region デバイス設定

                // Device settings: flag properties from the file are converted to bool, and the
                // other values are copied as read with no range check in this method.
                instSettingsDataResult.IsEnableAdminFunctionEnable = Convert.ToBoolean(input.IsEnableCheckAdmin);
                instSettingsDataResult.UserType = input.UserType;
                instSettingsDataResult.Language = input.Language;
                instSettingsDataResult.DateFormat = input.DateFormat;
                instSettingsDataResult.Brightness = input.Brightness;
                instSettingsDataResult.DisplayDir = input.DisplayDir;
                // Password is copied like any other value here.
                instSettingsDataResult.Password = input.Password;    // パスワードは、この後入力したパスワードに置き換わる可能性がある
                instSettingsDataResult.InstMode = input.InstMode;
                instSettingsDataResult.AutoPowerOffMin = input.AutoPowerOffMin;
                instSettingsDataResult.CalIntervalHour = input.CalIntervalHour;
                instSettingsDataResult.IsAnualCalOn = Convert.ToBoolean(input.IsAnualCalOn);
                instSettingsDataResult.IsUserCalOn = Convert.ToBoolean(input.IsUserCalOn);
                instSettingsDataResult.IsZeroCalSkipOn = Convert.ToBoolean(input.IsZeroCalSkipOn);
                instSettingsDataResult.IsAutoPrint = Convert.ToBoolean(input.IsAutoPrint);
                instSettingsDataResult.IsBeepOn = Convert.ToBoolean(input.IsBeepOn);
                instSettingsDataResult.IsTargetProtectOn = Convert.ToBoolean(input.IsTargetProtected);

                #endregion
                #region 測定設定

                // Measurement conditions are copied directly; only the custom items and UV below
                // are checked against the instrument's capabilities.
                instSettingsDataResult.MeasMode = input.MeasMode;
                instSettingsDataResult.Illminant1 = input.Illminant1;
                instSettingsDataResult.Illminant2 = input.Illminant2;
                instSettingsDataResult.Observer1 = input.Observer1;
                instSettingsDataResult.Observer2 = input.Observer2;
                instSettingsDataResult.ColorSpace = input.ColorSpace;
                instSettingsDataResult.Equation = input.Equation;

                #region カスタム項目

                // Each of the fourteen custom item slots takes the file value only when the
                // validator accepts that item for this instrument. Otherwise the slot keeps the
                // current instrument value, so rejecting slot 3 leaves slots 1, 2 and 4 to 14 to
                // their own outcomes.
                instSettingsDataResult.CustomItem1 =
                    validator.IsCapableToSetCustomItem(input.CustomItem1, capabilityofSettingItemList, iDResourceConverter) ?
                    input.CustomItem1 : instSettingsData.CustomItem1;
                instSettingsDataResult.CustomItem2 =
                    validator.IsCapableToSetCustomItem(input.CustomItem2, capabilityofSettingItemList, iDResourceConverter) ?
                    input.CustomItem2 : instSettingsData.CustomItem2;
                instSettingsDataResult.CustomItem3 =
                    validator.IsCapableToSetCustomItem(input.CustomItem3, capabilityofSettingItemList, iDResourceConverter) ?
                    input.CustomItem3 : instSettingsData.CustomItem3;
                instSettingsDataResult.CustomItem4 =
                    validator.IsCapableToSetCustomItem(input.CustomItem4, capabilityofSettingItemList, iDResourceConverter) ?
                    input.CustomItem4 : instSettingsData.CustomItem4;
                instSettingsDataResult.CustomItem5 =
                    validator.IsCapableToSetCustomItem(input.CustomItem5, capabilityofSettingItemList, iDResourceConverter) ?
                    input.CustomItem5 : instSettingsData.CustomItem5;
                instSettingsDataResult.CustomItem6 =
                    validator.IsCapableToSetCustomItem(input.CustomItem6, capabilityofSettingItemList, iDResourceConverter) ?
                    input.CustomItem6 : instSettingsData.CustomItem6;
                instSettingsDataResult.CustomItem7 =
                    validator.IsCapableToSetCustomItem(input.CustomItem7, capabilityofSettingItemList, iDResourceConverter) ?
                    input.CustomItem7 : instSettingsData.CustomItem7;
                instSettingsDataResult.CustomItem8 =
                    validator.IsCapableToSetCustomItem(input.CustomItem8, capabilityofSettingItemList, iDResourceConverter) ?
                    input.CustomItem8 : instSettingsData.CustomItem8;
                instSettingsDataResult.CustomItem9 =
                    validator.IsCapableToSetCustomItem(input.CustomItem9, capabilityofSettingItemList, iDResourceConverter) ?
                    input.CustomItem9 : instSettingsData.CustomItem9;
                instSettingsDataResult.CustomItem10 =
                    validator.IsCapableToSetCustomItem(input.CustomItem10, capabilityofSettingItemList, iDResourceConverter) ?
                    input.CustomItem10 : instSettingsData.CustomItem10;
                instSettingsDataResult.CustomItem11 =
                    validator.IsCapableToSetCustomItem(input.CustomItem11, capabilityofSettingItemList, iDResourceConverter) ?
                    input.CustomItem11 : instSettingsData.CustomItem11;
                instSettingsDataResult.CustomItem12 =
                    validator.IsCapableToSetCustomItem(input.CustomItem12, capabilityofSettingItemList, iDResourceConverter) ?
                    input.CustomItem12 : instSettingsData.CustomItem12;
                instSettingsDataResult.CustomItem13 =
                    validator.IsCapableToSetCustomItem(input.CustomItem13, capabilityofSettingItemList, iDResourceConverter) ?
                    input.CustomItem13 : instSettingsData.CustomItem13;
                instSettingsDataResult.CustomItem14 =
                    validator.IsCapableToSetCustomItem(input.CustomItem14, capabilityofSettingItemList, iDResourceConverter) ?
                    input.CustomItem14 : instSettingsData.CustomItem14;

                #endregion

                // Averaging counts are copied without capability checks.
                instSettingsDataResult.AutoAverageNum = input.AutoAverageNum;
                instSettingsDataResult.ManualAverageNum = input.ManualAverageNum;

                #region UVCフィルター
                // すでに測定器に設定されているUVC係数が、読み込んだデータに含まれていない場合は、
                // 測定器から読み込む前の元のデータを設定する
                instSettingsDataResult.UV =
                    validator.IsCapableToSetUVCondition(input.UV, input.SpecComp, capabilityofFunctionList, capabilityofSettingItemList, hasUVCCoefficient, iDResourceConverter) ?
                    input.UV : instSettingsData.UV;
                #endregion

                // The UV decision above read input.SpecComp directly, so assigning SpecComp after
                // it does not change the UV result.
                instSettingsDataResult.SpecComp = input.SpecComp;
                // The SMC fields and the remaining display flags are plain copies, with flags
                // converted to bool.
                instSettingsDataResult.IsSMCMode = Convert.ToBoolean(input.IsSMCMode);
                instSettingsDataResult.SMCNum = input.SMCNum;
                instSettingsDataResult.SMCThreshold = input.SMCThreshold;
                instSettingsDataResult.IsManualSave = Convert.ToBoolean(input.IsManualSave);
                instSettingsDataResult.IsDisplayAbs = Convert.ToBoolean(input.IsDisplayAbs);
                instSettingsDataResult.IsDisplayAbsGraph = Convert.ToBoolean(input.IsDisplayAbsGraph);
                instSettingsDataResult.IsDisplayDif = Convert.ToBoolean(input.IsDisplayDif);
                instSettingsDataResult.IsDisplayDifGraph = Convert.ToBoolean(input.IsDisplayDifGraph);
                instSettingsDataResult.IsDisplayAbsDif = Convert.ToBoolean(input.IsDisplayAbsDif);
                instSettingsDataResult.IsDisplayCustom = Convert.ToBoolean(input.IsDisplayCustom);
                instSettingsDataResult.IsDisplayPassFail = Convert.ToBoolean(input.IsDisplayPassFail);
                instSettingsDataResult.IsDisplaySpecGraph = Convert.ToBoolean(input.IsDisplaySpecGraph);

                #endregion
                #region 判定設定

                // ターゲットの自動設定 は対応機種なしのため、内部データ用の値として、[Off][0.5 %]を入れておく（ISCTRLGEN-2196 ）
                instSettingsDataResult.IsAutoTargetOn = false;
                // These two values are fixed and ignore whatever the import file holds for
                // auto-target.
                instSettingsDataResult.AutoTargetThreshold = 0.5f;

                // ディスクリート　ターゲットグループ　最大数を超えている場合は取り込まない
                validator.CheckGroupCount(input.AllGroupNameTable);
                // ディスクリート　選択グループ　最大数を超えている場合は取り込まない
                validator.CheckSelectGroupFilterCount(input.SelectedGroupForFilter);

                // The group tables are assigned only after both count checks. If either check
                // throws, the tables stay unassigned and the catch aborts the whole conversion.
                instSettingsDataResult.AllGroupNameTable = input.AllGroupNameTable;
                instSettingsDataResult.TargetFilter = input.TargetFilter;
                instSettingsDataResult.SelectGroupFilterTable = input.SelectedGroupForFilter;

                // The validator receives both the imported and the current tolerance and returns
                // the one to keep. The choice between them for tolerances therefore lives inside
                // ValidateToleranceCapability, not in this method.
                instSettingsDataResult.SCEDefaultTorerance1 = validator.ValidateToleranceCapability(input.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                instSettingsDataResult.SCIDefaultTorerance1 = validator.ValidateToleranceCapability(input.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                instSettingsDataResult.SCEDefaultTorerance2 = validator.ValidateToleranceCapability(input.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                instSettingsDataResult.SCIDefaultTorerance2 = validator.ValidateToleranceCapability(input.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                // Parametric coefficients for SCI and SCE, and the warning level, are copied
                // without capability checks.
                instSettingsDataResult.SCIParametricCMCc = input.SCIParametricCMCc;
                instSettingsDataResult.SCIParametricCMCl = input.SCIParametricCMCl;
                instSettingsDataResult.SCIParametricE94c = input.SCIParametricE94c;
                instSettingsDataResult.SCIParametricE94l = input.SCIParametricE94l;
                instSettingsDataResult.SCIParametricE94h = input.SCIParametricE94h;
                instSettingsDataResult.SCIParametricE00c = input.SCIParametricE00c;
                instSettingsDataResult.SCIParametricE00l = input.SCIParametricE00l;
                instSettingsDataResult.SCIParametricE00h = input.SCIParametricE00h;
                instSettingsDataResult.SCEParametricCMCc = input.SCEParametricCMCc;
                instSettingsDataResult.SCEParametricCMCl = input.SCEParametricCMCl;
                instSettingsDataResult.SCEParametricE94c = input.SCEParametricE94c;
                instSettingsDataResult.SCEParametricE94l = input.SCEParametricE94l;
                instSettingsDataResult.SCEParametricE94h = input.SCEParametricE94h;
                instSettingsDataResult.SCEParametricE00c = input.SCEParametricE00c;
                instSettingsDataResult.SCEParametricE00l = input.SCEParametricE00l;
                instSettingsDataResult.SCEParametricE00h = input.SCEParametricE00h;
                instSettingsDataResult.WarningLevel = input.WarningLevel;

                // Without FUNCID_DATA_TOLERANCE_SEL, DefaultToreranceId is not assigned and keeps
                // whatever a new InstSettingsData holds. In neither case is it read from the
                // import file.
                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    // デフォルトトレランスID は、対応している場合はデフォルト値を設定する
                    instSettingsDataResult.DefaultToreranceId = _defaultToreranceIdList;
                }

                #endregion
                #region Administartor

                // Each administrator flag is converted to bool from the file.
                // IsCheckedAdminAutoTarget is not among them and is written only by the branch
                // below.
                instSettingsDataResult.IsCheckedAdminMeasMode = Convert.ToBoolean(input.IsCheckedAdminMeasMode);
                instSettingsDataResult.IsCheckedAdminSpecComp = Convert.ToBoolean(input.IsCheckedAdminSpecComp);
                instSettingsDataResult.IsCheckedAdminUV = Convert.ToBoolean(input.IsCheckedAdminUV);
                instSettingsDataResult.IsCheckedAdminAutoAveNum = Convert.ToBoolean(input.IsCheckedAdminAutoAveNum);
                instSettingsDataResult.IsCheckedAdminManAveNum = Convert.ToBoolean(input.IsCheckedAdminManAveNum);
                instSettingsDataResult.IsCheckedAdminIsManualSave = Convert.ToBoolean(input.IsCheckedAdminIsManualSave);
                instSettingsDataResult.IsCheckedAdminSMC = Convert.ToBoolean(input.IsCheckedAdminSMC);
                instSettingsDataResult.IsCheckedAdminObsIllmi1 = Convert.ToBoolean(input.IsCheckedAdminObsIllmi1);
                instSettingsDataResult.IsCheckedAdminObsIllmi2 = Convert.ToBoolean(input.IsCheckedAdminObsIllmi2);
                instSettingsDataResult.IsCheckedAdminColorSpace = Convert.ToBoolean(input.IsCheckedAdminColorSpace);
                instSettingsDataResult.IsCheckedAdminEquation = Convert.ToBoolean(input.IsCheckedAdminEquation);
                instSettingsDataResult.IsCheckedAdminDisplayItems = Convert.ToBoolean(input.IsCheckedAdminDisplayItems);
                instSettingsDataResult.IsCheckedAdminCustomItem = Convert.ToBoolean(input.IsCheckedAdminCustomItem);
                instSettingsDataResult.IsCheckedAdminTolerance = Convert.ToBoolean(input.IsCheckedAdminTolerance);
                instSettingsDataResult.IsCheckedAdminWarning = Convert.ToBoolean(input.IsCheckedAdminWarning);
                instSettingsDataResult.IsCheckedAdminParametric = Convert.ToBoolean(input.IsCheckedAdminParametric);
                instSettingsDataResult.IsCheckedAdminGroupName = Convert.ToBoolean(input.IsCheckedAdminGroupName);
                instSettingsDataResult.IsCheckedAdminUserCal = Convert.ToBoolean(input.IsCheckedAdminUserCal);
                instSettingsDataResult.IsCheckedAdminAnualCal = Convert.ToBoolean(input.IsCheckedAdminAnualCal);
                instSettingsDataResult.IsCheckedAdminAutoPowerOff = Convert.ToBoolean(input.IsCheckedAdminAutoPowerOff);
                instSettingsDataResult.IsCheckedAdminCalInterval = Convert.ToBoolean(input.IsCheckedAdminCalInterval);
                instSettingsDataResult.IsCheckedAdminZeroCalSkip = Convert.ToBoolean(input.IsCheckedAdminZeroCalSkip);
                instSettingsDataResult.IsCheckedAdminAutoPrint = Convert.ToBoolean(input.IsCheckedAdminAutoPrint);
                instSettingsDataResult.IsCheckedAdminBeep = Convert.ToBoolean(input.IsCheckedAdminBeep);
                instSettingsDataResult.IsCheckedAdminBrightness = Convert.ToBoolean(input.IsCheckedAdminBrightness);
                instSettingsDataResult.IsCheckedAdminDisplayDir = Convert.ToBoolean(input.IsCheckedAdminDisplayDir);
                instSettingsDataResult.IsCheckedAdminDate = Convert.ToBoolean(input.IsCheckedAdminDate);
                instSettingsDataResult.IsCheckedAdminDateFormat = Convert.ToBoolean(input.IsCheckedAdminDateFormat);
                instSettingsDataResult.IsCheckedAdminLanguage = Convert.ToBoolean(input.IsCheckedAdminLanguage);
                instSettingsDataResult.IsCheckedAdminUserType = Convert.ToBoolean(input.IsCheckedAdminUserType);
                instSettingsDataResult.IsCheckedAdminInstMode = Convert.ToBoolean(input.IsCheckedAdminInstMode);
                instSettingsDataResult.IsCheckedAdminTargetProtect = Convert.ToBoolean(input.IsCheckedAdminTargetProtect);
                instSettingsDataResult.IsCheckedAdminTargetFilter = Convert.ToBoolean(input.IsCheckedAdminTargetFilter);

                // チェックボックスを非表示に制御（CCSTDIII-467）
                if (instSettingsData.IsEnableAdminFunctionEnable)
                {
                    // The condition reads the current instSettingsData, not the value imported at
                    // the top of this method. When it is false, IsCheckedAdminAutoTarget keeps the
                    // InstSettingsData default.
                    instSettingsDataResult.IsCheckedAdminAutoTarget = false;    
                }

                #endregion
            }
            catch
            {
                // Every failure becomes a new Exception whose message is the resource ID, so
                // callers recognize it by that message rather than by the type of the original
                // failure.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }
            // Reached only on the success path; when the catch throws, this out value never
            // reaches the caller.
            outerNotSupportedList = validator.NotSupportedList;
            return instSettingsDataResult;
        }
        #endregion
    }
}
