/*
 * Turns one imported settings object of the 25d export type into a fresh InstSettingsData, for the
 * converter whose FileVersion is "3". The one public method copies most values straight across,
 * turns flag values into bools with Convert.ToBoolean, and creates an ImportDataValidator for each
 * call. That validator decides whether the custom items, UV, default tolerances, auto target and
 * user equation table may be taken from the file. Refused custom items and UV fall back to the
 * caller's current InstSettingsData, and the tolerance fallback happens inside the validator. Any
 * failure inside the copy becomes one read-error exception, and the validator's not-supported list
 * is handed back through the out parameter.
 */
using System;
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// Holds no state apart from FileVersion. Each call builds its own validator and result object,
    /// so nothing carries over from one import to the next.
    /// </summary>
    public class ConvertImportDataToInstSettingData_25d_Ver3 : IConvertImportDataToInstSettingData
    {
        #region Constructor
        /// <summary>
        /// The constructor is the only place FileVersion is set, because the property has no
        /// setter.
        /// </summary>
        public ConvertImportDataToInstSettingData_25d_Ver3()
        {
            this.FileVersion = "3";
        }
        #endregion

        /// <summary>
        /// Read-only version tag, "3" here, which tells this converter apart from the one that
        /// reports "4".
        /// </summary>
        public string FileVersion { get; }

        /// <summary>
        /// Convert InstSettingsExportData_25d to InstSettingsData.
        /// </summary>
        /// <param name="instSettingsExportData"></param>
        /// <param name="capabilityofSettingItemList"></param>
        /// <param name="capabilityofFunctionList"></param>
        /// <param name="instSettingsData"></param>
        /// <param name="hasUVCCoefficient"></param>
        /// <param name="iDResourceConverter"></param>
        /// <param name="outerNotSupportedList">Dictionary key=Function name of not supported, value=Reason of not supported.</param>
        /// <returns></returns>
        public InstSettingsData ConvertImportDataToInstSettingData(IInstSettingsExportData instSettingsExportData,
            CapabilityofSettingItemList capabilityofSettingItemList,
            List<FunctionID> capabilityofFunctionList,
            InstSettingsData instSettingsData,
            Dictionary<string, bool> hasUVCCoefficient,
            IDResourceConverter iDResourceConverter,
            out Dictionary<string, string> outerNotSupportedList)
        {
            // チェック
            var instSetting25D = instSettingsExportData as InstSettingsExportData_25d;
            // The as-cast yields null for a null argument or for any other IInstSettingsExportData
            // implementation, and the ?. keeps the message from throwing in the null case. This
            // check sits outside the try, so whatever Assert2 does on failure is not turned into
            // the read-error exception. If execution goes on with null, the first property read
            // below throws and is rewrapped by the catch.
            HathorAssert.Assert2(instSetting25D != null, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]", "ConvertImportDataToInstSettingData");

            // 戻り値となる測定条件設定項目格納オブジェクト作成
            InstSettingsData result = new InstSettingsData();

            // ベース機で未対応の機能による対象外リスト
            ImportDataValidator validator = new ImportDataValidator();

            // Everything in this block is one unit. A throw from any conversion or validator call
            // abandons the partly filled result, and the caller gets neither a result nor a
            // not-supported list.
            try
            {
                //--------------変換開始-----------------------
                result.IsEnableAdminFunctionEnable = Convert.ToBoolean(instSetting25D.IsEnableCheckAdmin);
                // Plain values such as UserType, Language, DateFormat and Password are copied as
                // they are, with no validator call.
                result.UserType = instSetting25D.UserType;
                result.Language = instSetting25D.Language;
                result.DateFormat = instSetting25D.DateFormat;
                result.Brightness = instSetting25D.Brightness;
                result.DisplayDir = instSetting25D.DisplayDir;
                result.Password = instSetting25D.Password;
                //スイッチ
                result.InstMode = instSetting25D.InstMode;
                result.AutoPowerOffMin = instSetting25D.AutoPowerOffMin;
                result.CalIntervalHour = instSetting25D.CalIntervalHour;
                // Each flag goes through Convert.ToBoolean. A source value it cannot turn into a
                // bool makes it throw, and that ends in the read-error exception from the catch.
                result.IsAnualCalOn = Convert.ToBoolean(instSetting25D.IsAnualCalOn);
                result.IsUserCalOn = Convert.ToBoolean(instSetting25D.IsUserCalOn);
                result.IsZeroCalSkipOn = Convert.ToBoolean(instSetting25D.IsZeroCalSkipOn);
                result.IsAutoPrint = Convert.ToBoolean(instSetting25D.IsAutoPrint);
                result.IsBeepOn = Convert.ToBoolean(instSetting25D.IsBeepOn);
                result.IsTargetProtectOn = Convert.ToBoolean(instSetting25D.IsTargetProtected);
                //スライダ/リスト
                result.MeasMode = instSetting25D.MeasMode;
                // Illuminant, observer, colour space and equation are copied without any
                // capability check, unlike the custom items that follow.
                result.Illminant1 = instSetting25D.Illminant1;
                result.Illminant2 = instSetting25D.Illminant2;
                result.Observer1 = instSetting25D.Observer1;
                result.Observer2 = instSetting25D.Observer2;
                result.ColorSpace = instSetting25D.ColorSpace;
                result.Equation = instSetting25D.Equation;
                // Each custom item is taken from the file only if the validator accepts it against
                // the setting-item capabilities; otherwise the caller's current value is kept. For
                // example, if the imported CustomItem1 is refused, result.CustomItem1 becomes
                // instSettingsData.CustomItem1. The fourteen checks run independently, so one
                // refused item does not affect the others.
                result.CustomItem1 = validator.IsCapableToSetCustomItem(instSetting25D.CustomItem1, capabilityofSettingItemList, iDResourceConverter) ? instSetting25D.CustomItem1: instSettingsData.CustomItem1;
                result.CustomItem2 = validator.IsCapableToSetCustomItem(instSetting25D.CustomItem2, capabilityofSettingItemList, iDResourceConverter) ? instSetting25D.CustomItem2 : instSettingsData.CustomItem2;
                result.CustomItem3 = validator.IsCapableToSetCustomItem(instSetting25D.CustomItem3, capabilityofSettingItemList, iDResourceConverter) ? instSetting25D.CustomItem3 : instSettingsData.CustomItem3;
                result.CustomItem4 = validator.IsCapableToSetCustomItem(instSetting25D.CustomItem4, capabilityofSettingItemList, iDResourceConverter) ? instSetting25D.CustomItem4 : instSettingsData.CustomItem4;
                result.CustomItem5 = validator.IsCapableToSetCustomItem(instSetting25D.CustomItem5, capabilityofSettingItemList, iDResourceConverter) ? instSetting25D.CustomItem5 : instSettingsData.CustomItem5;
                result.CustomItem6 = validator.IsCapableToSetCustomItem(instSetting25D.CustomItem6, capabilityofSettingItemList, iDResourceConverter) ? instSetting25D.CustomItem6 : instSettingsData.CustomItem6;
                result.CustomItem7 = validator.IsCapableToSetCustomItem(instSetting25D.CustomItem7, capabilityofSettingItemList, iDResourceConverter) ? instSetting25D.CustomItem7 : instSettingsData.CustomItem7;
                result.CustomItem8 = validator.IsCapableToSetCustomItem(instSetting25D.CustomItem8, capabilityofSettingItemList, iDResourceConverter) ? instSetting25D.CustomItem8 : instSettingsData.CustomItem8;
                result.CustomItem9 = validator.IsCapableToSetCustomItem(instSetting25D.CustomItem9, capabilityofSettingItemList, iDResourceConverter) ? instSetting25D.CustomItem9 : instSettingsData.CustomItem9;
                result.CustomItem10 = validator.IsCapableToSetCustomItem(instSetting25D.CustomItem10, capabilityofSettingItemList, iDResourceConverter) ? instSetting25D.CustomItem10 : instSettingsData.CustomItem10;
                result.CustomItem11 = validator.IsCapableToSetCustomItem(instSetting25D.CustomItem11, capabilityofSettingItemList, iDResourceConverter) ? instSetting25D.CustomItem11 : instSettingsData.CustomItem11;
                result.CustomItem12 = validator.IsCapableToSetCustomItem(instSetting25D.CustomItem12, capabilityofSettingItemList, iDResourceConverter) ? instSetting25D.CustomItem12 : instSettingsData.CustomItem12;
                result.CustomItem13 = validator.IsCapableToSetCustomItem(instSetting25D.CustomItem13, capabilityofSettingItemList, iDResourceConverter) ? instSetting25D.CustomItem13 : instSettingsData.CustomItem13;
                result.CustomItem14 = validator.IsCapableToSetCustomItem(instSetting25D.CustomItem14, capabilityofSettingItemList, iDResourceConverter) ? instSetting25D.CustomItem14 : instSettingsData.CustomItem14;
                // Averaging counts are copied without a capability check.
                result.AutoAverageNum = instSetting25D.AutoAverageNum;
                result.ManualAverageNum = instSetting25D.ManualAverageNum;
                // UV is judged together with the imported SpecComp, both capability lists and the
                // UV coefficient map. The method reads SpecComp from the import, not from result,
                // so assigning result.SpecComp afterwards does not change the outcome. A refused
                // UV keeps instSettingsData.UV, while SpecComp itself is still taken from the
                // file.
                result.UV = validator.IsCapableToSetUVCondition(instSetting25D.UV, instSetting25D.SpecComp, capabilityofFunctionList, capabilityofSettingItemList, hasUVCCoefficient, iDResourceConverter) ?
                    instSetting25D.UV : instSettingsData.UV;
                result.SpecComp = instSetting25D.SpecComp;
                // Of the SMC settings, only the mode flag is converted; the count and threshold
                // are copied unchanged.
                result.IsSMCMode = Convert.ToBoolean(instSetting25D.IsSMCMode);
                result.SMCNum = instSetting25D.SMCNum;
                result.SMCThreshold = instSetting25D.SMCThreshold;
                result.IsManualSave = Convert.ToBoolean(instSetting25D.IsManualSave);
                // The display toggles are converted one by one, and none of them depends on
                // another here.
                result.IsDisplayAbs = Convert.ToBoolean(instSetting25D.IsDisplayAbs);
                result.IsDisplayAbsGraph = Convert.ToBoolean(instSetting25D.IsDisplayAbsGraph);
                result.IsDisplayDif = Convert.ToBoolean(instSetting25D.IsDisplayDif);
                result.IsDisplayDifGraph = Convert.ToBoolean(instSetting25D.IsDisplayDifGraph);
                result.IsDisplayAbsDif = Convert.ToBoolean(instSetting25D.IsDisplayAbsDif);
                result.IsDisplayCustom = Convert.ToBoolean(instSetting25D.IsDisplayCustom);
                result.IsDisplayPassFail = Convert.ToBoolean(instSetting25D.IsDisplayPassFail);
                result.IsDisplaySpecGraph = Convert.ToBoolean(instSetting25D.IsDisplaySpecGraph);

                // Auto target is gated on the function capability. When it is refused,
                // IsAutoTargetOn and AutoTargetThreshold are not written and keep whatever new
                // InstSettingsData() gave them, not the caller's current values.
                if (validator.IsCapableToSetSettings(FunctionID.FUNCID_AUTOTARGET, capabilityofFunctionList, iDResourceConverter))
                {
                    result.IsAutoTargetOn = Convert.ToBoolean(instSetting25D.IsAutoTargetOn);
                    result.AutoTargetThreshold = instSetting25D.AutoTargetThreshold;
                }

                //グループ数チェック
                validator.CheckGroupCount(instSetting25D.AllGroupNameTable);
                //ターゲットフィルター内グループのチェック
                validator.CheckSelectGroupFilterCount(instSetting25D.SelectedGroupForFilter);

                // The group count checks just above run before the tables are assigned, and any
                // return value they have is unused. A throw from either one ends in the read-error
                // exception; otherwise the tables are stored exactly as imported.
                result.AllGroupNameTable = instSetting25D.AllGroupNameTable;
                result.TargetFilter = instSetting25D.TargetFilter;
                result.SelectGroupFilterTable = instSetting25D.SelectedGroupForFilter;

                //▼▼2019/09/11 SCE追加対応 Start▼▼
                //▼▼2020/02/06 SCEデフォルト追加対応 Start▼▼
                result.SCEDefaultTorerance1 = validator.ValidateToleranceCapability(instSetting25D.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                // Each tolerance call gets both the imported and the current value, and its return
                // value is what gets stored. Any fallback to the current value is therefore
                // decided inside the validator, not by a ternary as for the custom items.
                result.SCIDefaultTorerance1 = validator.ValidateToleranceCapability(instSetting25D.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                result.SCEDefaultTorerance2 = validator.ValidateToleranceCapability(instSetting25D.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                result.SCIDefaultTorerance2 = validator.ValidateToleranceCapability(instSetting25D.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                //▲▲2020/02/06 SCEデフォルト追加対応 End▲▲
                //▲▲2019/09/11 SCE追加対応 End▲▲

                result.SCIParametricCMCc = instSetting25D.SCIParametricCMCc;
                result.SCIParametricCMCl = instSetting25D.SCIParametricCMCl;

                // The CMC, E94 and E00 parametric factors for SCI and for SCE are copied as they
                // are, with no validator involved.
                result.SCIParametricE94c = instSetting25D.SCIParametricE94c;
                result.SCIParametricE94l = instSetting25D.SCIParametricE94l;
                result.SCIParametricE94h = instSetting25D.SCIParametricE94h;

                result.SCIParametricE00c = instSetting25D.SCIParametricE00c;
                result.SCIParametricE00l = instSetting25D.SCIParametricE00l;
                result.SCIParametricE00h = instSetting25D.SCIParametricE00h;

                //▼2019/09/11 SCE追加対応 Start▼
                result.SCEParametricCMCc = instSetting25D.SCEParametricCMCc;
                result.SCEParametricCMCl = instSetting25D.SCEParametricCMCl;

                result.SCEParametricE94c = instSetting25D.SCEParametricE94c;
                result.SCEParametricE94l = instSetting25D.SCEParametricE94l;
                result.SCEParametricE94h = instSetting25D.SCEParametricE94h;

                result.SCEParametricE00c = instSetting25D.SCEParametricE00c;
                result.SCEParametricE00l = instSetting25D.SCEParametricE00l;
                result.SCEParametricE00h = instSetting25D.SCEParametricE00h;
                //▲2019/09/11 SCE追加対応 End▲
                
                //▲2020/05/12 警告閾値追加対応 Start▲
                result.WarningLevel = instSetting25D.WarningLevel;
                //▲2020/05/12 警告閾値追加対応 End▲

                if (capabilityofFunctionList.Contains(FunctionID.FUNCID_DATA_TOLERANCE_SEL))
                {
                    //▼2019/09/11 SCE追加対応 Start▼
                    result.DefaultToreranceId = instSetting25D.DefaultToreranceId;
                    //▲2019/09/11 SCE追加対応 End▲
                }

                //ユーザー計算式TABLE
                result.UserEquationTable = validator.ValidateUserEquation(instSetting25D.UserEquationTable, capabilityofSettingItemList, capabilityofFunctionList, iDResourceConverter);

                //▼2020/05/28 パスワードチェックボックス対応 Start▼
                result.IsCheckedAdminMeasMode = Convert.ToBoolean(instSetting25D.IsCheckedAdminMeasMode);
                // Each admin checkbox flag is converted and copied unconditionally. That includes
                // the flags for items whose imported value may have been refused above, such as
                // UV, the custom items and auto target.
                result.IsCheckedAdminSpecComp = Convert.ToBoolean(instSetting25D.IsCheckedAdminSpecComp);
                result.IsCheckedAdminUV = Convert.ToBoolean(instSetting25D.IsCheckedAdminUV);
                result.IsCheckedAdminAutoAveNum = Convert.ToBoolean(instSetting25D.IsCheckedAdminAutoAveNum);
                result.IsCheckedAdminManAveNum = Convert.ToBoolean(instSetting25D.IsCheckedAdminManAveNum);
                result.IsCheckedAdminIsManualSave = Convert.ToBoolean(instSetting25D.IsCheckedAdminIsManualSave);
                result.IsCheckedAdminSMC = Convert.ToBoolean(instSetting25D.IsCheckedAdminSMC);
                result.IsCheckedAdminObsIllmi1 = Convert.ToBoolean(instSetting25D.IsCheckedAdminObsIllmi1);
                result.IsCheckedAdminObsIllmi2 = Convert.ToBoolean(instSetting25D.IsCheckedAdminObsIllmi2);
                result.IsCheckedAdminColorSpace = Convert.ToBoolean(instSetting25D.IsCheckedAdminColorSpace);
                result.IsCheckedAdminEquation = Convert.ToBoolean(instSetting25D.IsCheckedAdminEquation);
                result.IsCheckedAdminDisplayItems = Convert.ToBoolean(instSetting25D.IsCheckedAdminDisplayItems);
                result.IsCheckedAdminCustomItem = Convert.ToBoolean(instSetting25D.IsCheckedAdminCustomItem);
                result.IsCheckedAdminTolerance = Convert.ToBoolean(instSetting25D.IsCheckedAdminTolerance);
                result.IsCheckedAdminWarning = Convert.ToBoolean(instSetting25D.IsCheckedAdminWarning);
                result.IsCheckedAdminParametric = Convert.ToBoolean(instSetting25D.IsCheckedAdminParametric);
                result.IsCheckedAdminGroupName = Convert.ToBoolean(instSetting25D.IsCheckedAdminGroupName);
                result.IsCheckedAdminUserCal = Convert.ToBoolean(instSetting25D.IsCheckedAdminUserCal);
                result.IsCheckedAdminAnualCal = Convert.ToBoolean(instSetting25D.IsCheckedAdminAnualCal);
                result.IsCheckedAdminAutoPowerOff = Convert.ToBoolean(instSetting25D.IsCheckedAdminAutoPowerOff);
                result.IsCheckedAdminCalInterval = Convert.ToBoolean(instSetting25D.IsCheckedAdminCalInterval);
                result.IsCheckedAdminZeroCalSkip = Convert.ToBoolean(instSetting25D.IsCheckedAdminZeroCalSkip);
                result.IsCheckedAdminAutoPrint = Convert.ToBoolean(instSetting25D.IsCheckedAdminAutoPrint);
                result.IsCheckedAdminBeep = Convert.ToBoolean(instSetting25D.IsCheckedAdminBeep);
                result.IsCheckedAdminBrightness = Convert.ToBoolean(instSetting25D.IsCheckedAdminBrightness);
                result.IsCheckedAdminDisplayDir = Convert.ToBoolean(instSetting25D.IsCheckedAdminDisplayDir);
                result.IsCheckedAdminDate = Convert.ToBoolean(instSetting25D.IsCheckedAdminDate);
                result.IsCheckedAdminDateFormat = Convert.ToBoolean(instSetting25D.IsCheckedAdminDateFormat);
                result.IsCheckedAdminLanguage = Convert.ToBoolean(instSetting25D.IsCheckedAdminLanguage);
                result.IsCheckedAdminUserType = Convert.ToBoolean(instSetting25D.IsCheckedAdminUserType);
                result.IsCheckedAdminInstMode = Convert.ToBoolean(instSetting25D.IsCheckedAdminInstMode);
                result.IsCheckedAdminTargetProtect = Convert.ToBoolean(instSetting25D.IsCheckedAdminTargetProtect);
                result.IsCheckedAdminTargetFilter = Convert.ToBoolean(instSetting25D.IsCheckedAdminTargetFilter);
                // This is the last admin flag in the version "3" mapping; the version "4"
                // converter adds a wake-on-mode flag after it.
                result.IsCheckedAdminAutoTarget = Convert.ToBoolean(instSetting25D.IsCheckedAdminAutoTarget);
                //▲2020/05/28 パスワードチェックボックス対応 End▲
            }
            catch
            {
                // The bare catch replaces any failure in the block with this fixed text. The
                // original exception is not attached as an inner exception, so its type, message
                // and stack are lost at this point.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            // 呼び出し元に公開するためにアウトパラメータに設定
            outerNotSupportedList = validator.NotSupportedList;

            // The out parameter is filled just above, only after every validator call has run, so
            // it reflects all of them. It is never filled when the catch rethrows.
            return result;
        }
    }
}
