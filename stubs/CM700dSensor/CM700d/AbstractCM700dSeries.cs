// Stand-in for the CM-700d series driver base (DradeVio.Hathor.Sensors.CM700dSensor.CM700d.AbstractCM700dSeries).
// No instrument is reached: each model and port opens a simulated instrument kept for the life of the
// process, which stores what every Set writes and answers the matching Get with it. It holds as many
// samples and targets as the settings CM700D_SAMPLES and CM700D_TARGETS (environment) say, none without them.
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using static DradeVio.Hathor.Sensors.CM700dSensor.CM700d.CM700dConst;

namespace DradeVio.Hathor.Sensors.CM700dSensor.CM700d
{
    public abstract class AbstractCM700dSeries : ISensor, IDisposable
    {
        /// <summary>Wavelength steps of the calibration data: 400 nm to 700 nm every 10 nm.</summary>
        public const int WhiteCalibrationDataCount = 31;

        private static readonly Dictionary<string, Instrument> _instruments = new Dictionary<string, Instrument>();

        private readonly Instrument _instrument;

        private bool _disposed;

        protected AbstractCM700dSeries(string modelName, string port)
        {
            if (string.IsNullOrEmpty(port))
            {
                throw new ConnectFailedSensorException("No port given.");
            }

            lock (_instruments)
            {
                string key = modelName + "@" + port;
                if (!_instruments.TryGetValue(key, out _instrument))
                {
                    _instrument = new Instrument(modelName, 10000001 + _instruments.Count);
                    _instruments.Add(key, _instrument);
                }
            }
        }

        public ISensorInfo Info => _instrument.Info;

        public WhiteCalibrationPlateId GetWhiteCalibrationIdentificationId()
        {
            return new WhiteCalibrationPlateId(Open().WhitePlateId, Open().WhitePlateId.Length);
        }

        public void SetWhiteCalibrationIdentificationId(WhiteCalibrationPlateId id)
        {
            Open().WhitePlateId = id.DispString;
        }

        public CM700dWhiteCalibrationData GetWhiteCalibrationData(CM700dMeasurementAreaEnum area, CM700dMeasCondModeEnum mode)
        {
            return new CM700dWhiteCalibrationData((double[])Open().WhiteCalibrationData[(area, mode)].Clone());
        }

        public void SetWhiteCalibrationData(CM700dMeasurementAreaEnum area, CM700dMeasCondModeEnum mode, CM700dWhiteCalibrationData data)
        {
            if (data.CalData.Length != WhiteCalibrationDataCount)
            {
                throw new InvalidParameterSensorException("White calibration data needs " + WhiteCalibrationDataCount + " values.");
            }

            Open().WhiteCalibrationData[(area, mode)] = (double[])data.CalData.Clone();
        }

        public DateTimeOffset GetDateAndTime()
        {
            return DateTimeOffset.Now + Open().ClockOffset;
        }

        public void SetDateAndTime(DateTimeOffset dateTime)
        {
            Open().ClockOffset = dateTime - DateTimeOffset.Now;
        }

        public CM700dDateFormatEnum GetDateFormat()
        {
            return Open().DateFormat;
        }

        public void SetDateFormat(CM700dDateFormatEnum format)
        {
            Open().DateFormat = format;
        }

        public CM700dLanguageEnum GetLanguage()
        {
            return Open().Language;
        }

        public void SetLanguage(CM700dLanguageEnum language)
        {
            Open().Language = language;
        }

        /// <summary>Minutes before the instrument goes to low power.</summary>
        public int GetLowPowerAttribute()
        {
            return Open().LowPowerMin;
        }

        public void SetLowPowerAttribute(int minutes)
        {
            if (minutes < 0)
            {
                throw new InvalidParameterSensorException("Low power time must not be negative.");
            }

            Open().LowPowerMin = minutes;
        }

        public CM700dOnOffAttributeEnum GetOverwriteMessageAttribute()
        {
            return Open().OverwriteMessage;
        }

        public void SetOverwriteMessageAttribute(CM700dOnOffAttributeEnum attribute)
        {
            Open().OverwriteMessage = attribute;
        }

        public int GetEnvironmentConditionCondAll(out List<CM700dEnvironmentConditionData> conditions)
        {
            conditions = Open().Conditions.Values.ToList();
            return conditions.Count;
        }

        public void SetEnvironmentCondition(CM700dEnvironmentConditionData condition)
        {
            if (!Open().Conditions.ContainsKey(condition.Number))
            {
                throw new InvalidParameterSensorException("No condition " + condition.Number + ".");
            }

            Open().Conditions[condition.Number] = condition;
        }

        /// <summary>Throws NoDataSensorException for an area nothing was written to.</summary>
        public void GetDefaultToleranceData(DefaultToleranceDefaultAreaEnum defaultArea, CM700dMeasCondModeEnum mode, ref CM700dDefaultToleranceData data)
        {
            if (!Open().DefaultTolerances.TryGetValue((defaultArea, (DefaultToleranceMeasCondModeEnum)mode), out CM700dDefaultToleranceData stored))
            {
                throw new NoDataSensorException("No default tolerance in area " + defaultArea + ".");
            }

            data = stored;
        }

        public void SetDefaultToleranceData(CM700dDefaultToleranceData data)
        {
            Open().DefaultTolerances[(data.DefaultArea, data.MeasCondMode)] = data;
        }

        public void GetPeriodicCalibrationInfo(out bool isManualCalEnabled, out int periodLength, out int lastYear, out int lastMonth, out int lastDay)
        {
            Instrument instrument = Open();
            isManualCalEnabled = instrument.IsManualCalEnabled;
            periodLength = instrument.CalibrationPeriodMonths;
            lastYear = instrument.LastCalibrationDate.Year;
            lastMonth = instrument.LastCalibrationDate.Month;
            lastDay = instrument.LastCalibrationDate.Day;
        }

        public IEnumerable<Sample> ReadSamples()
        {
            Instrument instrument = Open();
            instrument.Samples ??= Measure(instrument, "CM700D_SAMPLES", n => new Sample { Name = new DataName("Sample" + n) });
            return instrument.Samples.ToList();
        }

        public IEnumerable<Target> ReadTargets()
        {
            Instrument instrument = Open();
            instrument.Targets ??= Measure(instrument, "CM700D_TARGETS", n => new Target { Name = new DataName("Target" + n) });
            return instrument.Targets.ToList();
        }

        /// <summary>
        /// The samples or targets the setting says the instrument holds, measured when first read under
        /// condition 1's mode: an SCI and/or SCE bank, each spectrum's level set by the bank and the item's number.
        /// </summary>
        private static List<T> Measure<T>(Instrument instrument, string setting, Func<int, T> make) where T : Sample
        {
            int.TryParse(Environment.GetEnvironmentVariable(setting), out int count);
            EnvironmentCondition_MeasCondModeEnum mode = instrument.Conditions[EnvironmentCondition_KeyNumberEnum.CONDITION_1].MeasCondMode;
            var components = mode == EnvironmentCondition_MeasCondModeEnum.SCIE ? new[] { SpecularComponent.SCI, SpecularComponent.SCE }
                : new[] { mode == EnvironmentCondition_MeasCondModeEnum.SCE ? SpecularComponent.SCE : SpecularComponent.SCI };
            var items = new List<T>();
            for (int n = 1; n <= count; n++)
            {
                T item = make(n);
                item.Data = new MeasuredData(DataAttribute.Sample, components.Select(c => Bank(c, 30 + 3 * (n % 10) - (c == SpecularComponent.SCE ? 2 : 0))));
                items.Add(item);
            }
            return items;
        }

        private static SpectrumBank Bank(SpecularComponent component, double level)
        {
            var bank = new SpectrumBank
            {
                From = 400,
                Pitch = 10,
                Size = WhiteCalibrationDataCount,
                Data = Enumerable.Range(0, WhiteCalibrationDataCount).Select(i => level + 0.5 * i).ToArray(),
            };
            bank.Properties[PropertyCode.SpecularComponent] = component;
            bank.Properties[PropertyCode.MeasurementArea] = MeasurementArea.MAV_8mm;
            bank.Properties[PropertyCode.MeasuredType] = MeasuredType.Reflectance;
            bank.Properties[PropertyCode.MeasuredDate] = new MeasuredDate(DateTimeOffset.Now);
            return bank;
        }

        public void Dispose()
        {
            _disposed = true;
        }

        private Instrument Open()
        {
            if (_disposed)
            {
                throw new CommunicationSensorException("The connection is closed.");
            }

            return _instrument;
        }

        /// <summary>What the simulated instrument holds; it starts from its factory settings.</summary>
        private sealed class Instrument
        {
            public Instrument(string modelName, int serialNumber)
            {
                Info = new SensorInfo() { Name = new DeviceModel(modelName), Serial = new DeviceSerial(serialNumber.ToString()), FirmwareVersion = new DeviceFirmwareVersion(1, 10, 0, "{0:0}.{1:00}.{2:0000}") };
                foreach (EnvironmentCondition_KeyNumberEnum number in Enum.GetValues(typeof(EnvironmentCondition_KeyNumberEnum)))
                {
                    Conditions.Add(number, new CM700dEnvironmentConditionData(number, EnvironmentCondition_MeasCondModeEnum.SCI, 0.0, 1, 1,
                        EnvironmentCondition_ObserverEnum._10, EnvironmentCondition_IlluminantEnum._D65, EnvironmentCondition_IlluminantEnum._NONE,
                        (int)EnvironmentCondition_DispCondType.EnvironmentCondition_DispCondTypeAbs, EnvironmentCondition_ColorSpaceEnum.LAB,
                        EnvironmentCondition_DispCondEquationEnum.EAB, EnvironmentCondition_DispCondColorIndexEnum.NONE));
                }

                foreach (CM700dMeasurementAreaEnum area in new[] { CM700dMeasurementAreaEnum.MAV, CM700dMeasurementAreaEnum.SAV })
                {
                    foreach (CM700dMeasCondModeEnum mode in Enum.GetValues(typeof(CM700dMeasCondModeEnum)))
                    {
                        WhiteCalibrationData[(area, mode)] = Enumerable.Repeat(mode == CM700dMeasCondModeEnum.CM700dMeasCondModeEnumSce ? 91.5 : 94.0, WhiteCalibrationDataCount).ToArray();
                    }
                }
            }

            public SensorInfo Info { get; }
            public string WhitePlateId { get; set; } = "1234567";
            public Dictionary<(CM700dMeasurementAreaEnum, CM700dMeasCondModeEnum), double[]> WhiteCalibrationData { get; } = new Dictionary<(CM700dMeasurementAreaEnum, CM700dMeasCondModeEnum), double[]>();
            public TimeSpan ClockOffset { get; set; }
            public CM700dDateFormatEnum DateFormat { get; set; } = CM700dDateFormatEnum.YMD;
            public CM700dLanguageEnum Language { get; set; } = CM700dLanguageEnum.US;
            public int LowPowerMin { get; set; } = 10;
            public CM700dOnOffAttributeEnum OverwriteMessage { get; set; } = CM700dOnOffAttributeEnum.On;
            public SortedDictionary<EnvironmentCondition_KeyNumberEnum, CM700dEnvironmentConditionData> Conditions { get; } = new SortedDictionary<EnvironmentCondition_KeyNumberEnum, CM700dEnvironmentConditionData>();
            public Dictionary<(DefaultToleranceDefaultAreaEnum, DefaultToleranceMeasCondModeEnum), CM700dDefaultToleranceData> DefaultTolerances { get; } = new Dictionary<(DefaultToleranceDefaultAreaEnum, DefaultToleranceMeasCondModeEnum), CM700dDefaultToleranceData>();
            public bool IsManualCalEnabled { get; set; }
            public int CalibrationPeriodMonths { get; set; } = 12;
            public DateTime LastCalibrationDate { get; set; } = new DateTime(2026, 1, 15);
            public List<Sample> Samples { get; set; }
            public List<Target> Targets { get; set; }
        }
    }
}
