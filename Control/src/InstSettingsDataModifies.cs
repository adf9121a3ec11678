/*
 * Tracks which instrument setting items have been changed, as one object of flags that other code
 * sets and reads; nothing in the class compares values or sets a flag itself. Single-valued items
 * are bool auto-properties that start false by C# default, so a new instance means nothing is
 * marked changed. Items that vary per key or per row are kept in collections: string-keyed
 * dictionaries for tolerance, parametric and default-ID data, a list of bools for group names, and
 * a list of ModifiedUserIndexData for user equations, each of which reports its own changes
 * through IsModified. The constructor gives every one of these collection properties (37
 * dictionaries and 2 lists) a non-null empty instance, and each has a public setter, so any of
 * them can be replaced after construction.
 */
using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// 測定器設定データ変更状態リスト
    /// </summary>
    public class InstSettingsDataModifies
    {
        #region *** フィールド ***
        /// <summary>
        /// 測定器設定権限データリストを生成します。
        /// </summary>
        public InstSettingsDataModifies()
        {
            // Starts with Count 0, so reading or writing by index throws
            // ArgumentOutOfRangeException until an entry has been added at that position. With
            // three group names, for example, three Add calls make indexes 0 to 2 valid, and index
            // 3 still throws. Because the property is typed IList<bool>, an array of bools can
            // also be assigned to it later, and then Add throws NotSupportedException because
            // arrays have a fixed size.
            IsModifiedAllGroupNameTable = new List<bool>();
            // Empty dictionary using the default string comparer, which is ordinal and
            // case-sensitive, so keys "a" and "A" are separate flags. Reading a key that was never
            // stored through the indexer throws KeyNotFoundException, so TryGetValue or
            // ContainsKey are the calls to use when a key may be absent. Writing through the
            // indexer adds or overwrites: after t["a"] = true then t["a"] = false, Count is 1 and
            // the value is false. Add with an existing key throws ArgumentException, and a null
            // key throws ArgumentNullException on any lookup or write.
            IsModifiedDefaultTorerance1 = new Dictionary<string, bool>();
            // Same lookup rules as the table above but a separate instance, so setting a key here
            // leaves that key in the first table unchanged; the two tables are paired only by the
            // 1 and 2 in their names.
            IsModifiedDefaultTorerance2 = new Dictionary<string, bool>();
            // The SCI and SCE pairs repeat the 1/2 split in their own instances, making six
            // independent tables in this group. No entry is shared between them, so any check for
            // a changed default tolerance has to read each table on its own.
            IsModifiedSCIDefaultTorerance1 = new Dictionary<string, bool>();
            IsModifiedSCIDefaultTorerance2 = new Dictionary<string, bool>();
            // Kept apart from the SCI pair, so a key set true in an SCI table says nothing about
            // the same key in this table.
            IsModifiedSCEDefaultTorerance1 = new Dictionary<string, bool>();
            IsModifiedSCEDefaultTorerance2 = new Dictionary<string, bool>();

            // Twelve dictionaries for the first ObsIllmi set follow, one for each L or DP suffix
            // across M15, 15, 25, 45, 75 and 110, the same suffixes the
            // IsModifiedIsMeasurementAngle flags carry. They are created here in L-then-DP order
            // while the properties are declared DP-first. The order has no effect, since each line
            // assigns a different property and none of them reads another.
            IsModifiedObsIllmi1DefaultToleranceLM15 = new Dictionary<string, bool>();
            IsModifiedObsIllmi1DefaultToleranceL15 = new Dictionary<string, bool>();
            IsModifiedObsIllmi1DefaultToleranceL25 = new Dictionary<string, bool>();
            IsModifiedObsIllmi1DefaultToleranceL45 = new Dictionary<string, bool>();
            IsModifiedObsIllmi1DefaultToleranceL75 = new Dictionary<string, bool>();
            IsModifiedObsIllmi1DefaultToleranceL110 = new Dictionary<string, bool>();
            // First of the DP tables for set 1. They are objects distinct from the L tables above,
            // so a key flagged under L45 is not flagged under DP45.
            IsModifiedObsIllmi1DefaultToleranceDPM15 = new Dictionary<string, bool>();
            IsModifiedObsIllmi1DefaultToleranceDP15 = new Dictionary<string, bool>();
            IsModifiedObsIllmi1DefaultToleranceDP25 = new Dictionary<string, bool>();
            IsModifiedObsIllmi1DefaultToleranceDP45 = new Dictionary<string, bool>();
            IsModifiedObsIllmi1DefaultToleranceDP75 = new Dictionary<string, bool>();
            // Last of the twelve set-1 tables. A property added to this group without a matching
            // line here stays null, and the first lookup on it throws NullReferenceException
            // instead of KeyNotFoundException.
            IsModifiedObsIllmi1DefaultToleranceDP110 = new Dictionary<string, bool>();

            // The second ObsIllmi set mirrors the first one for one with twelve new instances, so
            // a change recorded under a key in set 1 is not visible in set 2, even for the same
            // suffix and key.
            IsModifiedObsIllmi2DefaultToleranceLM15 = new Dictionary<string, bool>();
            IsModifiedObsIllmi2DefaultToleranceL15 = new Dictionary<string, bool>();
            IsModifiedObsIllmi2DefaultToleranceL25 = new Dictionary<string, bool>();
            IsModifiedObsIllmi2DefaultToleranceL45 = new Dictionary<string, bool>();
            IsModifiedObsIllmi2DefaultToleranceL75 = new Dictionary<string, bool>();
            IsModifiedObsIllmi2DefaultToleranceL110 = new Dictionary<string, bool>();
            // DP half of set 2, created after its L half in the same order as set 1; only the
            // property each line assigns matters, not its position.
            IsModifiedObsIllmi2DefaultToleranceDPM15 = new Dictionary<string, bool>();
            IsModifiedObsIllmi2DefaultToleranceDP15 = new Dictionary<string, bool>();
            IsModifiedObsIllmi2DefaultToleranceDP25 = new Dictionary<string, bool>();
            IsModifiedObsIllmi2DefaultToleranceDP45 = new Dictionary<string, bool>();
            IsModifiedObsIllmi2DefaultToleranceDP75 = new Dictionary<string, bool>();
            IsModifiedObsIllmi2DefaultToleranceDP110 = new Dictionary<string, bool>();

            // Six parametric tables keyed like the tolerance dictionaries, created only for the DP
            // suffixes, with no L counterpart. They are separate from the keyless bool flags such
            // as IsModifiedParametricCMCl or IsModifiedSCIParametricE00h, so the keyed tables and
            // those flags are two distinct places where a parametric change can be recorded.
            IsModifiedParametricDPM15 = new Dictionary<string, bool>();
            IsModifiedParametricDP15 = new Dictionary<string, bool>();
            IsModifiedParametricDP25 = new Dictionary<string, bool>();
            IsModifiedParametricDP45 = new Dictionary<string, bool>();
            IsModifiedParametricDP75 = new Dictionary<string, bool>();
            IsModifiedParametricDP110 = new Dictionary<string, bool>();

            // String-keyed table for default tolerance IDs, starting empty like the others.
            // TryGetValue on a missing key returns false and sets its out value to false, so
            // through that call an absent key and a key holding false look the same; ContainsKey
            // tells the two apart.
            IsModifiedDefaultToreranceId = new Dictionary<string, bool>();
            // Starts empty, and the list holds no combined result of its own: each element is a
            // ModifiedUserIndexData for one user equation. Finding out whether any user equation
            // changed means calling each element's IsModified, for example with Any(e =>
            // e.IsModified()). An element built with the parameterless constructor reports false
            // until one of its flags is set or its class table gets a true row.
            IsModifiedUserEquationTable = new List<ModifiedUserIndexData>();
        }
        #endregion

        /// <summary>
        /// 使用権限有効化フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsEnableAdminFunctionEnable { get; set; }

        /// <summary>
        /// グループ名権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminGroupName { get; set; }

        /// <summary>
        /// 使用ターゲットフィルタ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedTargetFilter { get; set; }

        /// <summary>
        /// ターゲットフィルタ権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminTargetFilter { get; set; }

        /// <summary>
        /// ユーザータイプ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedUserType { get; set; }

        /// <summary>
        /// 言語変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedLanguage { get; set; }

        /// <summary>
        /// 日付フォーマット変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedDateFormat { get; set; }

        /// <summary>
        /// ディスプレイ方向変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedDisplayDir { get; set; }

        /// <summary>
        /// 測定モード変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedInstMode { get; set; }

        /// <summary>
        /// 明るさ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedBrightness { get; set; }

        /// <summary>
        /// 自動電源OFF変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedAutoPowerOffMin { get; set; }
        
        /// <summary>
        /// 校正間隔時間変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCalIntervalHour { get; set; }
        
        /// <summary>
        /// 日付時間変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedDate { get; set; }

        /// <summary>
        /// パスワード変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedPassword { get; set; }

        /// <summary>
        /// 日時を同期変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsApplyPCDate { get; set; }

        /// <summary>
        /// アニュアル校正有効化フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsAnualCalOn { get; set; }

        /// <summary>
        /// ユーザ校正有効化フラグ変更有無 を取得または設定します。
        /// </summary>
        public bool IsModifiedIsUserCalOn { get; set; }

        /// <summary>
        /// ゼロ校正スキップ有効化フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsZeroCalSkipOn { get; set; }

        /// <summary>
        /// 自動印刷有効化フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsAutoPrint { get; set; }

        /// <summary>
        /// ビープ音有効化フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsBeepOn { get; set; }

        /// <summary>
        /// ターゲット保護有効化フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsTargetProtectOn { get; set; }

        /// <summary>
        /// ウェークオンモード有効化フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsWakeOnModeOn { get; set; }

        /// <summary>
        /// ユーザタイプ権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminUserType { get; set; }
        
        /// <summary>
        /// 言語権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminLanguage { get; set; }
        
        /// <summary>
        /// 日付時間権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminDate { get; set; }
        
        /// <summary>
        /// 日付フォーマット権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminDateFormat { get; set; }
        
        /// <summary>
        /// ブライトネス権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminBrightness { get; set; }

        /// <summary>
        /// ビープ権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminBeep { get; set; }

        /// <summary>
        /// オートパワーオフ権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminAutoPowerOff { get; set; }
        
        /// <summary>
        /// 自動印刷権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminAutoPrint { get; set; }
        
        /// <summary>
        /// ディスプレイ方向権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminDisplayDir { get; set; }
        
        /// <summary>
        /// 測定モード権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminInstMode { get; set; }
        
        /// <summary>
        /// ユーザ校正権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminUserCal { get; set; }

        /// <summary>
        /// アニュアル校正権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminAnualCal { get; set; }

        /// <summary>
        /// 校正間隔権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminCalInterval { get; set; }

        /// <summary>
        /// ゼロ校正スキップ権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminZeroCalSkip { get; set; }

        /// <summary>
        /// ターゲット保護権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminTargetProtect { get; set; }

        /// <summary>
        /// ウェークオンモード権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminWakeOnMode { get; set; }
        
        /// <summary>
        /// 測定条件変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedMeasMode { get; set; }
        
        /// <summary>
        /// スペック算出条件変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSpecComp { get; set; }

        /// <summary>
        /// illuminant1変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIllminant1 { get; set; }
        /// <summary>
        /// illuminant2変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIllminant2 { get; set; }

        /// <summary>
        /// ユーザーイルミ名変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedUserIllname { get; set; }

        /// <summary>
        /// observer1変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedObserver1 { get; set; }

        /// <summary>
        /// observer2変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedObserver2 { get; set; }

        /// <summary>
        /// 表色系変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedColorSpace { get; set; }

        /// <summary>
        /// 色差式変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedEquation { get; set; }

        /// <summary>
        /// UV変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedUV { get; set; }

        /// <summary>
        /// SMC閾値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSMCThreshold { get; set; }

        /// <summary>
        /// SMCデータ数変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSMCNum { get; set; }

        /// <summary>
        /// CustomItem1変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCustomItem1 { get; set; }

        /// <summary>
        /// CustomItem2変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCustomItem2 { get; set; }

        /// <summary>
        /// CustomItem3変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCustomItem3 { get; set; }

        /// <summary>
        /// CustomItem4変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCustomItem4 { get; set; }

        /// <summary>
        /// CustomItem5変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCustomItem5 { get; set; }

        /// <summary>
        /// CustomItem6変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCustomItem6 { get; set; }

        /// <summary>
        /// CustomItem7変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCustomItem7 { get; set; }

        /// <summary>
        /// CustomItem8変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCustomItem8 { get; set; }

        /// <summary>
        /// CustomItem9変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCustomItem9 { get; set; }

        /// <summary>
        /// CustomItem10変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCustomItem10 { get; set; }

        /// <summary>
        /// CustomItem11変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCustomItem11 { get; set; }

        /// <summary>
        /// CustomItem12変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCustomItem12 { get; set; }

        /// <summary>
        /// CustomItem13変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCustomItem13 { get; set; }

        /// <summary>
        /// CustomItem14変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedCustomItem14 { get; set; }

        /// <summary>
        /// 自動平均化測定回数変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedAutoAverageNum { get; set; }

        /// <summary>
        /// 手動平均化測定回数変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedManualAverageNum { get; set; }

        /// <summary>
        /// マニュアル測定保存モード変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsManualSave { get; set; }

        /// <summary>
        /// SMC測定モード変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsSMCMode { get; set; }

        /// <summary>
        /// 測定角度(-15)変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsMeasurementAngleM15 { get; set; }
        /// <summary>
        /// 測定角度(15)変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsMeasurementAngle15 { get; set; }
        /// <summary>
        /// 測定角度(25)変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsMeasurementAngle25 { get; set; }
        /// <summary>
        /// 測定角度(45)変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsMeasurementAngle45 { get; set; }
        /// <summary>
        /// 測定角度(75)変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsMeasurementAngle75 { get; set; }
        /// <summary>
        /// 測定角度(110)変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsMeasurementAngle110 { get; set; }

        /// <summary>
        /// 傾き検出有効化フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsTiltDetection { get; set; }

        /// <summary>
        /// absute表示/非表示有効化フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsDisplayAbs { get; set; }
        
        /// <summary>
        /// diff表示/非表示有効化フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsDisplayDif { get; set; }
        
        /// <summary>
        /// approve abs / diff表示/非表示有無フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsDisplayAbsDif { get; set; }
        
        /// <summary>
        /// approve pass/fail表示/非表示有効化フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsDisplayPassFail { get; set; }

        /// <summary>
        /// approve CustomIndex表示/非表示有効化フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsDisplayCustom { get; set; }

        /// <summary>
        /// absグラフ表示/非表示フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsDisplayAbsGraph { get; set; }
        
        /// <summary>
        /// diff表示/非表示フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsDisplayDifGraph { get; set; }
        
        /// <summary>
        /// スペックグラフ表示/非表示フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsDisplaySpecGraph { get; set; }
        
        /// <summary>
        /// MI表示/非表示フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsDisplayMI { get; set; }
        
        /// <summary>
        /// ライングラフ表示/非表示フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsDisplayLineGraph { get; set; }
        
        /// <summary>
        /// 2000色差表示/非表示フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsDisplayAudi2000Ep { get; set; }
        
        /// <summary>
        /// DT-Cat2000色差表示/非表示フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsDisplayAudi2000Ec { get; set; }


        /// <summary>
        /// 基準表示値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedDisplayData { get; set; }
        
        /// <summary>
        /// オートターゲット有効化フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsAutoTargetOn { get; set; }
        
        /// <summary>
        /// オートターゲット閾値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedAutoTargetThreshold { get; set; }
        
        /// <summary>
        /// DT出力値有効化フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsOutputMinusOn { get; set; }
        
        /// <summary>
        /// Obs+Illmi1権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminObsIllmi1 { get; set; }
        
        /// <summary>
        /// Obs+Illmi2権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminObsIllmi2 { get; set; }
        
        /// <summary>
        /// 測定条件権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminMeasMode { get; set; }
        
        /// <summary>
        /// 自動平均化測定回数権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminAutoAveNum { get; set; }
        
        /// <summary>
        /// 手動平均化測定回数権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminManAveNum { get; set; }
        
        /// <summary>
        /// マニュアル測定保存モード権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminIsManualSave { get; set; }
        
        /// <summary>
        /// UV権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminUV { get; set; }
        
        /// <summary>
        /// スペック算出条件権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminSpecComp { get; set; }
        
        /// <summary>
        /// SMC権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminSMC { get; set; }
        
        /// <summary>
        /// カスタムアイテムにおける権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminCustomItem { get; set; }
        
        /// <summary>
        /// 表示アイテム権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminDisplayItems { get; set; }

        /// <summary>
        /// 表色系権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminColorSpace { get; set; }

        /// <summary>
        /// 表示式権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminEquation { get; set; }

        /// <summary>
        /// 値表示権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminDisplayData { get; set; }

        /// <summary>
        /// オートターゲット権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminAutoTarget { get; set; }
        
        /// <summary>
        /// DT出力値権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminOutputMinus { get; set; }

        /// <summary>
        /// 公差警告基準値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedWarningLevel { get; set; }

        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedParametricCMCl { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedParametricCMCc { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedParametricE94l { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedParametricE94c { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedParametricE94h { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedParametricE94SPl { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedParametricE94SPc { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedParametricE94SPh { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedParametricE00l { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedParametricE00c { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedParametricE00h { get; set; }

        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCIParametricCMCl { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCIParametricCMCc { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCIParametricE94l { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCIParametricE94c { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCIParametricE94h { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCIParametricE94SPl { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCIParametricE94SPc { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCIParametricE94SPh { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCIParametricE00l { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCIParametricE00c { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCIParametricE00h { get; set; }

        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCEParametricCMCl { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCEParametricCMCc { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCEParametricE94l { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCEParametricE94c { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCEParametricE94h { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCEParametricE94SPl { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCEParametricE94SPc { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCEParametricE94SPh { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCEParametricE00l { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCEParametricE00c { get; set; }
        /// <summary>
        /// パラメトリック数値変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSCEParametricE00h { get; set; }

        /// <summary>
        /// 公差値権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminTolerance { get; set; }
        
        /// <summary>
        /// データ保存/公差アラームにおける警告権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminWarning { get; set; }
        
        /// <summary>
        /// パラメトリック権限フラグ変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedIsCheckedAdminParametric { get; set; }

        #region *** 計算用データ ***
        /// <summary>
        /// 選択中のターゲットフィルタ位置変更有無を取得または設定します。
        /// </summary>
        public bool IsModifiedSelectGroupFilterTable { get; set; }

        /// <summary>
        /// グループ名の総数テーブル変更状態を取得または設定します。
        /// </summary>
        public IList<bool> IsModifiedAllGroupNameTable { get; set; }

        /// <summary>
        /// id1のTable変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedDefaultTorerance1 { get; set; }

        /// <summary>
        /// id2のTable変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedDefaultTorerance2 { get; set; }

        /// <summary>
        /// id1のTable変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedSCIDefaultTorerance1 { get; set; }

        /// <summary>
        /// id2のTable変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedSCIDefaultTorerance2 { get; set; }

        /// <summary>
        /// id1のTable変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedSCEDefaultTorerance1 { get; set; }

        /// <summary>
        /// id2のTable変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedSCEDefaultTorerance2 { get; set; }

        #region *** 公差値関連 ***
        /// <summary>
        /// 公差値(id1のdpm15)のTable変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi1DefaultToleranceDPM15 { get; set; }

        /// <summary>
        /// 公差値(id1のdp15)のDictionary変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi1DefaultToleranceDP15 { get; set; }

        /// <summary>
        /// 公差値(id1のdp25)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi1DefaultToleranceDP25 { get; set; }

        /// <summary>
        /// 公差値(id1のdp45)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi1DefaultToleranceDP45 { get; set; }

        /// <summary>
        /// 公差値(id1のdp75)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi1DefaultToleranceDP75 { get; set; }

        /// <summary>
        /// 公差値(id1のdp110)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi1DefaultToleranceDP110 { get; set; }

        /// <summary>
        /// 公差値(id1のlm15)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi1DefaultToleranceLM15 { get; set; }

        /// <summary>
        /// 公差値(id1のl15)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi1DefaultToleranceL15 { get; set; }

        /// <summary>
        /// 公差値(id1のl25)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi1DefaultToleranceL25 { get; set; }

        /// <summary>
        /// 公差値(id1のl45)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi1DefaultToleranceL45 { get; set; }

        /// <summary>
        /// 公差値(id1のl75)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi1DefaultToleranceL75 { get; set; }

        /// <summary>
        /// 公差値(id1のl110)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi1DefaultToleranceL110 { get; set; }

        /// <summary>
        /// 公差値(id2のdpm15)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi2DefaultToleranceDPM15 { get; set; }

        /// <summary>
        /// 公差値(id2のdp15)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi2DefaultToleranceDP15 { get; set; }

        /// <summary>
        /// 公差値(id2のdp25)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi2DefaultToleranceDP25 { get; set; }

        /// <summary>
        /// 公差値(id2のdp45)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi2DefaultToleranceDP45 { get; set; }

        /// <summary>
        /// 公差値(id2のdp75)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi2DefaultToleranceDP75 { get; set; }

        /// <summary>
        /// 公差値(id2のdp110)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi2DefaultToleranceDP110 { get; set; }

        /// <summary>
        /// 公差値(id2のlm15)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi2DefaultToleranceLM15 { get; set; }

        /// <summary>
        /// 公差値(id2のl15)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi2DefaultToleranceL15 { get; set; }

        /// <summary>
        /// 公差値(id2のl25)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi2DefaultToleranceL25 { get; set; }

        /// <summary>
        /// 公差値(id2のl45)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi2DefaultToleranceL45 { get; set; }

        /// <summary>
        /// 公差値(id2のl75)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi2DefaultToleranceL75 { get; set; }

        /// <summary>
        /// 公差値(id2のl110)の変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedObsIllmi2DefaultToleranceL110 { get; set; }
        #endregion

        #region *** パラメトリック変数用 ***
        /// <summary>
        /// パラメトリック値変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedParametricDPM15 { get; set; }

        /// <summary>
        /// パラメトリック値変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedParametricDP15 { get; set; }

        /// <summary>
        /// パラメトリック値変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedParametricDP25 { get; set; }

        /// <summary>
        /// パラメトリック値変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedParametricDP45 { get; set; }

        /// <summary>
        /// パラメトリック値変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedParametricDP75 { get; set; }

        /// <summary>
        /// パラメトリック値変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedParametricDP110 { get; set; }
        #endregion

        /// <summary>
        /// デフォルト公差ID変更状態を取得または設定します。
        /// </summary>
        public IDictionary<string, bool> IsModifiedDefaultToreranceId { get; set; }

        /// <summary>
        /// ユーザー色差式のTable変更状態を取得または設定します。
        /// </summary>
        public IList<ModifiedUserIndexData> IsModifiedUserEquationTable { get; set; } 
        #endregion
    }
}
