/*
 * Translates settings values between two parallel vocabularies: the types imported under the
 * ...Alias names, which this code calls the SDK side, and the matching ...ID types used on the app
 * side. Each category gets two dictionaries, one keyed by the SDK value and one keyed by the app
 * value, so a conversion in either direction is a single hash lookup. The constructor allocates
 * every dictionary empty and then calls Initialize, which adds the fixed pairs to them. The
 * custom-item pair is the only one exposed publicly; the rest are private instance state.
 */
using System.Collections.Generic;
using ColorSpaceAlias = Dradevio.ColorSpace;
using DataTypeAlias = Dradevio.DataType;
using DateFormatAlias = Dradevio.DateFormat;
using DisplayTypeAlias = Dradevio.DisplayType;
using EquationAlias = Dradevio.Equation;
using FilterIndexAlias = Dradevio.FilterIndex;
using IlluminantAlias = Dradevio.Illuminant;
using InstrumentModeAlias = Dradevio.InstrumentMode;
using IrradiationDirectionAlias = Dradevio.IrradiationDirection;
using LanguageAlias = Dradevio.Language;
using MeasCondModeAlias = Dradevio.MeasCondMode;
using MeasCondUvAlias = Dradevio.MeasCondUv;
using ObserverAlias = Dradevio.Observer;
using OnOffAlias = Dradevio.OnOff;
using SaveModeAlias = Dradevio.SaveMode;
using ScreenDirectionAlias = Dradevio.ScreenDirection;
using UserTypeAlias = Dradevio.UserType;
using MeasAreaAlias = Dradevio.MeasArea;
using CalDataTypeAlias = Dradevio.CalDataType;
using CustomItemAlias = Dradevio.CustomItem;
using Dradevio;

namespace Control
{
    /// <summary>
    /// Holds one forward table and one reverse table per category. An instance is populated once
    /// its constructor returns, because the constructor calls Initialize itself. The tables are its
    /// only state, so separate instances hold equal but independent copies of the same pairs.
    /// </summary>
    public class SDKFunctionIdConverter
    {
        /// <summary>
        /// Maps the SDK on/off value to OnOffID. It works together with appToSDKOnOffIDConverter,
        /// which Initialize fills with the same two pairs swapped.
        /// </summary>
        private Dictionary<OnOffAlias, OnOffID> sDKToAppOnOffIDConverter;

        /// <summary>
        /// Keyed by OnOffID. A key that Initialize never added has no entry, so an indexer read
        /// throws KeyNotFoundException, while TryGetValue returns false and leaves the output at
        /// its default.
        /// </summary>
        private Dictionary<OnOffID, OnOffAlias> appToSDKOnOffIDConverter;

        /// <summary>
        /// Translates the SDK observer member to ObserverID. The pairing is written out per member
        /// rather than derived from member names, which is why OBSERVER_EXISTS_09 can stand
        /// opposite Deg02.
        /// </summary>
        private Dictionary<ObserverAlias, ObserverID> sDKToAppObserverIDConverter;

        /// <summary>
        /// Keyed by ObserverID for the app-to-SDK direction. It holds the two observer pairs of the
        /// forward table, swapped.
        /// </summary>
        private Dictionary<ObserverID, ObserverAlias> appToSDKObserverIDConverter;

        /// <summary>
        /// Illuminant table with 24 pairs, the largest after the custom-item table. The numeric
        /// suffixes of the SDK members do not follow the order of the app members, so an entry has
        /// to be matched by member name, not by position in the list.
        /// </summary>
        private Dictionary<IlluminantAlias, IlluminantID> sDKToAppIlluminantIDConverter;

        /// <summary>
        /// Inverse of the illuminant table. A new illuminant needs an entry here and in the forward
        /// table; with only one of them, a round trip through both tables fails for that value.
        /// </summary>
        private Dictionary<IlluminantID, IlluminantAlias> appToSDKIlluminantIDConverter;

        /// <summary>
        /// SDK irradiation direction to app direction. A no-parameter member is paired on both
        /// sides, so that case converts like the others.
        /// </summary>
        private Dictionary<IrradiationDirectionAlias, IrradiationDirectionID> sDKToAppIrradiationDirectionIDConverter;

        /// <summary>
        /// Inverse direction table, keyed by IrradiationDirectionID.
        /// </summary>
        private Dictionary<IrradiationDirectionID, IrradiationDirectionAlias> appToSDKIrradiationDirectionIDConverter;

        /// <summary>
        /// Data type table with eleven pairs. It covers the SCE/SCI members, the two backing
        /// members and six angle members; the SDK's underscore-prefixed angle members pair with the
        /// app's ANGLE_ members.
        /// </summary>
        private Dictionary<DataTypeAlias, DataTypeID> sDKToAppDataTypeIDConverter;

        /// <summary>
        /// Keyed by DataTypeID; holds the eleven data-type pairs swapped.
        /// </summary>
        private Dictionary<DataTypeID, DataTypeAlias> appToSDKDataTypeIDConverter;

        /// <summary>
        /// Two-entry user type table; the member names match on both sides.
        /// </summary>
        private Dictionary<UserTypeAlias, UserTypeID> sDKToAppUserTypeIDConverter;

        /// <summary>
        /// Inverse of the user type table, keyed by UserTypeID.
        /// </summary>
        private Dictionary<UserTypeID, UserTypeAlias> appToSDKUserTypeIDConverter;

        /// <summary>
        /// Measurement condition mode table. The SDK NONE member maps to the app's opacity mode
        /// rather than to a none value, so an SDK NONE read through this table becomes
        /// MeasModeOpacity in the app.
        /// </summary>
        private Dictionary<MeasCondModeAlias, MeasCondModeID> sDKToAppMeasCondModeIDConverter;

        /// <summary>
        /// Reverse mode table. Sending MeasModeOpacity to the SDK through it yields
        /// MEAS_COND_MODE_NONE.
        /// </summary>
        private Dictionary<MeasCondModeID, MeasCondModeAlias> appToSDKMeasCondModeIDConverter;

        /// <summary>
        /// Forward table for instrument mode values, keyed by the SDK member; the next field is the
        /// table keyed by InstrumentModeID.
        /// </summary>
        private Dictionary<InstrumentModeAlias, InstrumentModeID> sDKToAppInstrumentModeIDConverter;

        private Dictionary<InstrumentModeID, InstrumentModeAlias> appToSDKInstrumentModeIDConverter;

        /// <summary>
        /// UV condition table with eight pairs. The SDK's bare numeric members, such as
        /// MEAS_COND_UV_400, map to the app's UV_CUT-prefixed members, while the 100 and NONE
        /// members keep matching names.
        /// </summary>
        private Dictionary<MeasCondUvAlias, MeasCondUvID> sDKToAppMeasCondUvIDConverter;

        /// <summary>
        /// Inverse UV table keyed by MeasCondUvID.
        /// </summary>
        private Dictionary<MeasCondUvID, MeasCondUvAlias> appToSDKMeasCondUvIDConverter;

        /// <summary>
        /// Save mode table: auto and manual, with the same member names on both sides.
        /// </summary>
        private Dictionary<SaveModeAlias, SaveModeID> sDKToAppSaveModeIDConverter;

        private Dictionary<SaveModeID, SaveModeAlias> appToSDKSaveModeIDConverter;

        /// <summary>
        /// Display type table with twelve pairs. The app names insert underscores where the SDK
        /// names run words together; for example, DISPTYPE_GRAPHABS pairs with DISPTYPE_GRAPH_ABS.
        /// </summary>
        private Dictionary<DisplayTypeAlias, DisplayTypeID> sDKToAppDisplayTypeIDConverter;

        private Dictionary<DisplayTypeID, DisplayTypeAlias> appToSDKDisplayTypeIDConverter;

        /// <summary>
        /// Colour space table with seven identically named pairs, including a default member.
        /// </summary>
        private Dictionary<ColorSpaceAlias, ColorSpaceID> sDKToAppColorSpaceIDConverter;

        private Dictionary<ColorSpaceID, ColorSpaceAlias> appToSDKColorSpaceIDConverter;

        /// <summary>
        /// Tolerance equation table. SDK members carry a TOLER_EQ_ prefix and app members an
        /// EQUATION_ prefix, and the only case difference is DE99O against DE99o.
        /// </summary>
        private Dictionary<EquationAlias, EquationID> sDKToAppEquationIDConverter;

        private Dictionary<EquationID, EquationAlias> appToSDKEquationIDConverter;

        /// <summary>
        /// Filter index table with three pairs; the SDK FILTERINDEX_OFF member maps to the bare
        /// FilterIndexID.OFF.
        /// </summary>
        private Dictionary<FilterIndexAlias, FilterIndexID> sDKToAppFilterIndexIDConverter;

        private Dictionary<FilterIndexID, FilterIndexAlias> appToSDKFilterIndexIDConverter;

        /// <summary>
        /// Date format table covering the three field orders; only the SDK members carry a
        /// DATEFORMAT_ prefix.
        /// </summary>
        private Dictionary<DateFormatAlias, DateFormatID> sDKToAppDateFormatIDConverter;

        private Dictionary<DateFormatID, DateFormatAlias> appToSDKDateFormatIDConverter;

        /// <summary>
        /// Language table with eleven identically named pairs.
        /// </summary>
        private Dictionary<LanguageAlias, LanguageID> sDKToAppLanguageIDConverter;

        private Dictionary<LanguageID, LanguageAlias> appToSDKLanguageIDConverter;

        /// <summary>
        /// Screen direction table with the two orientations 0 and 180.
        /// </summary>
        private Dictionary<ScreenDirectionAlias, ScreenDirectionID> sDKToAppScreenDirectionIDConverter;

        private Dictionary<ScreenDirectionID, ScreenDirectionAlias> appToSDKScreenDirectionIDConverter;

        /// <summary>
        /// Calibration data type table. The SDK members are numbered while the app members are
        /// named, and the pairing does not follow the SDK numbering, so each pair must be read line
        /// by line.
        /// </summary>
        private Dictionary<CalDataTypeAlias, CalDataTypeID> sDKToAppCalDataTypeIDConverter;

        private Dictionary<CalDataTypeID, CalDataTypeAlias> appToSDKCalDataTypeIDConverter;

        /// <summary>
        /// Measurement area table. The SDK OBJECT member maps to the app's AREA_NONE; the other
        /// three pairs match by name.
        /// </summary>
        private Dictionary<MeasAreaAlias, MeasAreaID> sDKToAppMeasAreaIDConverter;

        private Dictionary<MeasAreaID, MeasAreaAlias> appToSDKMeasAreaIDConverter;

        /// <summary>
        /// Custom-item table, exposed as a property so other code can translate directly. The
        /// private setter stops the dictionary from being replaced from outside, but its contents
        /// can still be changed through Add or Remove, and any such change is seen by every reader
        /// of this instance.
        /// </summary>
        public Dictionary<CustomItemAlias, CustomID> SDKToAppCustomIDConverter { get; private set; }

        /// <summary>
        /// Reverse custom-item table, keyed by CustomID. It holds the 83 forward pairs swapped and
        /// follows the same exposure rules as the forward property.
        /// </summary>
        public Dictionary<CustomID, CustomItemAlias> AppToSDKCustomIDConverter { get; private set; }


        /// <summary>
        /// Allocates all forty dictionaries empty, then calls Initialize. Allocation must come
        /// first: Initialize calls Add on each field, and a field still null at that point would
        /// throw NullReferenceException.
        /// </summary>
        public SDKFunctionIdConverter()
        {
            // Each category's forward table, keyed by the SDK value, is created next to its
            // reverse table, keyed by the app value.
            sDKToAppOnOffIDConverter = new Dictionary<OnOffAlias, OnOffID>();
            appToSDKOnOffIDConverter = new Dictionary<OnOffID, OnOffAlias>();

            sDKToAppObserverIDConverter = new Dictionary<ObserverAlias, ObserverID>();
            appToSDKObserverIDConverter = new Dictionary<ObserverID, ObserverAlias>();

            sDKToAppIlluminantIDConverter = new Dictionary<IlluminantAlias, IlluminantID>();
            appToSDKIlluminantIDConverter = new Dictionary<IlluminantID, IlluminantAlias>();

            sDKToAppIrradiationDirectionIDConverter = new Dictionary<IrradiationDirectionAlias, IrradiationDirectionID>();
            appToSDKIrradiationDirectionIDConverter = new Dictionary<IrradiationDirectionID, IrradiationDirectionAlias>();

            sDKToAppDataTypeIDConverter = new Dictionary<DataTypeAlias, DataTypeID>();
            appToSDKDataTypeIDConverter = new Dictionary<DataTypeID, DataTypeAlias>();

            sDKToAppUserTypeIDConverter = new Dictionary<UserTypeAlias, UserTypeID>();
            appToSDKUserTypeIDConverter = new Dictionary<UserTypeID, UserTypeAlias>();

            sDKToAppMeasCondModeIDConverter = new Dictionary<MeasCondModeAlias, MeasCondModeID>();
            appToSDKMeasCondModeIDConverter = new Dictionary<MeasCondModeID, MeasCondModeAlias>();

            sDKToAppInstrumentModeIDConverter = new Dictionary<InstrumentModeAlias, InstrumentModeID>();
            appToSDKInstrumentModeIDConverter = new Dictionary<InstrumentModeID, InstrumentModeAlias>();

            sDKToAppMeasCondUvIDConverter = new Dictionary<MeasCondUvAlias, MeasCondUvID>();
            appToSDKMeasCondUvIDConverter = new Dictionary<MeasCondUvID, MeasCondUvAlias>();

            sDKToAppSaveModeIDConverter = new Dictionary<SaveModeAlias, SaveModeID>();
            appToSDKSaveModeIDConverter = new Dictionary<SaveModeID, SaveModeAlias>();

            sDKToAppDisplayTypeIDConverter = new Dictionary<DisplayTypeAlias, DisplayTypeID>();
            appToSDKDisplayTypeIDConverter = new Dictionary<DisplayTypeID, DisplayTypeAlias>();

            sDKToAppColorSpaceIDConverter = new Dictionary<ColorSpaceAlias, ColorSpaceID>();
            appToSDKColorSpaceIDConverter = new Dictionary<ColorSpaceID, ColorSpaceAlias>();

            sDKToAppEquationIDConverter = new Dictionary<EquationAlias, EquationID>();
            appToSDKEquationIDConverter = new Dictionary<EquationID, EquationAlias>();

            sDKToAppFilterIndexIDConverter = new Dictionary<FilterIndexAlias, FilterIndexID>();
            appToSDKFilterIndexIDConverter = new Dictionary<FilterIndexID, FilterIndexAlias>();

            sDKToAppDateFormatIDConverter = new Dictionary<DateFormatAlias, DateFormatID>();
            appToSDKDateFormatIDConverter = new Dictionary<DateFormatID, DateFormatAlias>();

            sDKToAppLanguageIDConverter = new Dictionary<LanguageAlias, LanguageID>();
            appToSDKLanguageIDConverter = new Dictionary<LanguageID, LanguageAlias>();

            sDKToAppScreenDirectionIDConverter = new Dictionary<ScreenDirectionAlias, ScreenDirectionID>();
            appToSDKScreenDirectionIDConverter = new Dictionary<ScreenDirectionID, ScreenDirectionAlias>();

            sDKToAppCalDataTypeIDConverter = new Dictionary<CalDataTypeAlias, CalDataTypeID>();
            appToSDKCalDataTypeIDConverter = new Dictionary<CalDataTypeID, CalDataTypeAlias>();

            sDKToAppMeasAreaIDConverter = new Dictionary<MeasAreaAlias, MeasAreaID>();
            appToSDKMeasAreaIDConverter = new Dictionary<MeasAreaID, MeasAreaAlias>();

            // The custom-item tables are assigned through their private setters. Outside code can
            // read these properties but cannot assign them.
            SDKToAppCustomIDConverter = new Dictionary<CustomItemAlias, CustomID>();
            AppToSDKCustomIDConverter = new Dictionary<CustomID, CustomItemAlias>();

            // Runs last, so every table exists before entries are added. Once this returns, the
            // instance is ready for lookups in both directions.
            Initialize();
        }

        /// <summary>
        /// Adds the fixed translation pairs, writing each pair twice: once into the forward table
        /// and once, swapped, into the reverse table. Dictionary.Add throws ArgumentException on a
        /// key already present, so this method can only succeed against the empty tables the
        /// constructor made, and the constructor already makes that one call. A key repeated within
        /// any block below would likewise throw during construction.
        /// </summary>
        public void Initialize()
        {
            // On/off: two pairs with identical member names on both sides.
            sDKToAppOnOffIDConverter.Add(OnOffAlias.ON, OnOffID.ON);
            sDKToAppOnOffIDConverter.Add(OnOffAlias.OFF, OnOffID.OFF);

            // Reverse on/off entries. They must list the same pairs as the forward block, so a
            // value converted one way and back comes out unchanged.
            appToSDKOnOffIDConverter.Add(OnOffID.ON, OnOffAlias.ON);
            appToSDKOnOffIDConverter.Add(OnOffID.OFF, OnOffAlias.OFF);

            // Observer pairs are set explicitly: OBSERVER_EXISTS_09 maps to Deg02 and
            // OBSERVER_EXISTS_10 to Deg10, so the digits in an SDK name do not give its app value.
            sDKToAppObserverIDConverter.Add(ObserverAlias.OBSERVER_EXISTS_09, ObserverID.Deg02);
            sDKToAppObserverIDConverter.Add(ObserverAlias.OBSERVER_EXISTS_10, ObserverID.Deg10);

            // Reverse observer lookup; for example, appToSDKObserverIDConverter[ObserverID.Deg10]
            // returns OBSERVER_EXISTS_10.
            appToSDKObserverIDConverter.Add(ObserverID.Deg02, ObserverAlias.OBSERVER_EXISTS_09);
            appToSDKObserverIDConverter.Add(ObserverID.Deg10, ObserverAlias.OBSERVER_EXISTS_10);

            // Illuminant pairs, 24 in total. The SDK numbering is not sequential against the app
            // list; for instance, suffix 4 goes to ILL_ID50 and suffix 6 to ILL_F2. Check any new
            // entry against the member name, not its position.
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_0, IlluminantID.ILL_A);
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_1, IlluminantID.ILL_C);
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_2, IlluminantID.ILL_D50);
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_3, IlluminantID.ILL_D65);
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_10, IlluminantID.ILL_F10);              // sdk:F10, App:F10
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_11, IlluminantID.ILL_F11);              // sdk:F11, App:F11
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_12, IlluminantID.ILL_F12);              // sdk:F12, App:F12
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_6, IlluminantID.ILL_F2);                // sdk:F2, App:F2
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_7, IlluminantID.ILL_F6);                // sdk:F6, App:F6
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_8, IlluminantID.ILL_F7);                // sdk:F7, App:F7
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_9, IlluminantID.ILL_F8);                // sdk:F8, App:F8
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_4, IlluminantID.ILL_ID50);
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_5, IlluminantID.ILL_ID65);
            // The none and user members have their own pairs, so those selections convert like any
            // standard illuminant.
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_NONE, IlluminantID.ILL_None);
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_USER, IlluminantID.ILL_USER);
            // LED illuminant pairs. Each SDK LED member maps to the app member with the same LED
            // suffix; for example, ILLUMINANT_EXISTS_LED_RGB1 maps to ILL_LED_RGB1.
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_LED_B1, IlluminantID.ILL_LED_B1);      // sdk:LEDB1, App:LED_B1
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_LED_B2, IlluminantID.ILL_LED_B2);      // sdk:LEDB2, App:LED_B2
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_LED_B3, IlluminantID.ILL_LED_B3);      // sdk:LEDB3, App:LED_B3
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_LED_B4, IlluminantID.ILL_LED_B4);      // sdk:LEDB4, App:LED_B4
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_LED_B5, IlluminantID.ILL_LED_B5);      // sdk:LEDB5, App:LED_B5
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_LED_BH1, IlluminantID.ILL_LED_BH1);    // sdk:LEDBH1, App:LED_BH1
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_LED_RGB1, IlluminantID.ILL_LED_RGB1);  // sdk:LEDRGB1, App:LED_RGB1
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_LED_V1, IlluminantID.ILL_LED_V1);      // sdk:LEDV1, App:LED_V1
            sDKToAppIlluminantIDConverter.Add(IlluminantAlias.ILLUMINANT_EXISTS_LED_V2, IlluminantID.ILL_LED_V2);      // sdk:LEDV2, App:LED_V2

            // The reverse illuminant entries list the same 24 pairs in the same order, swapped.
            // Converting ILL_D65 to the SDK and back yields ILL_D65 again.
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_A, IlluminantAlias.ILLUMINANT_EXISTS_0);
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_C, IlluminantAlias.ILLUMINANT_EXISTS_1);
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_D50, IlluminantAlias.ILLUMINANT_EXISTS_2);
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_D65, IlluminantAlias.ILLUMINANT_EXISTS_3);
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_F10, IlluminantAlias.ILLUMINANT_EXISTS_10);              // sdk:F10, App:F10
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_F11, IlluminantAlias.ILLUMINANT_EXISTS_11);              // sdk:F11, App:F11
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_F12, IlluminantAlias.ILLUMINANT_EXISTS_12);              // sdk:F12, App:F12
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_F2, IlluminantAlias.ILLUMINANT_EXISTS_6);                // sdk:F2, App:F2
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_F6, IlluminantAlias.ILLUMINANT_EXISTS_7);                // sdk:F6, App:F6
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_F7, IlluminantAlias.ILLUMINANT_EXISTS_8);                // sdk:F7, App:F7
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_F8, IlluminantAlias.ILLUMINANT_EXISTS_9);                // sdk:F8, App:F8
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_ID50, IlluminantAlias.ILLUMINANT_EXISTS_4);
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_ID65, IlluminantAlias.ILLUMINANT_EXISTS_5);
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_None, IlluminantAlias.ILLUMINANT_EXISTS_NONE);
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_USER, IlluminantAlias.ILLUMINANT_EXISTS_USER);
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_LED_B1, IlluminantAlias.ILLUMINANT_EXISTS_LED_B1);      // sdk:LEDB1, App:LED_B1
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_LED_B2, IlluminantAlias.ILLUMINANT_EXISTS_LED_B2);      // sdk:LEDB2, App:LED_B2
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_LED_B3, IlluminantAlias.ILLUMINANT_EXISTS_LED_B3);      // sdk:LEDB3, App:LED_B3
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_LED_B4, IlluminantAlias.ILLUMINANT_EXISTS_LED_B4);      // sdk:LEDB4, App:LED_B4
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_LED_B5, IlluminantAlias.ILLUMINANT_EXISTS_LED_B5);      // sdk:LEDB5, App:LED_B5
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_LED_BH1, IlluminantAlias.ILLUMINANT_EXISTS_LED_BH1);    // sdk:LEDBH1, App:LED_BH1
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_LED_RGB1, IlluminantAlias.ILLUMINANT_EXISTS_LED_RGB1);  // sdk:LEDRGB1, App:LED_RGB1
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_LED_V1, IlluminantAlias.ILLUMINANT_EXISTS_LED_V1);      // sdk:LEDV1, App:LED_V1
            appToSDKIlluminantIDConverter.Add(IlluminantID.ILL_LED_V2, IlluminantAlias.ILLUMINANT_EXISTS_LED_V2);      // sdk:LEDV2, App:LED_V2

            // Four irradiation direction pairs; the SDK's IRRADIATION_LEFT and IRRADIATION_RIGHT
            // map to the app's LEFT_DIRECTION and RIGHT_DIRECTION.
            sDKToAppIrradiationDirectionIDConverter.Add(IrradiationDirectionAlias.IRRADIATION_AVERAGE, IrradiationDirectionID.AVERAGE);
            sDKToAppIrradiationDirectionIDConverter.Add(IrradiationDirectionAlias.IRRADIATION_LEFT, IrradiationDirectionID.LEFT_DIRECTION);
            sDKToAppIrradiationDirectionIDConverter.Add(IrradiationDirectionAlias.IRRADIATION_NO_PARAM, IrradiationDirectionID.NO_PARAM);
            sDKToAppIrradiationDirectionIDConverter.Add(IrradiationDirectionAlias.IRRADIATION_RIGHT, IrradiationDirectionID.RIGHT_DIRECTION);

            // Reverse direction entries. NO_PARAM is included, so a no-parameter selection on the
            // app side also has an SDK value.
            appToSDKIrradiationDirectionIDConverter.Add(IrradiationDirectionID.AVERAGE, IrradiationDirectionAlias.IRRADIATION_AVERAGE);
            appToSDKIrradiationDirectionIDConverter.Add(IrradiationDirectionID.LEFT_DIRECTION, IrradiationDirectionAlias.IRRADIATION_LEFT);
            appToSDKIrradiationDirectionIDConverter.Add(IrradiationDirectionID.NO_PARAM, IrradiationDirectionAlias.IRRADIATION_NO_PARAM);
            appToSDKIrradiationDirectionIDConverter.Add(IrradiationDirectionID.RIGHT_DIRECTION, IrradiationDirectionAlias.IRRADIATION_RIGHT);

            // Data type pairs: first the no-parameter, SCE/SCI and backing members, then the angle
            // members.
            sDKToAppDataTypeIDConverter.Add(DataTypeAlias.DATATYPE_NO_PARAM, DataTypeID.NO_PARAM);
            sDKToAppDataTypeIDConverter.Add(DataTypeAlias.DATATYPE_SCE, DataTypeID.SC_SCE);
            sDKToAppDataTypeIDConverter.Add(DataTypeAlias.DATATYPE_SCI, DataTypeID.SC_SCI);
            sDKToAppDataTypeIDConverter.Add(DataTypeAlias.DATATYPE_BACKBLACK, DataTypeID.DATATYPE_BACKBLACK);
            sDKToAppDataTypeIDConverter.Add(DataTypeAlias.DATATYPE_BACKWHITE, DataTypeID.DATATYPE_BACKWHITE);
            // Each SDK angle member of the form _N maps to ANGLE_N; for example, _45 maps to
            // ANGLE_45 and _M15 to ANGLE_M15.
            sDKToAppDataTypeIDConverter.Add(DataTypeAlias._110, DataTypeID.ANGLE_110);
            sDKToAppDataTypeIDConverter.Add(DataTypeAlias._15, DataTypeID.ANGLE_15);
            sDKToAppDataTypeIDConverter.Add(DataTypeAlias._25, DataTypeID.ANGLE_25);
            sDKToAppDataTypeIDConverter.Add(DataTypeAlias._45, DataTypeID.ANGLE_45);
            sDKToAppDataTypeIDConverter.Add(DataTypeAlias._75, DataTypeID.ANGLE_75);
            sDKToAppDataTypeIDConverter.Add(DataTypeAlias._M15, DataTypeID.ANGLE_M15);

            // Reverse data type entries, eleven pairs; for example, converting ANGLE_110 to the
            // SDK yields _110.
            appToSDKDataTypeIDConverter.Add(DataTypeID.NO_PARAM, DataTypeAlias.DATATYPE_NO_PARAM);
            appToSDKDataTypeIDConverter.Add(DataTypeID.SC_SCE, DataTypeAlias.DATATYPE_SCE);
            appToSDKDataTypeIDConverter.Add(DataTypeID.SC_SCI, DataTypeAlias.DATATYPE_SCI);
            appToSDKDataTypeIDConverter.Add(DataTypeID.DATATYPE_BACKBLACK, DataTypeAlias.DATATYPE_BACKBLACK);
            appToSDKDataTypeIDConverter.Add(DataTypeID.DATATYPE_BACKWHITE, DataTypeAlias.DATATYPE_BACKWHITE);
            appToSDKDataTypeIDConverter.Add(DataTypeID.ANGLE_110, DataTypeAlias._110);
            appToSDKDataTypeIDConverter.Add(DataTypeID.ANGLE_15, DataTypeAlias._15);
            appToSDKDataTypeIDConverter.Add(DataTypeID.ANGLE_25, DataTypeAlias._25);
            appToSDKDataTypeIDConverter.Add(DataTypeID.ANGLE_45, DataTypeAlias._45);
            appToSDKDataTypeIDConverter.Add(DataTypeID.ANGLE_75, DataTypeAlias._75);
            appToSDKDataTypeIDConverter.Add(DataTypeID.ANGLE_M15, DataTypeAlias._M15);

            // User type pairs: admin and worker only. Any other SDK user type value has no entry
            // in this table.
            sDKToAppUserTypeIDConverter.Add(UserTypeAlias.USERTYPE_ADMIN, UserTypeID.USERTYPE_ADMIN);
            sDKToAppUserTypeIDConverter.Add(UserTypeAlias.USERTYPE_WORKER, UserTypeID.USERTYPE_WORKER);

            appToSDKUserTypeIDConverter.Add(UserTypeID.USERTYPE_ADMIN, UserTypeAlias.USERTYPE_ADMIN);
            appToSDKUserTypeIDConverter.Add(UserTypeID.USERTYPE_WORKER, UserTypeAlias.USERTYPE_WORKER);

            // Measurement mode pairs. Three of the names correspond directly; the fourth does not.
            sDKToAppMeasCondModeIDConverter.Add(MeasCondModeAlias.MEAS_COND_MODE_COLORGLOSS, MeasCondModeID.MeasModeColorAndGloss);
            sDKToAppMeasCondModeIDConverter.Add(MeasCondModeAlias.MEAS_COND_MODE_COLORONLY, MeasCondModeID.MeasModeColorOnly);
            sDKToAppMeasCondModeIDConverter.Add(MeasCondModeAlias.MEAS_COND_MODE_GLOSSONLY, MeasCondModeID.MeasModeGlossOnly);
            // The SDK NONE mode maps to the app opacity mode. Code reading this value on the app
            // side sees MeasModeOpacity, not a none value.
            sDKToAppMeasCondModeIDConverter.Add(MeasCondModeAlias.MEAS_COND_MODE_NONE, MeasCondModeID.MeasModeOpacity);

            // The reverse mode entries mirror the forward ones exactly, so all four modes survive
            // a round trip.
            appToSDKMeasCondModeIDConverter.Add(MeasCondModeID.MeasModeColorAndGloss, MeasCondModeAlias.MEAS_COND_MODE_COLORGLOSS);
            appToSDKMeasCondModeIDConverter.Add(MeasCondModeID.MeasModeColorOnly, MeasCondModeAlias.MEAS_COND_MODE_COLORONLY);
            appToSDKMeasCondModeIDConverter.Add(MeasCondModeID.MeasModeGlossOnly, MeasCondModeAlias.MEAS_COND_MODE_GLOSSONLY);
            // Counterpart of the NONE/opacity pair: choosing MeasModeOpacity in the app sends
            // MEAS_COND_MODE_NONE to the SDK.
            appToSDKMeasCondModeIDConverter.Add(MeasCondModeID.MeasModeOpacity, MeasCondModeAlias.MEAS_COND_MODE_NONE);

            // UV condition pairs, eight in total. The 400 and 420 families each have plain, L and
            // N variants, which are matched suffix for suffix.
            sDKToAppMeasCondUvIDConverter.Add(MeasCondUvAlias.MEAS_COND_UV_100, MeasCondUvID.UV_100);
            sDKToAppMeasCondUvIDConverter.Add(MeasCondUvAlias.MEAS_COND_UV_400, MeasCondUvID.UV_CUT400);
            sDKToAppMeasCondUvIDConverter.Add(MeasCondUvAlias.MEAS_COND_UV_400L, MeasCondUvID.UV_CUT400L);
            sDKToAppMeasCondUvIDConverter.Add(MeasCondUvAlias.MEAS_COND_UV_400N, MeasCondUvID.UV_CUT400N);
            sDKToAppMeasCondUvIDConverter.Add(MeasCondUvAlias.MEAS_COND_UV_420, MeasCondUvID.UV_CUT420);
            sDKToAppMeasCondUvIDConverter.Add(MeasCondUvAlias.MEAS_COND_UV_420L, MeasCondUvID.UV_CUT420L);
            sDKToAppMeasCondUvIDConverter.Add(MeasCondUvAlias.MEAS_COND_UV_420N, MeasCondUvID.UV_CUT420N);
            sDKToAppMeasCondUvIDConverter.Add(MeasCondUvAlias.MEAS_COND_UV_NONE, MeasCondUvID.UV_NONE);

            // Reverse UV entries; for example, UV_CUT420L converts to MEAS_COND_UV_420L.
            appToSDKMeasCondUvIDConverter.Add(MeasCondUvID.UV_100, MeasCondUvAlias.MEAS_COND_UV_100);
            appToSDKMeasCondUvIDConverter.Add(MeasCondUvID.UV_CUT400, MeasCondUvAlias.MEAS_COND_UV_400);
            appToSDKMeasCondUvIDConverter.Add(MeasCondUvID.UV_CUT400L, MeasCondUvAlias.MEAS_COND_UV_400L);
            appToSDKMeasCondUvIDConverter.Add(MeasCondUvID.UV_CUT400N, MeasCondUvAlias.MEAS_COND_UV_400N);
            appToSDKMeasCondUvIDConverter.Add(MeasCondUvID.UV_CUT420, MeasCondUvAlias.MEAS_COND_UV_420);
            appToSDKMeasCondUvIDConverter.Add(MeasCondUvID.UV_CUT420L, MeasCondUvAlias.MEAS_COND_UV_420L);
            appToSDKMeasCondUvIDConverter.Add(MeasCondUvID.UV_CUT420N, MeasCondUvAlias.MEAS_COND_UV_420N);
            appToSDKMeasCondUvIDConverter.Add(MeasCondUvID.UV_NONE, MeasCondUvAlias.MEAS_COND_UV_NONE);

            // Save mode pairs, auto and manual, with identical names on both sides.
            sDKToAppSaveModeIDConverter.Add(SaveModeAlias.SAVEMODE_AUTO, SaveModeID.SAVEMODE_AUTO);
            sDKToAppSaveModeIDConverter.Add(SaveModeAlias.SAVEMODE_MANUAL, SaveModeID.SAVEMODE_MANUAL);

            appToSDKSaveModeIDConverter.Add(SaveModeID.SAVEMODE_AUTO, SaveModeAlias.SAVEMODE_AUTO);
            appToSDKSaveModeIDConverter.Add(SaveModeID.SAVEMODE_MANUAL, SaveModeAlias.SAVEMODE_MANUAL);

            // Display type pairs, twelve in total. Besides the underscore differences, the SDK's
            // PASSFAIL member maps to the app's PASS_FAIL.
            sDKToAppDisplayTypeIDConverter.Add(DisplayTypeAlias.DISPTYPE_ABS, DisplayTypeID.DISPTYPE_ABS);
            sDKToAppDisplayTypeIDConverter.Add(DisplayTypeAlias.DISPTYPE_ABSDIF, DisplayTypeID.DISPTYPE_ABSDIF);
            sDKToAppDisplayTypeIDConverter.Add(DisplayTypeAlias.DISPTYPE_AUDI2000EC, DisplayTypeID.DISPTYPE_AUDI2000_EC);
            sDKToAppDisplayTypeIDConverter.Add(DisplayTypeAlias.DISPTYPE_AUDI2000EP, DisplayTypeID.DISPTYPE_AUDI2000_EP);
            sDKToAppDisplayTypeIDConverter.Add(DisplayTypeAlias.DISPTYPE_CUSTOM, DisplayTypeID.DISPTYPE_CUSTOM);
            sDKToAppDisplayTypeIDConverter.Add(DisplayTypeAlias.DISPTYPE_DIF, DisplayTypeID.DISPTYPE_DIF);
            // Graph display members: GRAPHABS, GRAPHDIF, GRAPHLINE and GRAPHREF, each mapped to
            // the app name with an underscore after GRAPH.
            sDKToAppDisplayTypeIDConverter.Add(DisplayTypeAlias.DISPTYPE_GRAPHABS, DisplayTypeID.DISPTYPE_GRAPH_ABS);
            sDKToAppDisplayTypeIDConverter.Add(DisplayTypeAlias.DISPTYPE_GRAPHDIF, DisplayTypeID.DISPTYPE_GRAPH_DIF);
            sDKToAppDisplayTypeIDConverter.Add(DisplayTypeAlias.DISPTYPE_GRAPHLINE, DisplayTypeID.DISPTYPE_GRAPH_LINE);
            sDKToAppDisplayTypeIDConverter.Add(DisplayTypeAlias.DISPTYPE_GRAPHREF, DisplayTypeID.DISPTYPE_GRAPH_REF);
            sDKToAppDisplayTypeIDConverter.Add(DisplayTypeAlias.DISPTYPE_MI, DisplayTypeID.DISPTYPE_MI);
            sDKToAppDisplayTypeIDConverter.Add(DisplayTypeAlias.DISPTYPE_PASSFAIL, DisplayTypeID.DISPTYPE_PASS_FAIL);

            // Reverse display type entries; for example, DISPTYPE_GRAPH_REF converts back to
            // DISPTYPE_GRAPHREF.
            appToSDKDisplayTypeIDConverter.Add(DisplayTypeID.DISPTYPE_ABS, DisplayTypeAlias.DISPTYPE_ABS);
            appToSDKDisplayTypeIDConverter.Add(DisplayTypeID.DISPTYPE_ABSDIF, DisplayTypeAlias.DISPTYPE_ABSDIF);
            appToSDKDisplayTypeIDConverter.Add(DisplayTypeID.DISPTYPE_AUDI2000_EC, DisplayTypeAlias.DISPTYPE_AUDI2000EC);
            appToSDKDisplayTypeIDConverter.Add(DisplayTypeID.DISPTYPE_AUDI2000_EP, DisplayTypeAlias.DISPTYPE_AUDI2000EP);
            appToSDKDisplayTypeIDConverter.Add(DisplayTypeID.DISPTYPE_CUSTOM, DisplayTypeAlias.DISPTYPE_CUSTOM);
            appToSDKDisplayTypeIDConverter.Add(DisplayTypeID.DISPTYPE_DIF, DisplayTypeAlias.DISPTYPE_DIF);
            appToSDKDisplayTypeIDConverter.Add(DisplayTypeID.DISPTYPE_GRAPH_ABS, DisplayTypeAlias.DISPTYPE_GRAPHABS);
            appToSDKDisplayTypeIDConverter.Add(DisplayTypeID.DISPTYPE_GRAPH_DIF, DisplayTypeAlias.DISPTYPE_GRAPHDIF);
            appToSDKDisplayTypeIDConverter.Add(DisplayTypeID.DISPTYPE_GRAPH_LINE, DisplayTypeAlias.DISPTYPE_GRAPHLINE);
            appToSDKDisplayTypeIDConverter.Add(DisplayTypeID.DISPTYPE_GRAPH_REF, DisplayTypeAlias.DISPTYPE_GRAPHREF);
            appToSDKDisplayTypeIDConverter.Add(DisplayTypeID.DISPTYPE_MI, DisplayTypeAlias.DISPTYPE_MI);
            appToSDKDisplayTypeIDConverter.Add(DisplayTypeID.DISPTYPE_PASS_FAIL, DisplayTypeAlias.DISPTYPE_PASSFAIL);

            // Colour space pairs with identical names. The default member is paired too, so it
            // survives a round trip.
            sDKToAppColorSpaceIDConverter.Add(ColorSpaceAlias.COLOR_DEFAULT, ColorSpaceID.COLOR_DEFAULT);
            sDKToAppColorSpaceIDConverter.Add(ColorSpaceAlias.COLOR_HLAB, ColorSpaceID.COLOR_HLAB);
            sDKToAppColorSpaceIDConverter.Add(ColorSpaceAlias.COLOR_LAB, ColorSpaceID.COLOR_LAB);
            sDKToAppColorSpaceIDConverter.Add(ColorSpaceAlias.COLOR_LCH, ColorSpaceID.COLOR_LCH);
            sDKToAppColorSpaceIDConverter.Add(ColorSpaceAlias.COLOR_MUNSELL_C, ColorSpaceID.COLOR_MUNSELL_C);
            sDKToAppColorSpaceIDConverter.Add(ColorSpaceAlias.COLOR_XYZ, ColorSpaceID.COLOR_XYZ);
            sDKToAppColorSpaceIDConverter.Add(ColorSpaceAlias.COLOR_YXY, ColorSpaceID.COLOR_YXY);

            // Reverse colour space entries: seven pairs in the same order as the forward block.
            appToSDKColorSpaceIDConverter.Add(ColorSpaceID.COLOR_DEFAULT, ColorSpaceAlias.COLOR_DEFAULT);
            appToSDKColorSpaceIDConverter.Add(ColorSpaceID.COLOR_HLAB, ColorSpaceAlias.COLOR_HLAB);
            appToSDKColorSpaceIDConverter.Add(ColorSpaceID.COLOR_LAB, ColorSpaceAlias.COLOR_LAB);
            appToSDKColorSpaceIDConverter.Add(ColorSpaceID.COLOR_LCH, ColorSpaceAlias.COLOR_LCH);
            appToSDKColorSpaceIDConverter.Add(ColorSpaceID.COLOR_MUNSELL_C, ColorSpaceAlias.COLOR_MUNSELL_C);
            appToSDKColorSpaceIDConverter.Add(ColorSpaceID.COLOR_XYZ, ColorSpaceAlias.COLOR_XYZ);
            appToSDKColorSpaceIDConverter.Add(ColorSpaceID.COLOR_YXY, ColorSpaceAlias.COLOR_YXY);

            // Equation pairs, ten in total, matched across the TOLER_EQ_ and EQUATION_ prefixes.
            sDKToAppEquationIDConverter.Add(EquationAlias.TOLER_EQ_CMC, EquationID.EQUATION_CMC);
            sDKToAppEquationIDConverter.Add(EquationAlias.TOLER_EQ_DE1976, EquationID.EQUATION_DE1976);
            sDKToAppEquationIDConverter.Add(EquationAlias.TOLER_EQ_DE1994, EquationID.EQUATION_DE1994);
            sDKToAppEquationIDConverter.Add(EquationAlias.TOLER_EQ_DE2000, EquationID.EQUATION_DE2000);
            // DE99O on the SDK side matches DE99o on the app side. The case difference is part of
            // the member names and must be kept when writing lookups against either table.
            sDKToAppEquationIDConverter.Add(EquationAlias.TOLER_EQ_DE99O, EquationID.EQUATION_DE99o);
            sDKToAppEquationIDConverter.Add(EquationAlias.TOLER_EQ_DEC, EquationID.EQUATION_DEC);
            sDKToAppEquationIDConverter.Add(EquationAlias.TOLER_EQ_DEH, EquationID.EQUATION_DEH);
            sDKToAppEquationIDConverter.Add(EquationAlias.TOLER_EQ_DEP, EquationID.EQUATION_DEP);
            sDKToAppEquationIDConverter.Add(EquationAlias.TOLER_EQ_FMC2, EquationID.EQUATION_FMC2);
            // DE1994SP is added after FMC2 rather than next to DE1994. Insertion order has no
            // effect on a dictionary lookup.
            sDKToAppEquationIDConverter.Add(EquationAlias.TOLER_EQ_DE1994SP, EquationID.EQUATION_DE1994SP);

            // Reverse equation entries; for example, EQUATION_DE2000 converts to TOLER_EQ_DE2000.
            appToSDKEquationIDConverter.Add(EquationID.EQUATION_CMC, EquationAlias.TOLER_EQ_CMC);
            appToSDKEquationIDConverter.Add(EquationID.EQUATION_DE1976, EquationAlias.TOLER_EQ_DE1976);
            appToSDKEquationIDConverter.Add(EquationID.EQUATION_DE1994, EquationAlias.TOLER_EQ_DE1994);
            appToSDKEquationIDConverter.Add(EquationID.EQUATION_DE2000, EquationAlias.TOLER_EQ_DE2000);
            appToSDKEquationIDConverter.Add(EquationID.EQUATION_DE99o, EquationAlias.TOLER_EQ_DE99O);
            appToSDKEquationIDConverter.Add(EquationID.EQUATION_DEC, EquationAlias.TOLER_EQ_DEC);
            appToSDKEquationIDConverter.Add(EquationID.EQUATION_DEH, EquationAlias.TOLER_EQ_DEH);
            appToSDKEquationIDConverter.Add(EquationID.EQUATION_DEP, EquationAlias.TOLER_EQ_DEP);
            appToSDKEquationIDConverter.Add(EquationID.EQUATION_FMC2, EquationAlias.TOLER_EQ_FMC2);
            appToSDKEquationIDConverter.Add(EquationID.EQUATION_DE1994SP, EquationAlias.TOLER_EQ_DE1994SP);

            // Filter index pairs: group, save and off.
            sDKToAppFilterIndexIDConverter.Add(FilterIndexAlias.FILTERINDEX_GROUP, FilterIndexID.FILTER_GROUP);
            sDKToAppFilterIndexIDConverter.Add(FilterIndexAlias.FILTERINDEX_SAVE, FilterIndexID.FILTER_SAVE);
            sDKToAppFilterIndexIDConverter.Add(FilterIndexAlias.FILTERINDEX_OFF, FilterIndexID.OFF);

            // Reverse filter entries; the app's bare OFF member converts to FILTERINDEX_OFF.
            appToSDKFilterIndexIDConverter.Add(FilterIndexID.FILTER_GROUP, FilterIndexAlias.FILTERINDEX_GROUP);
            appToSDKFilterIndexIDConverter.Add(FilterIndexID.FILTER_SAVE, FilterIndexAlias.FILTERINDEX_SAVE);
            appToSDKFilterIndexIDConverter.Add(FilterIndexID.OFF, FilterIndexAlias.FILTERINDEX_OFF);

            // Date format pairs. The SDK members carry a DATEFORMAT_ prefix that the app members
            // lack.
            sDKToAppDateFormatIDConverter.Add(DateFormatAlias.DATEFORMAT_DDMMYY, DateFormatID.DDMMYY);
            sDKToAppDateFormatIDConverter.Add(DateFormatAlias.DATEFORMAT_MMDDYY, DateFormatID.MMDDYY);
            sDKToAppDateFormatIDConverter.Add(DateFormatAlias.DATEFORMAT_YYMMDD, DateFormatID.YYMMDD);

            // Reverse date format entries; for example, DDMMYY converts to DATEFORMAT_DDMMYY.
            appToSDKDateFormatIDConverter.Add(DateFormatID.DDMMYY, DateFormatAlias.DATEFORMAT_DDMMYY);
            appToSDKDateFormatIDConverter.Add(DateFormatID.MMDDYY, DateFormatAlias.DATEFORMAT_MMDDYY);
            appToSDKDateFormatIDConverter.Add(DateFormatID.YYMMDD, DateFormatAlias.DATEFORMAT_YYMMDD);

            // Language pairs, eleven in total, with the same names on both sides. A language not
            // listed here has no entry in either direction.
            sDKToAppLanguageIDConverter.Add(LanguageAlias.LANGUAGE_CHINESE_S, LanguageID.LANGUAGE_CHINESE_S);
            sDKToAppLanguageIDConverter.Add(LanguageAlias.LANGUAGE_ENGLISH, LanguageID.LANGUAGE_ENGLISH);
            sDKToAppLanguageIDConverter.Add(LanguageAlias.LANGUAGE_FRENCH, LanguageID.LANGUAGE_FRENCH);
            sDKToAppLanguageIDConverter.Add(LanguageAlias.LANGUAGE_GERMAN, LanguageID.LANGUAGE_GERMAN);
            sDKToAppLanguageIDConverter.Add(LanguageAlias.LANGUAGE_ITALIAN, LanguageID.LANGUAGE_ITALIAN);
            sDKToAppLanguageIDConverter.Add(LanguageAlias.LANGUAGE_JAPANESE, LanguageID.LANGUAGE_JAPANESE);
            sDKToAppLanguageIDConverter.Add(LanguageAlias.LANGUAGE_POLISH, LanguageID.LANGUAGE_POLISH);
            sDKToAppLanguageIDConverter.Add(LanguageAlias.LANGUAGE_PORTUGUESE, LanguageID.LANGUAGE_PORTUGUESE);
            sDKToAppLanguageIDConverter.Add(LanguageAlias.LANGUAGE_RUSSIAN, LanguageID.LANGUAGE_RUSSIAN);
            sDKToAppLanguageIDConverter.Add(LanguageAlias.LANGUAGE_SPANISH, LanguageID.LANGUAGE_SPANISH);
            sDKToAppLanguageIDConverter.Add(LanguageAlias.LANGUAGE_TURKISH, LanguageID.LANGUAGE_TURKISH);

            // Reverse language entries, in the same order as the forward ones.
            appToSDKLanguageIDConverter.Add(LanguageID.LANGUAGE_CHINESE_S, LanguageAlias.LANGUAGE_CHINESE_S);
            appToSDKLanguageIDConverter.Add(LanguageID.LANGUAGE_ENGLISH, LanguageAlias.LANGUAGE_ENGLISH);
            appToSDKLanguageIDConverter.Add(LanguageID.LANGUAGE_FRENCH, LanguageAlias.LANGUAGE_FRENCH);
            appToSDKLanguageIDConverter.Add(LanguageID.LANGUAGE_GERMAN, LanguageAlias.LANGUAGE_GERMAN);
            appToSDKLanguageIDConverter.Add(LanguageID.LANGUAGE_ITALIAN, LanguageAlias.LANGUAGE_ITALIAN);
            appToSDKLanguageIDConverter.Add(LanguageID.LANGUAGE_JAPANESE, LanguageAlias.LANGUAGE_JAPANESE);
            appToSDKLanguageIDConverter.Add(LanguageID.LANGUAGE_POLISH, LanguageAlias.LANGUAGE_POLISH);
            appToSDKLanguageIDConverter.Add(LanguageID.LANGUAGE_PORTUGUESE, LanguageAlias.LANGUAGE_PORTUGUESE);
            appToSDKLanguageIDConverter.Add(LanguageID.LANGUAGE_RUSSIAN, LanguageAlias.LANGUAGE_RUSSIAN);
            appToSDKLanguageIDConverter.Add(LanguageID.LANGUAGE_SPANISH, LanguageAlias.LANGUAGE_SPANISH);
            appToSDKLanguageIDConverter.Add(LanguageID.LANGUAGE_TURKISH, LanguageAlias.LANGUAGE_TURKISH);

            // Screen direction pairs, for 0 and 180 only.
            sDKToAppScreenDirectionIDConverter.Add(ScreenDirectionAlias.SCREENDIR_0, ScreenDirectionID.SCREENDIR_0);
            sDKToAppScreenDirectionIDConverter.Add(ScreenDirectionAlias.SCREENDIR_180, ScreenDirectionID.SCREENDIR_180);

            // Reverse screen direction entries; SCREENDIR_180 converts back to the SDK's
            // SCREENDIR_180.
            appToSDKScreenDirectionIDConverter.Add(ScreenDirectionID.SCREENDIR_0, ScreenDirectionAlias.SCREENDIR_0);
            appToSDKScreenDirectionIDConverter.Add(ScreenDirectionID.SCREENDIR_180, ScreenDirectionAlias.SCREENDIR_180);

            // Calibration pairs are listed out of numeric SDK order. A dictionary ignores
            // insertion order for lookups, so only the pairing on each line matters.
            sDKToAppCalDataTypeIDConverter.Add(CalDataTypeAlias.CAL_TYPE_1, CalDataTypeID.CALTYPE_SAV);     // sdk: CAL_TYPE_1, CALTYPE_SAV
            sDKToAppCalDataTypeIDConverter.Add(CalDataTypeAlias.CAL_TYPE_0, CalDataTypeID.CALTYPE_MAV);     // sdk: CAL_TYPE_0, CALTYPE_MAV
            sDKToAppCalDataTypeIDConverter.Add(CalDataTypeAlias.CAL_TYPE_3, CalDataTypeID.CALTYPE_SAV_SCE); // sdk: CAL_TYPE_3, CALTYPE_SAV_SCE
            sDKToAppCalDataTypeIDConverter.Add(CalDataTypeAlias.CAL_TYPE_2, CalDataTypeID.CALTYPE_SAV_SCI); // sdk: CAL_TYPE_2, CALTYPE_SAV_SCI

            // Reverse calibration entries; for example, CALTYPE_SAV_SCI converts to CAL_TYPE_2 and
            // CALTYPE_SAV_SCE to CAL_TYPE_3.
            appToSDKCalDataTypeIDConverter.Add(CalDataTypeID.CALTYPE_SAV, CalDataTypeAlias.CAL_TYPE_1);
            appToSDKCalDataTypeIDConverter.Add(CalDataTypeID.CALTYPE_MAV, CalDataTypeAlias.CAL_TYPE_0);
            appToSDKCalDataTypeIDConverter.Add(CalDataTypeID.CALTYPE_SAV_SCE, CalDataTypeAlias.CAL_TYPE_3);
            appToSDKCalDataTypeIDConverter.Add(CalDataTypeID.CALTYPE_SAV_SCI, CalDataTypeAlias.CAL_TYPE_2);

            // Measurement area pairs; LAV, MAV and SAV map by name.
            sDKToAppMeasAreaIDConverter.Add(MeasAreaAlias.MEASAREA_LAV, MeasAreaID.AREA_LAV);
            sDKToAppMeasAreaIDConverter.Add(MeasAreaAlias.MEASAREA_MAV, MeasAreaID.AREA_MAV);
            // The SDK OBJECT area maps to the app's AREA_NONE. The two names differ, so this pair
            // cannot be found by matching names.
            sDKToAppMeasAreaIDConverter.Add(MeasAreaAlias.MEASAREA_OBJECT, MeasAreaID.AREA_NONE);
            sDKToAppMeasAreaIDConverter.Add(MeasAreaAlias.MEASAREA_SAV, MeasAreaID.AREA_SAV);

            appToSDKMeasAreaIDConverter.Add(MeasAreaID.AREA_LAV, MeasAreaAlias.MEASAREA_LAV);
            appToSDKMeasAreaIDConverter.Add(MeasAreaID.AREA_MAV, MeasAreaAlias.MEASAREA_MAV);
            // Counterpart of the OBJECT/NONE pair: AREA_NONE converts to MEASAREA_OBJECT.
            appToSDKMeasAreaIDConverter.Add(MeasAreaID.AREA_NONE, MeasAreaAlias.MEASAREA_OBJECT);
            appToSDKMeasAreaIDConverter.Add(MeasAreaID.AREA_SAV, MeasAreaAlias.MEASAREA_SAV);

            // Custom-item pairs, 83 in total, all with identical names on both sides. The first
            // group holds 36 pairs and ends at CUSTOM_BLACKNESS_HUE.
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_NONE, CustomID.CUSTOM_NONE);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_L, CustomID.CUSTOM_L);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_A, CustomID.CUSTOM_A);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_B, CustomID.CUSTOM_B);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_C, CustomID.CUSTOM_C);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_H, CustomID.CUSTOM_H);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_HL, CustomID.CUSTOM_HL);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_HA, CustomID.CUSTOM_HA);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_HB, CustomID.CUSTOM_HB);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_X, CustomID.CUSTOM_X);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_Y, CustomID.CUSTOM_Y);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_Z, CustomID.CUSTOM_Z);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_SX, CustomID.CUSTOM_SX);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_SY, CustomID.CUSTOM_SY);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_MH, CustomID.CUSTOM_MH);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_MV, CustomID.CUSTOM_MV);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_MC, CustomID.CUSTOM_MC);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_WI_E, CustomID.CUSTOM_WI_E);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_WI_C, CustomID.CUSTOM_WI_C);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_TINT_C, CustomID.CUSTOM_TINT_C);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_YI_E, CustomID.CUSTOM_YI_E);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_YI_D, CustomID.CUSTOM_YI_D);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_B_ISO, CustomID.CUSTOM_B_ISO);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_GU, CustomID.CUSTOM_GU);
            // User items come in E and C members numbered 1 to 3, each mapped to the app member of
            // the same name.
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_USER_E1, CustomID.CUSTOM_USER_E1);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_USER_C1, CustomID.CUSTOM_USER_C1);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_USER_E2, CustomID.CUSTOM_USER_E2);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_USER_C2, CustomID.CUSTOM_USER_C2);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_USER_E3, CustomID.CUSTOM_USER_E3);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_USER_C3, CustomID.CUSTOM_USER_C3);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_GLOSS8, CustomID.CUSTOM_GLOSS8);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_WI_G, CustomID.CUSTOM_WI_G);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_TINT_G, CustomID.CUSTOM_TINT_G);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_BLACKNESS, CustomID.CUSTOM_BLACKNESS);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_JETNESS, CustomID.CUSTOM_JETNESS);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_BLACKNESS_HUE, CustomID.CUSTOM_BLACKNESS_HUE);

            // Second group, 47 pairs, starting with the D-prefixed items. The reverse block keeps
            // the same split into two groups.
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DL, CustomID.CUSTOM_DL);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DA, CustomID.CUSTOM_DA);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DB, CustomID.CUSTOM_DB);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DC, CustomID.CUSTOM_DC);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DH, CustomID.CUSTOM_DH);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DHL, CustomID.CUSTOM_DHL);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DHA, CustomID.CUSTOM_DHA);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DHB, CustomID.CUSTOM_DHB);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DX, CustomID.CUSTOM_DX);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DY, CustomID.CUSTOM_DY);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DZ, CustomID.CUSTOM_DZ);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DSX, CustomID.CUSTOM_DSX);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DSY, CustomID.CUSTOM_DSY);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DWI_E, CustomID.CUSTOM_DWI_E);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DWI_C, CustomID.CUSTOM_DWI_C);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DTINT_C, CustomID.CUSTOM_DTINT_C);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DYI_E, CustomID.CUSTOM_DYI_E);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DYI_D, CustomID.CUSTOM_DYI_D);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DB_ISO, CustomID.CUSTOM_DB_ISO);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DGU, CustomID.CUSTOM_DGU);
            // This group also holds members without the D prefix, such as CUSTOM_MI and the
            // strength and FMC2 members, so the prefix does not tell which group an item sits in.
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_MI, CustomID.CUSTOM_MI);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DE, CustomID.CUSTOM_DE);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_CMC, CustomID.CUSTOM_CMC);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DE94, CustomID.CUSTOM_DE94);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DE00, CustomID.CUSTOM_DE00);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DEH, CustomID.CUSTOM_DEH);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DE99O, CustomID.CUSTOM_DE99O);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_STRENGTH_XYZ, CustomID.CUSTOM_STRENGTH_XYZ);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_STRENGTH_X, CustomID.CUSTOM_STRENGTH_X);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_STRENGTH_Y, CustomID.CUSTOM_STRENGTH_Y);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_STRENGTH_Z, CustomID.CUSTOM_STRENGTH_Z);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_GREYSCALE, CustomID.CUSTOM_GREYSCALE);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DWI_G, CustomID.CUSTOM_DWI_G);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DTINT_G, CustomID.CUSTOM_DTINT_G);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_KS_STRENGTH_DE, CustomID.CUSTOM_KS_STRENGTH_DE);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_KS_STRENGTH_MAX_ABS, CustomID.CUSTOM_KS_STRENGTH_MAX_ABS);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_KS_STRENGTH_APPARENT, CustomID.CUSTOM_KS_STRENGTH_APPARENT);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_STAINING_ISO105_A04, CustomID.CUSTOM_STAINING_ISO105_A04);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_FMC2, CustomID.CUSTOM_FMC2);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_FMC2_DL, CustomID.CUSTOM_FMC2_DL);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_FMC2_DCRG, CustomID.CUSTOM_FMC2_DCRG);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_FMC2_DCYB, CustomID.CUSTOM_FMC2_DCYB);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DGLOSS8, CustomID.CUSTOM_DGLOSS8);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DBLACKNESS, CustomID.CUSTOM_DBLACKNESS);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DJETNESS, CustomID.CUSTOM_DJETNESS);
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DBLACKNESS_HUE, CustomID.CUSTOM_DBLACKNESS_HUE);
            // CUSTOM_DE94SP is the last forward entry. A new custom item needs a line in both this
            // block and the reverse block to convert both ways.
            SDKToAppCustomIDConverter.Add(CustomItemAlias.CUSTOM_DE94SP, CustomID.CUSTOM_DE94SP);

            // Reverse custom-item entries, in the same order and grouping as the forward ones; for
            // example, CustomID.CUSTOM_DE00 converts to CUSTOM_DE00.
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_NONE, CustomItemAlias.CUSTOM_NONE);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_L, CustomItemAlias.CUSTOM_L);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_A, CustomItemAlias.CUSTOM_A);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_B, CustomItemAlias.CUSTOM_B);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_C, CustomItemAlias.CUSTOM_C);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_H, CustomItemAlias.CUSTOM_H);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_HL, CustomItemAlias.CUSTOM_HL);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_HA, CustomItemAlias.CUSTOM_HA);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_HB, CustomItemAlias.CUSTOM_HB);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_X, CustomItemAlias.CUSTOM_X);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_Y, CustomItemAlias.CUSTOM_Y);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_Z, CustomItemAlias.CUSTOM_Z);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_SX, CustomItemAlias.CUSTOM_SX);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_SY, CustomItemAlias.CUSTOM_SY);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_MH, CustomItemAlias.CUSTOM_MH);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_MV, CustomItemAlias.CUSTOM_MV);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_MC, CustomItemAlias.CUSTOM_MC);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_WI_E, CustomItemAlias.CUSTOM_WI_E);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_WI_C, CustomItemAlias.CUSTOM_WI_C);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_TINT_C, CustomItemAlias.CUSTOM_TINT_C);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_YI_E, CustomItemAlias.CUSTOM_YI_E);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_YI_D, CustomItemAlias.CUSTOM_YI_D);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_B_ISO, CustomItemAlias.CUSTOM_B_ISO);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_GU, CustomItemAlias.CUSTOM_GU);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_USER_E1, CustomItemAlias.CUSTOM_USER_E1);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_USER_C1, CustomItemAlias.CUSTOM_USER_C1);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_USER_E2, CustomItemAlias.CUSTOM_USER_E2);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_USER_C2, CustomItemAlias.CUSTOM_USER_C2);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_USER_E3, CustomItemAlias.CUSTOM_USER_E3);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_USER_C3, CustomItemAlias.CUSTOM_USER_C3);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_GLOSS8, CustomItemAlias.CUSTOM_GLOSS8);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_WI_G, CustomItemAlias.CUSTOM_WI_G);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_TINT_G, CustomItemAlias.CUSTOM_TINT_G);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_BLACKNESS, CustomItemAlias.CUSTOM_BLACKNESS);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_JETNESS, CustomItemAlias.CUSTOM_JETNESS);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_BLACKNESS_HUE, CustomItemAlias.CUSTOM_BLACKNESS_HUE);

            // Second reverse group of 47 entries, ending with CUSTOM_DE94SP to match the forward
            // list.
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DL, CustomItemAlias.CUSTOM_DL);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DA, CustomItemAlias.CUSTOM_DA);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DB, CustomItemAlias.CUSTOM_DB);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DC, CustomItemAlias.CUSTOM_DC);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DH, CustomItemAlias.CUSTOM_DH);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DHL, CustomItemAlias.CUSTOM_DHL);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DHA, CustomItemAlias.CUSTOM_DHA);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DHB, CustomItemAlias.CUSTOM_DHB);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DX, CustomItemAlias.CUSTOM_DX);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DY, CustomItemAlias.CUSTOM_DY);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DZ, CustomItemAlias.CUSTOM_DZ);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DSX, CustomItemAlias.CUSTOM_DSX);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DSY, CustomItemAlias.CUSTOM_DSY);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DWI_E, CustomItemAlias.CUSTOM_DWI_E);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DWI_C, CustomItemAlias.CUSTOM_DWI_C);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DTINT_C, CustomItemAlias.CUSTOM_DTINT_C);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DYI_E, CustomItemAlias.CUSTOM_DYI_E);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DYI_D, CustomItemAlias.CUSTOM_DYI_D);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DB_ISO, CustomItemAlias.CUSTOM_DB_ISO);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DGU, CustomItemAlias.CUSTOM_DGU);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_MI, CustomItemAlias.CUSTOM_MI);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DE, CustomItemAlias.CUSTOM_DE);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_CMC, CustomItemAlias.CUSTOM_CMC);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DE94, CustomItemAlias.CUSTOM_DE94);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DE00, CustomItemAlias.CUSTOM_DE00);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DEH, CustomItemAlias.CUSTOM_DEH);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DE99O, CustomItemAlias.CUSTOM_DE99O);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_STRENGTH_XYZ, CustomItemAlias.CUSTOM_STRENGTH_XYZ);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_STRENGTH_X, CustomItemAlias.CUSTOM_STRENGTH_X);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_STRENGTH_Y, CustomItemAlias.CUSTOM_STRENGTH_Y);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_STRENGTH_Z, CustomItemAlias.CUSTOM_STRENGTH_Z);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_GREYSCALE, CustomItemAlias.CUSTOM_GREYSCALE);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DWI_G, CustomItemAlias.CUSTOM_DWI_G);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DTINT_G, CustomItemAlias.CUSTOM_DTINT_G);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_KS_STRENGTH_DE, CustomItemAlias.CUSTOM_KS_STRENGTH_DE);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_KS_STRENGTH_MAX_ABS, CustomItemAlias.CUSTOM_KS_STRENGTH_MAX_ABS);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_KS_STRENGTH_APPARENT, CustomItemAlias.CUSTOM_KS_STRENGTH_APPARENT);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_STAINING_ISO105_A04, CustomItemAlias.CUSTOM_STAINING_ISO105_A04);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_FMC2, CustomItemAlias.CUSTOM_FMC2);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_FMC2_DL, CustomItemAlias.CUSTOM_FMC2_DL);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_FMC2_DCRG, CustomItemAlias.CUSTOM_FMC2_DCRG);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_FMC2_DCYB, CustomItemAlias.CUSTOM_FMC2_DCYB);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DGLOSS8, CustomItemAlias.CUSTOM_DGLOSS8);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DBLACKNESS, CustomItemAlias.CUSTOM_DBLACKNESS);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DJETNESS, CustomItemAlias.CUSTOM_DJETNESS);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DBLACKNESS_HUE, CustomItemAlias.CUSTOM_DBLACKNESS_HUE);
            AppToSDKCustomIDConverter.Add(CustomID.CUSTOM_DE94SP, CustomItemAlias.CUSTOM_DE94SP);
        }

    }
}
