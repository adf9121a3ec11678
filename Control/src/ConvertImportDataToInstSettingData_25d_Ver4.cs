/*
 * Turns one imported settings object of the 25d export type into a fresh InstSettingsData, for the
 * converter whose FileVersion is "4". Flag values are turned into bools, and most values are
 * copied directly. A per-call ImportDataValidator rules on capability-dependent items: custom
 * items, UV, auto target, wake-on mode, default tolerances and the user equation table. A refused
 * custom item or UV keeps the caller's current value, while a refused auto target or wake-on mode
 * leaves the fresh object's value. Any failure becomes one read-error exception, and the
 * validator's not-supported list is returned through the out parameter.
 */
using System;
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Infrastructure;

namespace Control
{
    /// <summary>
    /// Same mapping as the version "3" converter, plus the wake-on-mode setting and its admin flag.
    /// It keeps no per-import state, because the validator and result are created inside each call.
    /// </summary>
    public class ConvertImportDataToInstSettingData_25d_Ver4 : IConvertImportDataToInstSettingData
    {
        #region Constructor
        /// <summary>
        /// FileVersion is set only here, because the property is get-only.
        /// </summary>
        public ConvertImportDataToInstSettingData_25d_Ver4()
        {
            this.FileVersion = "4";
        }
        #endregion

        /// <summary>
        /// Version tag "4", used to tell this converter apart from the version "3" one.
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
            // The as-cast gives null for a null argument or for a different export type; the ?.
            // stops the message itself from throwing. Because this line is outside the try,
            // Assert2's failure behaviour is not rewrapped. A null that gets past it fails on the
            // first property read below and becomes the read-error exception.
            HathorAssert.Assert2(instSetting25D != null, "Unexpected class [" + instSettingsExportData?.GetType().FullName + "]", "ConvertImportDataToInstSettingData");

            // 戻り値となる測定条件設定項目格納オブジェクト作成
            InstSettingsData result = new InstSettingsData();

            // ベース機で未対応の機能による対象外リスト
            ImportDataValidator validator = new ImportDataValidator();

            // A throw anywhere inside this block discards the half-built result. The out list is
            // then never assigned, because the method leaves through the catch.
            try
            {
                //--------------変換開始-----------------------
                result.IsEnableAdminFunctionEnable = Convert.ToBoolean(instSetting25D.IsEnableCheckAdmin);
                // General device values are copied with no validator call, so whatever the file
                // holds reaches the result.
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
                // Convert.ToBoolean throws on a source value it cannot convert, and the catch
                // turns that into the read-error exception.
                result.IsAnualCalOn = Convert.ToBoolean(instSetting25D.IsAnualCalOn);
                result.IsUserCalOn = Convert.ToBoolean(instSetting25D.IsUserCalOn);
                result.IsZeroCalSkipOn = Convert.ToBoolean(instSetting25D.IsZeroCalSkipOn);
                result.IsAutoPrint = Convert.ToBoolean(instSetting25D.IsAutoPrint);
                result.IsBeepOn = Convert.ToBoolean(instSetting25D.IsBeepOn);
                result.IsTargetProtectOn = Convert.ToBoolean(instSetting25D.IsTargetProtected);
                //スライダ/リスト
                result.MeasMode = instSetting25D.MeasMode;
                // Illuminants, observers, colour space and equation are copied unchecked, unlike
                // the custom items below.
                result.Illminant1 = instSetting25D.Illminant1;
                result.Illminant2 = instSetting25D.Illminant2;
                result.Observer1 = instSetting25D.Observer1;
                result.Observer2 = instSetting25D.Observer2;
                result.ColorSpace = instSetting25D.ColorSpace;
                result.Equation = instSetting25D.Equation;
                // A custom item is kept from the file only when the validator accepts it for this
                // instrument; otherwise the current setting stays. For example, a refused
                // CustomItem1 makes result.CustomItem1 equal instSettingsData.CustomItem1, while
                // an accepted CustomItem2 is still taken from the file. Each of the fourteen items
                // is decided on its own.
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
                // The averaging counts pass through without a capability check.
                result.AutoAverageNum = instSetting25D.AutoAverageNum;
                result.ManualAverageNum = instSetting25D.ManualAverageNum;
                // The UV check uses the imported SpecComp, the function and setting-item
                // capabilities, and the UV coefficient map. Because it reads SpecComp from the
                // import, the order relative to the result.SpecComp assignment does not matter. A
                // refused UV leaves instSettingsData.UV in place, while SpecComp is still copied
                // from the file.
                result.UV = validator.IsCapableToSetUVCondition(instSetting25D.UV, instSetting25D.SpecComp, capabilityofFunctionList, capabilityofSettingItemList, hasUVCCoefficient, iDResourceConverter) ?
                    instSetting25D.UV : instSettingsData.UV;
                result.SpecComp = instSetting25D.SpecComp;
                // Only the SMC mode flag needs conversion; the count and threshold are copied
                // directly.
                result.IsSMCMode = Convert.ToBoolean(instSetting25D.IsSMCMode);
                result.SMCNum = instSetting25D.SMCNum;
                result.SMCThreshold = instSetting25D.SMCThreshold;
                result.IsManualSave = Convert.ToBoolean(instSetting25D.IsManualSave);
                // Each display toggle is converted independently of the others.
                result.IsDisplayAbs = Convert.ToBoolean(instSetting25D.IsDisplayAbs);
                result.IsDisplayAbsGraph = Convert.ToBoolean(instSetting25D.IsDisplayAbsGraph);
                result.IsDisplayDif = Convert.ToBoolean(instSetting25D.IsDisplayDif);
                result.IsDisplayDifGraph = Convert.ToBoolean(instSetting25D.IsDisplayDifGraph);
                result.IsDisplayAbsDif = Convert.ToBoolean(instSetting25D.IsDisplayAbsDif);
                result.IsDisplayCustom = Convert.ToBoolean(instSetting25D.IsDisplayCustom);
                result.IsDisplayPassFail = Convert.ToBoolean(instSetting25D.IsDisplayPassFail);
                result.IsDisplaySpecGraph = Convert.ToBoolean(instSetting25D.IsDisplaySpecGraph);

                // When auto target is not supported, neither IsAutoTargetOn nor
                // AutoTargetThreshold is assigned. They keep the new InstSettingsData's values,
                // not those of instSettingsData.
                if (validator.IsCapableToSetSettings(FunctionID.FUNCID_AUTOTARGET, capabilityofFunctionList, iDResourceConverter))
                {
                    result.IsAutoTargetOn = Convert.ToBoolean(instSetting25D.IsAutoTargetOn);
                    result.AutoTargetThreshold = instSetting25D.AutoTargetThreshold;
                }

                // Wake-on mode is gated the same way as auto target. When it is refused,
                // IsWakeOnModeOn keeps the fresh object's value, while its admin flag further down
                // is still copied. The source property is IsWakeOnMode, without the On suffix.
                if (validator.IsCapableToSetSettings(FunctionID.FUNCID_WAKE_ON_MODE, capabilityofFunctionList, iDResourceConverter))
                {
                    result.IsWakeOnModeOn = Convert.ToBoolean(instSetting25D.IsWakeOnMode);
                }

                //グループ数チェック
                validator.CheckGroupCount(instSetting25D.AllGroupNameTable);
                //ターゲットフィルター内グループのチェック
                validator.CheckSelectGroupFilterCount(instSetting25D.SelectedGroupForFilter);

                // The group checks above run before these assignments, and any return value they
                // have is ignored. A throw from either one aborts the import through the catch;
                // otherwise the tables are stored as imported.
                result.AllGroupNameTable = instSetting25D.AllGroupNameTable;
                result.TargetFilter = instSetting25D.TargetFilter;
                result.SelectGroupFilterTable = instSetting25D.SelectedGroupForFilter;

                //▼▼2019/09/11 SCE追加対応 Start▼▼
                //▼▼2020/02/06 SCEデフォルト追加対応 Start▼▼
                result.SCEDefaultTorerance1 = validator.ValidateToleranceCapability(instSetting25D.SCEDefaultTorerance1, instSettingsData.SCEDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                // Each tolerance call gets the imported and the current value, and its return
                // value is stored as it comes. Any fallback is made inside the validator, not
                // here.
                result.SCIDefaultTorerance1 = validator.ValidateToleranceCapability(instSetting25D.SCIDefaultTorerance1, instSettingsData.SCIDefaultTorerance1, capabilityofSettingItemList, iDResourceConverter);
                result.SCEDefaultTorerance2 = validator.ValidateToleranceCapability(instSetting25D.SCEDefaultTorerance2, instSettingsData.SCEDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                result.SCIDefaultTorerance2 = validator.ValidateToleranceCapability(instSetting25D.SCIDefaultTorerance2, instSettingsData.SCIDefaultTorerance2, capabilityofSettingItemList, iDResourceConverter);
                //▲▲2020/02/06 SCEデフォルト追加対応 End▲▲
                //▲▲2019/09/11 SCE追加対応 End▲▲

                result.SCIParametricCMCc = instSetting25D.SCIParametricCMCc;
                result.SCIParametricCMCl = instSetting25D.SCIParametricCMCl;

                // The SCI and SCE parametric factors for CMC, E94 and E00 are copied without any
                // capability check.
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
                // Every admin checkbox flag is converted and copied with no gate, even for
                // settings whose imported value may have been refused above.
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
                result.IsCheckedAdminAutoTarget = Convert.ToBoolean(instSetting25D.IsCheckedAdminAutoTarget);
                // This flag is copied even when the wake-on-mode function was refused above, so
                // the admin setting can be on for a value that was not imported.
                result.IsCheckedAdminWakeOnMode = Convert.ToBoolean(instSetting25D.IsCheckedAdminWakeOnMode);
                //▲2020/05/28 パスワードチェックボックス対応 End▲
            }
            catch
            {
                // All failures in the block collapse into this one fixed text. The original
                // exception is not kept as an inner exception, so its details go no further than
                // this point.
                throw new Exception("ID_ERROR_READSETTINGFILE");
            }

            // 呼び出し元に公開するためにアウトパラメータに設定
            outerNotSupportedList = validator.NotSupportedList;

            // The out parameter, filled just above, is read after every validator call has run, so
            // it covers the whole import, wake-on mode included.
            return result;
        }
    }
}
