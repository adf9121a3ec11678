using System;
using System.Collections.Generic;
using System.Drawing;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Colorimetric;
using DradeVio.Hathor.Libs.Core.DataBuilder;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// Data class that CM-5 needs
    /// </summary>
    public class CM5CustomDisplayData
    {
        /// <summary>
        /// Mapping of CUR_DispCondItemEnum to CustomDiplayDispCondItemEnum
        /// </summary>
        static readonly Dictionary<CUR_DispCondItemEnum, CustomDiplayDispCondItemEnum> _curDispCondItemToCustomDiplayDispCondItem = new Dictionary<CUR_DispCondItemEnum, CustomDiplayDispCondItemEnum>
        {
            { CUR_DispCondItemEnum.NONE, CustomDiplayDispCondItemEnum.NONE },
            { CUR_DispCondItemEnum.ILLUMINANT1_MEASURED_VALUE, CustomDiplayDispCondItemEnum.ILLUMINANT1_MEASURED_VALUE },
            { CUR_DispCondItemEnum.ILLUMINANT1_STANDARD_VALUE, CustomDiplayDispCondItemEnum.ILLUMINANT1_STANDARD_VALUE },
            { CUR_DispCondItemEnum.ILLUMINANT1_COLOR_EQUATION, CustomDiplayDispCondItemEnum.ILLUMINANT1_COLOR_EQUATION },
            { CUR_DispCondItemEnum.ILLUMINANT2_MEASURED_VALUE, CustomDiplayDispCondItemEnum.ILLUMINANT2_MEASURED_VALUE },
            { CUR_DispCondItemEnum.ILLUMINANT2_STANDARD_VALUE, CustomDiplayDispCondItemEnum.ILLUMINANT2_STANDARD_VALUE },
            { CUR_DispCondItemEnum.ILLUMINANT2_COLOR_EQUATION, CustomDiplayDispCondItemEnum.ILLUMINANT2_COLOR_EQUATION }
        };

        /// <summary>
        /// Mapping of CUR_ColorValueEnum to CustomDisplayColorValueEnum
        /// </summary>
        static readonly Dictionary<CUR_ColorValueEnum, CustomDisplayColorValueEnum> _curColorValueToCustomDisplayColorValue = new Dictionary<CUR_ColorValueEnum, CustomDisplayColorValueEnum>
        {
            { CUR_ColorValueEnum.NONE, CustomDisplayColorValueEnum.NONE},
            { CUR_ColorValueEnum.XYZ_X, CustomDisplayColorValueEnum.XYZ_X},
            { CUR_ColorValueEnum.XYZ_Y, CustomDisplayColorValueEnum.XYZ_Y},
            { CUR_ColorValueEnum.XYZ_Z, CustomDisplayColorValueEnum.XYZ_Z},
            { CUR_ColorValueEnum.YXY_X, CustomDisplayColorValueEnum.YXY_X},
            { CUR_ColorValueEnum.YXY_Y, CustomDisplayColorValueEnum.YXY_Y},
            { CUR_ColorValueEnum.LAB_L, CustomDisplayColorValueEnum.LAB_L},
            { CUR_ColorValueEnum.LAB_A, CustomDisplayColorValueEnum.LAB_A},
            { CUR_ColorValueEnum.LAB_B, CustomDisplayColorValueEnum.LAB_B},
            { CUR_ColorValueEnum.LCH_C, CustomDisplayColorValueEnum.LCH_C},
            { CUR_ColorValueEnum.LCH_H, CustomDisplayColorValueEnum.LCH_H},
            { CUR_ColorValueEnum.HUNTER_L, CustomDisplayColorValueEnum.HUNTER_L},
            { CUR_ColorValueEnum.HUNTER_A, CustomDisplayColorValueEnum.HUNTER_A},
            { CUR_ColorValueEnum.HUNTER_B, CustomDisplayColorValueEnum.HUNTER_B},
            { CUR_ColorValueEnum.MUNSELL_HUE_ANGLE2_C, CustomDisplayColorValueEnum.MUNSELL_HUE_ANGLE2_C},
            { CUR_ColorValueEnum.MUNSELL_VALUE_ANGLE2_C, CustomDisplayColorValueEnum.MUNSELL_VALUE_ANGLE2_C},
            { CUR_ColorValueEnum.MUNSELL_CHROMA_ANGLE2_C, CustomDisplayColorValueEnum.MUNSELL_CHROMA_ANGLE2_C},
            { CUR_ColorValueEnum.MUNSELL_HUE_ANGLE2_D65, CustomDisplayColorValueEnum.MUNSELL_HUE_ANGLE2_D65},
            { CUR_ColorValueEnum.MUNSELL_VALUE_ANGLE2_D65, CustomDisplayColorValueEnum.MUNSELL_VALUE_ANGLE2_D65},
            { CUR_ColorValueEnum.MUNSELL_CHROMA_ANGLE2_D65, CustomDisplayColorValueEnum.MUNSELL_CHROMA_ANGLE2_D65},
            { CUR_ColorValueEnum.WHITENESS_E313_73, CustomDisplayColorValueEnum.WHITENESS_E313_73},
            { CUR_ColorValueEnum.WHITENESS_E313_96, CustomDisplayColorValueEnum.WHITENESS_E313_96},
            { CUR_ColorValueEnum.YELLOWNESS_E313_73, CustomDisplayColorValueEnum.YELLOWNESS_E313_73},
            { CUR_ColorValueEnum.YELLOWNESS_D1925, CustomDisplayColorValueEnum.YELLOWNESS_D1925},
            { CUR_ColorValueEnum.YELLOWNESS_E313_96, CustomDisplayColorValueEnum.YELLOWNESS_E313_96},
            { CUR_ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73, CustomDisplayColorValueEnum.BLUE_REFLECTANCE_WB_E313_73},
            { CUR_ColorValueEnum.ISO_BRIGHTNESS, CustomDisplayColorValueEnum.ISO_BRIGHTNESS},
            { CUR_ColorValueEnum.GARDNER, CustomDisplayColorValueEnum.GARDNER},
            { CUR_ColorValueEnum.IODINE, CustomDisplayColorValueEnum.IODINE},
            { CUR_ColorValueEnum.HAZEN_APHA, CustomDisplayColorValueEnum.HAZEN_APHA},
            { CUR_ColorValueEnum.PHAMA_EU, CustomDisplayColorValueEnum.PHAMA_EU},
            { CUR_ColorValueEnum.US_PHAMA, CustomDisplayColorValueEnum.US_PHAMA},
            { CUR_ColorValueEnum.USER_INDEX1, CustomDisplayColorValueEnum.USER_INDEX1},
            { CUR_ColorValueEnum.USER_INDEX2, CustomDisplayColorValueEnum.USER_INDEX2},
            { CUR_ColorValueEnum.USER_INDEX3, CustomDisplayColorValueEnum.USER_INDEX3},
            { CUR_ColorValueEnum.DE1976, CustomDisplayColorValueEnum.DE1976},
            { CUR_ColorValueEnum.CMC, CustomDisplayColorValueEnum.CMC},
            { CUR_ColorValueEnum.DE1994, CustomDisplayColorValueEnum.DE1994},
            { CUR_ColorValueEnum.DE2000, CustomDisplayColorValueEnum.DE2000},
            { CUR_ColorValueEnum.DE_HUNTER, CustomDisplayColorValueEnum.DE_HUNTER},
            { CUR_ColorValueEnum.HUNTER_WI, CustomDisplayColorValueEnum.HUNTER_WI},
            { CUR_ColorValueEnum.USER_INDEX4, CustomDisplayColorValueEnum.USER_INDEX4},
            { CUR_ColorValueEnum.USER_INDEX5, CustomDisplayColorValueEnum.USER_INDEX5},
            { CUR_ColorValueEnum.USER_INDEX6, CustomDisplayColorValueEnum.USER_INDEX6},
            { CUR_ColorValueEnum.USER_INDEX7, CustomDisplayColorValueEnum.USER_INDEX7},
            { CUR_ColorValueEnum.USER_INDEX8, CustomDisplayColorValueEnum.USER_INDEX8},
            { CUR_ColorValueEnum.USER_INDEX9, CustomDisplayColorValueEnum.USER_INDEX9},
            { CUR_ColorValueEnum.USER_INDEX10, CustomDisplayColorValueEnum.USER_INDEX10}
        };

        /// <summary>
        /// Mapping of CustomDiplayDispCondItemEnum to CUS_DispCondItemEnum
        /// </summary>
        static readonly Dictionary<CustomDiplayDispCondItemEnum, CUS_DispCondItemEnum> _customDisplayDispCondItemToCusDispCondItem = new Dictionary<CustomDiplayDispCondItemEnum, CUS_DispCondItemEnum>
        {
            { CustomDiplayDispCondItemEnum.NONE, CUS_DispCondItemEnum.NONE },
            { CustomDiplayDispCondItemEnum.ILLUMINANT1_MEASURED_VALUE, CUS_DispCondItemEnum.ILLUMINANT1_MEASURED_VALUE },
            { CustomDiplayDispCondItemEnum.ILLUMINANT1_STANDARD_VALUE, CUS_DispCondItemEnum.ILLUMINANT1_STANDARD_VALUE },
            { CustomDiplayDispCondItemEnum.ILLUMINANT1_COLOR_EQUATION, CUS_DispCondItemEnum.ILLUMINANT1_COLOR_EQUATION },
            { CustomDiplayDispCondItemEnum.ILLUMINANT2_MEASURED_VALUE, CUS_DispCondItemEnum.ILLUMINANT2_MEASURED_VALUE },
            { CustomDiplayDispCondItemEnum.ILLUMINANT2_STANDARD_VALUE, CUS_DispCondItemEnum.ILLUMINANT2_STANDARD_VALUE },
            { CustomDiplayDispCondItemEnum.ILLUMINANT2_COLOR_EQUATION, CUS_DispCondItemEnum.ILLUMINANT2_COLOR_EQUATION }
        };

        /// <summary>
        /// Mapping of CustomDisplayColorValueEnum to CUS_ColorValueEnum
        /// </summary>
        static readonly Dictionary<CustomDisplayColorValueEnum, CUS_ColorValueEnum> _customDisplayDispCondItemValueToCusColorValue = new Dictionary<CustomDisplayColorValueEnum, CUS_ColorValueEnum>
        {
            { CustomDisplayColorValueEnum.NONE, CUS_ColorValueEnum.NONE},
            { CustomDisplayColorValueEnum.XYZ_X, CUS_ColorValueEnum.XYZ_X},
            { CustomDisplayColorValueEnum.XYZ_Y, CUS_ColorValueEnum.XYZ_Y},
            { CustomDisplayColorValueEnum.XYZ_Z, CUS_ColorValueEnum.XYZ_Z},
            { CustomDisplayColorValueEnum.YXY_X, CUS_ColorValueEnum.YXY_X},
            { CustomDisplayColorValueEnum.YXY_Y, CUS_ColorValueEnum.YXY_Y},
            { CustomDisplayColorValueEnum.LAB_L, CUS_ColorValueEnum.LAB_L},
            { CustomDisplayColorValueEnum.LAB_A, CUS_ColorValueEnum.LAB_A},
            { CustomDisplayColorValueEnum.LAB_B, CUS_ColorValueEnum.LAB_B},
            { CustomDisplayColorValueEnum.LCH_C, CUS_ColorValueEnum.LCH_C},
            { CustomDisplayColorValueEnum.LCH_H, CUS_ColorValueEnum.LCH_H},
            { CustomDisplayColorValueEnum.HUNTER_L, CUS_ColorValueEnum.HUNTER_L},
            { CustomDisplayColorValueEnum.HUNTER_A, CUS_ColorValueEnum.HUNTER_A},
            { CustomDisplayColorValueEnum.HUNTER_B, CUS_ColorValueEnum.HUNTER_B},
            { CustomDisplayColorValueEnum.MUNSELL_HUE_ANGLE2_C, CUS_ColorValueEnum.MUNSELL_HUE_ANGLE2_C},
            { CustomDisplayColorValueEnum.MUNSELL_VALUE_ANGLE2_C, CUS_ColorValueEnum.MUNSELL_VALUE_ANGLE2_C},
            { CustomDisplayColorValueEnum.MUNSELL_CHROMA_ANGLE2_C, CUS_ColorValueEnum.MUNSELL_CHROMA_ANGLE2_C},
            { CustomDisplayColorValueEnum.MUNSELL_HUE_ANGLE2_D65, CUS_ColorValueEnum.MUNSELL_HUE_ANGLE2_D65},
            { CustomDisplayColorValueEnum.MUNSELL_VALUE_ANGLE2_D65, CUS_ColorValueEnum.MUNSELL_VALUE_ANGLE2_D65},
            { CustomDisplayColorValueEnum.MUNSELL_CHROMA_ANGLE2_D65, CUS_ColorValueEnum.MUNSELL_CHROMA_ANGLE2_D65},
            { CustomDisplayColorValueEnum.WHITENESS_E313_73, CUS_ColorValueEnum.WHITENESS_E313_73},
            { CustomDisplayColorValueEnum.WHITENESS_E313_96, CUS_ColorValueEnum.WHITENESS_E313_96},
            { CustomDisplayColorValueEnum.YELLOWNESS_E313_73, CUS_ColorValueEnum.YELLOWNESS_E313_73},
            { CustomDisplayColorValueEnum.YELLOWNESS_D1925, CUS_ColorValueEnum.YELLOWNESS_D1925},
            { CustomDisplayColorValueEnum.YELLOWNESS_E313_96, CUS_ColorValueEnum.YELLOWNESS_E313_96},
            { CustomDisplayColorValueEnum.BLUE_REFLECTANCE_WB_E313_73, CUS_ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73},
            { CustomDisplayColorValueEnum.ISO_BRIGHTNESS, CUS_ColorValueEnum.ISO_BRIGHTNESS},
            { CustomDisplayColorValueEnum.GARDNER, CUS_ColorValueEnum.GARDNER},
            { CustomDisplayColorValueEnum.IODINE, CUS_ColorValueEnum.IODINE},
            { CustomDisplayColorValueEnum.HAZEN_APHA, CUS_ColorValueEnum.HAZEN_APHA},
            { CustomDisplayColorValueEnum.PHAMA_EU, CUS_ColorValueEnum.PHAMA_EU},
            { CustomDisplayColorValueEnum.US_PHAMA, CUS_ColorValueEnum.US_PHAMA},
            { CustomDisplayColorValueEnum.USER_INDEX1, CUS_ColorValueEnum.USER_INDEX1},
            { CustomDisplayColorValueEnum.USER_INDEX2, CUS_ColorValueEnum.USER_INDEX2},
            { CustomDisplayColorValueEnum.USER_INDEX3, CUS_ColorValueEnum.USER_INDEX3},
            { CustomDisplayColorValueEnum.DE1976, CUS_ColorValueEnum.DE1976},
            { CustomDisplayColorValueEnum.CMC, CUS_ColorValueEnum.CMC},
            { CustomDisplayColorValueEnum.DE1994, CUS_ColorValueEnum.DE1994},
            { CustomDisplayColorValueEnum.DE2000, CUS_ColorValueEnum.DE2000},
            { CustomDisplayColorValueEnum.DE_HUNTER, CUS_ColorValueEnum.DE_HUNTER},
            { CustomDisplayColorValueEnum.HUNTER_WI, CUS_ColorValueEnum.HUNTER_WI},
            { CustomDisplayColorValueEnum.USER_INDEX4, CUS_ColorValueEnum.USER_INDEX4},
            { CustomDisplayColorValueEnum.USER_INDEX5, CUS_ColorValueEnum.USER_INDEX5},
            { CustomDisplayColorValueEnum.USER_INDEX6, CUS_ColorValueEnum.USER_INDEX6},
            { CustomDisplayColorValueEnum.USER_INDEX7, CUS_ColorValueEnum.USER_INDEX7},
            { CustomDisplayColorValueEnum.USER_INDEX8, CUS_ColorValueEnum.USER_INDEX8},
            { CustomDisplayColorValueEnum.USER_INDEX9, CUS_ColorValueEnum.USER_INDEX9},
            { CustomDisplayColorValueEnum.USER_INDEX10, CUS_ColorValueEnum.USER_INDEX10}
        };

        /// <summary>
        /// Item of custom display condition setting 1
        /// </summary>
        public CustomDiplayDispCondItemEnum DispCondItem1 { get; set; }

        /// <summary>
        /// Item of custom display condition setting 2
        /// </summary>
        public CustomDiplayDispCondItemEnum DispCondItem2 { get; set; }

        /// <summary>
        /// Item of custom display condition setting 3
        /// </summary>
        public CustomDiplayDispCondItemEnum DispCondItem3 { get; set; }

        /// <summary>
        /// Custom display setting 1
        /// </summary>
        public CustomDisplayColorValueEnum ColorValue1 { get; set; }

        /// <summary>
        /// Custom display setting 2
        /// </summary>
        public CustomDisplayColorValueEnum ColorValue2 { get; set; }

        /// <summary>
        /// Custom display setting 3
        /// </summary>
        public CustomDisplayColorValueEnum ColorValue3 { get; set; }

        /// <summary>
        /// Custom display setting 4
        /// </summary>
        public CustomDisplayColorValueEnum ColorValue4 { get; set; }

        /// <summary>
        /// Custom display setting 5
        /// </summary>
        public CustomDisplayColorValueEnum ColorValue5 { get; set; }

        /// <summary>
        /// Custom display setting 6
        /// </summary>
        public CustomDisplayColorValueEnum ColorValue6 { get; set; }

        /// <summary>
        /// Custom display setting 7
        /// </summary>
        public CustomDisplayColorValueEnum ColorValue7 { get; set; }

        /// <summary>
        /// Custom display setting 8
        /// </summary>
        public CustomDisplayColorValueEnum ColorValue8 { get; set; }

        /// <summary>
        /// Custom display setting 9
        /// </summary>
        public CustomDisplayColorValueEnum ColorValue9 { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public CM5CustomDisplayData()
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="curCommand">CUR Command</param>
        internal CM5CustomDisplayData(CUR_Command curCommand)
        {
            // Each slot is converted on its own, so one unknown value aborts the whole constructor
            // and leaves no partly filled object behind. The condition items are read from
            // Recv_DispCondItem1 to 3 and the colour values from Recv_Custom1 to 9, and each keeps
            // its slot number.
            DispCondItem1 = SetDispCondItemCUR(curCommand.Recv_DispCondItem1.Value);
            DispCondItem2 = SetDispCondItemCUR(curCommand.Recv_DispCondItem2.Value);
            DispCondItem3 = SetDispCondItemCUR(curCommand.Recv_DispCondItem3.Value);

            // Slot N of the received command always fills ColorValueN. Reordering these lines
            // would move the user's display columns into different positions.
            ColorValue1 = SetColorValueCUR(curCommand.Recv_Custom1.Value);
            ColorValue2 = SetColorValueCUR(curCommand.Recv_Custom2.Value);
            ColorValue3 = SetColorValueCUR(curCommand.Recv_Custom3.Value);
            ColorValue4 = SetColorValueCUR(curCommand.Recv_Custom4.Value);
            ColorValue5 = SetColorValueCUR(curCommand.Recv_Custom5.Value);
            ColorValue6 = SetColorValueCUR(curCommand.Recv_Custom6.Value);
            ColorValue7 = SetColorValueCUR(curCommand.Recv_Custom7.Value);
            ColorValue8 = SetColorValueCUR(curCommand.Recv_Custom8.Value);
            ColorValue9 = SetColorValueCUR(curCommand.Recv_Custom9.Value);
        }

        /// <summary>
        /// Set CM5CustomDisplayData to CUS_Command
        /// </summary>
        /// <param name="variation">Device Variation</param>
        /// <param name="firmwareVersion">Firmware Version</param>
        /// <returns>CUS Command</returns>
        internal CUS_Command SetCusCommand(DeviceVariation variation, DeviceFirmwareVersion firmwareVersion)
        {
            // The command is built for the given variation and firmware before any field is set.
            // Each Send field is then filled from the property with the same slot number, which
            // mirrors the CUR constructor so that a read followed by a write sends the same
            // settings back.
            var cusCommand = new CUS_Command(variation, firmwareVersion);
            cusCommand.Send_DispCondItem1.Value = SetDispCondItemCUS(DispCondItem1);
            cusCommand.Send_DispCondItem2.Value = SetDispCondItemCUS(DispCondItem2);
            cusCommand.Send_DispCondItem3.Value = SetDispCondItemCUS(DispCondItem3);

            // All nine colour slots are always sent, including those left at NONE. A
            // default-constructed instance therefore sends every slot as whatever NONE maps to,
            // since it is the enum's default value, and this can be used to clear the custom
            // display.
            cusCommand.Send_Custom1.Value = SetColorValueCUS(ColorValue1);
            cusCommand.Send_Custom2.Value = SetColorValueCUS(ColorValue2);
            cusCommand.Send_Custom3.Value = SetColorValueCUS(ColorValue3);
            cusCommand.Send_Custom4.Value = SetColorValueCUS(ColorValue4);
            cusCommand.Send_Custom5.Value = SetColorValueCUS(ColorValue5);
            cusCommand.Send_Custom6.Value = SetColorValueCUS(ColorValue6);
            cusCommand.Send_Custom7.Value = SetColorValueCUS(ColorValue7);
            cusCommand.Send_Custom8.Value = SetColorValueCUS(ColorValue8);
            cusCommand.Send_Custom9.Value = SetColorValueCUS(ColorValue9);
            return cusCommand;
        }

        /// <summary>
        /// Convert CustomDiplayDispCondItemEnum to CUS_DispCondItemEnum
        /// </summary>
        /// <param name="dispCondItem">
        /// Item of custom display condition setting
        /// <see cref="CustomDiplayDispCondItemEnum"/>
        /// </param>
        /// <returns>
        /// <see cref="CUS_DispCondItemEnum" />
        /// </returns>
        internal CUS_DispCondItemEnum SetDispCondItemCUS(CustomDiplayDispCondItemEnum dispCondItem)
        {
            // This lookup throws KeyNotFoundException for any value that is not in the table,
            // including an integer cast into the enum that has no matching member. Because the
            // properties are public and settable, a caller can store such a value before
            // SetCusCommand runs and causes the throw.
            return _customDisplayDispCondItemToCusDispCondItem[dispCondItem];
        }

        /// <summary>
        /// Convert CustomDisplayColorValueEnum to CUS_ColorValueEnum
        /// </summary>
        /// <param name="colorValue">
        /// Value of custom display setting
        /// <see cref="CustomDisplayColorValueEnum" />
        /// </param>
        /// <returns><see cref="CUS_ColorValueEnum" /></returns>
        internal CUS_ColorValueEnum SetColorValueCUS(CustomDisplayColorValueEnum colorValue)
        {
            // This is the outgoing counterpart of SetColorValueCUR, and the two tables have to
            // list the same members. If they differ, a value read from the device may not be
            // writable back to it, or the reverse.
            return _customDisplayDispCondItemValueToCusColorValue[colorValue];
        }

        /// <summary>
        /// Convert CUR_DispCondItemEnum to CustomDiplayDispCondItemEnum
        /// </summary>
        /// <param name="dispCondItem">
        /// Item of custom display condition setting
        /// <see cref="CUR_DispCondItemEnum" />
        /// </param>
        /// <returns><see cref="CustomDiplayDispCondItemEnum" /></returns>
        CustomDiplayDispCondItemEnum SetDispCondItemCUR(CUR_DispCondItemEnum dispCondItem)
        {
            // The lookup uses the dictionary indexer, so a received value with no entry in the
            // table throws KeyNotFoundException instead of falling back to NONE. A firmware value
            // that is added to CUR_DispCondItemEnum must also get an entry in the table above, or
            // parsing the reply will fail.
            return _curDispCondItemToCustomDiplayDispCondItem[dispCondItem];
        }

        /// <summary>
        /// Convert CUR_ColorValueEnum to CustomDisplayColorValueEnum
        /// </summary>
        /// <param name="colorValue">
        /// Value of custom display setting
        /// <see cref="CUR_ColorValueEnum" />
        /// </param>
        /// <returns><see cref="CustomDisplayColorValueEnum" /></returns>
        CustomDisplayColorValueEnum SetColorValueCUR(CUR_ColorValueEnum colorValue)
        {
            // This lookup also uses the indexer, so any CUR_ColorValueEnum member that is missing
            // from the table throws KeyNotFoundException while the CUR reply is turned into
            // display data. The table currently lists all forty-eight members by hand, from NONE
            // through USER_INDEX10, and it has to be kept in step with the enum.
            return _curColorValueToCustomDisplayColorValue[colorValue];
        }
    }

    /// <summary>
    /// Value set data builder class for CM5.
    /// </summary>
    public class CM5DataBuilder : MeasuredDataBuilder
    {
        /// <summary>
        /// Measure Data Properties
        /// </summary>
        public struct MeasuredDataProperties
        {
            /// <summary>
            /// Gets or sets the Measurement type
            /// </summary>
            /// <value><see cref="DradeVio.Hathor.Libs.Core.Property.MeasuredType"/></value>
            public MeasuredType MeasuredType { get; set; }

            /// <summary>
            /// Gets or sets the Measurement Area
            /// </summary>
            /// <value><see cref="DradeVio.Hathor.Libs.Core.Property.MeasurementArea"/></value>
            public MeasurementArea MeasurementArea { get; set; }

            /// <summary>
            /// Gets or sets the Illumination Area
            /// </summary>
            /// <value><see cref="DradeVio.Hathor.Libs.Core.Property.IlluminationArea"/></value>
            public IlluminationArea IlluminationArea { get; set; }

            /// <summary>
            /// Gets or sets the Measurement Date and Time
            /// </summary>
            /// <value>DateTimeOffset value</value>
            public DateTimeOffset MeasurementDateTime { get; set; }
        }

        SensorInfo _info;
        SensorWarningStatus _warnings;

        /// <summary>
        /// Constructor of CM5DataBuilder
        /// </summary>
        /// <param name="at">Attribute of the data to be built by this instance</param>
        /// <param name="info">Sensor Information</param>
        /// <param name="warnings">Warning Information</param>
        public CM5DataBuilder(DataAttribute at, SensorInfo info, SensorWarningStatus warnings) : base(at)
        {
            // _warnings is stored here but is not read anywhere in the members shown. The
            // two-argument constructor leaves it at its default value.
            _info = info; _warnings = warnings;
        }

        /// <summary>
        /// Constructor of CM5DataBuilder
        /// </summary>
        /// <param name="at">Attribute of the data to be built by this instance</param>
        /// <param name="info">Sensor Information</param>
        public CM5DataBuilder(DataAttribute at, SensorInfo info) : base(at)
        {
            // _info must not be null, because every builder method dereferences it to get the
            // wavelength range and the device identity.
            _info = info;
        }

        /// <summary>
        /// Creates and initialize a new instance of <see cref="SpectrumBuilder"/>.
        /// </summary>
        /// <param name="spectrumValue">array of spectrum values</param>
        /// <returns>new instance of <see cref="SpectrumBuilder"/></returns>
        public SpectrumBuilder NewSpectrum(double[] spectrumValue)
        {
            // The wavelength count must equal the sensor's configured size exactly, because the
            // builder below uses From, Pitch and Size from the sensor info and the data array is
            // expected to fill that grid. For example, a From of 360 with a Pitch of 10 and a Size
            // of 41 covers 360 to 760, so only an array of exactly 41 values is accepted. A null
            // array throws a NullReferenceException here, before the range check can run.
            if (spectrumValue.Length != _info.WavelengthSize.Value)
                throw new HathorApplicationException("Spectrum count is Invalid for CM5 Data", "");

            // The base builder is fetched first and only then configured, so the length check
            // above stops a mismatched spectrum before a builder is created.
            var builder = base.NewSpectrum();
            // The wavelength range and the device identity always come from _info and never from
            // the caller. This keeps every spectrum tied to the sensor the builder was created
            // for.
            builder
                .From(_info.WavelengthFrom.Value)
                .Pitch(_info.WavelengthPitch.Value)
                .Size(_info.WavelengthSize.Value)
                .Data(spectrumValue)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial);
            return builder;
        }

        /// <summary>
        /// Creates and initialize a new XYZ value by <see cref="XYZBuilder"/> instance.
        /// </summary>
        /// <param name="x">x</param>
        /// <param name="y">y</param>
        /// <param name="z">z</param>
        /// <param name="ill">Illuminant</param>
        /// <param name="obs">Observer</param>
        /// <returns>new instance of <see cref="XYZBuilder"/></returns>
        public XYZBuilder NewColor(double x, double y, double z, IlluminantEnum ill, ObserverEnum obs)
        {
            // This calls the parameterless base NewColor overload, not this method, because the
            // argument list is different. The tristimulus values are stored as given, with no
            // range check.
            var builder = NewColor();
            builder.X(x).Y(y).Z(z).Illuminant(ill).Observer(obs).MeasuredBy(_info.Name, _info.Variation, _info.Serial);
            return builder;
        }

        /// <summary>
        /// Creates and initialize a new Colorimetric value by <see cref="ColorimetricBuilder"/> instance.
        /// </summary>
        /// <param name="data">colorimetric data</param>
        /// <returns>new instance of <see cref="ColorimetricBuilder"/></returns>
        public ColorimetricBuilder NewColorimetric(Dictionary<ColorimetricTypeEnum, string> data)
        {
            // The dictionary is passed to the builder as it is, and only the device identity is
            // added. Its string values are not checked or parsed here.
            var builder = base.NewColorimetric();
            builder.ColorimetricDictionary(data).MeasuredBy(_info.Name, _info.Variation, _info.Serial);
            return builder;
        }

        /// <summary>
        /// Creates and initialize a new instance of <see cref="SpectrumBuilder"/> filling in the properties.
        /// </summary>
        /// <param name="measuredDataProperties">Properties of the measurement for Measured data</param>
        /// <param name="sensorUserCalibrationMode">Mode of UserCalibration</param>
        /// <returns>new instance of <see cref="SpectrumBuilder"/></returns>
        public SpectrumBuilder NewSpectrum(MeasuredDataProperties measuredDataProperties,
            SensorUserCalibrationMode sensorUserCalibrationMode)
        {
            // Unlike the overload that takes an array, this one does no length check and sets no
            // Data. The caller is expected to supply the spectrum values later, and they must
            // match the Size taken from _info.
            var builder = base.NewSpectrum();

            // Set properties to builder
            builder
                .Property(sensorUserCalibrationMode)
                .From(_info.WavelengthFrom.Value)
                .Pitch(_info.WavelengthPitch.Value)
                .Size(_info.WavelengthSize.Value)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial)
                .Property(_info.FirmwareVersion)
                .Property(DeviceManufacture.DradeVio)
                .Property(measuredDataProperties.MeasurementArea)
                .Property(measuredDataProperties.IlluminationArea)
                .Property(measuredDataProperties.MeasuredType)
                .Property(BandPassCorrection.HasCorrection)
                .Property(DeviceLightSource.Xenon)
                .TimeStamp(measuredDataProperties.MeasurementDateTime);

            return builder;
        }

        /// <summary>
        /// Creates and initialize a new instance of <see cref="XYZBuilder"/> filling in the properties.
        /// </summary>
        /// <param name="measuredDataProperties">Properties of the measurement for XYZBuilder data</param>
        /// <param name="sensorUserCalibrationMode">Mode of UserCalibration</param>
        /// <returns>new instance of <see cref="XYZBuilder"/></returns>
        public XYZBuilder NewColor(MeasuredDataProperties measuredDataProperties,
            SensorUserCalibrationMode sensorUserCalibrationMode)
        {
            // This sets the same fixed properties as the spectrum overload but no wavelength
            // range, because tristimulus data has no spectral grid. IlluminationArea is applied
            // as well.
            var builder = NewColor();

            // Set properties to builder
            builder
                .Property(sensorUserCalibrationMode)
                .MeasuredBy(_info.Name, _info.Variation, _info.Serial)
                .Property(_info.FirmwareVersion)
                .Property(DeviceManufacture.DradeVio)
                .Property(measuredDataProperties.MeasurementArea)
                .Property(measuredDataProperties.IlluminationArea)
                .Property(measuredDataProperties.MeasuredType)
                .Property(BandPassCorrection.HasCorrection)
                .Property(DeviceLightSource.Xenon)
                .TimeStamp(measuredDataProperties.MeasurementDateTime);

            return builder;
        }
    }
}
