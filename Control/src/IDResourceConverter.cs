/*
 * Builds a fixed set of lookup tables when an instance is created. Each table pairs enum values
 * from measurement, display, tolerance and system settings with string resource IDs. For most of
 * those enums a second table turns the resource ID string back into the enum value. The
 * constructor first allocates every dictionary and then runs Initialize, which is the only place
 * this class adds entries. Each reverse table gets its keys by reading back the string just stored
 * in its forward table, so a string repeated inside one reversible group makes Dictionary.Add
 * throw during construction. The bank, function and import-item tables are one-way, and the on/off
 * and save-mode tables map to bool instead of a string.
 */
using System;
using System.Collections.Generic;
using Dradevio;

namespace Control
{
    /// <summary>
    /// Every table is an instance property and nothing here is static, so each converter builds and
    /// owns its own 43 dictionaries. The getters hand out the live dictionary objects. Any Add or
    /// Remove a caller makes through one of them is seen by every other user of that same instance,
    /// and never by a different instance.
    /// </summary>
    public class IDResourceConverter
    {
        /// <summary>
        /// Takes no input, so every instance ends up with identical contents. All dictionaries must
        /// exist before Initialize runs, because Initialize only calls Add and the indexer on these
        /// properties. Calling it above any allocation line would reach a null property and throw
        /// NullReferenceException.
        /// </summary>
        public IDResourceConverter()
        {
            // The allocation order has no effect on the contents. The one requirement is that
            // every table exists before the call at the end of the constructor.
            BankResourceTable = new Dictionary<DataId, string>();
            // FunctionTable has no string-to-enum partner. That is what lets two different
            // FunctionID values share one resource string further down without any failure.
            FunctionTable = new Dictionary<FunctionID, string>();
            MeasCondModeResourceTable = new Dictionary<MeasCondMode, string>();
            MeasAreaResourceTable = new Dictionary<MeasArea, string>();
            MeasCondScieResourceTable = new Dictionary<MeasCondScie, string>();
            MeasCondUvResourceTable = new Dictionary<MeasCondUv, string>();
            DisplayTypeResourceTable = new Dictionary<DisplayType, string>();
            IlluminantResourceTable = new Dictionary<Illuminant, string>();
            ObserverResourceTable = new Dictionary<Observer, string>();
            ColorSpaceResourceTable = new Dictionary<ColorSpace, string>();
            EquationResourceTable = new Dictionary<Equation, string>();
            CustomItemResourceTable = new Dictionary<CustomID, string>();
            ToleranceResourceTable = new Dictionary<ToleranceID, string>();
            DisplayDataResourceTable = new Dictionary<DisplayData, string>();
            UserTypeResourceTable = new Dictionary<UserType, string>();
            DateForematResourceTable = new Dictionary<DateFormat, string>();
            LanguageResourceTable = new Dictionary<Language, string>();
            // OnOff and SaveMode are the only forward tables whose values are bool rather than a
            // resource ID string, so callers get a flag instead of a text key.
            OnOffResourceTable = new Dictionary<OnOff, bool>();
            SaveModeResourceTable = new Dictionary<SaveMode, bool>();
            ScreenDirectionResourceTable = new Dictionary<ScreenDirection, string>();
            InstrumentModeResourceTable = new Dictionary<InstrumentMode, string>();
            TargetFilterResourceTable = new Dictionary<FilterIndex, string>();
            // ImportItemTable uses the same key type as FunctionTable but is a separate
            // dictionary. The same FunctionID can therefore map to a different string in each.
            ImportItemTable = new Dictionary<FunctionID, string>();
            // The string-keyed reverse tables start here. They are built with no comparer
            // argument, so the default string comparer is used, which is ordinal and
            // case-sensitive. A lookup must match the stored resource ID exactly, letter case
            // included.
            MeasCondModeIDTable = new Dictionary<string, MeasCondMode>();
            MeasAreaIDTable = new Dictionary<string, MeasArea>();
            MeasCondScieIDTable = new Dictionary<string, MeasCondScie>();
            MeasCondUvIDTable = new Dictionary<string, MeasCondUv>();
            DisplayTypeIDTable = new Dictionary<string, DisplayType>();
            IlluminantIDTable = new Dictionary<string, Illuminant>();
            ObserverIDTable = new Dictionary<string, Observer>();
            ColorSpaceIDTable = new Dictionary<string, ColorSpace>();
            EquationIDTable = new Dictionary<string, Equation>();
            CustomItemIDTable = new Dictionary<string, CustomID>();
            ToleranceIDTable = new Dictionary<string, ToleranceID>();
            DisplayDataIDTable = new Dictionary<string, DisplayData>();
            UserTypeIDTable = new Dictionary<string, UserType>();
            DateForematIDTable = new Dictionary<string, DateFormat>();
            LanguageIDTable = new Dictionary<string, Language>();
            // Boolean is the System type, the same as the bool used in the matching property
            // declaration. This is where the System import is used.
            OnOffIDTable = new Dictionary<Boolean, OnOff>();
            SaveModeIDTable = new Dictionary<Boolean, SaveMode>();
            ScreenDirectionIDTable = new Dictionary<string, ScreenDirection>();
            InstrumentModeIDTable = new Dictionary<string, InstrumentMode>();
            // This is the last of the 20 reverse tables. Each has a forward partner above with the
            // same enum type. Bank, function and import-item tables are the three without one.
            TargetFilterIDTable = new Dictionary<string, FilterIndex>();

            // Fills all 43 tables in one pass. If an Add meets a duplicate key, or a reverse line
            // reads an enum that was never added, the exception leaves the constructor and no
            // converter is returned.
            Initialize();
        }

        /// <summary>
        /// Ten function IDs map to resource IDs here, and two of them, FUNCID_COND_OBSILL1 and
        /// FUNCID_COND_OBSILL2, share one string. The indexer throws KeyNotFoundException for any
        /// FunctionID not added in Initialize. TryGetValue returns false instead, which suits
        /// callers that may pass other values.
        /// </summary>
        public Dictionary<FunctionID, string> FunctionTable { get; private set; }
        /// <summary>
        /// Four measurement modes map to resource IDs. The reverse partner MeasCondModeIDTable ends
        /// up with five keys, because it also accepts one extra alias string with no forward entry.
        /// </summary>
        public Dictionary<MeasCondMode, string> MeasCondModeResourceTable { get; private set; }
        public Dictionary<MeasArea, string> MeasAreaResourceTable { get; private set; }
        public Dictionary<MeasCondScie, string> MeasCondScieResourceTable { get; private set; }
        public Dictionary<MeasCondUv, string> MeasCondUvResourceTable { get; private set; }
        /// <summary>
        /// Twelve display types map to resource IDs. The reverse partner holds the same twelve
        /// strings, one per display type.
        /// </summary>
        public Dictionary<DisplayType, string> DisplayTypeResourceTable { get; private set; }
        /// <summary>
        /// Holds 26 illuminants, including the NONE value and three user-defined entries. Each has
        /// its own distinct resource string, which the reverse table depends on.
        /// </summary>
        public Dictionary<Illuminant, string> IlluminantResourceTable { get; private set; }
        public Dictionary<Observer, string> ObserverResourceTable { get; private set; }
        public Dictionary<ColorSpace, string> ColorSpaceResourceTable { get; private set; }
        public Dictionary<Equation, string> EquationResourceTable { get; private set; }
        public Dictionary<CustomID, string> CustomItemResourceTable { get; private set; }
        /// <summary>
        /// Holds 57 tolerance items. Some pairs differ only by a suffix, for example TOLERANCE_ID_L
        /// gives "ID_TOLERANCE_DLST" while TOLERANCE_ID_HL gives "ID_TOLERANCE_DL".
        /// </summary>
        public Dictionary<ToleranceID, string> ToleranceResourceTable { get; private set; }
        public Dictionary<DisplayData, string> DisplayDataResourceTable { get; private set; }
        public Dictionary<UserType, string> UserTypeResourceTable { get; private set; }
        /// <summary>
        /// The property keeps the spelling DateForemat, as does its reverse partner. Code that
        /// reads the date-format tables must use that exact member name.
        /// </summary>
        public Dictionary<DateFormat, string> DateForematResourceTable { get; private set; }
        public Dictionary<Language, string> LanguageResourceTable { get; private set; }
        /// <summary>
        /// Maps ON to true and OFF to false. It is read together with OnOffIDTable, which maps the
        /// bool back to the enum.
        /// </summary>
        public Dictionary<OnOff, bool> OnOffResourceTable { get; private set; }
        /// <summary>
        /// Maps SaveMode.ON to true and SaveMode.OFF to false. These are the same bool values
        /// OnOffResourceTable uses for its ON and OFF, but the two tables are kept separate.
        /// </summary>
        public Dictionary<SaveMode, bool> SaveModeResourceTable { get; private set; }
        public Dictionary<ScreenDirection, string> ScreenDirectionResourceTable { get; private set; }
        public Dictionary<InstrumentMode, string> InstrumentModeResourceTable { get; private set; }
        public Dictionary<FilterIndex, string> TargetFilterResourceTable { get; private set; }
        /// <summary>
        /// Seven data IDs map to resource IDs. There is no reverse table, so a resource string here
        /// cannot be turned back into a DataId through this class.
        /// </summary>
        public Dictionary<DataId, string> BankResourceTable { get; private set; }
        /// <summary>
        /// Holds only two entries, for the auto-target and wake-on-mode function IDs. Each maps to
        /// a different string than FunctionTable holds for the same key.
        /// </summary>
        public Dictionary<FunctionID, string> ImportItemTable { get; private set; }
        /// <summary>
        /// Holds the four strings of MeasCondModeResourceTable plus one alias key. Two different
        /// strings therefore read back as MEASCOND_MODE_COLOR.
        /// </summary>
        public Dictionary<string, MeasCondMode> MeasCondModeIDTable { get; private set; }
        public Dictionary<string, MeasArea> MeasAreaIDTable { get; private set; }
        public Dictionary<string, MeasCondScie> MeasCondScieIDTable { get; private set; }
        public Dictionary<string, MeasCondUv> MeasCondUvIDTable { get; private set; }
        public Dictionary<string, DisplayType> DisplayTypeIDTable { get; private set; }
        public Dictionary<string, Illuminant> IlluminantIDTable { get; private set; }
        public Dictionary<string, Observer> ObserverIDTable { get; private set; }
        public Dictionary<string, ColorSpace> ColorSpaceIDTable { get; private set; }
        public Dictionary<string, Equation> EquationIDTable { get; private set; }
        public Dictionary<string, CustomID> CustomItemIDTable { get; private set; }
        public Dictionary<string, ToleranceID> ToleranceIDTable { get; private set; }
        public Dictionary<string, DisplayData> DisplayDataIDTable { get; private set; }
        public Dictionary<string, UserType> UserTypeIDTable { get; private set; }
        public Dictionary<string, DateFormat> DateForematIDTable { get; private set; }
        public Dictionary<string, Language> LanguageIDTable { get; private set; }
        /// <summary>
        /// Keyed by bool with both values present. OnOffIDTable[x] succeeds for any bool x, for
        /// example OnOffIDTable[false] returns OnOff.OFF.
        /// </summary>
        public Dictionary<bool, OnOff> OnOffIDTable { get; private set; }
        public Dictionary<bool, SaveMode> SaveModeIDTable { get; private set; }
        public Dictionary<string, ScreenDirection> ScreenDirectionIDTable { get; private set; }
        public Dictionary<string, InstrumentMode> InstrumentModeIDTable { get; private set; }
        /// <summary>
        /// Reverse partner of TargetFilterResourceTable. A stored filter resource ID such as
        /// "ID_STCONFIG_TARGET_FILTER_OFF" reads back as FILTER_INDEX_OFF.
        /// </summary>
        public Dictionary<string, FilterIndex> TargetFilterIDTable { get; private set; }

        #region private methods

        /// <summary>
        /// Fills the tables group by group. Inside each reversible group every forward Add comes
        /// before the reverse Adds, because the reverse lines read their keys from the forward
        /// table with the indexer. A reverse line for an enum not yet added would throw
        /// KeyNotFoundException. No group reads another group's table, so the groups themselves can
        /// be reordered freely.
        /// </summary>
        private void Initialize()
        {
            // measurement condition
            #region TargetMasuerement
            BankResourceTable.Add(DataId.DATAID_SCI, "ID_STCONFIG_MEASCOND_SC_I");
            // The SC_I and SC_E strings here also appear in MeasCondScieResourceTable. They live
            // in different dictionaries, and this one has no reverse table, so the repeat causes
            // no key clash.
            BankResourceTable.Add(DataId.DATAID_SCE, "ID_STCONFIG_MEASCOND_SC_E");
            BankResourceTable.Add(DataId.DATAID_WHITE, "ID_STCONFIG_GROUP_WHITE");
            BankResourceTable.Add(DataId.DATAID_BLACK, "ID_STCONFIG_GROUP_BLACK");
            // DATAID_AVERAGE resolves to the resource ID named for the gloss group. A caller
            // turning this data bank into a label gets that string, so pairing by name stem would
            // not find it.
            BankResourceTable.Add(DataId.DATAID_AVERAGE, "ID_STCONFIG_GROUP_GLOSS");
            BankResourceTable.Add(DataId.DATAID_UVFULL, "ID_STCONFIG_GROUP_UVFULL");
            BankResourceTable.Add(DataId.DATAID_UVCUT, "ID_STCONFIG_GROUP_UVCUT");
            #endregion TargetMasuerement

            #region OtherMasuerement
            // FunctionTable entries have no reverse lines, so nothing below reads them back. A
            // string can appear here for more than one key.
            FunctionTable.Add(FunctionID.FUNCID_UV, "ID_STCONFIG_MEASCOND_UV");
            FunctionTable.Add(FunctionID.FUNCID_DATA_TOLERANCE, "ID_STCONFIG_DEFAULT_TORELANCE");
            FunctionTable.Add(FunctionID.FUNCID_COND_CUSTOM, "ID_STCONFIG_MEASCOND_DISPLAY_CUSTOM");
            FunctionTable.Add(FunctionID.FUNCID_COND_EQUATION, "ID_STCONFIG_MEASCOND_DISPLAY_EQUATION");
            FunctionTable.Add(FunctionID.FUNCID_COND_DISPTYPE, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE");
            // FUNCID_COND_OBSILL1 and the next key both resolve to the same illuminant resource
            // ID. This works only because FunctionTable is one-way. A string-to-FunctionID table
            // built like the others would throw ArgumentException on the second Add.
            FunctionTable.Add(FunctionID.FUNCID_COND_OBSILL1, "ID_STCONFIG_MEASCOND_ILL");
            FunctionTable.Add(FunctionID.FUNCID_COND_OBSILL2, "ID_STCONFIG_MEASCOND_ILL");
            FunctionTable.Add(FunctionID.FUNCID_COND_USEREQU, "ID_STCONFIG_USER_EQUATION");
            FunctionTable.Add(FunctionID.FUNCID_AUTOTARGET, "ID_STCONFIG_MEASCOND_AUTO_TARGET");
            #endregion OtherMasuerement

            #region Other
            // FUNCID_WAKE_ON_MODE is also a key in ImportItemTable, where it maps to the system
            // tab title string instead of this one.
            FunctionTable.Add(FunctionID.FUNCID_WAKE_ON_MODE, "ID_STCONFIG_WAKEONMODE");
            #endregion Other

            #region MeasArea
            // This group shows the pattern every reversible group below follows. The
            // enum-to-string Adds come first, then each string is read back with the indexer and
            // added as a key pointing at the same enum. For example, MeasArea.SAV stores
            // "ID_STCONFIG_MEASCOND_SAV", so MeasAreaIDTable["ID_STCONFIG_MEASCOND_SAV"] returns
            // SAV.
            MeasAreaResourceTable.Add(MeasArea.MAV, "ID_STCONFIG_MEASCOND_MAV");
            MeasAreaResourceTable.Add(MeasArea.SAV, "ID_STCONFIG_MEASCOND_SAV");
            // Reading the key from the forward table keeps both directions using a single copy of
            // the literal. If the two MeasArea strings were made equal, the second reverse Add
            // would throw ArgumentException during construction.
            MeasAreaIDTable.Add(MeasAreaResourceTable[MeasArea.MAV], MeasArea.MAV);
            MeasAreaIDTable.Add(MeasAreaResourceTable[MeasArea.SAV], MeasArea.SAV);
            #endregion MeasArea

            #region UserType
            // The admin entry's string ends in ADMI, not ADMIN. The reverse lookup only matches
            // that exact stored text.
            UserTypeResourceTable.Add(UserType.UserType_ADMIN, "ID_STCONFIG_SYSTEM_USERTYPE_ADMI");
            UserTypeResourceTable.Add(UserType.UserType_WORK, "ID_STCONFIG_SYSTEM_USERTYPE_WORK");
            UserTypeIDTable.Add(UserTypeResourceTable[UserType.UserType_ADMIN], UserType.UserType_ADMIN);
            UserTypeIDTable.Add(UserTypeResourceTable[UserType.UserType_WORK], UserType.UserType_WORK);
            #endregion UserType

            #region SaveModeTable
            // The reverse table is keyed by bool and receives both values. SaveModeIDTable[true]
            // returns SaveMode.ON and SaveModeIDTable[false] returns SaveMode.OFF, so no bool
            // input can miss.
            SaveModeResourceTable.Add(SaveMode.OFF, false);
            SaveModeResourceTable.Add(SaveMode.ON, true);
            SaveModeIDTable.Add(SaveModeResourceTable[SaveMode.OFF], SaveMode.OFF);
            SaveModeIDTable.Add(SaveModeResourceTable[SaveMode.ON], SaveMode.ON);
            #endregion SaveModeTable


            #region ScreenDirectionTable
            // NORMAL resolves to the resource ending in _0 and ROTATE to the one ending in _180.
            // Reverse lookups need those exact suffixes, not the enum names.
            ScreenDirectionResourceTable.Add(ScreenDirection.ScreenDirection_NORMAL, "ID_STCONFIG_SYSTEM_DISPLAYDIR_0");
            ScreenDirectionResourceTable.Add(ScreenDirection.ScreenDirection_ROTATE, "ID_STCONFIG_SYSTEM_DISPLAYDIR_180");
            ScreenDirectionIDTable.Add(ScreenDirectionResourceTable[ScreenDirection.ScreenDirection_NORMAL], ScreenDirection.ScreenDirection_NORMAL);
            ScreenDirectionIDTable.Add(ScreenDirectionResourceTable[ScreenDirection.ScreenDirection_ROTATE], ScreenDirection.ScreenDirection_ROTATE);
            #endregion ScreenDirectionTable

            #region InstrumentModeTable
            // STANDARD maps to the string ending in NORMAL and EASY to the one ending in SIMPLE. A
            // reverse lookup by a string built from the enum name would miss.
            InstrumentModeResourceTable.Add(InstrumentMode.INSTRUMENT_MODE_STANDARD, "ID_STCONFIG_SYSTEM_INSTMODE_NORMAL");
            InstrumentModeResourceTable.Add(InstrumentMode.INSTRUMENT_MODE_EASY, "ID_STCONFIG_SYSTEM_INSTMODE_SIMPLE");
            InstrumentModeIDTable.Add(InstrumentModeResourceTable[InstrumentMode.INSTRUMENT_MODE_STANDARD], InstrumentMode.INSTRUMENT_MODE_STANDARD);
            InstrumentModeIDTable.Add(InstrumentModeResourceTable[InstrumentMode.INSTRUMENT_MODE_EASY], InstrumentMode.INSTRUMENT_MODE_EASY);
            #endregion InstrumentModeTable

            #region OnOff
            // ON is added before OFF here, the opposite of the SaveMode group. Lookups by key are
            // unaffected; only code that enumerates the dictionary could see the difference.
            OnOffResourceTable.Add(OnOff.ON, true);
            OnOffResourceTable.Add(OnOff.OFF, false);
            OnOffIDTable.Add(OnOffResourceTable[OnOff.ON], OnOff.ON);
            OnOffIDTable.Add(OnOffResourceTable[OnOff.OFF], OnOff.OFF);
            #endregion OnOff

            #region DateForemat
            // Three date formats map to short IDs. Each reverse key is the stored string, so
            // DateForematIDTable["ID_DATE_DMY"] returns DD_MM_YYYY.
            DateForematResourceTable.Add(DateFormat.YYYY_MM_DD, "ID_DATE_YMD");
            DateForematResourceTable.Add(DateFormat.MM_DD_YYYY, "ID_DATE_MDY");
            DateForematResourceTable.Add(DateFormat.DD_MM_YYYY, "ID_DATE_DMY");
            DateForematIDTable.Add(DateForematResourceTable[DateFormat.YYYY_MM_DD], DateFormat.YYYY_MM_DD);
            DateForematIDTable.Add(DateForematResourceTable[DateFormat.MM_DD_YYYY], DateFormat.MM_DD_YYYY);
            DateForematIDTable.Add(DateForematResourceTable[DateFormat.DD_MM_YYYY], DateFormat.DD_MM_YYYY);
            #endregion DateForemat

            #region Language
            // Eleven languages are added. Several string suffixes differ from the enum suffix:
            // LANGUAGE_JA gives "ID_LANGUAGE_JP", LANGUAGE_EN gives "ID_LANGUAGE_US" and
            // LANGUAGE_ZH gives "ID_LANGUAGE_CH".
            LanguageResourceTable.Add(Language.LANGUAGE_JA, "ID_LANGUAGE_JP");
            LanguageResourceTable.Add(Language.LANGUAGE_EN, "ID_LANGUAGE_US");
            LanguageResourceTable.Add(Language.LANGUAGE_DE, "ID_LANGUAGE_DE");
            LanguageResourceTable.Add(Language.LANGUAGE_FR, "ID_LANGUAGE_FR");
            LanguageResourceTable.Add(Language.LANGUAGE_ES, "ID_LANGUAGE_ES");
            LanguageResourceTable.Add(Language.LANGUAGE_IT, "ID_LANGUAGE_IT");
            LanguageResourceTable.Add(Language.LANGUAGE_ZH, "ID_LANGUAGE_CH");
            LanguageResourceTable.Add(Language.LANGUAGE_PT, "ID_LANGUAGE_PT");
            LanguageResourceTable.Add(Language.LANGUAGE_PL, "ID_LANGUAGE_PL");
            LanguageResourceTable.Add(Language.LANGUAGE_RU, "ID_LANGUAGE_RU");
            LanguageResourceTable.Add(Language.LANGUAGE_TR, "ID_LANGUAGE_TR");
            // Because keys come from the forward table, LanguageIDTable["ID_LANGUAGE_US"] returns
            // LANGUAGE_EN. "ID_LANGUAGE_EN" is not a key, and the indexer throws
            // KeyNotFoundException for it.
            LanguageIDTable.Add(LanguageResourceTable[Language.LANGUAGE_JA], Language.LANGUAGE_JA);
            LanguageIDTable.Add(LanguageResourceTable[Language.LANGUAGE_EN], Language.LANGUAGE_EN);
            LanguageIDTable.Add(LanguageResourceTable[Language.LANGUAGE_DE], Language.LANGUAGE_DE);
            LanguageIDTable.Add(LanguageResourceTable[Language.LANGUAGE_FR], Language.LANGUAGE_FR);
            LanguageIDTable.Add(LanguageResourceTable[Language.LANGUAGE_ES], Language.LANGUAGE_ES);
            LanguageIDTable.Add(LanguageResourceTable[Language.LANGUAGE_IT], Language.LANGUAGE_IT);
            LanguageIDTable.Add(LanguageResourceTable[Language.LANGUAGE_ZH], Language.LANGUAGE_ZH);
            LanguageIDTable.Add(LanguageResourceTable[Language.LANGUAGE_PT], Language.LANGUAGE_PT);
            LanguageIDTable.Add(LanguageResourceTable[Language.LANGUAGE_PL], Language.LANGUAGE_PL);
            LanguageIDTable.Add(LanguageResourceTable[Language.LANGUAGE_RU], Language.LANGUAGE_RU);
            LanguageIDTable.Add(LanguageResourceTable[Language.LANGUAGE_TR], Language.LANGUAGE_TR);
            #endregion Language

            #region MeasCondMode
            // Four modes are added forward: color and gloss, color, gloss and opacity. Each string
            // ends in the mode name with underscores removed.
            MeasCondModeResourceTable.Add(MeasCondMode.MEASCOND_MODE_COLOR_AND_GLOSS, "ID_STCONFIG_MEASCOND_MEASMODE_COLORANDGLOSS");
            MeasCondModeResourceTable.Add(MeasCondMode.MEASCOND_MODE_COLOR, "ID_STCONFIG_MEASCOND_MEASMODE_COLOR");
            MeasCondModeResourceTable.Add(MeasCondMode.MEASCOND_MODE_GLOSS, "ID_STCONFIG_MEASCOND_MEASMODE_GLOSS");
            MeasCondModeResourceTable.Add(MeasCondMode.MEASCOND_MODE_OPACITY, "ID_STCONFIG_MEASCOND_MEASMODE_OPACITY");
            MeasCondModeIDTable.Add(MeasCondModeResourceTable[MeasCondMode.MEASCOND_MODE_COLOR_AND_GLOSS], MeasCondMode.MEASCOND_MODE_COLOR_AND_GLOSS);
            MeasCondModeIDTable.Add(MeasCondModeResourceTable[MeasCondMode.MEASCOND_MODE_COLOR], MeasCondMode.MEASCOND_MODE_COLOR);
            MeasCondModeIDTable.Add(MeasCondModeResourceTable[MeasCondMode.MEASCOND_MODE_GLOSS], MeasCondMode.MEASCOND_MODE_GLOSS);
            MeasCondModeIDTable.Add(MeasCondModeResourceTable[MeasCondMode.MEASCOND_MODE_OPACITY], MeasCondMode.MEASCOND_MODE_OPACITY);
            // This fifth reverse key has no forward counterpart. A stored COLOR17D string reads
            // back as MEASCOND_MODE_COLOR, but converting that value forward gives the plain COLOR
            // string, so a round trip does not return the alias. The literal must stay different
            // from the four strings above, or this Add throws.
            MeasCondModeIDTable.Add("ID_STCONFIG_MEASCOND_MEASMODE_COLOR17D", MeasCondMode.MEASCOND_MODE_COLOR);
            #endregion MeasMode

            #region MeasCondUv
            // Five UV conditions are added, and their strings do not follow the enum names.
            // MEASCOND_UV_RATIO gives the UV_FULL string, UV_CONTROL_D65 the
            // DATA_OUTPUT_UV_CONTROL string, and UV_FULL_D50 the UV_0_FULL string.
            MeasCondUvResourceTable.Add(MeasCondUv.MEASCOND_UV_RATIO, "ID_STCONFIG_MEASCOND_UV_FULL");
            MeasCondUvResourceTable.Add(MeasCondUv.MEASCOND_UV0, "ID_STCONFIG_MEASCOND_UV_0");
            MeasCondUvResourceTable.Add(MeasCondUv.MEASCOND_UV_CONTROL, "ID_STCONFIG_MEASCOND_UV_CONTROL");
            MeasCondUvResourceTable.Add(MeasCondUv.UV_CONTROL_D65,"ID_STCONFIG_MEASCOND_DATA_OUTPUT_UV_CONTROL");
            MeasCondUvResourceTable.Add(MeasCondUv.UV_FULL_D50, "ID_STCONFIG_MEASCOND_UV_0_FULL");
            MeasCondUvIDTable.Add(MeasCondUvResourceTable[MeasCondUv.MEASCOND_UV_RATIO], MeasCondUv.MEASCOND_UV_RATIO);
            MeasCondUvIDTable.Add(MeasCondUvResourceTable[MeasCondUv.MEASCOND_UV0], MeasCondUv.MEASCOND_UV0);
            MeasCondUvIDTable.Add(MeasCondUvResourceTable[MeasCondUv.MEASCOND_UV_CONTROL], MeasCondUv.MEASCOND_UV_CONTROL);
            MeasCondUvIDTable.Add(MeasCondUvResourceTable[MeasCondUv.UV_CONTROL_D65], MeasCondUv.UV_CONTROL_D65);
            MeasCondUvIDTable.Add(MeasCondUvResourceTable[MeasCondUv.UV_FULL_D50], MeasCondUv.UV_FULL_D50);
            #endregion MeasCondUv

            #region MeasCondScie
            // MEASCOND_SCE_SCI maps to the string ending in SC_IE. The SC_E and SC_I strings
            // repeat values in BankResourceTable, which is allowed because these are different
            // dictionaries.
            MeasCondScieResourceTable.Add(MeasCondScie.MEASCOND_SC_E, "ID_STCONFIG_MEASCOND_SC_E");
            MeasCondScieResourceTable.Add(MeasCondScie.MEASCOND_SC_I, "ID_STCONFIG_MEASCOND_SC_I");
            MeasCondScieResourceTable.Add(MeasCondScie.MEASCOND_SCE_SCI, "ID_STCONFIG_MEASCOND_SC_IE");
            MeasCondScieIDTable.Add(MeasCondScieResourceTable[MeasCondScie.MEASCOND_SC_E], MeasCondScie.MEASCOND_SC_E);
            MeasCondScieIDTable.Add(MeasCondScieResourceTable[MeasCondScie.MEASCOND_SC_I], MeasCondScie.MEASCOND_SC_I);
            MeasCondScieIDTable.Add(MeasCondScieResourceTable[MeasCondScie.MEASCOND_SCE_SCI], MeasCondScie.MEASCOND_SCE_SCI);
            #endregion MeasCondScie

            #region DisplayType
            // Twelve display types are added. MEASCOND_DISPLAY_LINE is the one whose string adds
            // GRAPH_LINE rather than repeating the enum suffix.
            DisplayTypeResourceTable.Add(DisplayType.MEASCOND_DISPLAY_ABS, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_ABS");
            DisplayTypeResourceTable.Add(DisplayType.MEASCOND_DISPLAY_DIF, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_DIF");
            DisplayTypeResourceTable.Add(DisplayType.MEASCOND_DISPLAY_ABSDIF, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_ABSDIF");
            DisplayTypeResourceTable.Add(DisplayType.MEASCOND_DISPLAY_PASSFAIL, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_PASSFAIL");
            DisplayTypeResourceTable.Add(DisplayType.MEASCOND_DISPLAY_CUSTOM, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_CUSTOM");
            DisplayTypeResourceTable.Add(DisplayType.MEASCOND_DISPLAY_ABSGRAPH, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_ABSGRAPH");
            DisplayTypeResourceTable.Add(DisplayType.MEASCOND_DISPLAY_DIFGRAPH, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_DIFGRAPH");
            DisplayTypeResourceTable.Add(DisplayType.MEASCOND_DISPLAY_SPECGRAPH, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_SPECGRAPH");
            DisplayTypeResourceTable.Add(DisplayType.MEASCOND_DISPLAY_MI, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_MI");
            DisplayTypeResourceTable.Add(DisplayType.MEASCOND_DISPLAY_LINE, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_GRAPH_LINE");
            DisplayTypeResourceTable.Add(DisplayType.MEASCOND_DISPLAY_AUDI2000EC, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_AUDI2000EC");
            DisplayTypeResourceTable.Add(DisplayType.MEASCOND_DISPLAY_AUDI2000EP, "ID_STCONFIG_MEASCOND_DISPLAY_TYPE_AUDI2000EP");
            // Each of the twelve reverse keys is read back from the forward table just filled.
            // Adding a thirteenth type takes a line in each half, forward first.
            DisplayTypeIDTable.Add(DisplayTypeResourceTable[DisplayType.MEASCOND_DISPLAY_ABS], DisplayType.MEASCOND_DISPLAY_ABS);
            DisplayTypeIDTable.Add(DisplayTypeResourceTable[DisplayType.MEASCOND_DISPLAY_DIF], DisplayType.MEASCOND_DISPLAY_DIF);
            DisplayTypeIDTable.Add(DisplayTypeResourceTable[DisplayType.MEASCOND_DISPLAY_ABSDIF], DisplayType.MEASCOND_DISPLAY_ABSDIF);
            DisplayTypeIDTable.Add(DisplayTypeResourceTable[DisplayType.MEASCOND_DISPLAY_PASSFAIL], DisplayType.MEASCOND_DISPLAY_PASSFAIL);
            DisplayTypeIDTable.Add(DisplayTypeResourceTable[DisplayType.MEASCOND_DISPLAY_CUSTOM], DisplayType.MEASCOND_DISPLAY_CUSTOM);
            DisplayTypeIDTable.Add(DisplayTypeResourceTable[DisplayType.MEASCOND_DISPLAY_ABSGRAPH], DisplayType.MEASCOND_DISPLAY_ABSGRAPH);
            DisplayTypeIDTable.Add(DisplayTypeResourceTable[DisplayType.MEASCOND_DISPLAY_DIFGRAPH], DisplayType.MEASCOND_DISPLAY_DIFGRAPH);
            DisplayTypeIDTable.Add(DisplayTypeResourceTable[DisplayType.MEASCOND_DISPLAY_SPECGRAPH], DisplayType.MEASCOND_DISPLAY_SPECGRAPH);
            DisplayTypeIDTable.Add(DisplayTypeResourceTable[DisplayType.MEASCOND_DISPLAY_MI], DisplayType.MEASCOND_DISPLAY_MI);
            DisplayTypeIDTable.Add(DisplayTypeResourceTable[DisplayType.MEASCOND_DISPLAY_LINE], DisplayType.MEASCOND_DISPLAY_LINE);
            DisplayTypeIDTable.Add(DisplayTypeResourceTable[DisplayType.MEASCOND_DISPLAY_AUDI2000EC], DisplayType.MEASCOND_DISPLAY_AUDI2000EC);
            DisplayTypeIDTable.Add(DisplayTypeResourceTable[DisplayType.MEASCOND_DISPLAY_AUDI2000EP], DisplayType.MEASCOND_DISPLAY_AUDI2000EP);
            #endregion DisplayType

            #region Illuminant[DataObserver]
            // The 26 illuminants include ILLM_NONE and the user entries ILLM_UD, ILLM_UD2 and
            // ILLM_UD3. Those three map to strings ending in USER, USER2 and USER3.
            IlluminantResourceTable.Add(Illuminant.ILLM_A, "ID_ILLM_A");
            IlluminantResourceTable.Add(Illuminant.ILLM_C, "ID_ILLM_C");
            IlluminantResourceTable.Add(Illuminant.ILLM_D50, "ID_ILLM_D50");
            IlluminantResourceTable.Add(Illuminant.ILLM_D65, "ID_ILLM_D65");
            IlluminantResourceTable.Add(Illuminant.ILLM_ID50, "ID_ILLM_ID50");
            IlluminantResourceTable.Add(Illuminant.ILLM_ID65, "ID_ILLM_ID65");
            IlluminantResourceTable.Add(Illuminant.ILLM_F2, "ID_ILLM_F2");
            IlluminantResourceTable.Add(Illuminant.ILLM_F6, "ID_ILLM_F6");
            IlluminantResourceTable.Add(Illuminant.ILLM_F7, "ID_ILLM_F7");
            IlluminantResourceTable.Add(Illuminant.ILLM_F8, "ID_ILLM_F8");
            IlluminantResourceTable.Add(Illuminant.ILLM_F10, "ID_ILLM_F10");
            IlluminantResourceTable.Add(Illuminant.ILLM_F11, "ID_ILLM_F11");
            IlluminantResourceTable.Add(Illuminant.ILLM_F12, "ID_ILLM_F12");
            IlluminantResourceTable.Add(Illuminant.ILLM_UD, "ID_ILLM_USER");
            IlluminantResourceTable.Add(Illuminant.ILLM_NONE, "ID_ILLM_NONE");
            IlluminantResourceTable.Add(Illuminant.ILLM_LEDB1, "ID_ILLM_LEDB1");
            IlluminantResourceTable.Add(Illuminant.ILLM_LEDB2, "ID_ILLM_LEDB2");
            IlluminantResourceTable.Add(Illuminant.ILLM_LEDB3, "ID_ILLM_LEDB3");
            IlluminantResourceTable.Add(Illuminant.ILLM_LEDB4, "ID_ILLM_LEDB4");
            IlluminantResourceTable.Add(Illuminant.ILLM_LEDB5, "ID_ILLM_LEDB5");
            IlluminantResourceTable.Add(Illuminant.ILLM_LEDBH1, "ID_ILLM_LEDBH1");
            IlluminantResourceTable.Add(Illuminant.ILLM_LEDRGB1, "ID_ILLM_LEDRGB1");
            IlluminantResourceTable.Add(Illuminant.ILLM_LEDV1, "ID_ILLM_LEDV1");
            IlluminantResourceTable.Add(Illuminant.ILLM_LEDV2, "ID_ILLM_LEDV2");
            IlluminantResourceTable.Add(Illuminant.ILLM_UD2, "ID_ILLM_USER2");
            IlluminantResourceTable.Add(Illuminant.ILLM_UD3, "ID_ILLM_USER3");
            // ILLM_NONE gets a reverse key like any other value. IlluminantIDTable["ID_ILLM_NONE"]
            // returns ILLM_NONE rather than failing.
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_A], Illuminant.ILLM_A);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_C], Illuminant.ILLM_C);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_D50], Illuminant.ILLM_D50);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_D65], Illuminant.ILLM_D65);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_ID50], Illuminant.ILLM_ID50);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_ID65], Illuminant.ILLM_ID65);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_F2], Illuminant.ILLM_F2);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_F6], Illuminant.ILLM_F6);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_F7], Illuminant.ILLM_F7);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_F8], Illuminant.ILLM_F8);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_F10], Illuminant.ILLM_F10);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_F11], Illuminant.ILLM_F11);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_F12], Illuminant.ILLM_F12);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_UD], Illuminant.ILLM_UD);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_NONE], Illuminant.ILLM_NONE);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_LEDB1], Illuminant.ILLM_LEDB1);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_LEDB2], Illuminant.ILLM_LEDB2);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_LEDB3], Illuminant.ILLM_LEDB3);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_LEDB4], Illuminant.ILLM_LEDB4);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_LEDB5], Illuminant.ILLM_LEDB5);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_LEDBH1], Illuminant.ILLM_LEDBH1);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_LEDRGB1], Illuminant.ILLM_LEDRGB1);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_LEDV1], Illuminant.ILLM_LEDV1);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_LEDV2], Illuminant.ILLM_LEDV2);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_UD2], Illuminant.ILLM_UD2);
            IlluminantIDTable.Add(IlluminantResourceTable[Illuminant.ILLM_UD3], Illuminant.ILLM_UD3);
            #endregion Illuminant

            #region Observer[DataObserver]
            // Two observers are added. ObserverIDTable["ID_OBSERVER_10"] returns OBS_10.
            ObserverResourceTable.Add(Observer.OBS_2, "ID_OBSERVER_2");
            ObserverResourceTable.Add(Observer.OBS_10, "ID_OBSERVER_10");
            ObserverIDTable.Add(ObserverResourceTable[Observer.OBS_2], Observer.OBS_2);
            ObserverIDTable.Add(ObserverResourceTable[Observer.OBS_10], Observer.OBS_10);
            #endregion Observer

            #region ColorSpace
            // Six color spaces are added. COL_MUNSELL is the one whose string suffix, MUNC, is not
            // its enum suffix.
            ColorSpaceResourceTable.Add(ColorSpace.COL_LAB, "ID_COLORSPACE_LAB");
            ColorSpaceResourceTable.Add(ColorSpace.COL_LCH, "ID_COLORSPACE_LCH");
            ColorSpaceResourceTable.Add(ColorSpace.COL_LABH, "ID_COLORSPACE_LABH");
            ColorSpaceResourceTable.Add(ColorSpace.COL_YXY, "ID_COLORSPACE_YXY");
            ColorSpaceResourceTable.Add(ColorSpace.COL_XYZ, "ID_COLORSPACE_XYZ");
            ColorSpaceResourceTable.Add(ColorSpace.COL_MUNSELL, "ID_COLORSPACE_MUNC");
            ColorSpaceIDTable.Add(ColorSpaceResourceTable[ColorSpace.COL_LAB], ColorSpace.COL_LAB);
            ColorSpaceIDTable.Add(ColorSpaceResourceTable[ColorSpace.COL_LCH], ColorSpace.COL_LCH);
            ColorSpaceIDTable.Add(ColorSpaceResourceTable[ColorSpace.COL_LABH], ColorSpace.COL_LABH);
            ColorSpaceIDTable.Add(ColorSpaceResourceTable[ColorSpace.COL_YXY], ColorSpace.COL_YXY);
            ColorSpaceIDTable.Add(ColorSpaceResourceTable[ColorSpace.COL_XYZ], ColorSpace.COL_XYZ);
            ColorSpaceIDTable.Add(ColorSpaceResourceTable[ColorSpace.COL_MUNSELL], ColorSpace.COL_MUNSELL);
            #endregion ColorSpace

            #region Equation
            // Ten equations are added, each with a string ending in its enum suffix. For example,
            // EQU_E00 gives "ID_EQUATION_E00".
            EquationResourceTable.Add(Equation.EQU_EAB, "ID_EQUATION_EAB");
            EquationResourceTable.Add(Equation.EQU_CMC, "ID_EQUATION_CMC");
            EquationResourceTable.Add(Equation.EQU_E94, "ID_EQUATION_E94");
            EquationResourceTable.Add(Equation.EQU_E00, "ID_EQUATION_E00");
            EquationResourceTable.Add(Equation.EQU_EHUN, "ID_EQUATION_EHUN");
            EquationResourceTable.Add(Equation.EQU_E99O, "ID_EQUATION_E99O");
            EquationResourceTable.Add(Equation.EQU_EPDIN, "ID_EQUATION_EPDIN");
            EquationResourceTable.Add(Equation.EQU_ECDIN, "ID_EQUATION_ECDIN");
            EquationResourceTable.Add(Equation.EQU_FMC2, "ID_EQUATION_FMC2");
            EquationResourceTable.Add(Equation.EQU_E94SP, "ID_EQUATION_E94SP");
            EquationIDTable.Add(EquationResourceTable[Equation.EQU_EAB], Equation.EQU_EAB);
            EquationIDTable.Add(EquationResourceTable[Equation.EQU_CMC], Equation.EQU_CMC);
            EquationIDTable.Add(EquationResourceTable[Equation.EQU_E94], Equation.EQU_E94);
            EquationIDTable.Add(EquationResourceTable[Equation.EQU_E00], Equation.EQU_E00);
            EquationIDTable.Add(EquationResourceTable[Equation.EQU_EHUN], Equation.EQU_EHUN);
            EquationIDTable.Add(EquationResourceTable[Equation.EQU_E99O], Equation.EQU_E99O);
            EquationIDTable.Add(EquationResourceTable[Equation.EQU_EPDIN], Equation.EQU_EPDIN);
            EquationIDTable.Add(EquationResourceTable[Equation.EQU_ECDIN], Equation.EQU_ECDIN);
            EquationIDTable.Add(EquationResourceTable[Equation.EQU_FMC2], Equation.EQU_FMC2);
            EquationIDTable.Add(EquationResourceTable[Equation.EQU_E94SP], Equation.EQU_E94SP);
            #endregion Equation

            #region Tolerance
            // Tolerance strings often differ from the enum names. TOLERANCE_ID_L gives
            // "ID_TOLERANCE_DLST" while TOLERANCE_ID_HL gives "ID_TOLERANCE_DL". The two strings
            // are distinct, so both reverse Adds below succeed.
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_L, "ID_TOLERANCE_DLST");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_A, "ID_TOLERANCE_DSAST");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_B, "ID_TOLERANCE_DSBST");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_C, "ID_TOLERANCE_DCST");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_H, "ID_TOLERANCE_DHST");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_HL, "ID_TOLERANCE_DL");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_HA, "ID_TOLERANCE_DSA");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_HB, "ID_TOLERANCE_DSB");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_X, "ID_TOLERANCE_DX");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_Y, "ID_TOLERANCE_DY");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_Z, "ID_TOLERANCE_DZ");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_SX, "ID_TOLERANCE_DSX");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_SY, "ID_TOLERANCE_DSY");
            // TOLERANCE_ID_DE maps to the DESTSASB string. The reverse table needs that exact text
            // to return TOLERANCE_ID_DE.
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DE, "ID_TOLERANCE_DESTSASB");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_CMC, "ID_TOLERANCE_CMC");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DE94, "ID_TOLERANCE_DEST94");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DE00, "ID_TOLERANCE_DE00");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DEH, "ID_TOLERANCE_DEHUN");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_MI, "ID_TOLERANCE_MI");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_GU, "ID_TOLERANCE_DGU");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_WI_E, "ID_TOLERANCE_DWIE");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_WI_C, "ID_TOLERANCE_DWIC");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_TINT_C, "ID_TOLERANCE_DTINT");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_YI_E, "ID_TOLERANCE_DYIE");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_YI_D, "ID_TOLERANCE_DYID");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_B_ISO, "ID_TOLERANCE_DB");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DE99O, "ID_TOLERANCE_DE99O");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DSTRENGTH_XYZ, "ID_TOLERANCE_D_XYZ");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DSTRENGTH_X, "ID_TOLERANCE_D_X");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DSTRENGTH_Y, "ID_TOLERANCE_D_Y");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DSTRENGTH_Z, "ID_TOLERANCE_D_Z");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DOPACITY, "ID_TOLERANCE_DOP");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DGRAYSCALE, "ID_TOLERANCE_GS");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_WI_G, "ID_TOLERANCE_WIG");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_TINT_G, "ID_TOLERANCE_TINTG");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DEC_AUDI2000, "ID_TOLERANCE_DEC_AUDI2000");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_MDEC_AUDI2000, "ID_TOLERANCE_MDEC_AUDI2000");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DECM_AUDI2000, "ID_TOLERANCE_DECM_AUDI2000");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DEP_AUDI2000, "ID_TOLERANCE_DEP_AUDI2000");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_MDEP_AUDI2000, "ID_TOLERANCE_MDEP_AUDI2000");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DEPM_AUDI2000, "ID_TOLERANCE_DEPM_AUDI2000");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DEP_DIN6175, "ID_TOLERANCE_DEP_DIN6175");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DEC_DIN6175, "ID_TOLERANCE_DEC_DIN6175");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_FF, "ID_TOLERANCE_FF");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_KS_STRENGTH_DE, "ID_TOLERANCE_KS_STRENGTH_DE");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_KS_STRENGTH_MAX_ABS, "ID_TOLERANCE_KS_STRENGTH_MAX_ABS");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_KS_STRENGTH_APPARENT, "ID_TOLERANCE_KS_STRENGTH_APPARENT");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_STAINING_ISO105_A04, "ID_TOLERANCE_STAINING_ISO105_A04");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_FMC2, "ID_TOLERANCE_FMC2");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_FMC2_DL, "ID_TOLERANCE_FMC2_DL");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_FMC2_DCRG, "ID_TOLERANCE_FMC2_DCRG");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_FMC2_DCYB, "ID_TOLERANCE_FMC2_DCYB");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DGLOSS8, "ID_TOLERANCE_DGLOSS8");
            // The three blackness and jetness strings keep an extra ID_ inside them, as in
            // "ID_TOLERANCE_ID_DBLACKNESS". Reverse lookups must include it.
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DBLACKNESS, "ID_TOLERANCE_ID_DBLACKNESS");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DJETNESS, "ID_TOLERANCE_ID_DJETNESS");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DBLACKNESS_HUE, "ID_TOLERANCE_ID_DBLACKNESS_HUE");
            ToleranceResourceTable.Add(ToleranceID.TOLERANCE_ID_DE94SP, "ID_TOLERANCE_DE94SP");

            // These 57 reverse lines match the 57 forward entries one for one. A new tolerance
            // that is added only above converts to a string but never back. A line added here for
            // an enum missing above throws KeyNotFoundException.
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_L], ToleranceID.TOLERANCE_ID_L);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_A], ToleranceID.TOLERANCE_ID_A);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_B], ToleranceID.TOLERANCE_ID_B);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_C], ToleranceID.TOLERANCE_ID_C);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_H], ToleranceID.TOLERANCE_ID_H);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HL], ToleranceID.TOLERANCE_ID_HL);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HA], ToleranceID.TOLERANCE_ID_HA);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_HB], ToleranceID.TOLERANCE_ID_HB);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_X], ToleranceID.TOLERANCE_ID_X);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_Y], ToleranceID.TOLERANCE_ID_Y);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_Z], ToleranceID.TOLERANCE_ID_Z);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_SX], ToleranceID.TOLERANCE_ID_SX);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_SY], ToleranceID.TOLERANCE_ID_SY);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE], ToleranceID.TOLERANCE_ID_DE);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_CMC], ToleranceID.TOLERANCE_ID_CMC);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE94], ToleranceID.TOLERANCE_ID_DE94);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE00], ToleranceID.TOLERANCE_ID_DE00);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DEH], ToleranceID.TOLERANCE_ID_DEH);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_MI], ToleranceID.TOLERANCE_ID_MI);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_GU], ToleranceID.TOLERANCE_ID_GU);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_E], ToleranceID.TOLERANCE_ID_WI_E);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_C], ToleranceID.TOLERANCE_ID_WI_C);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_TINT_C], ToleranceID.TOLERANCE_ID_TINT_C);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_YI_E], ToleranceID.TOLERANCE_ID_YI_E);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_YI_D], ToleranceID.TOLERANCE_ID_YI_D);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_B_ISO], ToleranceID.TOLERANCE_ID_B_ISO);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE99O], ToleranceID.TOLERANCE_ID_DE99O);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_XYZ], ToleranceID.TOLERANCE_ID_DSTRENGTH_XYZ);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_X], ToleranceID.TOLERANCE_ID_DSTRENGTH_X);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_Y], ToleranceID.TOLERANCE_ID_DSTRENGTH_Y);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DSTRENGTH_Z], ToleranceID.TOLERANCE_ID_DSTRENGTH_Z);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DOPACITY], ToleranceID.TOLERANCE_ID_DOPACITY);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DGRAYSCALE], ToleranceID.TOLERANCE_ID_DGRAYSCALE);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_WI_G], ToleranceID.TOLERANCE_ID_WI_G);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_TINT_G], ToleranceID.TOLERANCE_ID_TINT_G);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DEC_AUDI2000], ToleranceID.TOLERANCE_ID_DEC_AUDI2000);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_MDEC_AUDI2000], ToleranceID.TOLERANCE_ID_MDEC_AUDI2000);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DECM_AUDI2000], ToleranceID.TOLERANCE_ID_DECM_AUDI2000);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DEP_AUDI2000], ToleranceID.TOLERANCE_ID_DEP_AUDI2000);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_MDEP_AUDI2000], ToleranceID.TOLERANCE_ID_MDEP_AUDI2000);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DEPM_AUDI2000], ToleranceID.TOLERANCE_ID_DEPM_AUDI2000);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DEP_DIN6175], ToleranceID.TOLERANCE_ID_DEP_DIN6175);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DEC_DIN6175], ToleranceID.TOLERANCE_ID_DEC_DIN6175);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FF], ToleranceID.TOLERANCE_ID_FF);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_DE], ToleranceID.TOLERANCE_ID_KS_STRENGTH_DE);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_MAX_ABS], ToleranceID.TOLERANCE_ID_KS_STRENGTH_MAX_ABS);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_KS_STRENGTH_APPARENT], ToleranceID.TOLERANCE_ID_KS_STRENGTH_APPARENT);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_STAINING_ISO105_A04], ToleranceID.TOLERANCE_ID_STAINING_ISO105_A04);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2], ToleranceID.TOLERANCE_ID_FMC2);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DL], ToleranceID.TOLERANCE_ID_FMC2_DL);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DCRG], ToleranceID.TOLERANCE_ID_FMC2_DCRG);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_FMC2_DCYB], ToleranceID.TOLERANCE_ID_FMC2_DCYB);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DGLOSS8], ToleranceID.TOLERANCE_ID_DGLOSS8);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DBLACKNESS], ToleranceID.TOLERANCE_ID_DBLACKNESS);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DJETNESS], ToleranceID.TOLERANCE_ID_DJETNESS);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DBLACKNESS_HUE], ToleranceID.TOLERANCE_ID_DBLACKNESS_HUE);
            ToleranceIDTable.Add(ToleranceResourceTable[ToleranceID.TOLERANCE_ID_DE94SP], ToleranceID.TOLERANCE_ID_DE94SP);
            #endregion Tolerance

            #region CustomItem
            // The 83 custom items include CUSTOM_NONE, which has its own string. A none selection
            // converts both ways like any other item.
            CustomItemResourceTable.Add(CustomID.CUSTOM_NONE, "ID_CUSTOM_NONE");
            CustomItemResourceTable.Add(CustomID.CUSTOM_L, "ID_CUSTOM_LST");
            CustomItemResourceTable.Add(CustomID.CUSTOM_A, "ID_CUSTOM_SAST");
            CustomItemResourceTable.Add(CustomID.CUSTOM_B, "ID_CUSTOM_SBST");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DL, "ID_CUSTOM_DLST");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DA, "ID_CUSTOM_DSAST");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DB, "ID_CUSTOM_DSBST");
            CustomItemResourceTable.Add(CustomID.CUSTOM_C, "ID_CUSTOM_CST");
            CustomItemResourceTable.Add(CustomID.CUSTOM_H, "ID_CUSTOM_SH");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DC, "ID_CUSTOM_DCST");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DH, "ID_CUSTOM_DHST");
            // The H-prefixed items take the short strings: CUSTOM_HL gives "ID_CUSTOM_L" while
            // CUSTOM_L gives "ID_CUSTOM_LST". Near-matching strings like these are where a new
            // duplicate would break construction.
            CustomItemResourceTable.Add(CustomID.CUSTOM_HL, "ID_CUSTOM_L");
            CustomItemResourceTable.Add(CustomID.CUSTOM_HA, "ID_CUSTOM_SA");
            CustomItemResourceTable.Add(CustomID.CUSTOM_HB, "ID_CUSTOM_SB");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DHL, "ID_CUSTOM_DL");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DHA, "ID_CUSTOM_DSA");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DHB, "ID_CUSTOM_DSB");
            CustomItemResourceTable.Add(CustomID.CUSTOM_X, "ID_CUSTOM_X");
            CustomItemResourceTable.Add(CustomID.CUSTOM_Y, "ID_CUSTOM_Y");
            CustomItemResourceTable.Add(CustomID.CUSTOM_Z, "ID_CUSTOM_Z");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DX, "ID_CUSTOM_DX");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DY, "ID_CUSTOM_DY");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DZ, "ID_CUSTOM_DZ");
            CustomItemResourceTable.Add(CustomID.CUSTOM_SX, "ID_CUSTOM_SX");
            CustomItemResourceTable.Add(CustomID.CUSTOM_SY, "ID_CUSTOM_SY");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DSX, "ID_CUSTOM_DSX");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DSY, "ID_CUSTOM_DSY");
            // CUSTOM_MH, CUSTOM_MV and CUSTOM_MC map to the one-letter strings H, V and C.
            // CUSTOM_H and CUSTOM_C use SH and CST, which keeps all five keys distinct.
            CustomItemResourceTable.Add(CustomID.CUSTOM_MH, "ID_CUSTOM_H");
            CustomItemResourceTable.Add(CustomID.CUSTOM_MV, "ID_CUSTOM_V");
            CustomItemResourceTable.Add(CustomID.CUSTOM_MC, "ID_CUSTOM_C");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DE, "ID_CUSTOM_DESTSASB");
            CustomItemResourceTable.Add(CustomID.CUSTOM_CMC, "ID_CUSTOM_CMC");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DE94, "ID_CUSTOM_DEST94");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DE00, "ID_CUSTOM_DE00");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DEH, "ID_CUSTOM_DEHUN");
            CustomItemResourceTable.Add(CustomID.CUSTOM_MI, "ID_CUSTOM_MI");
            CustomItemResourceTable.Add(CustomID.CUSTOM_GU, "ID_CUSTOM_GU");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DGU, "ID_CUSTOM_DGU");
            CustomItemResourceTable.Add(CustomID.CUSTOM_WI_E, "ID_CUSTOM_WIE");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DWI_E, "ID_CUSTOM_DWIE");
            CustomItemResourceTable.Add(CustomID.CUSTOM_WI_C, "ID_CUSTOM_WIC");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DWI_C, "ID_CUSTOM_DWIC");
            CustomItemResourceTable.Add(CustomID.CUSTOM_TINT_C, "ID_CUSTOM_TINT");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DTINT_C, "ID_CUSTOM_DTINT");
            CustomItemResourceTable.Add(CustomID.CUSTOM_YI_E, "ID_CUSTOM_YIE");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DYI_E, "ID_CUSTOM_DYIE");
            CustomItemResourceTable.Add(CustomID.CUSTOM_YI_D, "ID_CUSTOM_YID");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DYI_D, "ID_CUSTOM_DYID");
            // CUSTOM_B_ISO gives "ID_CUSTOM_B" and CUSTOM_DB_ISO gives "ID_CUSTOM_DB". CUSTOM_DB
            // uses "ID_CUSTOM_DSBST", so an existing ID like "ID_CUSTOM_DB" cannot be reused for a
            // new item without a reverse Add failing.
            CustomItemResourceTable.Add(CustomID.CUSTOM_B_ISO, "ID_CUSTOM_B");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DB_ISO, "ID_CUSTOM_DB");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DE99O, "ID_CUSTOM_DE99O");
            // Three user E items and three user C items follow. Each maps to a numbered string
            // such as "ID_CUSTOM_UE1".
            CustomItemResourceTable.Add(CustomID.CUSTOM_USER_E1, "ID_CUSTOM_UE1");
            CustomItemResourceTable.Add(CustomID.CUSTOM_USER_E2, "ID_CUSTOM_UE2");
            CustomItemResourceTable.Add(CustomID.CUSTOM_USER_E3, "ID_CUSTOM_UE3");
            CustomItemResourceTable.Add(CustomID.CUSTOM_USER_C1, "ID_CUSTOM_UC1");
            CustomItemResourceTable.Add(CustomID.CUSTOM_USER_C2, "ID_CUSTOM_UC2");
            CustomItemResourceTable.Add(CustomID.CUSTOM_USER_C3, "ID_CUSTOM_UC3");
            CustomItemResourceTable.Add(CustomID.CUSTOM_GLOSS8, "ID_CUSTOM_GLOSS8");
            CustomItemResourceTable.Add(CustomID.CUSTOM_STRENGTH_XYZ, "ID_CUSTOM_D_XYZ");
            CustomItemResourceTable.Add(CustomID.CUSTOM_STRENGTH_X, "ID_CUSTOM_D_X");
            CustomItemResourceTable.Add(CustomID.CUSTOM_STRENGTH_Y, "ID_CUSTOM_D_Y");
            CustomItemResourceTable.Add(CustomID.CUSTOM_STRENGTH_Z, "ID_CUSTOM_D_Z");
            CustomItemResourceTable.Add(CustomID.CUSTOM_GREYSCALE, "ID_CUSTOM_GS");
            CustomItemResourceTable.Add(CustomID.CUSTOM_WI_G, "ID_CUSTOM_WIG");
            CustomItemResourceTable.Add(CustomID.CUSTOM_TINT_G, "ID_CUSTOM_TINTG");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DWI_G, "ID_CUSTOM_DWIG");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DTINT_G, "ID_CUSTOM_DTINTG");
            CustomItemResourceTable.Add(CustomID.CUSTOM_KS_STRENGTH_DE, "ID_CUSTOM_KS_STRENGTH_DE");
            CustomItemResourceTable.Add(CustomID.CUSTOM_KS_STRENGTH_MAX_ABS, "ID_CUSTOM_KS_STRENGTH_MAX_ABS");
            CustomItemResourceTable.Add(CustomID.CUSTOM_KS_STRENGTH_APPARENT, "ID_CUSTOM_KS_STRENGTH_APPARENT");
            CustomItemResourceTable.Add(CustomID.CUSTOM_STAINING_ISO105_A04, "ID_CUSTOM_STAINING_ISO105_A04");
            CustomItemResourceTable.Add(CustomID.CUSTOM_FMC2, "ID_CUSTOM_FMC2");
            CustomItemResourceTable.Add(CustomID.CUSTOM_FMC2_DL, "ID_CUSTOM_FMC2_DL");
            CustomItemResourceTable.Add(CustomID.CUSTOM_FMC2_DCRG, "ID_CUSTOM_FMC2_DCRG");
            CustomItemResourceTable.Add(CustomID.CUSTOM_FMC2_DCYB, "ID_CUSTOM_FMC2_DCYB");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DGLOSS8, "ID_CUSTOM_DGLOSS8");
            CustomItemResourceTable.Add(CustomID.CUSTOM_BLACKNESS, "ID_CUSTOM_BLACKNESS");
            CustomItemResourceTable.Add(CustomID.CUSTOM_JETNESS, "ID_CUSTOM_JETNESS");
            CustomItemResourceTable.Add(CustomID.CUSTOM_BLACKNESS_HUE, "ID_CUSTOM_BLACKNESS_HUE");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DBLACKNESS, "ID_CUSTOM_DBLACKNESS");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DJETNESS, "ID_CUSTOM_DJETNESS");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DBLACKNESS_HUE, "ID_CUSTOM_DBLACKNESS_HUE");
            CustomItemResourceTable.Add(CustomID.CUSTOM_DE94SP, "ID_CUSTOM_DE94SP");

            // These 83 reverse lines follow the forward order exactly. Any custom ID string read
            // from elsewhere must match one of the forward strings to resolve.
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_NONE], CustomID.CUSTOM_NONE);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_L], CustomID.CUSTOM_L);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_A], CustomID.CUSTOM_A);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_B], CustomID.CUSTOM_B);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DL], CustomID.CUSTOM_DL);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DA], CustomID.CUSTOM_DA);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DB], CustomID.CUSTOM_DB);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_C], CustomID.CUSTOM_C);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_H], CustomID.CUSTOM_H);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DC], CustomID.CUSTOM_DC);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DH], CustomID.CUSTOM_DH);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_HL], CustomID.CUSTOM_HL);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_HA], CustomID.CUSTOM_HA);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_HB], CustomID.CUSTOM_HB);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DHL], CustomID.CUSTOM_DHL);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DHA], CustomID.CUSTOM_DHA);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DHB], CustomID.CUSTOM_DHB);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_X], CustomID.CUSTOM_X);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_Y], CustomID.CUSTOM_Y);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_Z], CustomID.CUSTOM_Z);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DX], CustomID.CUSTOM_DX);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DY], CustomID.CUSTOM_DY);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DZ], CustomID.CUSTOM_DZ);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_SX], CustomID.CUSTOM_SX);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_SY], CustomID.CUSTOM_SY);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DSX], CustomID.CUSTOM_DSX);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DSY], CustomID.CUSTOM_DSY);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_MH], CustomID.CUSTOM_MH);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_MV], CustomID.CUSTOM_MV);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_MC], CustomID.CUSTOM_MC);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DE], CustomID.CUSTOM_DE);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_CMC], CustomID.CUSTOM_CMC);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DE94], CustomID.CUSTOM_DE94);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DE00], CustomID.CUSTOM_DE00);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DEH], CustomID.CUSTOM_DEH);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_MI], CustomID.CUSTOM_MI);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_GU], CustomID.CUSTOM_GU);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DGU], CustomID.CUSTOM_DGU);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_WI_E], CustomID.CUSTOM_WI_E);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DWI_E], CustomID.CUSTOM_DWI_E);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_WI_C], CustomID.CUSTOM_WI_C);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DWI_C], CustomID.CUSTOM_DWI_C);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_TINT_C], CustomID.CUSTOM_TINT_C);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DTINT_C], CustomID.CUSTOM_DTINT_C);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_YI_E], CustomID.CUSTOM_YI_E);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DYI_E], CustomID.CUSTOM_DYI_E);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_YI_D], CustomID.CUSTOM_YI_D);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DYI_D], CustomID.CUSTOM_DYI_D);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_B_ISO], CustomID.CUSTOM_B_ISO);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DB_ISO], CustomID.CUSTOM_DB_ISO);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DE99O], CustomID.CUSTOM_DE99O);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_USER_E1], CustomID.CUSTOM_USER_E1);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_USER_E2], CustomID.CUSTOM_USER_E2);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_USER_E3], CustomID.CUSTOM_USER_E3);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_USER_C1], CustomID.CUSTOM_USER_C1);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_USER_C2], CustomID.CUSTOM_USER_C2);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_USER_C3], CustomID.CUSTOM_USER_C3);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_GLOSS8], CustomID.CUSTOM_GLOSS8);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_STRENGTH_XYZ], CustomID.CUSTOM_STRENGTH_XYZ);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_STRENGTH_X], CustomID.CUSTOM_STRENGTH_X);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_STRENGTH_Y], CustomID.CUSTOM_STRENGTH_Y);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_STRENGTH_Z], CustomID.CUSTOM_STRENGTH_Z);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_GREYSCALE], CustomID.CUSTOM_GREYSCALE);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_WI_G], CustomID.CUSTOM_WI_G);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_TINT_G], CustomID.CUSTOM_TINT_G);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DWI_G], CustomID.CUSTOM_DWI_G);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DTINT_G], CustomID.CUSTOM_DTINT_G);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_KS_STRENGTH_DE], CustomID.CUSTOM_KS_STRENGTH_DE);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_KS_STRENGTH_MAX_ABS], CustomID.CUSTOM_KS_STRENGTH_MAX_ABS);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_KS_STRENGTH_APPARENT], CustomID.CUSTOM_KS_STRENGTH_APPARENT);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_STAINING_ISO105_A04], CustomID.CUSTOM_STAINING_ISO105_A04);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_FMC2], CustomID.CUSTOM_FMC2);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_FMC2_DL], CustomID.CUSTOM_FMC2_DL);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_FMC2_DCRG], CustomID.CUSTOM_FMC2_DCRG);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_FMC2_DCYB], CustomID.CUSTOM_FMC2_DCYB);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DGLOSS8], CustomID.CUSTOM_DGLOSS8);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_BLACKNESS], CustomID.CUSTOM_BLACKNESS);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_JETNESS], CustomID.CUSTOM_JETNESS);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_BLACKNESS_HUE], CustomID.CUSTOM_BLACKNESS_HUE);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DBLACKNESS], CustomID.CUSTOM_DBLACKNESS);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DJETNESS], CustomID.CUSTOM_DJETNESS);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DBLACKNESS_HUE], CustomID.CUSTOM_DBLACKNESS_HUE);
            CustomItemIDTable.Add(CustomItemResourceTable[CustomID.CUSTOM_DE94SP], CustomID.CUSTOM_DE94SP);
            #endregion CustomItem

            #region TargetFilter
            // The three filter choices are off, only saved data and only the selected group. Their
            // strings insert underscores the enum names lack, such as ONLY_SAVED_DATA for
            // FILTER_INDEX_ONLY_SAVEDDATA.
            TargetFilterResourceTable.Add(FilterIndex.FILTER_INDEX_OFF, "ID_STCONFIG_TARGET_FILTER_OFF");
            TargetFilterResourceTable.Add(FilterIndex.FILTER_INDEX_ONLY_SAVEDDATA, "ID_STCONFIG_TARGET_FILTER_ONLY_SAVED_DATA");
            TargetFilterResourceTable.Add(FilterIndex.FILTER_INDEX_ONLY_SELECTEDGROUP, "ID_STCONFIG_TARGET_FILTER_ONLY_SELECTED_GROUP");
            TargetFilterIDTable.Add(TargetFilterResourceTable[FilterIndex.FILTER_INDEX_OFF], FilterIndex.FILTER_INDEX_OFF);
            TargetFilterIDTable.Add(TargetFilterResourceTable[FilterIndex.FILTER_INDEX_ONLY_SAVEDDATA], FilterIndex.FILTER_INDEX_ONLY_SAVEDDATA);
            TargetFilterIDTable.Add(TargetFilterResourceTable[FilterIndex.FILTER_INDEX_ONLY_SELECTEDGROUP], FilterIndex.FILTER_INDEX_ONLY_SELECTEDGROUP);
            #endregion TargetFilter

            #region DisplayData
            // HEADLESSDATA_LEFT maps to "ID_DISPLAYDATA_LEFT", so its reverse key does not carry
            // the HEADLESSDATA prefix.
            DisplayDataResourceTable.Add(DisplayData.DISPLAYDATA_AVERAGE, "ID_DISPLAYDATA_AVERAGE");
            DisplayDataResourceTable.Add(DisplayData.HEADLESSDATA_LEFT, "ID_DISPLAYDATA_LEFT");
            DisplayDataIDTable.Add(DisplayDataResourceTable[DisplayData.DISPLAYDATA_AVERAGE], DisplayData.DISPLAYDATA_AVERAGE);
            DisplayDataIDTable.Add(DisplayDataResourceTable[DisplayData.HEADLESSDATA_LEFT], DisplayData.HEADLESSDATA_LEFT);
            #endregion DisplayData

            #region ImportItemTable
            // These two keys are also in FunctionTable but map to tab title strings here.
            // FUNCID_AUTOTARGET gives the measurement-condition tab title and FUNCID_WAKE_ON_MODE
            // the system tab title. Neither has a reverse table.
            ImportItemTable.Add(FunctionID.FUNCID_AUTOTARGET, "ID_STCONFIG_MEASCOND_TABTITLE");
            ImportItemTable.Add(FunctionID.FUNCID_WAKE_ON_MODE, "ID_STCONFIG_SYSTEM_TABTITLE");
            #endregion ImportItemTable
        }
        #endregion
    }
}
