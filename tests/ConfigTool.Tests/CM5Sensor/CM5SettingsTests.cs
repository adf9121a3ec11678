/*
 * Runs every row of Settings through one theory. The theory makes a SimpleConnect to a
 * SimulatedInstrument, applies the row's set action, then calls its get function, whose result
 * must equal the expected value under object.Equals. Case builds each row as an object array of
 * name, set, get and expected, with the name first so that a failure names the setting. xUnit
 * makes a new instance of the class for each row, so every row starts on a simulated instrument of
 * its own. A further test covers the commands for older firmware on a second instrument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CM5Instrument;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;
using Xunit;
using static DradeVio.Hathor.Sensors.CM5Sensor.CM5.CM5Const;

namespace ConfigTool.Tests.CM5Sensor
{
    /// <summary>Each setting the 001 handler reads and writes: set it over the line, read it back over the line.</summary>
    public class CM5SettingsTests : IDisposable
    {
        private readonly SimulatedInstrument _instrument = new SimulatedInstrument();

        public void Dispose()
        {
            _instrument.Dispose();
        }

        public static IEnumerable<object[]> Settings()
        {
            yield return Case("auto print", s => s.SetAutoPrint(CM5OnOffAttributeEnum.ON), s => s.GetAutoPrint(), CM5OnOffAttributeEnum.ON);
            yield return Case("calibration mode", s => s.SetCalibrationMode(CM5WhiteCalTypeEnum.USER_CALIBRATION), s => s.GetCalibrationMode(), CM5WhiteCalTypeEnum.USER_CALIBRATION);
            yield return Case("date format", s => s.SetDateFormat(CM5DateFormatEnum.DDMMYYYY), s => s.GetDateFormat(), CM5DateFormatEnum.DDMMYYYY);
            // 5 is the top of the 1 to 5 range the brightness commands take, so this checks that
            // the bound itself is accepted.
            yield return Case("brightness", s => s.SetDisplayBrightness(5), s => s.GetDisplayBrightness(), 5);
            yield return Case("key state", s => s.SetKeyState(CM5KeyTypeEnum.PRINT, CM5ValidInvalidEnum.INVALID), s => s.GetKeyState(CM5KeyTypeEnum.PRINT), CM5ValidInvalidEnum.INVALID);
            yield return Case("language", s => s.SetLanguage(CM5LanguageEnum.GERMAN), s => s.GetLanguage(), CM5LanguageEnum.GERMAN);
            yield return Case("averaging", s => s.SetManualAveragedMeasurementTimes(7), s => s.GetManualAveragedMeasurementTimes(), 7);
            yield return Case("printer baud rate", s => s.SetSerialPrinterBaudrate(CM5BaudrateEnum.BAUDRATE_19200BPS), s => s.GetSerialPrinterBaudrate(), CM5BaudrateEnum.BAUDRATE_19200BPS);
            yield return Case("shutter", s => s.SetShutterStatus(CM5ShutterStatusEnum.OPEN), s => s.GetShutterStatus(), CM5ShutterStatusEnum.OPEN);
            yield return Case("wavelength display", s => s.SetSpectralWavelengthDataDisplay(CM5DataAttrEnum.ABSORBANCE_WAVE), s => s.GetSpectralWavelengthDataDisplay(), CM5DataAttrEnum.ABSORBANCE_WAVE);
            yield return Case("hue mode", s => s.SetCalibratioCurVeModeForEuropeanPharmacopoeia(CM5HueModeEnum.GY_FIXED), s => s.GetCalibratioCurVeModeForEuropeanPharmacopoeia(), CM5HueModeEnum.GY_FIXED);
            // The two out values are packed into a tuple, so one Equals compares format and
            // delimiter together.
            yield return Case("file format", s => s.SetFileFormat(CM5FileFormatEnum.FILE_FORMAT_BDT, CM5CsvDelimiterEnum.DELIMITER_SEMICOLON_COMMA),
                s => { s.GetFileFormat(out var f, out var d); return (f, d); }, (CM5FileFormatEnum.FILE_FORMAT_BDT, CM5CsvDelimiterEnum.DELIMITER_SEMICOLON_COMMA));
            // Only the display string is compared, so the second argument, 7, is not checked here.
            yield return Case("white calibration id", s => s.SetWhiteCalibrationIdentificationId(CM5WhiteCalPlateTypeEnum.USERCAL_WHITECAL_PLATE, new DradeVio.Hathor.Libs.Core.WhiteCalibrationPlateId("A12B", 7)),
                s => s.GetWhiteCalibrationIdentificationId(CM5WhiteCalPlateTypeEnum.USERCAL_WHITECAL_PLATE).DispString, "A12B");
            // The two illuminants differ (A and D65), so values that came back swapped would fail
            // the comparison.
            yield return Case("colorimetric condition",
                s => s.SetColorimetricCondition(new CM5ColorimetricConditionData(ColorimetricConditionObserverEnum.ANGLE2, ColorimetricConditionIlluminantEnum.A,
                    ColorimetricConditionIlluminantEnum.D65, ColorimetricConditionColorSpaceEnum.HUNTER_LAB, ColorimetricConditionEquationEnum.DE2000,
                    ColorimetricConditionColorIndexEnum.YELLOWNESS_D1925)),
                s =>
                {
                    s.GetColorimetricCondition(out var c);
                    return (c.Observer, c.Illuminant1, c.Illuminant2, c.ColorSpace, c.Equation, c.ColorIndex);
                },
                (ColorimetricConditionObserverEnum.ANGLE2, ColorimetricConditionIlluminantEnum.A, ColorimetricConditionIlluminantEnum.D65,
                    ColorimetricConditionColorSpaceEnum.HUNTER_LAB, ColorimetricConditionEquationEnum.DE2000, ColorimetricConditionColorIndexEnum.YELLOWNESS_D1925));
            // Of the eight arguments, the first, third and sixth come back as the CMC, ΔE94 and
            // ΔE2000 l values (2, 1.5 and 0.5); the others are not compared.
            yield return Case("parametric coefficients", s => s.SetParametricCoefficientData(new CM5ParametricCoefficientData(2, 1, 1.5, 1, 1, 0.5, 1, 1)),
                s =>
                {
                    s.GetParametricCoefficientData(out var p);
                    return (p.ParametricCMCl, p.ParametricE1994l, p.ParametricE2000l);
                },
                (2.0, 1.5, 0.5));
            // 1.15 has no exact binary form, so this row passes only if the written and parsed
            // value comes back as exactly the same double.
            yield return Case("parametric coefficient read back as two decimals", s => s.SetParametricCoefficientData(new CM5ParametricCoefficientData(1.15, 1, 1, 1, 1, 1, 1, 1)),
                s =>
                {
                    s.GetParametricCoefficientData(out var p);
                    return p.ParametricCMCl;
                },
                1.15);
            // NONE in the middle checks that an empty slot between two set wavelengths keeps its
            // place.
            yield return Case("wavelength graph", s => s.SetWavelengthSpectralGraph(CM5WavelengthEnum.WAVE_360, CM5WavelengthEnum.NONE, CM5WavelengthEnum.WAVE_740),
                s =>
                {
                    s.GetWavelengthSpectralGraph(out var w1, out var w2, out var w3);
                    return (w1, w2, w3);
                },
                (CM5WavelengthEnum.WAVE_360, CM5WavelengthEnum.NONE, CM5WavelengthEnum.WAVE_740));
            // The lower limit is negative, and the read by LAB_L must give back its sign, the
            // upper value and the use flag.
            yield return Case("default tolerance",
                s => s.SetDefaultToleranceData(CM5ToleranceTypeEnum.COLOR_VALUE, new CM5DefaultToleranceData
                {
                    ToleranceType = DefaultToleranceToleranceTypeEnum.COLOR_VALUE, ColorValue = DefaultToleranceColorValueEnum.LAB_L,
                    UpperLimitValue = 1.5, UpperLimitUsePresence = DefaultToleranceUsePresenceEnum.USE,
                    LowerLimitValue = -0.5, LowerLimitUsePresence = DefaultToleranceUsePresenceEnum.USE,
                }),
                s =>
                {
                    s.GetDefaultToleranceColorValueData(CM5ToleranceTypeEnum.COLOR_VALUE, CM5ColorValueEnum.LAB_L, out var t);
                    return (t.UpperLimitValue, t.LowerLimitValue, t.UpperLimitUsePresence);
                },
                (1.5, -0.5, DefaultToleranceUsePresenceEnum.USE));
            // Only items 1 and 2 and colour values 1 and 9 are set, and DispCondItem3, left unset,
            // is expected to read back as NONE.
            yield return Case("custom display data",
                s => s.SetCustomDisplayData(new CM5CustomDisplayData
                {
                    DispCondItem1 = CustomDiplayDispCondItemEnum.ILLUMINANT1_MEASURED_VALUE, DispCondItem2 = CustomDiplayDispCondItemEnum.ILLUMINANT2_COLOR_EQUATION,
                    ColorValue1 = CustomDisplayColorValueEnum.LAB_L, ColorValue9 = CustomDisplayColorValueEnum.DE2000,
                }),
                s =>
                {
                    s.GetCustomDisplayData(out var d);
                    return (d.DispCondItem1, d.DispCondItem2, d.DispCondItem3, d.ColorValue1, d.ColorValue9);
                },
                (CustomDiplayDispCondItemEnum.ILLUMINANT1_MEASURED_VALUE, CustomDiplayDispCondItemEnum.ILLUMINANT2_COLOR_EQUATION, CustomDiplayDispCondItemEnum.NONE,
                    CustomDisplayColorValueEnum.LAB_L, CustomDisplayColorValueEnum.DE2000));
            // 39 values from 90 to 99.5 in quarter steps (i = 38 gives 90 + 38/4 = 99.5). Both
            // sides are joined with ; so the arrays compare element by element as text.
            yield return Case("user calibration data",
                s => s.SetUserCalibrationData(CM5MeasCondModeEnum.REFLECTANCE, CM5MeasurementAreaEnum.MAV, CM5SpecularComponentEnum.SCE,
                    new CM5UserCalibrationData(System.Linq.Enumerable.Range(0, 39).Select(i => 90.0 + i / 4.0).ToArray())),
                s => string.Join(";", s.GetUserCalibrationData(CM5MeasCondModeEnum.REFLECTANCE, CM5MeasurementAreaEnum.MAV, CM5SpecularComponentEnum.SCE).CalData),
                string.Join(";", System.Linq.Enumerable.Range(0, 39).Select(i => 90.0 + i / 4.0)));
            // ON is checked through a read followed by IsActiveAnnualCalibrationInvoke, which must
            // then give true.
            yield return Case("periodical calibration", s => s.SetPeriodicalCalibrationInfomation(CM5OnOffAttributeEnum.ON),
                s =>
                {
                    s.ReadPeriodicalCalibrationInfomation();
                    return s.IsActiveAnnualCalibrationInvoke();
                },
                true);
            // TRANSMITTANCE differs from the REFLECTANCE the instrument reports on connect, so if
            // the read left the properties unchanged, this row would fail.
            yield return Case("measurement condition", s => s.SetMeasurementCondition(CM5MeasCondModeEnum.TRANSMITTANCE, CM5MeasurementAreaEnum.SAV, CM5SpecularComponentEnum.SCE, 3),
                s =>
                {
                    // The four properties are compared only after this read from the instrument.
                    s.ReadMeasurementConditionFromSensor();
                    return (s.MeasCondMode, s.MeasurementArea, s.MeasSpecularComponent, s.MeasCondAutoAverageTimes);
                },
                (CM5MeasCondModeEnum.TRANSMITTANCE, CM5MeasurementAreaEnum.SAV, CM5SpecularComponentEnum.SCE, 3));
        }

        /// <summary>
        /// Boxing each value as object lets rows of different value types share one theory
        /// signature.
        /// </summary>
        private static object[] Case(string name, Action<AbstractCM5Series> set, Func<AbstractCM5Series, object> get, object expected)
        {
            return new object[] { name, set, get, expected };
        }

        [Theory]
        [MemberData(nameof(Settings))]
        public void SettingWrittenIsReadBack(string name, Action<AbstractCM5Series> set, Func<AbstractCM5Series, object> get, object expected)
        {
            using (var core = CM5Core.SimpleConnect(_instrument.PortName, 2000))
            {
                set(core);
                // object.Equals compares the boxed values, so expected must have the runtime type
                // get returns: a boxed int 5 equals 5 but not 5L. The message is built before
                // Assert.True is called, so get runs a second time on every row.
                Assert.True(Equals(expected, get(core)), name + ": read " + get(core));
            }
        }
    
        [Fact]
        public void FirmwareBeforeV110UsesItsOwnLanguageAndWavelengthCommands()
        {
            // A second simulated instrument, whose Firmware is set before SimpleConnect reads the
            // version.
            using (var old = new SimulatedInstrument { Firmware = "1000000" })
            using (var core = CM5Core.SimpleConnect(old.PortName, 2000))
            {
                core.SetLanguage(CM5LanguageEnum.FRENCH);
                // Language is set through the same call as on newer firmware, and the wavelength
                // display through its BeforeV1_10 pair; both are read back together as one tuple.
                core.SetSpectralWavelengthDataDisplayBeforeV1_10(CM5OnOffAttributeEnum.ON);
                Assert.Equal((CM5LanguageEnum.FRENCH, CM5OnOffAttributeEnum.ON),
                    (core.GetLanguage(), core.GetSpectralWavelengthDataDisplayBeforeV1_10()));
            }
        }
    }
}
