/*
 * Builds paired lookup tables that translate CM-700d settings enum values into string resource
 * IDs, or in a few cases into bool or into another enum, and back again. The constructor allocates
 * every dictionary first and then calls Initialize, which fills each forward table and, for most
 * of them, a mirror ID table with keys and values swapped, so a round trip returns the starting
 * value. Within this class only Initialize writes to the tables, and the properties have private
 * setters. Callers read them through the indexer, which throws KeyNotFoundException for an absent
 * key, or through TryGetValue. Each instance builds its own copy of every table.
 */
namespace Control
{
    using DradeVio.Hathor.Libs.Core.Property;
    using DradeVio.Hathor.Sensors.CM700dSensor.CM700d;
    using System.Collections.Generic;
    using static DradeVio.Hathor.Sensors.CM700dSensor.CM700d.CM700dConst;

    /// <summary>
    /// CM-700d ID を分光測色計の resx の変数に変換するアダプタです。
    /// </summary>
    public class CM700dIDResourceConverterAdapter
    {
        /// <summary>
        /// 日付変換 テーブル CM-700d
        /// </summary>
        public Dictionary<CM700dDateFormatEnum, string> DateFormatTableCM700d { get; private set; }
        /// <summary>
        /// 日付変換 IDテーブル CM-700d
        /// </summary>
        public Dictionary<string, CM700dDateFormatEnum> DateFormatIDTableCM700d { get; private set; }

        /// <summary>
        /// 言語変換 テーブル CM-700d
        /// </summary>
        public Dictionary<CM700dLanguageEnum, string> LanguageTableCM700d { get; private set; }
        /// <summary>
        /// 言語変換 IDテーブル CM-700d
        /// </summary>
        public Dictionary<string, CM700dLanguageEnum> LanguageIDTableCM700d { get; private set; }

        /// <summary>
        /// Off/On変換 テーブル CM-700d
        /// </summary>
        public Dictionary<CM700dOnOffAttributeEnum, bool> OnOffAttributeTableCM700d { get; private set; }
        /// <summary>
        /// Off/On変換 IDテーブル CM-700d
        /// </summary>
        public Dictionary<bool, CM700dOnOffAttributeEnum> OnOffAttributeIDTableCM700d { get; private set; }

        /// <summary>
        /// 条件類 Key変換 テーブル CM-700d
        /// </summary>
        public Dictionary<EnvironmentCondition_KeyNumberEnum, CM700dInstSettingsData.CM700dConditionDataKeyEnum> ConditionKeyTableCM700d { get; private set; }
        /// <summary>
        /// 条件類 Key変換 IDテーブル CM-700d
        /// </summary>
        public Dictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, EnvironmentCondition_KeyNumberEnum> ConditionKeyIDTableCM700d { get; private set; }

        /// <summary>
        /// SCIE変換 テーブル CM-700d
        /// </summary>
        public Dictionary<EnvironmentCondition_MeasCondModeEnum, string> ScieTableCM700d { get; private set; }
        /// <summary>
        /// SCIE変換 IDテーブル CM-700d
        /// </summary>
        public Dictionary<string, EnvironmentCondition_MeasCondModeEnum> ScieIDTableCM700d { get; private set; }

        /// <summary>
        /// Observer変換 テーブル CM-700d
        /// </summary>
        public Dictionary<EnvironmentCondition_ObserverEnum, string> ObserverTableCM700d { get; private set; }
        /// <summary>
        /// Observer変換 IDテーブル CM-700d
        /// </summary>
        public Dictionary<string, EnvironmentCondition_ObserverEnum> ObserverIDTableCM700d { get; private set; }

        /// <summary>
        /// Illuminant変換 テーブル CM-700d
        /// </summary>
        public Dictionary<EnvironmentCondition_IlluminantEnum, string> Illuminant1TableCM700d { get; private set; }
        /// <summary>
        /// Illuminant変換 IDテーブル CM-700d
        /// </summary>
        public Dictionary<string, EnvironmentCondition_IlluminantEnum> Illuminant1IDTableCM700d { get; private set; }
        /// <summary>
        /// Illuminant変換 テーブル CM-700d
        /// </summary>
        public Dictionary<EnvironmentCondition_IlluminantEnum, string> Illuminant2TableCM700d { get; private set; }
        /// <summary>
        /// Illuminant変換 IDテーブル CM-700d
        /// </summary>
        public Dictionary<string, EnvironmentCondition_IlluminantEnum> Illuminant2IDTableCM700d { get; private set; }

        /// <summary>
        /// 色空間変換 テーブル CM-700d
        /// </summary>
        public Dictionary<EnvironmentCondition_ColorSpaceEnum, string> ColorSpaceTableCM700d { get; private set; }
        /// <summary>
        /// 色空間変換 テーブル CM-700d
        /// </summary>
        public Dictionary<string, EnvironmentCondition_ColorSpaceEnum> ColorSpaceIDTableCM700d { get; private set; }

        /// <summary>
        /// 色差式変換 テーブル CM-700d
        /// </summary>
        public Dictionary<EnvironmentCondition_DispCondEquationEnum, string> EquationTableCM700d { get; private set; }
        /// <summary>
        /// 色差式変換 IDテーブル CM-700d
        /// </summary>
        public Dictionary<string, EnvironmentCondition_DispCondEquationEnum> EquationIDTableCM700d { get; private set; }

        /// <summary>
        /// 色差Indexテーブル CM-700d
        /// </summary>
        public Dictionary<EnvironmentCondition_DispCondColorIndexEnum, string> ColorIndexTableCM700d { get; private set; }
        /// <summary>
        /// 色差Index IDテーブル CM-700d
        /// </summary>
        public Dictionary<string, EnvironmentCondition_DispCondColorIndexEnum> ColorIndexIDTableCM700d { get; private set; }


        /// <summary>
        /// 測定面積 テーブル CM-700d
        /// </summary>
        public Dictionary<MeasurementArea, string> MeasAreaResourceTable { get; private set; }
        /// <summary>
        /// 測定条件SCIE/SCE テーブル CM-700d
        /// </summary>
        public Dictionary<CM700dMeasurementModeEnum, string> MeasCondScieResourceTable { get; private set; }
        /// <summary>
        /// バンク名 テーブル CM-700d
        /// </summary>
        public Dictionary<SpecularComponent, string> BankResourceTable { get; private set; }

        /// <summary>
        /// 測定面積 校正板測定 テーブル CM-700d
        /// </summary>
        public Dictionary<CM700dMeasurementAreaEnum, string> CalibPlateMeasAreaTableCM700d { get; private set; }

        /// <summary>
        /// マテ3のデフォルトエリアとの変換 テーブル CM-700d
        /// </summary>
        public Dictionary<DefaultToleranceDefaultAreaEnum, CM700dInstSettingsData.DefaultAreaKeyEnum> DefaultAreaTableCM700d { get; private set; }
        /// <summary>
        /// マテ3のデフォルトエリアとの変換 IDテーブル CM-700d
        /// </summary>
        public Dictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceDefaultAreaEnum> DefaultAreaIDTableCM700d { get; private set; }

        /// <summary>
        /// 測定条件SCIE/SCE テーブル CM-700d
        /// </summary>
        public Dictionary<DefaultToleranceMeasCondModeEnum, string> DefaultToleranceMeasCondModeTableCM700d { get; private set; }
        /// <summary>
        /// 測定条件SCIE/SCE IDテーブル CM-700d
        /// </summary>
        public Dictionary<string, DefaultToleranceMeasCondModeEnum> DefaultToleranceMeasCondModeIDTableCM700d { get; private set; }

        /// <summary>
        /// 色空間テーブル CM-700d
        /// </summary>
        public Dictionary<DefaultToleranceColorSpaceEnum, string> DefaultToleranceColorSpaceTableCM700d { get; private set; }
        /// <summary>
        /// 色空間IDテーブル CM-700d
        /// </summary>
        public Dictionary<string, DefaultToleranceColorSpaceEnum> DefaultToleranceColorSpaceIDTableCM700d { get; private set; }

        /// <summary>
        /// 色差式テーブル CM-700d
        /// </summary>
        public Dictionary<DefaultToleranceEquationEnum, string> DefaultToleranceEquationTableCM700d { get; private set; }
        /// <summary>
        /// 色差式IDテーブル CM-700d
        /// </summary>
        public Dictionary<string, DefaultToleranceEquationEnum> DefaultToleranceEquationIDTableCM700d { get; private set; }

        /// <summary>
        /// 色差Indexテーブル CM-700d
        /// </summary>
        public Dictionary<DefaultToleranceTargetIndexEnum, string> DefaultToleranceTargetIndexTableCM700d { get; private set; }
        /// <summary>
        /// 色差IndexIDテーブル CM-700d
        /// </summary>
        public Dictionary<string, DefaultToleranceTargetIndexEnum> DefaultToleranceTargetIndexIDTableCM700d { get; private set; }

        /// <summary>
        /// 値の種類テーブル CM-700d
        /// </summary>
        public Dictionary<DefaultToleranceKindofLimitValueEnum, string> KindofLimitValueTableCM700d { get; private set; }
        /// <summary>
        /// 値の種類IDテーブル CM-700d
        /// </summary>
        public Dictionary<string, DefaultToleranceKindofLimitValueEnum> KindofLimitValueIDTableCM700d { get; private set; }

        /// <summary>
        /// 使用の有無テーブル CM-700d
        /// </summary>
        public Dictionary<DefaultToleranceUsePresenceEnum, bool> UsePresenceTableCM700d { get; private set; }
        /// <summary>
        /// 使用の有無IDテーブル CM-700d
        /// </summary>
        public Dictionary<bool, DefaultToleranceUsePresenceEnum> UsePresenceIDTableCM700d { get; private set; }


        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public CM700dIDResourceConverterAdapter()
        {
            // Every dictionary is allocated here before any is filled, because Initialize calls
            // Add on all of them and an unallocated property would throw NullReferenceException on
            // the first Add.
            DateFormatTableCM700d = new Dictionary<CM700dDateFormatEnum, string>();
            // ID tables use string keys with the default comparer, which compares ordinally and
            // case-sensitively, so a lookup must use the exact resource ID text, for example
            // "ID_DATE_YMD", not "id_date_ymd".
            DateFormatIDTableCM700d = new Dictionary<string, CM700dDateFormatEnum>();
            LanguageTableCM700d = new Dictionary<CM700dLanguageEnum, string>();
            LanguageIDTableCM700d = new Dictionary<string, CM700dLanguageEnum>();
            // The On/Off pair maps between an enum and bool rather than a resource ID; the forward
            // table turns Off into false and On into true, and the ID table reverses that.
            OnOffAttributeTableCM700d = new Dictionary<CM700dOnOffAttributeEnum, bool>();
            // Keyed by bool, this ID table ends up with exactly two keys after Initialize, so any
            // bool finds an entry, unlike the string-keyed ID tables where unknown text throws on
            // an indexer lookup.
            OnOffAttributeIDTableCM700d = new Dictionary<bool, CM700dOnOffAttributeEnum>();
            // The condition-key pair translates between two enums,
            // EnvironmentCondition_KeyNumberEnum and the nested CM700dConditionDataKeyEnum of
            // CM700dInstSettingsData, with no resource strings involved.
            ConditionKeyTableCM700d = new Dictionary<EnvironmentCondition_KeyNumberEnum, CM700dInstSettingsData.CM700dConditionDataKeyEnum>();
            ConditionKeyIDTableCM700d = new Dictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, EnvironmentCondition_KeyNumberEnum>();
            // The SCIE pair is filled with three modes, while the DefaultTolerance
            // measurement-condition pair allocated below is filled with only SCI and SCE, so
            // similar tables have different coverage.
            ScieTableCM700d = new Dictionary<EnvironmentCondition_MeasCondModeEnum, string>();
            ScieIDTableCM700d = new Dictionary<string, EnvironmentCondition_MeasCondModeEnum>();
            ObserverTableCM700d = new Dictionary<EnvironmentCondition_ObserverEnum, string>();
            ObserverIDTableCM700d = new Dictionary<string, EnvironmentCondition_ObserverEnum>();
            // Illuminant1 and Illuminant2 share one enum type and the same resource IDs; they
            // differ only in that Initialize adds _NONE to the Illuminant2 tables alone.
            Illuminant1TableCM700d = new Dictionary<EnvironmentCondition_IlluminantEnum, string>();
            Illuminant1IDTableCM700d = new Dictionary<string, EnvironmentCondition_IlluminantEnum>();
            // Looking up _NONE in the Illuminant1 table throws KeyNotFoundException, so a value
            // that can be _NONE has to go through the Illuminant2 tables.
            Illuminant2TableCM700d = new Dictionary<EnvironmentCondition_IlluminantEnum, string>();
            Illuminant2IDTableCM700d = new Dictionary<string, EnvironmentCondition_IlluminantEnum>();
            ColorSpaceTableCM700d = new Dictionary<EnvironmentCondition_ColorSpaceEnum, string>();
            ColorSpaceIDTableCM700d = new Dictionary<string, EnvironmentCondition_ColorSpaceEnum>();
            EquationTableCM700d = new Dictionary<EnvironmentCondition_DispCondEquationEnum, string>();
            EquationIDTableCM700d = new Dictionary<string, EnvironmentCondition_DispCondEquationEnum>();
            ColorIndexTableCM700d = new Dictionary<EnvironmentCondition_DispCondColorIndexEnum, string>();
            ColorIndexIDTableCM700d = new Dictionary<string, EnvironmentCondition_DispCondColorIndexEnum>();
            // These three resource tables and the calibration-plate table below are one-way: no ID
            // table is allocated for them, so this class offers no conversion from their resource
            // IDs back to enum values.
            MeasAreaResourceTable = new Dictionary<MeasurementArea, string>();
            // MeasCondScieResourceTable is keyed by CM700dMeasurementModeEnum, a different enum
            // from the one used by ScieTableCM700d, though both map to the same three resource
            // IDs.
            MeasCondScieResourceTable = new Dictionary<CM700dMeasurementModeEnum, string>();
            // BankResourceTable is keyed by SpecularComponent and covers only SCI and SCE, reusing
            // the resource IDs of the measurement-condition tables.
            BankResourceTable = new Dictionary<SpecularComponent, string>();
            // The default-area pair, like the condition-key pair, converts between two enums, here
            // DefaultToleranceDefaultAreaEnum and the nested DefaultAreaKeyEnum of
            // CM700dInstSettingsData.
            DefaultAreaTableCM700d = new Dictionary<DefaultToleranceDefaultAreaEnum, CM700dInstSettingsData.DefaultAreaKeyEnum>();
            DefaultAreaIDTableCM700d = new Dictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, DefaultToleranceDefaultAreaEnum>();
            DefaultToleranceMeasCondModeTableCM700d = new Dictionary<DefaultToleranceMeasCondModeEnum, string>();
            DefaultToleranceMeasCondModeIDTableCM700d = new Dictionary<string, DefaultToleranceMeasCondModeEnum>();
            DefaultToleranceColorSpaceTableCM700d = new Dictionary<DefaultToleranceColorSpaceEnum, string>();
            DefaultToleranceColorSpaceIDTableCM700d = new Dictionary<string, DefaultToleranceColorSpaceEnum>();
            DefaultToleranceEquationTableCM700d = new Dictionary<DefaultToleranceEquationEnum, string>();
            DefaultToleranceEquationIDTableCM700d = new Dictionary<string, DefaultToleranceEquationEnum>();
            DefaultToleranceTargetIndexTableCM700d = new Dictionary<DefaultToleranceTargetIndexEnum, string>();
            DefaultToleranceTargetIndexIDTableCM700d = new Dictionary<string, DefaultToleranceTargetIndexEnum>();
            KindofLimitValueTableCM700d = new Dictionary<DefaultToleranceKindofLimitValueEnum, string>();
            KindofLimitValueIDTableCM700d = new Dictionary<string, DefaultToleranceKindofLimitValueEnum>();
            UsePresenceTableCM700d = new Dictionary<DefaultToleranceUsePresenceEnum, bool>();
            UsePresenceIDTableCM700d = new Dictionary<bool, DefaultToleranceUsePresenceEnum>();
            // Since every table is created before Initialize runs, the allocation order among
            // these lines does not matter; this one is allocated last and also filled last.
            CalibPlateMeasAreaTableCM700d = new Dictionary<CM700dMeasurementAreaEnum, string>();

            // Initialize is private and called only here, once per instance; calling it a second
            // time would throw ArgumentException on the first Add, because Dictionary.Add rejects
            // a key that is already present.
            Initialize();
        }

        /// <summary>
        /// 初期化します。
        /// </summary>
        private void Initialize()
        {
            // 日付変換　テーブル　CM-700d
            DateFormatTableCM700d.Add(CM700dDateFormatEnum.YMD, "ID_DATE_YMD");
            // Each forward table is filled first and its ID table right after with the same pairs
            // swapped; a new enum value needs an entry in both, or the round trip fails in one
            // direction.
            DateFormatTableCM700d.Add(CM700dDateFormatEnum.MDY, "ID_DATE_MDY");

            // Trace: DateFormatTableCM700d[CM700dDateFormatEnum.MDY] gives "ID_DATE_MDY", and
            // DateFormatIDTableCM700d["ID_DATE_MDY"] gives MDY back, so the two tables stay
            // inverses as long as no resource ID repeats within one table.
            DateFormatIDTableCM700d.Add("ID_DATE_YMD", CM700dDateFormatEnum.YMD);
            DateFormatIDTableCM700d.Add("ID_DATE_MDY", CM700dDateFormatEnum.MDY);

            // 言語変換　テーブル　CM-700d
            LanguageTableCM700d.Add(CM700dLanguageEnum.US, "ID_LANGUAGE_US");
            // Seven languages are registered; an enum member not listed here, if the enum has any,
            // throws KeyNotFoundException on an indexer lookup, so callers that cannot rule that
            // out should use TryGetValue.
            LanguageTableCM700d.Add(CM700dLanguageEnum.JP, "ID_LANGUAGE_JP");
            LanguageTableCM700d.Add(CM700dLanguageEnum.DE, "ID_LANGUAGE_DE");
            LanguageTableCM700d.Add(CM700dLanguageEnum.FR, "ID_LANGUAGE_FR");
            LanguageTableCM700d.Add(CM700dLanguageEnum.ES, "ID_LANGUAGE_ES");
            LanguageTableCM700d.Add(CM700dLanguageEnum.IT, "ID_LANGUAGE_IT");
            LanguageTableCM700d.Add(CM700dLanguageEnum.CH, "ID_LANGUAGE_CH");

            // The reverse language table holds the same seven pairs swapped; each string key must
            // appear once, since a repeated key would make Add throw ArgumentException inside the
            // constructor and no instance would be created.
            LanguageIDTableCM700d.Add("ID_LANGUAGE_US", CM700dLanguageEnum.US);
            LanguageIDTableCM700d.Add("ID_LANGUAGE_JP", CM700dLanguageEnum.JP);
            LanguageIDTableCM700d.Add("ID_LANGUAGE_DE", CM700dLanguageEnum.DE);
            LanguageIDTableCM700d.Add("ID_LANGUAGE_FR", CM700dLanguageEnum.FR);
            LanguageIDTableCM700d.Add("ID_LANGUAGE_ES", CM700dLanguageEnum.ES);
            LanguageIDTableCM700d.Add("ID_LANGUAGE_IT", CM700dLanguageEnum.IT);
            LanguageIDTableCM700d.Add("ID_LANGUAGE_CH", CM700dLanguageEnum.CH);

            // Off/On変換　テーブル　CM-700d
            OnOffAttributeTableCM700d.Add(CM700dOnOffAttributeEnum.Off, false);
            // On maps to true and Off to false, so code that keeps the setting as a bool converts
            // with OnOffAttributeTableCM700d[value] and gets the enum back through the ID table.
            OnOffAttributeTableCM700d.Add(CM700dOnOffAttributeEnum.On, true);

            // Both bool keys are present, so OnOffAttributeIDTableCM700d[flag] returns Off for
            // false and On for true and never hits a missing key.
            OnOffAttributeIDTableCM700d.Add(false, CM700dOnOffAttributeEnum.Off);
            OnOffAttributeIDTableCM700d.Add(true, CM700dOnOffAttributeEnum.On);

            // 条件類 Key変換テーブル CM-700d
            ConditionKeyTableCM700d.Add(EnvironmentCondition_KeyNumberEnum.CONDITION_1, CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number1);
            // The pairing is positional: CONDITION_n maps to Numbern for n from 1 to 8, so
            // condition 3, for instance, is read and written through Number3.
            ConditionKeyTableCM700d.Add(EnvironmentCondition_KeyNumberEnum.CONDITION_2, CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number2);
            ConditionKeyTableCM700d.Add(EnvironmentCondition_KeyNumberEnum.CONDITION_3, CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number3);
            ConditionKeyTableCM700d.Add(EnvironmentCondition_KeyNumberEnum.CONDITION_4, CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number4);
            ConditionKeyTableCM700d.Add(EnvironmentCondition_KeyNumberEnum.CONDITION_5, CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number5);
            ConditionKeyTableCM700d.Add(EnvironmentCondition_KeyNumberEnum.CONDITION_6, CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number6);
            ConditionKeyTableCM700d.Add(EnvironmentCondition_KeyNumberEnum.CONDITION_7, CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number7);
            ConditionKeyTableCM700d.Add(EnvironmentCondition_KeyNumberEnum.CONDITION_8, CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number8);

            // The reverse key table lists the same eight pairs; adding a ninth condition needs
            // both a forward and a reverse entry to keep the conversion symmetric.
            ConditionKeyIDTableCM700d.Add(CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number1, EnvironmentCondition_KeyNumberEnum.CONDITION_1);
            ConditionKeyIDTableCM700d.Add(CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number2, EnvironmentCondition_KeyNumberEnum.CONDITION_2);
            ConditionKeyIDTableCM700d.Add(CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number3, EnvironmentCondition_KeyNumberEnum.CONDITION_3);
            ConditionKeyIDTableCM700d.Add(CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number4, EnvironmentCondition_KeyNumberEnum.CONDITION_4);
            ConditionKeyIDTableCM700d.Add(CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number5, EnvironmentCondition_KeyNumberEnum.CONDITION_5);
            ConditionKeyIDTableCM700d.Add(CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number6, EnvironmentCondition_KeyNumberEnum.CONDITION_6);
            ConditionKeyIDTableCM700d.Add(CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number7, EnvironmentCondition_KeyNumberEnum.CONDITION_7);
            ConditionKeyIDTableCM700d.Add(CM700dInstSettingsData.CM700dConditionDataKeyEnum.Number8, EnvironmentCondition_KeyNumberEnum.CONDITION_8);

            // SCIE変換　テーブル　CM-700d
            ScieTableCM700d.Add(EnvironmentCondition_MeasCondModeEnum.SCI, "ID_STCONFIG_MEASCOND_SC_I");
            // SCE maps to the _SC_E resource ID and SCIE to _SC_IE; the SCIE entry is what
            // separates this table from the two-entry SCI/SCE tables further down.
            ScieTableCM700d.Add(EnvironmentCondition_MeasCondModeEnum.SCE, "ID_STCONFIG_MEASCOND_SC_E");
            ScieTableCM700d.Add(EnvironmentCondition_MeasCondModeEnum.SCIE, "ID_STCONFIG_MEASCOND_SC_IE");

            // These resource-ID keys are the same strings used by MeasCondScieResourceTable,
            // BankResourceTable and the DefaultTolerance measurement-condition tables; they live
            // in separate dictionaries, so the sharing causes no key clash.
            ScieIDTableCM700d.Add("ID_STCONFIG_MEASCOND_SC_I", EnvironmentCondition_MeasCondModeEnum.SCI);
            ScieIDTableCM700d.Add("ID_STCONFIG_MEASCOND_SC_E", EnvironmentCondition_MeasCondModeEnum.SCE);
            ScieIDTableCM700d.Add("ID_STCONFIG_MEASCOND_SC_IE", EnvironmentCondition_MeasCondModeEnum.SCIE);

            // Observer変換　テーブル　CM-700d
            ObserverTableCM700d.Add(EnvironmentCondition_ObserverEnum._2, "ID_OBSERVER_2");
            // Two observer values are registered, _2 and _10, each paired with a resource ID that
            // carries the same number.
            ObserverTableCM700d.Add(EnvironmentCondition_ObserverEnum._10, "ID_OBSERVER_10");

            // Looking up "ID_OBSERVER_2" returns _2; any other text, including the same text in a
            // different case, is not found.
            ObserverIDTableCM700d.Add("ID_OBSERVER_2", EnvironmentCondition_ObserverEnum._2);
            ObserverIDTableCM700d.Add("ID_OBSERVER_10", EnvironmentCondition_ObserverEnum._10);

            // Illuminant変換　テーブル　CM-700d
            Illuminant1TableCM700d.Add(EnvironmentCondition_IlluminantEnum._A, "ID_ILLM_A");
            // Eleven illuminants, from _A to _F12, fill the first illuminant table; there is no
            // _NONE entry here.
            Illuminant1TableCM700d.Add(EnvironmentCondition_IlluminantEnum._C, "ID_ILLM_C");
            Illuminant1TableCM700d.Add(EnvironmentCondition_IlluminantEnum._D50, "ID_ILLM_D50");
            Illuminant1TableCM700d.Add(EnvironmentCondition_IlluminantEnum._D65, "ID_ILLM_D65");
            Illuminant1TableCM700d.Add(EnvironmentCondition_IlluminantEnum._F2, "ID_ILLM_F2");
            Illuminant1TableCM700d.Add(EnvironmentCondition_IlluminantEnum._F6, "ID_ILLM_F6");
            Illuminant1TableCM700d.Add(EnvironmentCondition_IlluminantEnum._F7, "ID_ILLM_F7");
            Illuminant1TableCM700d.Add(EnvironmentCondition_IlluminantEnum._F8, "ID_ILLM_F8");
            Illuminant1TableCM700d.Add(EnvironmentCondition_IlluminantEnum._F10, "ID_ILLM_F10");
            Illuminant1TableCM700d.Add(EnvironmentCondition_IlluminantEnum._F11, "ID_ILLM_F11");
            Illuminant1TableCM700d.Add(EnvironmentCondition_IlluminantEnum._F12, "ID_ILLM_F12");

            // The first illuminant ID table mirrors the eleven forward entries exactly, so for
            // example "ID_ILLM_D65" comes back as _D65.
            Illuminant1IDTableCM700d.Add("ID_ILLM_A", EnvironmentCondition_IlluminantEnum._A);
            Illuminant1IDTableCM700d.Add("ID_ILLM_C", EnvironmentCondition_IlluminantEnum._C);
            Illuminant1IDTableCM700d.Add("ID_ILLM_D50", EnvironmentCondition_IlluminantEnum._D50);
            Illuminant1IDTableCM700d.Add("ID_ILLM_D65", EnvironmentCondition_IlluminantEnum._D65);
            Illuminant1IDTableCM700d.Add("ID_ILLM_F2", EnvironmentCondition_IlluminantEnum._F2);
            Illuminant1IDTableCM700d.Add("ID_ILLM_F6", EnvironmentCondition_IlluminantEnum._F6);
            Illuminant1IDTableCM700d.Add("ID_ILLM_F7", EnvironmentCondition_IlluminantEnum._F7);
            Illuminant1IDTableCM700d.Add("ID_ILLM_F8", EnvironmentCondition_IlluminantEnum._F8);
            Illuminant1IDTableCM700d.Add("ID_ILLM_F10", EnvironmentCondition_IlluminantEnum._F10);
            Illuminant1IDTableCM700d.Add("ID_ILLM_F11", EnvironmentCondition_IlluminantEnum._F11);
            Illuminant1IDTableCM700d.Add("ID_ILLM_F12", EnvironmentCondition_IlluminantEnum._F12);

            // The second illuminant table repeats the same eleven pairs and then adds _NONE,
            // giving twelve entries in total.
            Illuminant2TableCM700d.Add(EnvironmentCondition_IlluminantEnum._A, "ID_ILLM_A");
            Illuminant2TableCM700d.Add(EnvironmentCondition_IlluminantEnum._C, "ID_ILLM_C");
            Illuminant2TableCM700d.Add(EnvironmentCondition_IlluminantEnum._D50, "ID_ILLM_D50");
            Illuminant2TableCM700d.Add(EnvironmentCondition_IlluminantEnum._D65, "ID_ILLM_D65");
            Illuminant2TableCM700d.Add(EnvironmentCondition_IlluminantEnum._F2, "ID_ILLM_F2");
            Illuminant2TableCM700d.Add(EnvironmentCondition_IlluminantEnum._F6, "ID_ILLM_F6");
            Illuminant2TableCM700d.Add(EnvironmentCondition_IlluminantEnum._F7, "ID_ILLM_F7");
            Illuminant2TableCM700d.Add(EnvironmentCondition_IlluminantEnum._F8, "ID_ILLM_F8");
            Illuminant2TableCM700d.Add(EnvironmentCondition_IlluminantEnum._F10, "ID_ILLM_F10");
            Illuminant2TableCM700d.Add(EnvironmentCondition_IlluminantEnum._F11, "ID_ILLM_F11");
            Illuminant2TableCM700d.Add(EnvironmentCondition_IlluminantEnum._F12, "ID_ILLM_F12");
            // _NONE is the only entry that distinguishes the Illuminant2 tables from the
            // Illuminant1 tables.
            Illuminant2TableCM700d.Add(EnvironmentCondition_IlluminantEnum._NONE, "ID_ILLM_NONE");

            // The second illuminant ID table likewise has the eleven shared pairs plus the _NONE
            // pair added last.
            Illuminant2IDTableCM700d.Add("ID_ILLM_A", EnvironmentCondition_IlluminantEnum._A);
            Illuminant2IDTableCM700d.Add("ID_ILLM_C", EnvironmentCondition_IlluminantEnum._C);
            Illuminant2IDTableCM700d.Add("ID_ILLM_D50", EnvironmentCondition_IlluminantEnum._D50);
            Illuminant2IDTableCM700d.Add("ID_ILLM_D65", EnvironmentCondition_IlluminantEnum._D65);
            Illuminant2IDTableCM700d.Add("ID_ILLM_F2", EnvironmentCondition_IlluminantEnum._F2);
            Illuminant2IDTableCM700d.Add("ID_ILLM_F6", EnvironmentCondition_IlluminantEnum._F6);
            Illuminant2IDTableCM700d.Add("ID_ILLM_F7", EnvironmentCondition_IlluminantEnum._F7);
            Illuminant2IDTableCM700d.Add("ID_ILLM_F8", EnvironmentCondition_IlluminantEnum._F8);
            Illuminant2IDTableCM700d.Add("ID_ILLM_F10", EnvironmentCondition_IlluminantEnum._F10);
            Illuminant2IDTableCM700d.Add("ID_ILLM_F11", EnvironmentCondition_IlluminantEnum._F11);
            Illuminant2IDTableCM700d.Add("ID_ILLM_F12", EnvironmentCondition_IlluminantEnum._F12);
            // Because "ID_ILLM_NONE" appears only here, converting that resource ID back to an
            // enum works through Illuminant2IDTableCM700d and throws with
            // Illuminant1IDTableCM700d.
            Illuminant2IDTableCM700d.Add("ID_ILLM_NONE", EnvironmentCondition_IlluminantEnum._NONE);

            // 色空間変換　テーブル　CM-700d
            ColorSpaceTableCM700d.Add(EnvironmentCondition_ColorSpaceEnum.LAB, "ID_COLORSPACE_LAB");
            // Six colour spaces are mapped, and the same six resource IDs are used again by the
            // DefaultTolerance colour-space tables with a different enum.
            ColorSpaceTableCM700d.Add(EnvironmentCondition_ColorSpaceEnum.LCH, "ID_COLORSPACE_LCH");
            ColorSpaceTableCM700d.Add(EnvironmentCondition_ColorSpaceEnum.LABH, "ID_COLORSPACE_LABH");
            ColorSpaceTableCM700d.Add(EnvironmentCondition_ColorSpaceEnum.YXY, "ID_COLORSPACE_YXY");
            ColorSpaceTableCM700d.Add(EnvironmentCondition_ColorSpaceEnum.XYZ, "ID_COLORSPACE_XYZ");
            ColorSpaceTableCM700d.Add(EnvironmentCondition_ColorSpaceEnum.MUNC, "ID_COLORSPACE_MUNC");

            // The colour-space ID table returns, for example, LCH for "ID_COLORSPACE_LCH"; the
            // strings match the forward table one for one.
            ColorSpaceIDTableCM700d.Add("ID_COLORSPACE_LAB", EnvironmentCondition_ColorSpaceEnum.LAB);
            ColorSpaceIDTableCM700d.Add("ID_COLORSPACE_LCH", EnvironmentCondition_ColorSpaceEnum.LCH);
            ColorSpaceIDTableCM700d.Add("ID_COLORSPACE_LABH", EnvironmentCondition_ColorSpaceEnum.LABH);
            ColorSpaceIDTableCM700d.Add("ID_COLORSPACE_YXY", EnvironmentCondition_ColorSpaceEnum.YXY);
            ColorSpaceIDTableCM700d.Add("ID_COLORSPACE_XYZ", EnvironmentCondition_ColorSpaceEnum.XYZ);
            ColorSpaceIDTableCM700d.Add("ID_COLORSPACE_MUNC", EnvironmentCondition_ColorSpaceEnum.MUNC);

            // 色差式変換　テーブル　CM-700d
            EquationTableCM700d.Add(EnvironmentCondition_DispCondEquationEnum.EAB, "ID_EQUATION_EAB");
            // Four colour-difference equations are mapped, EAB, CMC, E94 and E00, each to an
            // ID_EQUATION_ resource ID ending in the same letters.
            EquationTableCM700d.Add(EnvironmentCondition_DispCondEquationEnum.CMC, "ID_EQUATION_CMC");
            EquationTableCM700d.Add(EnvironmentCondition_DispCondEquationEnum.E94, "ID_EQUATION_E94");
            EquationTableCM700d.Add(EnvironmentCondition_DispCondEquationEnum.E00, "ID_EQUATION_E00");

            // The equation ID table is the exact inverse of the four forward pairs.
            EquationIDTableCM700d.Add("ID_EQUATION_EAB", EnvironmentCondition_DispCondEquationEnum.EAB);
            EquationIDTableCM700d.Add("ID_EQUATION_CMC", EnvironmentCondition_DispCondEquationEnum.CMC);
            EquationIDTableCM700d.Add("ID_EQUATION_E94", EnvironmentCondition_DispCondEquationEnum.E94);
            EquationIDTableCM700d.Add("ID_EQUATION_E00", EnvironmentCondition_DispCondEquationEnum.E00);

            // 色差Indexテーブル CM-700d
            ColorIndexTableCM700d.Add(EnvironmentCondition_DispCondColorIndexEnum.NONE, "ID_COLORINDEX_NONE");
            // The colour-index table has seven entries including NONE, so a display condition
            // without an index still has a resource ID.
            ColorIndexTableCM700d.Add(EnvironmentCondition_DispCondColorIndexEnum.WI_E313_73, "ID_COLORINDEX_WI_E313_73");
            ColorIndexTableCM700d.Add(EnvironmentCondition_DispCondColorIndexEnum.WI_E313_96, "ID_COLORINDEX_WI_E313_96");
            ColorIndexTableCM700d.Add(EnvironmentCondition_DispCondColorIndexEnum.YI_E313_73, "ID_COLORINDEX_YI_E313_73");
            ColorIndexTableCM700d.Add(EnvironmentCondition_DispCondColorIndexEnum.YI_D1925, "ID_COLORINDEX_YI_D1925");
            ColorIndexTableCM700d.Add(EnvironmentCondition_DispCondColorIndexEnum.ISO_BRIGHTNESS, "ID_COLORINDEX_ISO_BRIGHTNESS");
            ColorIndexTableCM700d.Add(EnvironmentCondition_DispCondColorIndexEnum.ANGLE8_GLOSS, "ID_COLORINDEX_ANGLE8_GLOSS");

            // Each colour-index resource ID here matches the enum member name after the
            // ID_COLORINDEX_ prefix, so "ID_COLORINDEX_YI_D1925" returns YI_D1925.
            ColorIndexIDTableCM700d.Add("ID_COLORINDEX_NONE", EnvironmentCondition_DispCondColorIndexEnum.NONE);
            ColorIndexIDTableCM700d.Add("ID_COLORINDEX_WI_E313_73", EnvironmentCondition_DispCondColorIndexEnum.WI_E313_73);
            ColorIndexIDTableCM700d.Add("ID_COLORINDEX_WI_E313_96", EnvironmentCondition_DispCondColorIndexEnum.WI_E313_96);
            ColorIndexIDTableCM700d.Add("ID_COLORINDEX_YI_E313_73", EnvironmentCondition_DispCondColorIndexEnum.YI_E313_73);
            ColorIndexIDTableCM700d.Add("ID_COLORINDEX_YI_D1925", EnvironmentCondition_DispCondColorIndexEnum.YI_D1925);
            ColorIndexIDTableCM700d.Add("ID_COLORINDEX_ISO_BRIGHTNESS", EnvironmentCondition_DispCondColorIndexEnum.ISO_BRIGHTNESS);
            ColorIndexIDTableCM700d.Add("ID_COLORINDEX_ANGLE8_GLOSS", EnvironmentCondition_DispCondColorIndexEnum.ANGLE8_GLOSS);

            // 測定面積　テーブル　CM-700d
            MeasAreaResourceTable.Add(MeasurementArea.MAV_8mm, "ID_STCONFIG_MEASCOND_MAV");
            // Three measurement areas are mapped here; the calibration-plate area table at the end
            // uses a different enum and has only two.
            MeasAreaResourceTable.Add(MeasurementArea.SAV_3mm, "ID_STCONFIG_MEASCOND_SAV");
            MeasAreaResourceTable.Add(MeasurementArea.USAV_24mm, "ID_STCONFIG_MEASCOND_USAV");

            // 測定条件SCIE/SCE　テーブル　CM-700d
            MeasCondScieResourceTable.Add(CM700dMeasurementModeEnum.SCE, "ID_STCONFIG_MEASCOND_SC_E");
            // Entries are added SCE first here, unlike the SCI-first order elsewhere; Dictionary
            // lookups do not depend on insertion order, so this has no effect on the conversions.
            MeasCondScieResourceTable.Add(CM700dMeasurementModeEnum.SCI, "ID_STCONFIG_MEASCOND_SC_I");
            MeasCondScieResourceTable.Add(CM700dMeasurementModeEnum.SCIE, "ID_STCONFIG_MEASCOND_SC_IE");

            // バンク名 テーブル CM-700d
            BankResourceTable.Add(SpecularComponent.SCI, "ID_STCONFIG_MEASCOND_SC_I");
            // Only SCI and SCE have bank names; SpecularComponent values beyond these, if any, are
            // absent and throw on an indexer lookup.
            BankResourceTable.Add(SpecularComponent.SCE, "ID_STCONFIG_MEASCOND_SC_E");

            // マテ3のデフォルトエリアとの変換 テーブル CM-700d
            DefaultAreaTableCM700d.Add(DefaultToleranceDefaultAreaEnum.Default1, CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea1);
            // Default area n maps to DefaultArea n for n from 1 to 8, one-to-one, in the same
            // positional way as the condition keys.
            DefaultAreaTableCM700d.Add(DefaultToleranceDefaultAreaEnum.Default2, CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea2);
            DefaultAreaTableCM700d.Add(DefaultToleranceDefaultAreaEnum.Default3, CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea3);
            DefaultAreaTableCM700d.Add(DefaultToleranceDefaultAreaEnum.Default4, CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea4);
            DefaultAreaTableCM700d.Add(DefaultToleranceDefaultAreaEnum.Default5, CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea5);
            DefaultAreaTableCM700d.Add(DefaultToleranceDefaultAreaEnum.Default6, CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea6);
            DefaultAreaTableCM700d.Add(DefaultToleranceDefaultAreaEnum.Default7, CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea7);
            DefaultAreaTableCM700d.Add(DefaultToleranceDefaultAreaEnum.Default8, CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea8);

            // The reverse default-area table lists the same eight pairs swapped, so DefaultArea5
            // converts back to Default5.
            DefaultAreaIDTableCM700d.Add(CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea1, DefaultToleranceDefaultAreaEnum.Default1);
            DefaultAreaIDTableCM700d.Add(CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea2, DefaultToleranceDefaultAreaEnum.Default2);
            DefaultAreaIDTableCM700d.Add(CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea3, DefaultToleranceDefaultAreaEnum.Default3);
            DefaultAreaIDTableCM700d.Add(CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea4, DefaultToleranceDefaultAreaEnum.Default4);
            DefaultAreaIDTableCM700d.Add(CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea5, DefaultToleranceDefaultAreaEnum.Default5);
            DefaultAreaIDTableCM700d.Add(CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea6, DefaultToleranceDefaultAreaEnum.Default6);
            DefaultAreaIDTableCM700d.Add(CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea7, DefaultToleranceDefaultAreaEnum.Default7);
            DefaultAreaIDTableCM700d.Add(CM700dInstSettingsData.DefaultAreaKeyEnum.DefaultArea8, DefaultToleranceDefaultAreaEnum.Default8);

            // 測定条件SCIE/SCE テーブル CM-700d
            DefaultToleranceMeasCondModeTableCM700d.Add(DefaultToleranceMeasCondModeEnum.SCI, "ID_STCONFIG_MEASCOND_SC_I");
            // This DefaultTolerance pair holds only SCI and SCE; there is no SCIE entry, so
            // "ID_STCONFIG_MEASCOND_SC_IE" is not found in its ID table.
            DefaultToleranceMeasCondModeTableCM700d.Add(DefaultToleranceMeasCondModeEnum.SCE, "ID_STCONFIG_MEASCOND_SC_E");

            // The ID side reuses the strings of ScieIDTableCM700d but returns
            // DefaultToleranceMeasCondModeEnum values instead of EnvironmentCondition ones.
            DefaultToleranceMeasCondModeIDTableCM700d.Add("ID_STCONFIG_MEASCOND_SC_I", DefaultToleranceMeasCondModeEnum.SCI);
            DefaultToleranceMeasCondModeIDTableCM700d.Add("ID_STCONFIG_MEASCOND_SC_E", DefaultToleranceMeasCondModeEnum.SCE);

            // 色空間テーブル CM-700d
            DefaultToleranceColorSpaceTableCM700d.Add(DefaultToleranceColorSpaceEnum.LAB, "ID_COLORSPACE_LAB");
            // The tolerance colour-space table uses the same six resource IDs as
            // ColorSpaceTableCM700d, so a resource ID obtained from one enum can be converted into
            // the other through the matching ID table.
            DefaultToleranceColorSpaceTableCM700d.Add(DefaultToleranceColorSpaceEnum.LCH, "ID_COLORSPACE_LCH");
            DefaultToleranceColorSpaceTableCM700d.Add(DefaultToleranceColorSpaceEnum.LABH, "ID_COLORSPACE_LABH");
            DefaultToleranceColorSpaceTableCM700d.Add(DefaultToleranceColorSpaceEnum.YXY, "ID_COLORSPACE_YXY");
            DefaultToleranceColorSpaceTableCM700d.Add(DefaultToleranceColorSpaceEnum.XYZ, "ID_COLORSPACE_XYZ");
            DefaultToleranceColorSpaceTableCM700d.Add(DefaultToleranceColorSpaceEnum.MUNC, "ID_COLORSPACE_MUNC");

            // Reverse colour-space lookups here return DefaultToleranceColorSpaceEnum members; for
            // example "ID_COLORSPACE_XYZ" returns XYZ.
            DefaultToleranceColorSpaceIDTableCM700d.Add("ID_COLORSPACE_LAB", DefaultToleranceColorSpaceEnum.LAB);
            DefaultToleranceColorSpaceIDTableCM700d.Add("ID_COLORSPACE_LCH", DefaultToleranceColorSpaceEnum.LCH);
            DefaultToleranceColorSpaceIDTableCM700d.Add("ID_COLORSPACE_LABH", DefaultToleranceColorSpaceEnum.LABH);
            DefaultToleranceColorSpaceIDTableCM700d.Add("ID_COLORSPACE_YXY", DefaultToleranceColorSpaceEnum.YXY);
            DefaultToleranceColorSpaceIDTableCM700d.Add("ID_COLORSPACE_XYZ", DefaultToleranceColorSpaceEnum.XYZ);
            DefaultToleranceColorSpaceIDTableCM700d.Add("ID_COLORSPACE_MUNC", DefaultToleranceColorSpaceEnum.MUNC);

            // 色差式テーブル CM-700d
            DefaultToleranceEquationTableCM700d.Add(DefaultToleranceEquationEnum.EA, "ID_EQUATION_EAB");
            // The first tolerance equation member is named EA but maps to "ID_EQUATION_EAB", the
            // same resource ID that EquationTableCM700d uses for EAB; the other three names match.
            DefaultToleranceEquationTableCM700d.Add(DefaultToleranceEquationEnum.CMC, "ID_EQUATION_CMC");
            DefaultToleranceEquationTableCM700d.Add(DefaultToleranceEquationEnum.E94, "ID_EQUATION_E94");
            DefaultToleranceEquationTableCM700d.Add(DefaultToleranceEquationEnum.E00, "ID_EQUATION_E00");

            // "ID_EQUATION_EAB" converts back to EA here, since this table returns
            // DefaultToleranceEquationEnum members.
            DefaultToleranceEquationIDTableCM700d.Add("ID_EQUATION_EAB", DefaultToleranceEquationEnum.EA);
            DefaultToleranceEquationIDTableCM700d.Add("ID_EQUATION_CMC", DefaultToleranceEquationEnum.CMC);
            DefaultToleranceEquationIDTableCM700d.Add("ID_EQUATION_E94", DefaultToleranceEquationEnum.E94);
            DefaultToleranceEquationIDTableCM700d.Add("ID_EQUATION_E00", DefaultToleranceEquationEnum.E00);

            // 色差Indexテーブル CM-700d
            DefaultToleranceTargetIndexTableCM700d.Add(DefaultToleranceTargetIndexEnum.NONE, "ID_COLORINDEX_NONE");
            // The tolerance target-index table maps seven members to the same seven resource IDs
            // as ColorIndexTableCM700d, although three member names differ from the ID text.
            DefaultToleranceTargetIndexTableCM700d.Add(DefaultToleranceTargetIndexEnum.WI_E313_73, "ID_COLORINDEX_WI_E313_73");
            DefaultToleranceTargetIndexTableCM700d.Add(DefaultToleranceTargetIndexEnum.WI_E313_96, "ID_COLORINDEX_WI_E313_96");
            // YI_E313 is paired with the _73 resource ID, and BRIGHTNESS and GLOSS below are
            // likewise paired with the ISO_BRIGHTNESS and ANGLE8_GLOSS IDs.
            DefaultToleranceTargetIndexTableCM700d.Add(DefaultToleranceTargetIndexEnum.YI_E313, "ID_COLORINDEX_YI_E313_73");
            DefaultToleranceTargetIndexTableCM700d.Add(DefaultToleranceTargetIndexEnum.YI_D1925, "ID_COLORINDEX_YI_D1925");
            DefaultToleranceTargetIndexTableCM700d.Add(DefaultToleranceTargetIndexEnum.BRIGHTNESS, "ID_COLORINDEX_ISO_BRIGHTNESS");
            DefaultToleranceTargetIndexTableCM700d.Add(DefaultToleranceTargetIndexEnum.GLOSS, "ID_COLORINDEX_ANGLE8_GLOSS");

            // The reverse target-index table is keyed by resource-ID text, so lookups need the
            // full suffixes such as "_E313_73" even where the enum member name is shorter.
            DefaultToleranceTargetIndexIDTableCM700d.Add("ID_COLORINDEX_NONE", DefaultToleranceTargetIndexEnum.NONE);
            DefaultToleranceTargetIndexIDTableCM700d.Add("ID_COLORINDEX_WI_E313_73", DefaultToleranceTargetIndexEnum.WI_E313_73);
            DefaultToleranceTargetIndexIDTableCM700d.Add("ID_COLORINDEX_WI_E313_96", DefaultToleranceTargetIndexEnum.WI_E313_96);
            // "ID_COLORINDEX_YI_E313_73" returns YI_E313 here and YI_E313_73 from
            // ColorIndexIDTableCM700d, so one resource ID converts to a differently named member
            // in each enum.
            DefaultToleranceTargetIndexIDTableCM700d.Add("ID_COLORINDEX_YI_E313_73", DefaultToleranceTargetIndexEnum.YI_E313);
            DefaultToleranceTargetIndexIDTableCM700d.Add("ID_COLORINDEX_YI_D1925", DefaultToleranceTargetIndexEnum.YI_D1925);
            DefaultToleranceTargetIndexIDTableCM700d.Add("ID_COLORINDEX_ISO_BRIGHTNESS", DefaultToleranceTargetIndexEnum.BRIGHTNESS);
            DefaultToleranceTargetIndexIDTableCM700d.Add("ID_COLORINDEX_ANGLE8_GLOSS", DefaultToleranceTargetIndexEnum.GLOSS);

            // 値の種類テーブル CM-700d
            KindofLimitValueTableCM700d.Add(DefaultToleranceKindofLimitValueEnum.DEF, "ID_STCONFIG_DEFAULT_TOLERANCE_KINDOFLIMIT_DEFAULT");

            // The kind-of-limit pair holds a single entry, DEF, in each direction; every other
            // resource ID or enum value is absent.
            KindofLimitValueIDTableCM700d.Add("ID_STCONFIG_DEFAULT_TOLERANCE_KINDOFLIMIT_DEFAULT", DefaultToleranceKindofLimitValueEnum.DEF);

            // 使用の有無テーブル CM-700d
            UsePresenceTableCM700d.Add(DefaultToleranceUsePresenceEnum.Off, false);
            // The use-presence pair has the same bool shape as the On/Off pair but a separate
            // enum, DefaultToleranceUsePresenceEnum.
            UsePresenceTableCM700d.Add(DefaultToleranceUsePresenceEnum.On, true);

            // Both bool keys are filled, so any bool converts to Off or On without a missing-key
            // case.
            UsePresenceIDTableCM700d.Add(false, DefaultToleranceUsePresenceEnum.Off);
            UsePresenceIDTableCM700d.Add(true, DefaultToleranceUsePresenceEnum.On);

            // 測定面積 校正板測定 テーブル CM-700d
            CalibPlateMeasAreaTableCM700d.Add(CM700dMeasurementAreaEnum.MAV, "ID_STCONFIG_MEASCOND_MAV");
            // Only MAV and SAV are mapped for the calibration plate, reusing the MAV and SAV
            // resource IDs of MeasAreaResourceTable; no reverse table is built for it.
            CalibPlateMeasAreaTableCM700d.Add(CM700dMeasurementAreaEnum.SAV, "ID_STCONFIG_MEASCOND_SAV");
        }
    }
}
