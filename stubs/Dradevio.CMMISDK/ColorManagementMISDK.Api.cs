// Stand-in for the instrument SDK (Dradevio.ColorManagementMISDK): the calls the program makes, each
// kept by the simulated instrument on the given port.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Dradevio
{
    public partial class ColorManagementMISDK
    {
        #region connection

        public ReturnMessage SetOfflineMode(OnOff mode)
        {
            _offline = mode == OnOff.ON;
            return Ok();
        }

        public ReturnMessage GetDeviceList(ref Dictionary<int, string> devices, bool withBluetooth)
        {
            devices = new Dictionary<int, string>();
            var listed = ListedDevices();
            for (int i = 0; i < listed.Count; i++)
            {
                devices.Add(i + 1, $"{listed[i].Model}({listed[i].Serial})");
            }
            return Ok();
        }

        public ReturnMessage Connect(int port)
        {
            var listed = ListedDevices();
            if (port < 1 || port > listed.Count)
            {
                return Error(ErrorCode.NO_DEVICE);
            }
            _ports[port] = listed[port - 1];
            return Ok();
        }

        /// <summary>
        /// Offline: target is a model name (a "_N" variant suffix is ignored) and a simulated
        /// instrument of it is made. Online: "COMn", "IPa.b.c.d", or a listed model or "model(serial)".
        /// The instrument is then reached on port 0.
        /// </summary>
        public ReturnMessage ConnectInstrument(string target)
        {
            Device device;
            if (_offline)
            {
                device = FindOrCreate(target.Split('_')[0], DemoSerial);
            }
            else
            {
                var listed = ListedDevices();
                if (target.StartsWith("COM", StringComparison.Ordinal) && int.TryParse(target.Substring(3), out int port))
                {
                    device = port >= 1 && port <= listed.Count ? listed[port - 1] : null;
                }
                else if (target.StartsWith("IP", StringComparison.Ordinal))
                {
                    device = listed.FirstOrDefault(d => Addresses(d, listed.IndexOf(d)).Contains(target.Substring(2)));
                }
                else
                {
                    device = listed.FirstOrDefault(d => target == $"{d.Model}({d.Serial})") ?? listed.FirstOrDefault(d => d.Model == target);
                }
            }
            if (device == null)
            {
                return Error(ErrorCode.NO_DEVICE);
            }
            _ports[0] = device;
            return Ok();
        }

        public ReturnMessage DisConnect(int port)
        {
            return _ports.Remove(port) ? Ok() : Error(ErrorCode.NO_DEVICE);
        }

        public ReturnMessage GetInstrumentInfo(out InstrumentInfo info, int port)
        {
            info = null;
            if (!TryDevice(port, out Device device))
            {
                return Error(ErrorCode.NO_DEVICE);
            }
            info = new InstrumentInfo { Name = device.Model, SerialNum = device.Serial, Version = device.Firmware };
            return Ok();
        }

        public ReturnMessage GetInstrumentInfoEx(out InstInfoEx info, int port) => Get(port, "InstInfoEx", out info);

        public ReturnMessage GetDiagnosisInfo(DiagnosisInfo info, int port)
        {
            var ret = Get(port, "DiagnosisInfo", out DiagnosisInfo stored,
                () => new DiagnosisInfo { date = DateTime.Today, repeatability = DiagnosisResult.OK, reproducibility = DiagnosisResult.OK, lightsource = DiagnosisResult.OK });
            if (stored != null)
            {
                info.date = stored.date;
                info.repeatability = stored.repeatability;
                info.reproducibility = stored.reproducibility;
                info.lightsource = stored.lightsource;
            }
            return ret;
        }

        public ReturnMessage SetOperationMode(OnOff remote, int port)
        {
            if (!TryDevice(port, out Device device))
            {
                return Error(ErrorCode.NO_DEVICE);
            }
            device.RemoteMode = remote == OnOff.ON;
            return Ok();
        }

        #endregion

        #region capabilities

        public ReturnMessage GetCapabilityOfColorSpace(ref CapType type, ref List<int> values, int port) => Capability<ColorSpace>(port, "ColorSpace", out type, out values);
        public ReturnMessage GetCapabilityOfCustomItem(ref CapType type, ref List<int> values, int port) => Capability<CustomItem>(port, "CustomItem", out type, out values);
        public ReturnMessage GetCapabilityOfDateFormat(out CapType type, out List<int> values, int port) => Capability<DateFormat>(port, "DateFormat", out type, out values);
        public ReturnMessage GetCapabilityOfDisplayData(ref CapType type, ref List<int> values, int port) => Capability<DisplayData>(port, "DisplayData", out type, out values);
        public ReturnMessage GetCapabilityOfDisplayType(ref CapType type, ref List<int> values, int port) => Capability<DisplayType>(port, "DisplayType", out type, out values);
        public ReturnMessage GetCapabilityOfEquation(ref CapType type, ref List<int> values, int port) => Capability<Equation>(port, "Equation", out type, out values);
        public ReturnMessage GetCapabilityOfIlluminant(int num, ref CapType type, ref List<int> values, int port) => Capability<Illuminant>(port, "ObserverAndIlluminant", out type, out values);
        public ReturnMessage GetCapabilityOfObserver(int num, ref CapType type, ref List<int> values, int port) => Capability<Observer>(port, "ObserverAndIlluminant", out type, out values);
        public ReturnMessage GetCapabilityOfInstrumentMode(out CapType type, out List<int> values, int port) => Capability<InstrumentMode>(port, "InstrumentMode", out type, out values);
        public ReturnMessage GetCapabilityOfLanguage(out CapType type, out List<int> values, int port) => Capability<Language>(port, "Language", out type, out values);
        public ReturnMessage GetCapabilityOfMeasArea(out CapType type, out List<int> values, int port) => Capability<MeasArea>(port, "MeasArea", out type, out values);
        public ReturnMessage GetCapabilityOfMeasMode(ref CapType type, ref List<int> values, int port) => Capability<MeasCondMode>(port, "MeasurementMode", out type, out values);
        public ReturnMessage GetCapabilityOfScreenDirection(out CapType type, out List<int> values, int port) => Capability<ScreenDirection>(port, "ScreenDirection", out type, out values);
        public ReturnMessage GetCapabilityOfSpecularComponent(ref CapType type, ref List<int> values, int port) => Capability<MeasCondScie>(port, "SpecularComponent", out type, out values);
        public ReturnMessage GetCapabilityOfTargetFilter(ref CapType type, ref List<int> values, int port) => Capability<FilterIndex>(port, "TargetFilter", out type, out values);
        public ReturnMessage GetCapabilityOfToleranceItem(out CapType type, out List<int> values, int port) => Capability<ToleranceId>(port, "Tolerance", out type, out values);
        public ReturnMessage GetCapabilityOfUserType(ref CapType type, ref List<int> values, int port) => Capability<UserType>(port, "UserType", out type, out values);
        public ReturnMessage GetCapabilityOfUv(ref CapType type, ref List<int> values, int port) => Capability<MeasCondUv>(port, "Uv", out type, out values);

        public ReturnMessage GetFunctionEnable(ref Dictionary<FunctionId, OnOff> enables, int port)
        {
            var ret = Get(port, "FunctionEnable", out Dictionary<FunctionId, OnOff> stored,
                () => Enum.GetValues(typeof(FunctionId)).Cast<FunctionId>().Distinct().ToDictionary(id => id, id => OnOff.ON));
            enables = stored;
            return ret;
        }

        public ReturnMessage SetFunctionEnable(Dictionary<FunctionId, OnOff> enables, int port)
        {
            if (!TryDevice(port, out Device device))
            {
                return Error(ErrorCode.NO_DEVICE);
            }
            var current = device.Values.TryGetValue("FunctionEnable", out object stored)
                ? (Dictionary<FunctionId, OnOff>)stored
                : Enum.GetValues(typeof(FunctionId)).Cast<FunctionId>().Distinct().ToDictionary(id => id, id => OnOff.ON);
            foreach (var item in enables)
            {
                current[item.Key] = item.Value;
            }
            device.Values["FunctionEnable"] = current;
            return Ok();
        }

        #endregion

        #region measurement conditions

        public ReturnMessage GetMeasurementMode(ref MeasCondMode mode, int port) => GetRef(port, "MeasurementMode", ref mode);
        public ReturnMessage SetMeasurementMode(MeasCondMode mode, int port) => Set(port, "MeasurementMode", mode);
        public ReturnMessage GetMeasurementArea(ref MeasArea area, int port) => GetRef(port, "MeasArea", ref area);
        public ReturnMessage GetSpecularComponent(ref MeasCondScie scie, int port) => GetRef(port, "SpecularComponent", ref scie);
        public ReturnMessage SetSpecularComponent(MeasCondScie scie, int port) => Set(port, "SpecularComponent", scie);
        public ReturnMessage GetUv(ref MeasCondUv uv, int port) => GetRef(port, "Uv", ref uv);
        public ReturnMessage SetUv(MeasCondUv uv, int port) => Set(port, "Uv", uv);
        public ReturnMessage GetMeasurementAngle(ref MeasAngle angle, int port) => GetRef(port, "MeasurementAngle", ref angle, () => AllAngles);
        public ReturnMessage SetMeasurementAngle(MeasAngle angle, int port) => Set(port, "MeasurementAngle", angle);
        public ReturnMessage GetAutoAverageTimes(out int times, int port) => Get(port, "AutoAverageTimes", out times, () => 1);
        public ReturnMessage SetAutoAverageTimes(int times, int port) => Set(port, "AutoAverageTimes", times);
        public ReturnMessage GetManualAverageTimes(out int times, int port) => Get(port, "ManualAverageTimes", out times, () => 1);
        public ReturnMessage SetManualAverageTimes(int times, int port) => Set(port, "ManualAverageTimes", times);
        public ReturnMessage GetManualAverageSaveMode(ref SaveMode mode, int port) => GetRef(port, "ManualAverageSaveMode", ref mode);
        public ReturnMessage SetManualAverageSaveMode(SaveMode mode, int port) => Set(port, "ManualAverageSaveMode", mode);
        public ReturnMessage GetCondSMC(out MeasCondSMC smc, int port) => Get(port, "CondSMC", out smc, () => new MeasCondSMC { enable = OnOff.OFF, threshold = 0.1, times = 3 });
        public ReturnMessage SetCondSMC(MeasCondSMC smc, int port) => Set(port, "CondSMC", smc);
        public ReturnMessage GetAutoTarget(ref OnOff enable, ref float level, int port)
        {
            var ret = GetRef(port, "AutoTarget", ref enable);
            if (ret.errorCode == (int)ErrorCode.NORMAL)
            {
                ret = GetRef(port, "AutoTargetLevel", ref level);
            }
            return ret;
        }
        public ReturnMessage SetAutoTarget(OnOff enable, float level, int port)
        {
            var ret = Set(port, "AutoTarget", enable);
            return ret.errorCode == (int)ErrorCode.NORMAL ? Set(port, "AutoTargetLevel", level) : ret;
        }
        public ReturnMessage GetOutputMinus(ref OnOff enable, int port) => GetRef(port, "OutputMinus", ref enable);
        public ReturnMessage SetOutputMinus(OnOff enable, int port) => Set(port, "OutputMinus", enable);
        public ReturnMessage GetTiltDetection(ref OnOff enable, int port) => GetRef(port, "TiltDetection", ref enable);
        public ReturnMessage SetTiltDetection(OnOff enable, int port) => Set(port, "TiltDetection", enable);
        public ReturnMessage GetTargetProtect(out OnOff enable, int port) => Get(port, "TargetProtect", out enable);
        public ReturnMessage SetTargetProtect(OnOff enable, int port) => Set(port, "TargetProtect", enable);
        public ReturnMessage GetTargetFilter(ref FilterIndex filter, ref List<int> groups, int port)
        {
            var ret = GetRef(port, "TargetFilter", ref filter);
            if (ret.errorCode == (int)ErrorCode.NORMAL)
            {
                ret = GetRef(port, "TargetFilterGroups", ref groups);
            }
            return ret;
        }
        public ReturnMessage SetTargetFilter(FilterIndex filter, List<int> groups, int port)
        {
            var ret = Set(port, "TargetFilter", filter);
            return ret.errorCode == (int)ErrorCode.NORMAL ? Set(port, "TargetFilterGroups", groups ?? new List<int>()) : ret;
        }
        public ReturnMessage GetCoefForUvAdjust(MeasArea area, UvAdjustDataType type, ref CondUvAdjust condition, UvAdjustCoef coef, int port)
        {
            var ret = Get(port, "UvAdjust", out CondUvAdjust stored);
            condition = stored;
            return ret.errorCode == (int)ErrorCode.CANNOT_COMMAND ? new ReturnMessage((int)ReturnValue.ERR_NO_COEF_UNSUPPORTED) : ret;
        }

        #endregion

        #region display conditions

        public ReturnMessage GetColorSpace(ref ColorSpace value, int port) => GetRef(port, "ColorSpace", ref value);
        public ReturnMessage SetColorSpace(ColorSpace value, int port) => Set(port, "ColorSpace", value);
        public ReturnMessage GetEquation(ref Equation value, int port) => GetRef(port, "Equation", ref value);
        public ReturnMessage SetEquation(Equation value, int port) => Set(port, "Equation", value);
        public ReturnMessage GetDisplayType(ref DisplayType value, int port) => GetRef(port, "DisplayType", ref value);
        public ReturnMessage SetDisplayType(DisplayType value, int port) => Set(port, "DisplayType", value);
        public ReturnMessage GetDisplayData(ref DisplayData value, int port) => GetRef(port, "DisplayData", ref value);
        public ReturnMessage SetDisplayData(DisplayData value, int port) => Set(port, "DisplayData", value);
        public ReturnMessage GetCustomItem(int num, ref CustomItem value, int port) => GetRef(port, "CustomItem" + num, ref value);
        public ReturnMessage SetCustomItem(int num, CustomItem value, int port) => Set(port, "CustomItem" + num, value);
        public ReturnMessage GetObserverAndIlluminant(int num, ref Observer observer, ref Illuminant illuminant, int port)
        {
            var ret = GetRef(port, "ObserverAndIlluminant" + num, ref observer);
            return ret.errorCode == (int)ErrorCode.NORMAL ? GetRef(port, "ObserverAndIlluminant" + num + "Ill", ref illuminant) : ret;
        }
        public ReturnMessage SetObserverAndIlluminant(int num, Observer observer, Illuminant illuminant, int port)
        {
            var ret = Set(port, "ObserverAndIlluminant" + num, observer);
            return ret.errorCode == (int)ErrorCode.NORMAL ? Set(port, "ObserverAndIlluminant" + num + "Ill", illuminant) : ret;
        }
        public ReturnMessage GetUserIlluminant(int num, List<double> values, out string name, int port)
        {
            var ret = Get(port, "UserIlluminant" + num, out List<double> stored, () => new List<double>());
            Get(port, "UserIlluminantName" + num, out name);
            values?.AddRange(stored ?? new List<double>());
            return ret;
        }
        public ReturnMessage GetUserIlluminant(List<double> values, out string name, int port) => GetUserIlluminant(1, values, out name, port);

        #endregion

        #region tolerances and user equations

        /// <summary>Fills the items the caller lists in tolerance.Tolerance; items never set keep their values.</summary>
        public ReturnMessage GetTolerance(int num, DataForm form, ToleranceData tolerance, int port)
        {
            var ret = Get(port, $"Tolerance{num}/{form.DataType}/{form.IrradiationDirection}", out ToleranceData stored);
            if (stored != null)
            {
                foreach (int item in tolerance.Tolerance.Keys.ToList())
                {
                    if (stored.Tolerance.TryGetValue(item, out ToleranceParam param))
                    {
                        tolerance.Tolerance[item] = param;
                    }
                }
            }
            return ret;
        }

        /// <summary>Stores the items given; the others keep what was stored before.</summary>
        public ReturnMessage SetTolerance(int num, DataForm form, ToleranceData tolerance, int port)
        {
            string key = $"Tolerance{num}/{form.DataType}/{form.IrradiationDirection}";
            var ret = Get(port, key, out ToleranceData stored);
            if (stored == null)
            {
                return ret;
            }
            foreach (var item in tolerance.Tolerance)
            {
                stored.Tolerance[item.Key] = item.Value;
            }
            return Set(port, key, stored);
        }
        public ReturnMessage GetSelectedTolerance(ref List<ToleranceId> ids, int port) => GetRef(port, "SelectedTolerance", ref ids);
        public ReturnMessage SetSelectedTolerance(List<ToleranceId> ids, int port) => Set(port, "SelectedTolerance", ids);
        public ReturnMessage GetParametric(DataForm form, ParametricCoef coef, int port)
        {
            var ret = Get(port, $"Parametric/{form.DataType}/{form.IrradiationDirection}", out ParametricCoef stored,
                () => new ParametricCoef { CMC = new List<double> { 2, 1 }, DeltaE94 = new List<double> { 1, 1, 1 }, DeltaE00 = new List<double> { 1, 1, 1 }, DeltaE94SP = new List<double> { 1, 1, 1 } });
            if (stored != null)
            {
                coef.CMC = stored.CMC;
                coef.DeltaE94 = stored.DeltaE94;
                coef.DeltaE00 = stored.DeltaE00;
                coef.DeltaE94SP = stored.DeltaE94SP;
            }
            return ret;
        }
        public ReturnMessage SetParametric(DataForm form, ParametricCoef coef, int port) => Set(port, $"Parametric/{form.DataType}/{form.IrradiationDirection}", coef);
        public ReturnMessage GetWarningLevel(out int level, int port) => Get(port, "WarningLevel", out level, () => 80);
        public ReturnMessage SetWarningLevel(int level, int port) => Set(port, "WarningLevel", level);
        public ReturnMessage GetGroupName(int num, ref string name, int port)
        {
            if (num < 1 || num > 50)
            {
                return new ReturnMessage((int)ReturnValue.ERR_NO_ACCESSORY);
            }
            return GetRef(port, "GroupName" + num, ref name);
        }
        public ReturnMessage SetGroupName(int num, string name, int port) => Set(port, "GroupName" + num, name);
        public ReturnMessage GetUserEquation(int num, out string formula, out string userClass, int port)
        {
            var ret = Get(port, "UserEquation" + num, out string[] stored, () => new[] { "", "", "", "" });
            formula = stored?[0];
            userClass = stored?[1];
            return ret;
        }
        public ReturnMessage GetUserEquation(int num, out string formula, out string userClass, out string formulaName, out string userClassName, int port)
        {
            var ret = Get(port, "UserEquation" + num, out string[] stored, () => new[] { "", "", "", "" });
            formula = stored?[0];
            userClass = stored?[1];
            formulaName = stored?[2];
            userClassName = stored?[3];
            return ret;
        }
        public ReturnMessage SetUserEquation(int num, string formula, string userClass, int port)
        {
            Get(port, "UserEquation" + num, out string[] stored, () => new[] { "", "", "", "" });
            return Set(port, "UserEquation" + num, new[] { formula, userClass, stored?[2] ?? "", stored?[3] ?? "" });
        }
        public ReturnMessage SetUserEquation(int num, string formula, string userClass, string formulaName, string userClassName, int port)
            => Set(port, "UserEquation" + num, new[] { formula, userClass, formulaName, userClassName });

        #endregion

        #region instrument settings

        public ReturnMessage GetInstrumentMode(out InstrumentMode mode, int port) => Get(port, "InstrumentMode", out mode);
        public ReturnMessage SetInstrumentMode(InstrumentMode mode, int port) => Set(port, "InstrumentMode", mode);
        public ReturnMessage GetUserType(ref UserType type, int port) => GetRef(port, "UserType", ref type);
        public ReturnMessage SetUserType(UserType type, int port) => Set(port, "UserType", type);
        public ReturnMessage GetAdminPassword(out string password, int port) => Get(port, "AdminPassword", out password, () => "0000");
        public ReturnMessage SetAdminPassword(string password, int port) => Set(port, "AdminPassword", password);
        public ReturnMessage GetLanguage(out Language language, int port) => Get(port, "Language", out language);
        public ReturnMessage SetLanguage(Language language, int port) => Set(port, "Language", language);
        public ReturnMessage GetDateFormat(out DateFormat format, int port) => Get(port, "DateFormat", out format);
        public ReturnMessage SetDateFormat(DateFormat format, int port) => Set(port, "DateFormat", format);
        public ReturnMessage SetDateTime(DateTime time, int port) => Set(port, "DateTime", time);
        public ReturnMessage GetScreenDirection(out ScreenDirection direction, int port) => Get(port, "ScreenDirection", out direction);
        public ReturnMessage SetScreenDirection(ScreenDirection direction, int port) => Set(port, "ScreenDirection", direction);
        public ReturnMessage GetBrightness(out int level, int port) => Get(port, "Brightness", out level, () => 2);
        public ReturnMessage SetBrightness(int level, int port) => Set(port, "Brightness", level);
        public ReturnMessage GetSound(out OnOff enable, int port) => Get(port, "Sound", out enable);
        public ReturnMessage SetSound(OnOff enable, int port) => Set(port, "Sound", enable);
        public ReturnMessage GetAutoPowerOff(out int minutes, int port) => Get(port, "AutoPowerOff", out minutes, () => 10);
        public ReturnMessage SetAutoPowerOff(int minutes, int port) => Set(port, "AutoPowerOff", minutes);
        public ReturnMessage GetAutoPrint(out OnOff enable, int port) => Get(port, "AutoPrint", out enable);
        public ReturnMessage SetAutoPrint(OnOff enable, int port) => Set(port, "AutoPrint", enable);
        public ReturnMessage GetWakeOnCommunication(out OnOff enable, int port) => Get(port, "WakeOnCommunication", out enable);
        public ReturnMessage SetWakeOnCommunication(OnOff enable, int port) => Set(port, "WakeOnCommunication", enable);
        public ReturnMessage GetCalibrationInterval(out int hours, int port) => Get(port, "CalibrationInterval", out hours, () => 24);
        public ReturnMessage SetCalibrationInterval(int hours, int port) => Set(port, "CalibrationInterval", hours);
        public ReturnMessage GetAnnualCalibration(out OnOff enable, int port) => Get(port, "AnnualCalibration", out enable);
        public ReturnMessage SetAnnualCalibration(OnOff enable, int port) => Set(port, "AnnualCalibration", enable);
        public ReturnMessage GetUserCalibrationEnable(out OnOff enable, int port) => Get(port, "UserCalibrationEnable", out enable);
        public ReturnMessage SetUserCalibrationEnable(OnOff enable, int port) => Set(port, "UserCalibrationEnable", enable);
        public ReturnMessage GetZeroCalibrationSkip(out OnOff enable, int port) => Get(port, "ZeroCalibrationSkip", out enable);
        public ReturnMessage SetZeroCalibrationSkip(OnOff enable, int port) => Set(port, "ZeroCalibrationSkip", enable);

        #endregion

        #region calibration

        public ReturnMessage GetWhiteCalibrationDate(ref DateTime date, int port) => GetRef(port, "WhiteCalibrationDate", ref date);
        public ReturnMessage GetZeroCalibrationDate(DateType type, ref DateTime date, int port) => GetRef(port, "ZeroCalibrationDate" + type, ref date);
        public ReturnMessage GetUserCalibrationDate(ref DateTime date, int port) => GetRef(port, "UserCalibrationDate", ref date);
        public ReturnMessage GetAnnualCalibrationDate(ref DateTime date, int port) => GetRef(port, "AnnualCalibrationDate", ref date);
        public ReturnMessage GetAnnualCalibrationInterval(ref int months, int port) => GetRef(port, "AnnualCalibrationInterval", ref months, () => 12);
        public ReturnMessage GetGlossCalibrationDate(ref DateTime date, int port) => GetRef(port, "GlossCalibrationDate", ref date);

        public ReturnMessage GetWhiteCalibrationData(CalDataType type, ColorCalData data, int port)
        {
            TryDevice(port, out Device device);
            var ret = Get(port, "WhiteCalibrationData" + type, out ColorCalData stored,
                () => new ColorCalData { PlateId = 1, Data = Enumerable.Repeat(90.0, WavelengthCount(device.Model)).ToList() });
            if (stored != null)
            {
                data.PlateId = stored.PlateId;
                data.Data = stored.Data;
            }
            return ret;
        }
        public ReturnMessage SetWhiteCalibrationData(CalDataType type, ColorCalData data, int port) => Set(port, "WhiteCalibrationData" + type, data);
        public ReturnMessage GetUserCalibrationData(CalDataType type, UserCalData2 data, int port)
        {
            var ret = Get(port, "UserCalibrationData" + type, out UserCalData2 stored);
            if (stored != null)
            {
                data.PlateId = stored.PlateId;
            }
            return ret;
        }
        public ReturnMessage GetGlossCalibrationData(MeasArea area, GlossCalData data, int port)
        {
            var ret = Get(port, "GlossCalibrationData" + area, out GlossCalData stored, () => new GlossCalData { PlateId = 1, Data = 95.0 });
            if (stored != null)
            {
                data.PlateId = stored.PlateId;
                data.Data = stored.Data;
            }
            return ret;
        }
        public ReturnMessage SetGlossCalibrationData(MeasArea area, GlossCalData data, int port) => Set(port, "GlossCalibrationData" + area, data);

        #endregion

        // 360 to 740 nm for the models that measure from 360 nm, else 400 to 700 nm, at a 10 nm pitch.
        private static int WavelengthCount(string model) => model == "CM-26d" || model == "CM-26dG" || model == "CM-25cG" ? 39 : 31;

        #region samples, targets, remote control

        public ReturnMessage GetSampleCount(out int count, int port)
        {
            count = 0;
            if (!TryDevice(port, out Device device))
            {
                return Error(ErrorCode.NO_DEVICE);
            }
            count = device.Samples.Count;
            return Ok();
        }

        public ReturnMessage GetSampleData(int num, SampleDataPack data, int port)
        {
            if (!TryDevice(port, out Device device))
            {
                return Error(ErrorCode.NO_DEVICE);
            }
            if (num < 1 || num > device.Samples.Count)
            {
                return new ReturnMessage(130);
            }
            CopyPack(Copy(device.Samples[num - 1]), data);
            return Ok();
        }

        /// <summary>-1 deletes every sample.</summary>
        public ReturnMessage DeleteSampleData(int num, int port)
        {
            if (!TryDevice(port, out Device device))
            {
                return Error(ErrorCode.NO_DEVICE);
            }
            if (num == -1)
            {
                device.Samples.Clear();
            }
            else if (num >= 1 && num <= device.Samples.Count)
            {
                device.Samples.RemoveAt(num - 1);
            }
            return Ok();
        }

        public ReturnMessage GetTargetNumberList(out List<int> numbers, int port) => Get(port, "TargetNumbers", out numbers, () => new List<int>());

        public ReturnMessage GetTargetData(int num, TargetDataPack data, int port)
        {
            var ret = Get(port, "Target" + num, out TargetDataPack stored);
            if (stored != null)
            {
                data.name = stored.name;
                data.date = stored.date;
                data.meas_mode = stored.meas_mode;
                data.meas_area = stored.meas_area;
                data.meas_scie = stored.meas_scie;
                data.meas_uv = stored.meas_uv;
                data.data = stored.data;
            }
            return ret;
        }

        // Targets numbered from 1, each measured as a sample is.
        private static void StoreTargets(Device device, int count)
        {
            device.Values["TargetNumbers"] = Enumerable.Range(1, count).ToList();
            for (int num = 1; num <= count; num++)
            {
                SampleDataPack measured = Measure(device, "Target", num);
                device.Values["Target" + num] = new TargetDataPack
                {
                    name = measured.name, date = measured.date, meas_mode = measured.meas_mode, meas_area = measured.meas_area,
                    meas_scie = measured.meas_scie, meas_uv = measured.meas_uv, data = measured.data,
                };
            }
        }

        // The CM-M6's measurement angles, each measured into its own bank; all six at first.
        private static readonly (MeasAngle Angle, DataId Bank)[] Angles =
        {
            (MeasAngle.MEAS_ANGLE_15_M, DataId.ANGLE_M15), (MeasAngle.MEAS_ANGLE_15, DataId.ANGLE_15), (MeasAngle.MEAS_ANGLE_25, DataId.ANGLE_25),
            (MeasAngle.MEAS_ANGLE_45, DataId.ANGLE_45), (MeasAngle.MEAS_ANGLE_75, DataId.ANGLE_75), (MeasAngle.MEAS_ANGLE_110, DataId.ANGLE_110),
        };
        private const MeasAngle AllAngles = MeasAngle.MEAS_ANGLE_15_M | MeasAngle.MEAS_ANGLE_15 | MeasAngle.MEAS_ANGLE_25 | MeasAngle.MEAS_ANGLE_45 | MeasAngle.MEAS_ANGLE_75 | MeasAngle.MEAS_ANGLE_110;

        /// <summary>
        /// A measurement under the instrument's current conditions (-1 for one the model lacks): the banks
        /// they give, SCI and/or SCE by the specular component or, on the CM-M6, one per measured angle;
        /// each spectrum's level set by the bank, the area and the item's number, its slope by the UV setting.
        /// </summary>
        private static SampleDataPack Measure(Device device, string name, int number)
        {
            var pack = new SampleDataPack
            {
                name = name + number,
                date = DateTime.Now,
                meas_mode = Condition<MeasCondMode>(device, "MeasurementMode"),
                meas_area = Condition<MeasArea>(device, "MeasArea"),
                meas_scie = Condition<MeasCondScie>(device, "SpecularComponent"),
                meas_uv = Condition<MeasCondUv>(device, "Uv"),
            };
            List<DataId> banks;
            if (Get(device, "MeasurementAngle", out MeasAngle measured, () => AllAngles).errorCode == (int)ErrorCode.NORMAL)
            {
                banks = Angles.Where(a => measured.HasFlag(a.Angle)).Select(a => a.Bank).ToList();
            }
            else if (pack.meas_scie == MeasCondScie.MEASCOND_SCE_SCI)
            {
                banks = new List<DataId> { DataId.DATAID_SCI, DataId.DATAID_SCE };
            }
            else
            {
                banks = new List<DataId> { pack.meas_scie == MeasCondScie.MEASCOND_SC_E ? DataId.DATAID_SCE : DataId.DATAID_SCI };
            }
            double slope = 0.5 + 0.1 * Math.Max(0, (int)pack.meas_uv);
            foreach (DataId bank in banks)
            {
                double level = 30 + 3 * (number % 10) - 2 * ((int)bank % 9) + (pack.meas_area == MeasArea.SAV ? 0.5 : 0);
                pack.data[bank] = Enumerable.Range(0, WavelengthCount(device.Model)).Select(i => Math.Round(level + slope * i, 2)).ToList();
            }
            return pack;
        }

        // The condition the instrument holds, or -1 where the model has no such setting.
        private static T Condition<T>(Device device, string key) where T : Enum
            => Get(device, key, out T value).errorCode == (int)ErrorCode.NORMAL ? value : (T)Enum.ToObject(typeof(T), -1);

        /// <summary>A measure key press takes a sample (see Measure); the other keys move through the screen.</summary>
        public ReturnMessage PressKey(KeyInfo key, int port)
        {
            if (!TryDevice(port, out Device device))
            {
                return Error(ErrorCode.NO_DEVICE);
            }
            if (!device.RemoteMode)
            {
                return Error(ErrorCode.CANNOT_COMMAND);
            }
            if (key == KeyInfo.Measure)
            {
                device.Samples.Add(Measure(device, "Sample", device.Samples.Count + 1));
            }
            device.Values["LastKey"] = key;
            return Ok();
        }

        public ReturnMessage GetScreenImage(ImageInfo image, int port)
        {
            if (!TryDevice(port, out Device device))
            {
                return Error(ErrorCode.NO_DEVICE);
            }
            image.Width = 320;
            image.Height = 240;
            image.Data = new byte[image.Width * image.Height];
            return Ok();
        }

        private static void CopyPack(SampleDataPack from, SampleDataPack to)
        {
            to.name = from.name;
            to.date = from.date;
            to.meas_mode = from.meas_mode;
            to.meas_area = from.meas_area;
            to.meas_scie = from.meas_scie;
            to.meas_uv = from.meas_uv;
            to.data = from.data;
        }

        #endregion

        #region wireless

        private static ComIP IpOf(int index) => new ComIP { IpAddress = new List<int> { 127, 0, 0, index + 1 } };

        // Where an instrument answers: its own address on the simulated network and those its ad-hoc
        // and infrastructure settings hold.
        private static IEnumerable<string> Addresses(Device device, int index)
        {
            var held = device.Values.Values.Select(v => (v as AdHocInfo)?.IpAddress ?? (v as InfrastructureInfo)?.IpAddress).Where(ip => ip != null);
            return held.Prepend(IpOf(index)).Select(ip => string.Join(".", ip.IpAddress));
        }

        public ReturnMessage SetWLANBroadcast(ComIP address) => Ok();

        /// <summary>Every listed instrument answers the search.</summary>
        public ReturnMessage SearchWLANDevice(out List<WirelessDeviceInfo> devices)
        {
            var listed = ListedDevices();
            devices = listed.Select((d, i) => new WirelessDeviceInfo { InstrumentName = d.Model, SerialNum = d.Serial, IpAddress = IpOf(i) }).ToList();
            return Ok();
        }

        public ReturnMessage GetWLANInfoForAdHoc(out AdHocInfo info, int port) => Get(port, "WLANAdHoc", out info);
        public ReturnMessage SetWLANInfoForAdHoc(AdHocInfo info, int port) => Set(port, "WLANAdHoc", info);
        public ReturnMessage GetWLANInfoForInfrastructure(int num, out InfrastructureInfo info, int port) => Get(port, "WLANInfrastructure" + num, out info);
        public ReturnMessage SetWLANInfoForInfrastructure(int num, InfrastructureInfo info, int port) => Set(port, "WLANInfrastructure" + num, info);
        public ReturnMessage GetBluetoothForInstrument(out BluetoothInfo info, int port) => Get(port, "BluetoothInstrument", out info);
        public ReturnMessage SetBluetoothForInstrument(BluetoothInfo info, int port) => Set(port, "BluetoothInstrument", info);
        public ReturnMessage GetBluetoothForPrinter(out BluetoothInfo info, int port) => Get(port, "BluetoothPrinter", out info);
        public ReturnMessage SetBluetoothForPrinter(BluetoothInfo info, int port) => Set(port, "BluetoothPrinter", info);
        public ReturnMessage GetBluetoothForScanner(out BluetoothInfo info, int port) => Get(port, "BluetoothScanner", out info);
        public ReturnMessage SetBluetoothForScanner(BluetoothInfo info, int port) => Set(port, "BluetoothScanner", info);

        #endregion

        private ReturnMessage GetRef<T>(int port, string key, ref T value, Func<T> initial = null)
        {
            var ret = Get(port, key, out T stored, initial);
            if (ret.errorCode == (int)ErrorCode.NORMAL)
            {
                value = stored;
            }
            return ret;
        }
    }
}
