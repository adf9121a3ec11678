/*
 * Holds one set of display conditions (observer, two illuminants, color space, equation and color
 * index) and converts it to and from the device command types. Data read from the device comes in
 * through the internal constructor, which looks up each received field of a CRR_Command in a
 * static receive map. Data going out leaves through GetCRSCommand, which looks up each property in
 * the matching send map and writes the result into a new CRS_Command. The ten static dictionaries
 * are shared by all instances, and no code here changes them after they are filled. Callers can
 * also build an instance directly with the public constructor and then call GetCRSCommand.
 */
using DradeVio.Hathor.Libs.Core.Property;
using System.Collections.Generic;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// Immutable value object. All six properties are get-only and are set once by one of the two
    /// constructors, so an instance can be shared and converted any number of times without
    /// changing.
    /// </summary>
    public class CM5ColorimetricConditionData
    {
        /// <summary>
        /// Stores the six values as given, with no checks. A value that has no entry in the
        /// matching send map is accepted here, but it makes GetCRSCommand throw
        /// KeyNotFoundException later.
        /// </summary>
        public CM5ColorimetricConditionData(
            ColorimetricConditionObserverEnum observer,
            ColorimetricConditionIlluminantEnum illuminant1,
            ColorimetricConditionIlluminantEnum illuminant2,
            ColorimetricConditionColorSpaceEnum colorSpace,
            ColorimetricConditionEquationEnum equation,
            ColorimetricConditionColorIndexEnum colorIndex
            )
        {
            Observer = observer;
            Illuminant1 = illuminant1;
            Illuminant2 = illuminant2;
            ColorSpace = colorSpace;
            Equation = equation;
            ColorIndex = colorIndex;
        }

        /// <summary>
        /// Builds the condition from a received reply by reading each field's Value and mapping it
        /// through the receive dictionaries. A dictionary indexer throws KeyNotFoundException when
        /// the key is missing, so a received value outside the listed entries stops construction;
        /// no default is substituted.
        /// </summary>
        internal CM5ColorimetricConditionData(CRR_Command crrcommand)
        {
            Observer = _crrDispCondObsToColorimetricConditionObserver[crrcommand.Recv_DispCondObs1.Value];
            // Both illuminant fields go through the same map, so Illuminant1 and Illuminant2
            // accept exactly the same set of values, NONE included.
            Illuminant1 = _crrDispCondIllToColorimetricConditionIlluminant[crrcommand.Recv_DispCondIll1.Value];
            Illuminant2 = _crrDispCondIllToColorimetricConditionIlluminant[crrcommand.Recv_DispCondIll2.Value];
            ColorSpace = _crrDispCondColorSpaceToColorimetricConditionColorSpace[crrcommand.Recv_DispCondColorSpace.Value];
            Equation = _crrDispCondEquationToColorimetricConditionEquation[crrcommand.Recv_DispCondEquation.Value];
            // The color index is read from Recv_Index but mapped through the index dictionary in
            // the same way as the other fields.
            ColorIndex = _crrDispCondIndexToColorimetricConditionColorIndex[crrcommand.Recv_Index.Value];
        }

        public ColorimetricConditionObserverEnum Observer { get; }
        public ColorimetricConditionIlluminantEnum Illuminant1 { get; }
        public ColorimetricConditionIlluminantEnum Illuminant2 { get; }
        public ColorimetricConditionColorSpaceEnum ColorSpace { get; }
        public ColorimetricConditionEquationEnum Equation { get; }
        public ColorimetricConditionColorIndexEnum ColorIndex { get; }

        /// <summary>
        /// Creates a fresh CRS_Command and fills its six send fields from the properties through
        /// the send maps. variation and firmwareVersion are passed only to the CRS_Command
        /// constructor; the mapped values do not depend on them. Each call returns a new command,
        /// so the result can be changed or sent without touching this instance. Example: an
        /// instance read with ANGLE10 and D65 yields Send_DispCondObs1 =
        /// CRS_DispCondObsEnum.ANGLE10 and Send_DispCondIll1 = CRS_DispCondIllEnum.D65.
        /// </summary>
        internal CRS_Command GetCRSCommand(DeviceVariation variation, DeviceFirmwareVersion firmwareVersion)
        {
            var c = new CRS_Command(variation, firmwareVersion);
            c.Send_DispCondObs1.Value = _colorimetricConditionObserverToCrsDispCondObs[Observer];
            c.Send_DispCondIll1.Value = _colorimetricConditionIlluminantToCrsDispCondIll[Illuminant1];
            // Illuminant2 uses the same send map as Illuminant1, so both accept the same values.
            c.Send_DispCondIll2.Value = _colorimetricConditionIlluminantToCrsDispCondIll[Illuminant2];
            c.Send_DispCondColorSpace.Value = _colorimetricConditionColorSpaceToCrsDispCondColorSpace[ColorSpace];
            c.Send_DispCondEquation.Value = _colorimetricConditionEquationToCrsDispCondEquation[Equation];
            // The index is written to Send_Index, and the lookup throws KeyNotFoundException if
            // ColorIndex has no entry.
            c.Send_Index.Value = _colorimetricConditionColorIndexToCrsDispCondIndex[ColorIndex];

            return c;
        }

        /// <summary>
        /// Receive map for the observer. Every receive map pairs members of the same name, and each
        /// value it can produce is also a key in the matching send map. So an instance built from a
        /// reply can always be converted back by GetCRSCommand without a missing-key error.
        /// </summary>
        private static readonly Dictionary<CRR_DispCondObsEnum, ColorimetricConditionObserverEnum> _crrDispCondObsToColorimetricConditionObserver = new Dictionary<CRR_DispCondObsEnum, ColorimetricConditionObserverEnum>()
        {
            { CRR_DispCondObsEnum.ANGLE2, ColorimetricConditionObserverEnum.ANGLE2 },
            { CRR_DispCondObsEnum.ANGLE10, ColorimetricConditionObserverEnum.ANGLE10 }
        };

        /// <summary>
        /// Shared by both illuminant fields and holds 14 entries. NONE is a listed key, so a reply
        /// carrying it maps normally instead of throwing. A member added to CRR_DispCondIllEnum
        /// needs an entry here, or the constructor throws when the device reports it.
        /// </summary>
        private static readonly Dictionary<CRR_DispCondIllEnum, ColorimetricConditionIlluminantEnum> _crrDispCondIllToColorimetricConditionIlluminant = new Dictionary<CRR_DispCondIllEnum, ColorimetricConditionIlluminantEnum>()
        {
            { CRR_DispCondIllEnum.NONE, ColorimetricConditionIlluminantEnum.NONE },
            { CRR_DispCondIllEnum.A, ColorimetricConditionIlluminantEnum.A },
            { CRR_DispCondIllEnum.C, ColorimetricConditionIlluminantEnum.C },
            { CRR_DispCondIllEnum.D50, ColorimetricConditionIlluminantEnum.D50 },
            { CRR_DispCondIllEnum.D65, ColorimetricConditionIlluminantEnum.D65 },
            { CRR_DispCondIllEnum.F2, ColorimetricConditionIlluminantEnum.F2 },
            { CRR_DispCondIllEnum.F6, ColorimetricConditionIlluminantEnum.F6 },
            { CRR_DispCondIllEnum.F7, ColorimetricConditionIlluminantEnum.F7 },
            { CRR_DispCondIllEnum.F8, ColorimetricConditionIlluminantEnum.F8 },
            { CRR_DispCondIllEnum.F10, ColorimetricConditionIlluminantEnum.F10 },
            { CRR_DispCondIllEnum.F11, ColorimetricConditionIlluminantEnum.F11 },
            { CRR_DispCondIllEnum.F12, ColorimetricConditionIlluminantEnum.F12 },
            { CRR_DispCondIllEnum.ID50, ColorimetricConditionIlluminantEnum.ID50 },
            { CRR_DispCondIllEnum.ID65, ColorimetricConditionIlluminantEnum.ID65 }
        };

        /// <summary>
        /// Holds twelve color spaces. Member names such as MANCEL_G and PHAMA_EU are used exactly
        /// as the enums spell them on both sides. A new color space needs an entry here and in the
        /// send map, or reading or writing it throws.
        /// </summary>
        private static readonly Dictionary<CRR_DispCondColorSpaceEnum, ColorimetricConditionColorSpaceEnum> _crrDispCondColorSpaceToColorimetricConditionColorSpace = new Dictionary<CRR_DispCondColorSpaceEnum, ColorimetricConditionColorSpaceEnum>()
        {
            { CRR_DispCondColorSpaceEnum.LAB, ColorimetricConditionColorSpaceEnum.LAB },
            { CRR_DispCondColorSpaceEnum.LCH, ColorimetricConditionColorSpaceEnum.LCH },
            { CRR_DispCondColorSpaceEnum.HUNTER_LAB, ColorimetricConditionColorSpaceEnum.HUNTER_LAB },
            { CRR_DispCondColorSpaceEnum.YXY, ColorimetricConditionColorSpaceEnum.YXY },
            { CRR_DispCondColorSpaceEnum.XYZ, ColorimetricConditionColorSpaceEnum.XYZ },
            { CRR_DispCondColorSpaceEnum.MANCEL_G, ColorimetricConditionColorSpaceEnum.MANCEL_G },
            { CRR_DispCondColorSpaceEnum.MANCEL_D65, ColorimetricConditionColorSpaceEnum.MANCEL_D65 },
            { CRR_DispCondColorSpaceEnum.GARDNER, ColorimetricConditionColorSpaceEnum.GARDNER },
            { CRR_DispCondColorSpaceEnum.IODINE, ColorimetricConditionColorSpaceEnum.IODINE },
            { CRR_DispCondColorSpaceEnum.HAZEN_APHA, ColorimetricConditionColorSpaceEnum.HAZEN_APHA },
            { CRR_DispCondColorSpaceEnum.PHAMA_EU, ColorimetricConditionColorSpaceEnum.PHAMA_EU },
            { CRR_DispCondColorSpaceEnum.US_PHAMA, ColorimetricConditionColorSpaceEnum.US_PHAMA }
        };

        /// <summary>
        /// Holds six equations, NONE included. Each key maps to the common member of the same name.
        /// </summary>
        private static readonly Dictionary<CRR_DispCondEquationEnum, ColorimetricConditionEquationEnum> _crrDispCondEquationToColorimetricConditionEquation = new Dictionary<CRR_DispCondEquationEnum, ColorimetricConditionEquationEnum>()
        {
            { CRR_DispCondEquationEnum.NONE, ColorimetricConditionEquationEnum.NONE },
            { CRR_DispCondEquationEnum.DE1976, ColorimetricConditionEquationEnum.DE1976 },
            { CRR_DispCondEquationEnum.CMC, ColorimetricConditionEquationEnum.CMC },
            { CRR_DispCondEquationEnum.DE1994, ColorimetricConditionEquationEnum.DE1994 },
            { CRR_DispCondEquationEnum.DE2000, ColorimetricConditionEquationEnum.DE2000 },
            { CRR_DispCondEquationEnum.HUNTER_LAB_DE, ColorimetricConditionEquationEnum.HUNTER_LAB_DE }
        };

        /// <summary>
        /// Holds nineteen index entries. HUNTER_WI sits between USER_INDEX3 and USER_INDEX4 in the
        /// listing, but the order of entries in an initializer has no effect on lookup.
        /// </summary>
        private static readonly Dictionary<CRR_DispCondIndexEnum, ColorimetricConditionColorIndexEnum> _crrDispCondIndexToColorimetricConditionColorIndex = new Dictionary<CRR_DispCondIndexEnum, ColorimetricConditionColorIndexEnum>()
        {
            { CRR_DispCondIndexEnum.NONE, ColorimetricConditionColorIndexEnum.NONE },
            { CRR_DispCondIndexEnum.WHITENESS_E313_73, ColorimetricConditionColorIndexEnum.WHITENESS_E313_73 },
            { CRR_DispCondIndexEnum.WHITENESS_E313_96, ColorimetricConditionColorIndexEnum.WHITENESS_E313_96 },
            { CRR_DispCondIndexEnum.YELLOWNESS_E313_73, ColorimetricConditionColorIndexEnum.YELLOWNESS_E313_73 },
            { CRR_DispCondIndexEnum.YELLOWNESS_D1925, ColorimetricConditionColorIndexEnum.YELLOWNESS_D1925 },
            { CRR_DispCondIndexEnum.YELLOWNESS_E313_96, ColorimetricConditionColorIndexEnum.YELLOWNESS_E313_96 },
            { CRR_DispCondIndexEnum.BLUE_REFLECTANCE_WB_E313_73, ColorimetricConditionColorIndexEnum.BLUE_REFLECTANCE_WB_E313_73 },
            { CRR_DispCondIndexEnum.ISO_BRIGHTNESS, ColorimetricConditionColorIndexEnum.ISO_BRIGHTNESS },
            { CRR_DispCondIndexEnum.USER_INDEX1, ColorimetricConditionColorIndexEnum.USER_INDEX1 },
            { CRR_DispCondIndexEnum.USER_INDEX2, ColorimetricConditionColorIndexEnum.USER_INDEX2 },
            { CRR_DispCondIndexEnum.USER_INDEX3, ColorimetricConditionColorIndexEnum.USER_INDEX3 },
            { CRR_DispCondIndexEnum.HUNTER_WI, ColorimetricConditionColorIndexEnum.HUNTER_WI },
            { CRR_DispCondIndexEnum.USER_INDEX4, ColorimetricConditionColorIndexEnum.USER_INDEX4 },
            { CRR_DispCondIndexEnum.USER_INDEX5, ColorimetricConditionColorIndexEnum.USER_INDEX5 },
            { CRR_DispCondIndexEnum.USER_INDEX6, ColorimetricConditionColorIndexEnum.USER_INDEX6 },
            { CRR_DispCondIndexEnum.USER_INDEX7, ColorimetricConditionColorIndexEnum.USER_INDEX7 },
            { CRR_DispCondIndexEnum.USER_INDEX8, ColorimetricConditionColorIndexEnum.USER_INDEX8 },
            { CRR_DispCondIndexEnum.USER_INDEX9, ColorimetricConditionColorIndexEnum.USER_INDEX9 },
            { CRR_DispCondIndexEnum.USER_INDEX10, ColorimetricConditionColorIndexEnum.USER_INDEX10 }
        };

        /// <summary>
        /// Send map for the observer and the mirror of the receive observer map. Any value missing
        /// here makes GetCRSCommand throw, even when the public constructor accepted it.
        /// </summary>
        private static readonly Dictionary<ColorimetricConditionObserverEnum, CRS_DispCondObsEnum> _colorimetricConditionObserverToCrsDispCondObs = new Dictionary<ColorimetricConditionObserverEnum, CRS_DispCondObsEnum>()
        {
            {  ColorimetricConditionObserverEnum.ANGLE2, CRS_DispCondObsEnum.ANGLE2 },
            {  ColorimetricConditionObserverEnum.ANGLE10, CRS_DispCondObsEnum.ANGLE10 }
        };

        /// <summary>
        /// Mirror of the receive illuminant map, with the same 14 names. Both Illuminant1 and
        /// Illuminant2 are looked up here.
        /// </summary>
        private static readonly Dictionary<ColorimetricConditionIlluminantEnum, CRS_DispCondIllEnum> _colorimetricConditionIlluminantToCrsDispCondIll = new Dictionary<ColorimetricConditionIlluminantEnum, CRS_DispCondIllEnum>()
        {
            { ColorimetricConditionIlluminantEnum.NONE, CRS_DispCondIllEnum.NONE },
            { ColorimetricConditionIlluminantEnum.A, CRS_DispCondIllEnum.A },
            { ColorimetricConditionIlluminantEnum.C, CRS_DispCondIllEnum.C },
            { ColorimetricConditionIlluminantEnum.D50, CRS_DispCondIllEnum.D50 },
            { ColorimetricConditionIlluminantEnum.D65, CRS_DispCondIllEnum.D65 },
            { ColorimetricConditionIlluminantEnum.F2, CRS_DispCondIllEnum.F2 },
            { ColorimetricConditionIlluminantEnum.F6, CRS_DispCondIllEnum.F6 },
            { ColorimetricConditionIlluminantEnum.F7, CRS_DispCondIllEnum.F7 },
            { ColorimetricConditionIlluminantEnum.F8, CRS_DispCondIllEnum.F8 },
            { ColorimetricConditionIlluminantEnum.F10, CRS_DispCondIllEnum.F10 },
            { ColorimetricConditionIlluminantEnum.F11, CRS_DispCondIllEnum.F11 },
            { ColorimetricConditionIlluminantEnum.F12, CRS_DispCondIllEnum.F12 },
            { ColorimetricConditionIlluminantEnum.ID50, CRS_DispCondIllEnum.ID50 },
            { ColorimetricConditionIlluminantEnum.ID65, CRS_DispCondIllEnum.ID65 }
        };

        /// <summary>
        /// Mirror of the receive color space map, with the same twelve names, so a value read from
        /// the device converts back unchanged.
        /// </summary>
        private static readonly Dictionary<ColorimetricConditionColorSpaceEnum, CRS_DispCondColorSpaceEnum> _colorimetricConditionColorSpaceToCrsDispCondColorSpace = new Dictionary<ColorimetricConditionColorSpaceEnum, CRS_DispCondColorSpaceEnum>()
        {
            { ColorimetricConditionColorSpaceEnum.LAB, CRS_DispCondColorSpaceEnum.LAB },
            { ColorimetricConditionColorSpaceEnum.LCH, CRS_DispCondColorSpaceEnum.LCH },
            { ColorimetricConditionColorSpaceEnum.HUNTER_LAB, CRS_DispCondColorSpaceEnum.HUNTER_LAB },
            { ColorimetricConditionColorSpaceEnum.YXY, CRS_DispCondColorSpaceEnum.YXY },
            { ColorimetricConditionColorSpaceEnum.XYZ, CRS_DispCondColorSpaceEnum.XYZ },
            { ColorimetricConditionColorSpaceEnum.MANCEL_G, CRS_DispCondColorSpaceEnum.MANCEL_G },
            { ColorimetricConditionColorSpaceEnum.MANCEL_D65, CRS_DispCondColorSpaceEnum.MANCEL_D65 },
            { ColorimetricConditionColorSpaceEnum.GARDNER, CRS_DispCondColorSpaceEnum.GARDNER },
            { ColorimetricConditionColorSpaceEnum.IODINE, CRS_DispCondColorSpaceEnum.IODINE },
            { ColorimetricConditionColorSpaceEnum.HAZEN_APHA, CRS_DispCondColorSpaceEnum.HAZEN_APHA },
            { ColorimetricConditionColorSpaceEnum.PHAMA_EU, CRS_DispCondColorSpaceEnum.PHAMA_EU },
            { ColorimetricConditionColorSpaceEnum.US_PHAMA, CRS_DispCondColorSpaceEnum.US_PHAMA }
        };

        /// <summary>
        /// Mirror of the receive equation map, with the same six names.
        /// </summary>
        private static readonly Dictionary<ColorimetricConditionEquationEnum, CRS_DispCondEquationEnum> _colorimetricConditionEquationToCrsDispCondEquation = new Dictionary<ColorimetricConditionEquationEnum, CRS_DispCondEquationEnum>()
        {
            { ColorimetricConditionEquationEnum.NONE, CRS_DispCondEquationEnum.NONE },
            { ColorimetricConditionEquationEnum.DE1976, CRS_DispCondEquationEnum.DE1976 },
            { ColorimetricConditionEquationEnum.CMC, CRS_DispCondEquationEnum.CMC },
            { ColorimetricConditionEquationEnum.DE1994, CRS_DispCondEquationEnum.DE1994 },
            { ColorimetricConditionEquationEnum.DE2000, CRS_DispCondEquationEnum.DE2000 },
            { ColorimetricConditionEquationEnum.HUNTER_LAB_DE, CRS_DispCondEquationEnum.HUNTER_LAB_DE }
        };

        /// <summary>
        /// Mirror of the receive index map, with the same nineteen names. Keep the two lists in
        /// step when adding an index, or a read value may fail to convert back.
        /// </summary>
        private static readonly Dictionary<ColorimetricConditionColorIndexEnum, CRS_DispCondIndexEnum> _colorimetricConditionColorIndexToCrsDispCondIndex = new Dictionary<ColorimetricConditionColorIndexEnum, CRS_DispCondIndexEnum>()
        {
            { ColorimetricConditionColorIndexEnum.NONE, CRS_DispCondIndexEnum.NONE },
            { ColorimetricConditionColorIndexEnum.WHITENESS_E313_73, CRS_DispCondIndexEnum.WHITENESS_E313_73 },
            { ColorimetricConditionColorIndexEnum.WHITENESS_E313_96, CRS_DispCondIndexEnum.WHITENESS_E313_96 },
            { ColorimetricConditionColorIndexEnum.YELLOWNESS_E313_73, CRS_DispCondIndexEnum.YELLOWNESS_E313_73 },
            { ColorimetricConditionColorIndexEnum.YELLOWNESS_D1925, CRS_DispCondIndexEnum.YELLOWNESS_D1925 },
            { ColorimetricConditionColorIndexEnum.YELLOWNESS_E313_96, CRS_DispCondIndexEnum.YELLOWNESS_E313_96 },
            { ColorimetricConditionColorIndexEnum.BLUE_REFLECTANCE_WB_E313_73, CRS_DispCondIndexEnum.BLUE_REFLECTANCE_WB_E313_73 },
            { ColorimetricConditionColorIndexEnum.ISO_BRIGHTNESS, CRS_DispCondIndexEnum.ISO_BRIGHTNESS },
            { ColorimetricConditionColorIndexEnum.USER_INDEX1, CRS_DispCondIndexEnum.USER_INDEX1 },
            { ColorimetricConditionColorIndexEnum.USER_INDEX2, CRS_DispCondIndexEnum.USER_INDEX2 },
            { ColorimetricConditionColorIndexEnum.USER_INDEX3, CRS_DispCondIndexEnum.USER_INDEX3 },
            { ColorimetricConditionColorIndexEnum.HUNTER_WI, CRS_DispCondIndexEnum.HUNTER_WI },
            { ColorimetricConditionColorIndexEnum.USER_INDEX4, CRS_DispCondIndexEnum.USER_INDEX4 },
            { ColorimetricConditionColorIndexEnum.USER_INDEX5, CRS_DispCondIndexEnum.USER_INDEX5 },
            { ColorimetricConditionColorIndexEnum.USER_INDEX6, CRS_DispCondIndexEnum.USER_INDEX6 },
            { ColorimetricConditionColorIndexEnum.USER_INDEX7, CRS_DispCondIndexEnum.USER_INDEX7 },
            { ColorimetricConditionColorIndexEnum.USER_INDEX8, CRS_DispCondIndexEnum.USER_INDEX8 },
            { ColorimetricConditionColorIndexEnum.USER_INDEX9, CRS_DispCondIndexEnum.USER_INDEX9 },
            { ColorimetricConditionColorIndexEnum.USER_INDEX10, CRS_DispCondIndexEnum.USER_INDEX10 }
        };
    }
}
