// Stand-in for the instrument SDK's entry point (Dradevio.ColorManagementMISDK). It is a simulated
// device: it keeps each instrument's settings, answers every GetX with what the last SetX stored
// (starting from values inside the capabilities it reports), lists the instruments named by the
// CMMISDK_DEVICES setting, has an offline (demo) mode, and answers CANNOT_COMMAND for what a model
// cannot do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Dradevio
{
    public partial class ColorManagementMISDK
    {
        /// <summary>
        /// Names the simulated instruments, e.g. "CM-26d:1001:1.30.0000:3;CM-M6:1002": model, serial number
        /// and, optionally, firmware version (else 1.10.0000) and the number of targets it holds (else
        /// none), listed on ports 1, 2, ... in that order.
        /// </summary>
        public const string DevicesVariable = "CMMISDK_DEVICES";

        private const int DemoSerial = 99999999;

        private static ColorManagementMISDK _instance;

        private readonly Dictionary<string, Device> _devices = new Dictionary<string, Device>();
        private readonly Dictionary<int, Device> _ports = new Dictionary<int, Device>();
        private bool _offline;

        private ColorManagementMISDK()
        {
        }

        public static ColorManagementMISDK GetInstance() => _instance ??= new ColorManagementMISDK();

        private sealed class Device
        {
            public Device(string model, int serial)
            {
                Model = model;
                Serial = serial;
            }

            public string Model { get; }
            public int Serial { get; }
            public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();
            public List<SampleDataPack> Samples { get; } = new List<SampleDataPack>();
            public bool RemoteMode { get; set; }
            public string Firmware { get; set; } = "1.10.0000";
        }

        // What a model cannot do: the setting keys (by prefix) it answers CANNOT_COMMAND for.
        private static readonly Dictionary<string, Func<string, bool>> ModelLimits = new Dictionary<string, Func<string, bool>>
        {
            ["GlossCalibration"] = model => model == "CM-26dG" || model == "CM-25cG",
            ["MeasurementAngle"] = model => model == "CM-M6",
            ["Uv"] = model => model == "CM-26d" || model == "CM-26dG",
            ["SpecularComponent"] = model => model != "CM-25cG" && model != "CM-M6",
        };

        // The values each setting may take: the first is the instrument's initial value.
        private static readonly Dictionary<Type, int[]> Capabilities = new Dictionary<Type, int[]>
        {
            [typeof(ColorSpace)] = new[] { (int)ColorSpace.COL_LAB, (int)ColorSpace.COL_LCH, (int)ColorSpace.COL_LABH, (int)ColorSpace.COL_YXY, (int)ColorSpace.COL_XYZ, (int)ColorSpace.COL_MUNSELL },
            [typeof(CustomItem)] = new[] { (int)CustomItem.CUSTOM_NONE, (int)CustomItem.CUSTOM_L, (int)CustomItem.CUSTOM_A, (int)CustomItem.CUSTOM_B, (int)CustomItem.CUSTOM_DL, (int)CustomItem.CUSTOM_DA, (int)CustomItem.CUSTOM_DB, (int)CustomItem.CUSTOM_C, (int)CustomItem.CUSTOM_H, (int)CustomItem.CUSTOM_DC, (int)CustomItem.CUSTOM_DH, (int)CustomItem.CUSTOM_HL, (int)CustomItem.CUSTOM_HA, (int)CustomItem.CUSTOM_HB, (int)CustomItem.CUSTOM_DHL, (int)CustomItem.CUSTOM_DHA, (int)CustomItem.CUSTOM_DHB, (int)CustomItem.CUSTOM_X, (int)CustomItem.CUSTOM_Y, (int)CustomItem.CUSTOM_Z, (int)CustomItem.CUSTOM_DX, (int)CustomItem.CUSTOM_DY, (int)CustomItem.CUSTOM_DZ, (int)CustomItem.CUSTOM_SX, (int)CustomItem.CUSTOM_SY, (int)CustomItem.CUSTOM_DSX, (int)CustomItem.CUSTOM_DSY, (int)CustomItem.CUSTOM_MH, (int)CustomItem.CUSTOM_MV, (int)CustomItem.CUSTOM_MC, (int)CustomItem.CUSTOM_DE, (int)CustomItem.CUSTOM_CMC, (int)CustomItem.CUSTOM_DE94, (int)CustomItem.CUSTOM_DE00, (int)CustomItem.CUSTOM_DEH, (int)CustomItem.CUSTOM_MI, (int)CustomItem.CUSTOM_GU, (int)CustomItem.CUSTOM_DGU, (int)CustomItem.CUSTOM_WI_E, (int)CustomItem.CUSTOM_DWI_E, (int)CustomItem.CUSTOM_WI_C, (int)CustomItem.CUSTOM_DWI_C, (int)CustomItem.CUSTOM_TINT_C, (int)CustomItem.CUSTOM_DTINT_C, (int)CustomItem.CUSTOM_YI_E, (int)CustomItem.CUSTOM_DYI_E, (int)CustomItem.CUSTOM_YI_D, (int)CustomItem.CUSTOM_DYI_D, (int)CustomItem.CUSTOM_B_ISO, (int)CustomItem.CUSTOM_DB_ISO, (int)CustomItem.CUSTOM_DE99O, (int)CustomItem.CUSTOM_USER_E1, (int)CustomItem.CUSTOM_USER_E2, (int)CustomItem.CUSTOM_USER_E3, (int)CustomItem.CUSTOM_USER_C1, (int)CustomItem.CUSTOM_USER_C2, (int)CustomItem.CUSTOM_USER_C3, (int)CustomItem.CUSTOM_GLOSS8, (int)CustomItem.CUSTOM_STRENGTH_XYZ, (int)CustomItem.CUSTOM_STRENGTH_X, (int)CustomItem.CUSTOM_STRENGTH_Y, (int)CustomItem.CUSTOM_STRENGTH_Z, (int)CustomItem.CUSTOM_GREYSCALE, (int)CustomItem.CUSTOM_WI_G, (int)CustomItem.CUSTOM_TINT_G, (int)CustomItem.CUSTOM_DWI_G, (int)CustomItem.CUSTOM_DTINT_G, (int)CustomItem.CUSTOM_KS_STRENGTH_DE, (int)CustomItem.CUSTOM_KS_STRENGTH_MAX_ABS, (int)CustomItem.CUSTOM_KS_STRENGTH_APPARENT, (int)CustomItem.CUSTOM_STAINING_ISO105_A04, (int)CustomItem.CUSTOM_FMC2, (int)CustomItem.CUSTOM_FMC2_DL, (int)CustomItem.CUSTOM_FMC2_DCRG, (int)CustomItem.CUSTOM_FMC2_DCYB, (int)CustomItem.CUSTOM_DGLOSS8, (int)CustomItem.CUSTOM_BLACKNESS, (int)CustomItem.CUSTOM_JETNESS, (int)CustomItem.CUSTOM_BLACKNESS_HUE, (int)CustomItem.CUSTOM_DBLACKNESS, (int)CustomItem.CUSTOM_DJETNESS, (int)CustomItem.CUSTOM_DBLACKNESS_HUE, (int)CustomItem.CUSTOM_DE94SP },
            [typeof(DataId)] = new[] { (int)DataId.DATAID_SCI, (int)DataId.DATAID_SCE, (int)DataId.DATAID_WHITE, (int)DataId.DATAID_BLACK, (int)DataId.DATAID_AVERAGE, (int)DataId.DATAID_UVFULL, (int)DataId.DATAID_UVCUT },
            [typeof(DateFormat)] = new[] { (int)DateFormat.YYYY_MM_DD, (int)DateFormat.MM_DD_YYYY, (int)DateFormat.DD_MM_YYYY },
            [typeof(DisplayData)] = new[] { (int)DisplayData.DISPLAYDATA_AVERAGE, (int)DisplayData.HEADLESSDATA_LEFT },
            [typeof(DisplayType)] = new[] { (int)DisplayType.MEASCOND_DISPLAY_ABS, (int)DisplayType.MEASCOND_DISPLAY_DIF, (int)DisplayType.MEASCOND_DISPLAY_ABSDIF, (int)DisplayType.MEASCOND_DISPLAY_PASSFAIL, (int)DisplayType.MEASCOND_DISPLAY_CUSTOM, (int)DisplayType.MEASCOND_DISPLAY_ABSGRAPH, (int)DisplayType.MEASCOND_DISPLAY_DIFGRAPH, (int)DisplayType.MEASCOND_DISPLAY_SPECGRAPH, (int)DisplayType.MEASCOND_DISPLAY_MI, (int)DisplayType.MEASCOND_DISPLAY_LINE, (int)DisplayType.MEASCOND_DISPLAY_AUDI2000EC, (int)DisplayType.MEASCOND_DISPLAY_AUDI2000EP },
            [typeof(Equation)] = new[] { (int)Equation.EQU_EAB, (int)Equation.EQU_CMC, (int)Equation.EQU_E94, (int)Equation.EQU_E00, (int)Equation.EQU_EHUN, (int)Equation.EQU_E99O, (int)Equation.EQU_EPDIN, (int)Equation.EQU_ECDIN, (int)Equation.EQU_FMC2, (int)Equation.EQU_E94SP },
            [typeof(FilterIndex)] = new[] { (int)FilterIndex.FILTER_INDEX_OFF, (int)FilterIndex.FILTER_INDEX_ONLY_SAVEDDATA, (int)FilterIndex.FILTER_INDEX_ONLY_SELECTEDGROUP },
            [typeof(Illuminant)] = new[] { (int)Illuminant.ILLM_A, (int)Illuminant.ILLM_C, (int)Illuminant.ILLM_D50, (int)Illuminant.ILLM_D65, (int)Illuminant.ILLM_ID50, (int)Illuminant.ILLM_ID65, (int)Illuminant.ILLM_F2, (int)Illuminant.ILLM_F6, (int)Illuminant.ILLM_F7, (int)Illuminant.ILLM_F8, (int)Illuminant.ILLM_F10, (int)Illuminant.ILLM_F11, (int)Illuminant.ILLM_F12, (int)Illuminant.ILLM_UD, (int)Illuminant.ILLM_NONE, (int)Illuminant.ILLM_LEDB1, (int)Illuminant.ILLM_LEDB2, (int)Illuminant.ILLM_LEDB3, (int)Illuminant.ILLM_LEDB4, (int)Illuminant.ILLM_LEDB5, (int)Illuminant.ILLM_LEDBH1, (int)Illuminant.ILLM_LEDRGB1, (int)Illuminant.ILLM_LEDV1, (int)Illuminant.ILLM_LEDV2, (int)Illuminant.ILLM_UD2, (int)Illuminant.ILLM_UD3 },
            [typeof(InstrumentMode)] = new[] { (int)InstrumentMode.INSTRUMENT_MODE_STANDARD, (int)InstrumentMode.INSTRUMENT_MODE_EASY },
            [typeof(Language)] = new[] { (int)Language.LANGUAGE_JA, (int)Language.LANGUAGE_EN, (int)Language.LANGUAGE_DE, (int)Language.LANGUAGE_FR, (int)Language.LANGUAGE_ES, (int)Language.LANGUAGE_IT, (int)Language.LANGUAGE_ZH, (int)Language.LANGUAGE_PT, (int)Language.LANGUAGE_PL, (int)Language.LANGUAGE_RU, (int)Language.LANGUAGE_TR },
            [typeof(MeasArea)] = new[] { (int)MeasArea.MAV, (int)MeasArea.SAV },
            [typeof(MeasCondMode)] = new[] { (int)MeasCondMode.MEASCOND_MODE_COLOR_AND_GLOSS, (int)MeasCondMode.MEASCOND_MODE_COLOR, (int)MeasCondMode.MEASCOND_MODE_GLOSS, (int)MeasCondMode.MEASCOND_MODE_OPACITY },
            [typeof(MeasCondScie)] = new[] { (int)MeasCondScie.MEASCOND_SC_E, (int)MeasCondScie.MEASCOND_SC_I, (int)MeasCondScie.MEASCOND_SCE_SCI },
            [typeof(MeasCondUv)] = new[] { (int)MeasCondUv.MEASCOND_UV_RATIO, (int)MeasCondUv.MEASCOND_UV0, (int)MeasCondUv.MEASCOND_UV_CONTROL, (int)MeasCondUv.UV_CONTROL_D65, (int)MeasCondUv.UV_FULL_D50 },
            [typeof(Observer)] = new[] { (int)Observer.OBS_2, (int)Observer.OBS_10 },
            [typeof(OnOff)] = new[] { (int)OnOff.ON, (int)OnOff.OFF },
            [typeof(SaveMode)] = new[] { (int)SaveMode.OFF, (int)SaveMode.ON },
            [typeof(ScreenDirection)] = new[] { (int)ScreenDirection.ScreenDirection_NORMAL, (int)ScreenDirection.ScreenDirection_ROTATE },
            [typeof(ToleranceId)] = new[] { (int)ToleranceId.TOLERANCE_ID_L, (int)ToleranceId.TOLERANCE_ID_A, (int)ToleranceId.TOLERANCE_ID_B, (int)ToleranceId.TOLERANCE_ID_C, (int)ToleranceId.TOLERANCE_ID_H, (int)ToleranceId.TOLERANCE_ID_HL, (int)ToleranceId.TOLERANCE_ID_HA, (int)ToleranceId.TOLERANCE_ID_HB, (int)ToleranceId.TOLERANCE_ID_X, (int)ToleranceId.TOLERANCE_ID_Y, (int)ToleranceId.TOLERANCE_ID_Z, (int)ToleranceId.TOLERANCE_ID_SX, (int)ToleranceId.TOLERANCE_ID_SY, (int)ToleranceId.TOLERANCE_ID_DE, (int)ToleranceId.TOLERANCE_ID_CMC, (int)ToleranceId.TOLERANCE_ID_DE94, (int)ToleranceId.TOLERANCE_ID_DE00, (int)ToleranceId.TOLERANCE_ID_DEH, (int)ToleranceId.TOLERANCE_ID_MI, (int)ToleranceId.TOLERANCE_ID_GU, (int)ToleranceId.TOLERANCE_ID_WI_E, (int)ToleranceId.TOLERANCE_ID_WI_C, (int)ToleranceId.TOLERANCE_ID_TINT_C, (int)ToleranceId.TOLERANCE_ID_YI_E, (int)ToleranceId.TOLERANCE_ID_YI_D, (int)ToleranceId.TOLERANCE_ID_B_ISO, (int)ToleranceId.TOLERANCE_ID_DE99O, (int)ToleranceId.TOLERANCE_ID_DSTRENGTH_XYZ, (int)ToleranceId.TOLERANCE_ID_DSTRENGTH_X, (int)ToleranceId.TOLERANCE_ID_DSTRENGTH_Y, (int)ToleranceId.TOLERANCE_ID_DSTRENGTH_Z, (int)ToleranceId.TOLERANCE_ID_DOPACITY, (int)ToleranceId.TOLERANCE_ID_DGRAYSCALE, (int)ToleranceId.TOLERANCE_ID_WI_G, (int)ToleranceId.TOLERANCE_ID_TINT_G, (int)ToleranceId.TOLERANCE_ID_DEC_AUDI2000, (int)ToleranceId.TOLERANCE_ID_MDEC_AUDI2000, (int)ToleranceId.TOLERANCE_ID_DECM_AUDI2000, (int)ToleranceId.TOLERANCE_ID_DEP_AUDI2000, (int)ToleranceId.TOLERANCE_ID_MDEP_AUDI2000, (int)ToleranceId.TOLERANCE_ID_DEPM_AUDI2000, (int)ToleranceId.TOLERANCE_ID_DEP_DIN6175, (int)ToleranceId.TOLERANCE_ID_DEC_DIN6175, (int)ToleranceId.TOLERANCE_ID_FF, (int)ToleranceId.TOLERANCE_ID_KS_STRENGTH_DE, (int)ToleranceId.TOLERANCE_ID_KS_STRENGTH_MAX_ABS, (int)ToleranceId.TOLERANCE_ID_KS_STRENGTH_APPARENT, (int)ToleranceId.TOLERANCE_ID_STAINING_ISO105_A04, (int)ToleranceId.TOLERANCE_ID_FMC2, (int)ToleranceId.TOLERANCE_ID_FMC2_DL, (int)ToleranceId.TOLERANCE_ID_FMC2_DCRG, (int)ToleranceId.TOLERANCE_ID_FMC2_DCYB, (int)ToleranceId.TOLERANCE_ID_DGLOSS8, (int)ToleranceId.TOLERANCE_ID_DBLACKNESS, (int)ToleranceId.TOLERANCE_ID_DJETNESS, (int)ToleranceId.TOLERANCE_ID_DBLACKNESS_HUE, (int)ToleranceId.TOLERANCE_ID_DE94SP },
            [typeof(UserType)] = new[] { (int)UserType.UserType_ADMIN, (int)UserType.UserType_WORK },
        };

        private static ReturnMessage Ok() => new ReturnMessage((int)ErrorCode.NORMAL);

        private static ReturnMessage Error(ErrorCode code) => new ReturnMessage((int)code);

        // The instruments the setting names, each once, keyed by "model(serial)".
        private List<Device> ListedDevices()
        {
            var list = new List<Device>();
            string setting = Environment.GetEnvironmentVariable(DevicesVariable) ?? "";
            foreach (string entry in setting.Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = entry.Trim().Split(':');
                int serial = parts.Length > 1 && int.TryParse(parts[1], out int s) ? s : 1;
                Device device = FindOrCreate(parts[0].Trim(), serial);
                device.Firmware = parts.Length > 2 && parts[2].Trim() != "" ? parts[2].Trim() : "1.10.0000";
                if (parts.Length > 3 && int.TryParse(parts[3], out int targets) && !device.Values.ContainsKey("TargetNumbers"))
                {
                    StoreTargets(device, targets);
                }
                list.Add(device);
            }
            return list;
        }

        private Device FindOrCreate(string model, int serial)
        {
            string key = $"{model}({serial})";
            if (!_devices.TryGetValue(key, out Device device))
            {
                device = new Device(model, serial);
                _devices.Add(key, device);
            }
            return device;
        }

        private bool TryDevice(int port, out Device device) => _ports.TryGetValue(port, out device);

        private static bool Supports(Device device, string key)
        {
            foreach (var limit in ModelLimits)
            {
                if (key.StartsWith(limit.Key, StringComparison.Ordinal) && !limit.Value(device.Model))
                {
                    return false;
                }
            }
            return true;
        }

        private static T Copy<T>(T value)
        {
            if (value == null || value is string || typeof(T).IsValueType)
            {
                return value;
            }
            return JsonSerializer.Deserialize<T>(JsonSerializer.Serialize(value));
        }

        private static T Initial<T>()
        {
            if (typeof(T).IsEnum)
            {
                int[] caps = Capabilities.TryGetValue(typeof(T), out int[] c) ? c : new[] { 0 };
                return (T)Enum.ToObject(typeof(T), caps[0]);
            }
            if (typeof(T) == typeof(string))
            {
                return (T)(object)"";
            }
            if (typeof(T) == typeof(DateTime))
            {
                return (T)(object)DateTime.Today;
            }
            return typeof(T).IsValueType ? default : Activator.CreateInstance<T>();
        }

        private ReturnMessage Get<T>(int port, string key, out T value, Func<T> initial = null)
        {
            value = default;
            return TryDevice(port, out Device device) ? Get(device, key, out value, initial) : Error(ErrorCode.NO_DEVICE);
        }

        private static ReturnMessage Get<T>(Device device, string key, out T value, Func<T> initial = null)
        {
            value = default;
            if (!Supports(device, key))
            {
                return Error(ErrorCode.CANNOT_COMMAND);
            }
            if (!device.Values.TryGetValue(key, out object stored))
            {
                stored = initial != null ? initial() : Initial<T>();
                device.Values[key] = stored;
            }
            value = Copy((T)stored);
            return Ok();
        }

        private ReturnMessage Set<T>(int port, string key, T value)
        {
            if (!TryDevice(port, out Device device))
            {
                return Error(ErrorCode.NO_DEVICE);
            }
            if (!Supports(device, key))
            {
                return Error(ErrorCode.CANNOT_COMMAND);
            }
            device.Values[key] = Copy(value);
            return Ok();
        }

        // A capability: every value the setting's type may take on this instrument.
        private ReturnMessage Capability<T>(int port, string key, out CapType type, out List<int> values)
        {
            type = CapType.SELECT;
            values = null;
            if (!TryDevice(port, out Device device))
            {
                return Error(ErrorCode.NO_DEVICE);
            }
            if (!Supports(device, key))
            {
                return Error(ErrorCode.CANNOT_COMMAND);
            }
            values = Capabilities.TryGetValue(typeof(T), out int[] caps)
                ? caps.ToList()
                : Enum.GetValues(typeof(T)).Cast<object>().Select(Convert.ToInt32).Distinct().ToList();
            return Ok();
        }
    }
}
