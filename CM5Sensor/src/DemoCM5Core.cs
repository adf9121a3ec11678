/*
 * Drives a CM-5 in demo mode through a legacy SDK object held in a static member of
 * DemoAbstractCM5Series. Connect builds the core, installs and opens a DemoCM5Sdk, and then runs a
 * fixed sequence of start-up reads. SetMeasurementCondition keeps the transmittance flag locally
 * and passes area, mode and specular component to the inherited setter. ExecuteMeasure asks the
 * SDK for one reflectance spectrum per specular component, pairs each spectrum with random
 * colorimetric values, and hands both lists to CM5DataPropertyCreator. The explicit ISensor
 * members forward to inherited calibration and job methods.
 */
using System;
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Colorimetric;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.DemoLegacySDK;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Exceptions;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// DemoSensor operation CM-5
    /// </summary>
    public class DemoCM5Core : DemoAbstractCM5Series, ICM5Core
    {
        /// <summary>
        /// Set only by SetMeasurementCondition and never sent to the SDK. ExecuteMeasure and
        /// ReadAndGetMeasurementCondition echo it back, so it reads false until a condition is
        /// first set.
        /// </summary>
        private bool _isGetTransmittanceIndex;

        private DemoCM5Core(SensorMode sensorMode)
            : base(sensorMode)
        {
        }

        /// <summary>
        /// Establish communication with the device.
        /// </summary>
        /// <param name="sensorMode"></param>
        /// <returns></returns>
        /// <exception cref="SensorBusyException">sensors svc is Busy</exception>
        /// <exception cref="ConnectFailedSensorException">failed to connect with sensor</exception>
        public static DemoCM5Core Connect(SensorMode sensorMode)
        {
            // Declared outside the try so the catch can dispose a core that was built before the
            // failure. It is still null if the constructor itself throws, which is why Dispose is
            // called through the null-conditional operator.
            DemoCM5Core core = null;

            try
            {
                core = new DemoCM5Core(sensorMode);
                // DemoLegacySdk is static, so this replaces the SDK used by every core derived
                // from DemoAbstractCM5Series, including a core connected earlier.
                DemoAbstractCM5Series.DemoLegacySdk = new DemoCM5Sdk();

                // Open port to Sensor.
                {
                    DemoAbstractCM5Series.DemoLegacySdk.Connect();
                }

                // Communication is flagged as possible only after the SDK has connected. The five
                // start-up reads below then run in this order before the core is returned.
                core.Status.CanCommunicate = true;

                core.GetSensorIdentification();
                core.ReadMeasurementConditionFromSensor();
                core.SetCalibrationDateTable();
                core.StatusUpdate();
                core.SetPropertyWhiteCalibrationPlateIdAndData();
                return core;
            }
            catch (HathorSensorException)
            {
                // Only HathorSensorException is caught here. The partly initialised core is
                // disposed and the exception is rethrown with its original stack, so this path
                // hands no half-connected core to the caller.
                core?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Change measurement conditions.
        /// 
        /// This method requires the following states.
        /// 1. Version check eod command issued
        /// 2. Measurement condition readout eod command issued
        /// 3. User adjustment data read eod command issued
        /// 4. Data acquisition setting eod command issued
        /// </summary>
        /// <param name="measurementCondition">Set measurement conditions</param>
        /// <exception cref="InvalidParameterSensorException">given measurement condition is invalid</exception>
        /// <exception cref="HathorSensorException">something problem occur in device</exception>
        [Execute]
        public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
        {
            // The as-cast yields null for any other condition type, and the assert checks for
            // that. The transmittance flag is stored before the inherited setter runs, so it keeps
            // the new value even if that setter throws.
            var cm5MeasurementCondition = measurementCondition as CM5MeasurementCondition;
            HathorAssert.Assert(cm5MeasurementCondition != null);
            _isGetTransmittanceIndex = cm5MeasurementCondition.IsGetTransmittanceIndex;
            // Waiting time and both averaging counts come from the core's current members, not
            // from the argument. Only area, mode and specular component are taken from the new
            // condition.
            this.SetMeasurementConditionMain(
                cm5MeasurementCondition.MeasurementArea, cm5MeasurementCondition.MeasCondMode, cm5MeasurementCondition.SpecularComponent, WaitingTime, AutoAverageTimes, ManualAverageTimes);
        }
        internal override MeasuredData ExecuteMeasure(SensorInfo info, SensorStatus status, SensorWarningStatus warnings)
        {
            // Gets one entry per specular component of the current condition; for example, a list
            // holding SCI and SCE gives two entries.
            var list = new List<CM5MeasurementReceiveData>();
            List<double> reflectanceValue = null;

            foreach (var scie in this.GetMeasCondScieList())
            {
                // The SDK's return value becomes Errcode and is later matched against the
                // out-of-range codes. The spectrum arrives through the ref list, which must hold
                // at least WavelengthSize values or the copy loop below throws.
                var receiveData = DemoAbstractCM5Series.DemoLegacySdk.GetMeasurementData((int)scie, ref reflectanceValue);

                //Data convert
                var data = new CM5MeasurementReceiveData((int)this.Info.WavelengthSize, scie);
                data.Errcode = receiveData;
                // Each reflectance value is wrapped in a PoweredFloatCommandParameter built from
                // zero and empty-string arguments, with only Value set. SetReflectanceValue takes
                // the values in this form.
                var list2 = new DradeVio.Hathor.Libs.Sensor.SerialCommand.PoweredFloatCommandParameter[(int)this.Info.WavelengthSize];
                for (var i = 0; i < list2.Length; i++)
                {
                    { list2[i] = new DradeVio.Hathor.Libs.Sensor.SerialCommand.PoweredFloatCommandParameter(0, 0, "") { Value = reflectanceValue[i] }; };
                }
                data.SetReflectanceValue(list2);

                list.Add(data);
            }

            var creator = CM5DataPropertyCreator.CreateInstanceForDemo();
            var dataPropertyDataList = new List<DataPropertyData>();
            var specularComponentColorimetricData = new List<Tuple<CM5Const.CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>>>();  // テスト実装

            // テスト実装
            var random = new Random();
            // Random.Next excludes its upper bound, so phEu is 3 to 7 and the per-entry value
            // drawn below is 1 to 8.
            var phEu = random.Next(3, 8);

            // Adds one DataPropertyData and one colorimetric tuple per entry, so both lists have
            // the same length and follow the order of GetMeasCondScieList.
            foreach (var d in list)
            {
                bool hasOutOfRange = false;
                // The flag is true only when the SDK return code is in
                // AbstractCM5Series.MeasurementOutOfRangeCodes. It stays attached to that entry's
                // reflectance list.
                if (AbstractCM5Series.MeasurementOutOfRangeCodes.Contains(d.Errcode))
                {
                    hasOutOfRange = true;
                }

                dataPropertyDataList.Add(new DataPropertyData(d.SpecularComponent, d.ReflectanceValueList, hasOutOfRange));

                // テスト実装
                specularComponentColorimetricData.Add(CreateColorimetricData(CM5Const.CM5SpecularComponentEnum.SCI, random.Next(1, 9), phEu));
            }

            // Takes area and mode from the core's current condition and adds the stored
            // transmittance flag. The timestamp is taken after all readings have been collected.
            var property = new MeasuredDataProperty
            {
                MeasurementArea = this.MeasurementArea,
                MeasuredType = this.MeasCondMode,
                Date = DateTimeOffset.Now,
                IsGetTransmittanceIndex = _isGetTransmittanceIndex
            };

            return creator.CreateMeasuredDataForMeasure(info, status, warnings, property, dataPropertyDataList, specularComponentColorimetricData);
        }

        /// <summary>
        /// Rejects any variation that CM5DeviceVariationUtils does not report as a CM-5 and raises
        /// the localized connect-failure message, so a CR-5 variation fails here.
        /// </summary>
        internal override DeviceModel GetSensorName(DeviceVariation variation)
        {
            if (!CM5DeviceVariationUtils.IsCM5(variation))
            {
                throw new ConnectFailedSensorException(TheGlobalization.Default.T(IDSConst.IDS_SENSOR_CONNECT_ERR));
            }

            return new DeviceModel("CM-5");
        }

        /// <summary>
        /// A plain enum cast that relies on matching numeric values and does no range check. An
        /// unmatched value passes through as an undefined enum member; the reverse conversion below
        /// works the same way.
        /// </summary>
        internal override CM5Const.CM5MeasurementAreaEnum ConvertToCM5MeasurementArea(CPR_MeasCondAreaEnum measCondArea)
        {
            return (CM5Const.CM5MeasurementAreaEnum)measCondArea;
        }

        internal override CPS_MeasCondAreaEnum ConvertToCPS_MeasCondAreaEnum(CM5Const.CM5MeasurementAreaEnum measurementArea)
        {
            return (CPS_MeasCondAreaEnum)measurementArea;
        }

        /// <summary>
        /// The capability set is constant and identical to the one the CR-5 demo declares.
        /// </summary>
        protected override SensorCapability DecideCapability()
        {
            return new SensorCapability
            {
                DarkCalibration = true,
                WhiteCalibration = true,
                MeasureReflectance = true,
                PeriodicalCalibrationSetting = true,
                TriggerModeOption = true,
                MeasurementCondition = true
            };
        }

        protected override ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition()
        {
            return new SensorCapabilityOnDeviceCondition();
        }

        /// <summary>
        /// Set the measurement conditions that set to the sensor.
        /// </summary>
        /// <returns>Set measurement condition</returns>
        public override IMeasurementCondition ReadAndGetMeasurementCondition()
        {
            // Each value is read from the SDK as an int and cast into the matching CM-5 enum
            // without validation. The transmittance flag comes from the stored field, not from the
            // SDK.
            DemoAbstractCM5Series.DemoLegacySdk.GetMeasurementArea(out int measurementArea);
            DemoAbstractCM5Series.DemoLegacySdk.GetSpecularComponent(out int specularComponent);
            DemoAbstractCM5Series.DemoLegacySdk.GetMeasurementType(out int measurementType);

            // The auto-averaging count is fixed at 1 here and is not read from the SDK.
            return new CM5MeasurementCondition((CM5Const.CM5MeasCondModeEnum)measurementType, (CM5Const.CM5MeasurementAreaEnum)measurementArea, (CM5Const.CM5SpecularComponentEnum)specularComponent, measCondAutoAverageTimes: 1, _isGetTransmittanceIndex);
        }

        /// <summary>
        /// Create colorimetric Data to used for demo.
        /// </summary>
        /// <param name="specularComponent"></param>
        /// <param name="value">Raw data</param>
        /// <param name="phEu"></param>
        /// <returns></returns>
        private Tuple<CM5Const.CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>> CreateColorimetricData(CM5Const.CM5SpecularComponentEnum specularComponent, double value, int phEu)
        {
            // 各色調値は任意にしておく
            Dictionary<ColorimetricTypeEnum, string> colorimetricData = new Dictionary<ColorimetricTypeEnum, string>();
            // Each entry is the value times a fixed factor, some with a letter prefix, formatted
            // in the current culture. For value 2: L* is "2.04", a* is "4.2", HUNTER_L is "BY6"
            // and MUNSELL_HUE is "R12". Add throws on a repeated key, so each type may appear only
            // once.
            colorimetricData.Add(ColorimetricTypeEnum.L_Star, (1.02 * value).ToString());
            colorimetricData.Add(ColorimetricTypeEnum.a_Star, (2.10 * value).ToString());
            colorimetricData.Add(ColorimetricTypeEnum.b_Star, (3.10 * value).ToString());
            colorimetricData.Add(ColorimetricTypeEnum.HUNTER_a, ("A" + (1.00 * value).ToString()).ToString());
            colorimetricData.Add(ColorimetricTypeEnum.HUNTER_b, ("B" + (2.00 * value).ToString()).ToString());
            colorimetricData.Add(ColorimetricTypeEnum.HUNTER_L, ("BY" + (3.00 * value).ToString()).ToString());
            colorimetricData.Add(ColorimetricTypeEnum.MUNSELL_VALUE, ("Y" + (4.00 * value).ToString()).ToString());
            colorimetricData.Add(ColorimetricTypeEnum.MUNSELL_CHROMA, ("GY" + (5.00 * value).ToString()).ToString());
            colorimetricData.Add(ColorimetricTypeEnum.MUNSELL_HUE, ("R" + (6.00 * value).ToString()).ToString());
            colorimetricData.Add(ColorimetricTypeEnum.DENSITY_CONCENTRATION, (5.10 * value).ToString());

            // The tuple pairs the dictionary with the specular component passed in by the caller.
            return new Tuple<CM5Const.CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>>(specularComponent, colorimetricData);
        }

        /// <summary>
        /// Returns true with an empty observation item. The CR-5 demo instead returns false and
        /// fills in observer and illuminant.
        /// </summary>
        public override bool IsSpectrumTypeOrGetObservationCondition(out ObservationConditionItem condition)
        {
            condition = new ObservationConditionItem();
            return true;
        }

        #region ICalCore
        /// <summary>
        /// Each explicit ISensor member forwards to the inherited method of the same name, passing
        /// in-parameters by readonly reference. Code that holds the core as ISensor therefore runs
        /// the same logic.
        /// </summary>
        void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
        {
            SetUserCalibrationData(condition, userCalId, data);
        }

        void ISensor.ReadJobInfo(in int jobNum, out JobInfo jobInfo)
        {
            ReadJobInfo(in jobNum, out jobInfo);
        }

        void ISensor.ClearJobInfo(in int jobNum)
        {
            ClearJobInfo(in jobNum);
        }

        void ISensor.WriteJobHeader(in JobInfo jobInfo)
        {
            WriteJobHeader(in jobInfo);
        }

        void ISensor.WriteJobStep(int jobNum, in IJobStep step)
        {
            WriteJobStep(jobNum, in step);
        }

        void ISensor.WriteJobImage(int jobNum, in JobImage image)
        {
            WriteJobImage(jobNum, in image);
        }
        #endregion ICalCore
    }
}
