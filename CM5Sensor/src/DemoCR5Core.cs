/*
 * Drives a CR-5 in demo mode through the same static legacy-SDK member as the CM-5 demo. Connect
 * installs a DemoCR5Sdk and runs the same start-up reads. ExecuteMeasure does not call the SDK:
 * each specular component gets random XYZ values, plus a second set when a second illuminant is
 * active, and random colorimetric entries. CM5DataPropertyCreator then builds the result.
 * Read-back conditions report 2° observer and D65, which the observation-condition query passes
 * on.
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
    /// DemoSensor operation CR-5
    /// </summary>
    public class DemoCR5Core : DemoAbstractCM5Series, ICR5Core
    {
        /// <summary>
        /// Set only by SetMeasurementCondition and never sent to the SDK. ExecuteMeasure and
        /// ReadAndGetMeasurementCondition echo it back, so it reads false until a condition is
        /// first set.
        /// </summary>
        private bool _isGetTransmittanceIndex;

        private DemoCR5Core(SensorMode sensorMode)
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
        public static DemoCR5Core Connect(SensorMode sensorMode)
        {
            // Declared outside the try so the catch can dispose a core built before the failure.
            // It is still null if the constructor throws, hence the null-conditional Dispose.
            DemoCR5Core core = null;

            try
            {
                core = new DemoCR5Core(sensorMode);
                // Replaces the static SDK shared by all DemoAbstractCM5Series cores, so connecting
                // a CR-5 also changes the SDK an already connected CM-5 core uses.
                DemoAbstractCM5Series.DemoLegacySdk = new DemoCR5Sdk();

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
                // Only HathorSensorException is caught; the partly initialised core is disposed
                // and the exception is rethrown with its original stack.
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
            // The as-cast yields null for anything that is not a CR5MeasurementCondition, and the
            // assert checks for that. The flag is stored before the inherited setter runs, so it
            // keeps the new value even if that setter throws.
            var cm5MeasurementCondition = measurementCondition as CR5MeasurementCondition;
            HathorAssert.Assert(cm5MeasurementCondition != null);
            _isGetTransmittanceIndex = cm5MeasurementCondition.IsGetTransmittanceIndex;
            // Waiting time and both averaging counts come from the core's current members, not
            // from the condition.
            this.SetMeasurementConditionMain(
                cm5MeasurementCondition.MeasurementArea, cm5MeasurementCondition.MeasCondMode, cm5MeasurementCondition.SpecularComponent, WaitingTime, AutoAverageTimes, ManualAverageTimes);
        }

        internal override MeasuredData ExecuteMeasure(SensorInfo info, SensorStatus status, SensorWarningStatus warnings)
        {
            var list = new List<CM5MeasurementReceiveDataColor>();

            foreach (var scie in this.GetMeasCondScieList())
            {
                // Each value is an integer from 1 to 9999 divided by 100, which gives 0.01 to
                // 99.99; a draw of 4321 yields 43.21.
                var rnd = new Random();
                double x = rnd.Next(1, 10000) / 100.0;
                double y = rnd.Next(1, 10000) / 100.0;
                double z = rnd.Next(1, 10000) / 100.0;

                // Observer and illuminants come from the core's current members, not from
                // ReadAndGetMeasurementCondition, which reports 2° and D65.
                var data = new CM5MeasurementReceiveDataColor(scie, this.Observer, this.Illuminant1, this.Illuminant2);
                data.SetXYZValue(x, y, z);

                // With no second illuminant, the second XYZ set is zeroed. Otherwise it gets three
                // more random values in the same 0.01 to 99.99 range.
                if (Illuminant2 == IlluminantEnum.None)
                {
                    data.SetXYZValueIlluminant2(0, 0, 0);
                }
                else
                {
                    double x2 = rnd.Next(1, 10000) / 100.0;
                    double y2 = rnd.Next(1, 10000) / 100.0;
                    double z2 = rnd.Next(1, 10000) / 100.0;
                    data.SetXYZValueIlluminant2(x2, y2, z2);
                }

                list.Add(data);
            }

            var creator = CM5DataPropertyCreator.CreateInstanceForDemo();
            var dataPropertyDataList = new List<DataPropertyData>();
            var specularComponentColorimetricData = new List<Tuple<CM5Const.CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>>>();  // テスト実装

            // テスト実装
            var random = new Random();
            // Random.Next excludes its upper bound, so phEu is 3 to 7 and each value drawn below
            // is 1 to 8.
            var phEu = random.Next(3, 8);

            // One DataPropertyDataColor and one colorimetric tuple are added per entry, so both
            // lists have the same length and follow the order of GetMeasCondScieList.
            foreach (var d in list)
            {
                bool hasOutOfRange = false;
                // Errcode is not assigned in this method, so the check sees whatever value the
                // data object holds from its construction.
                if (AbstractCM5Series.MeasurementOutOfRangeCodes.Contains(d.Errcode))
                {
                    hasOutOfRange = true;
                }

                // Carries both XYZ sets together with their observer and illuminants, where the
                // CM-5 demo passes a reflectance list instead.
                dataPropertyDataList.Add(new DataPropertyDataColor(
                    d.SpecularComponent, 1, d.Observer, d.Illuminant, d.X, d.Y, d.Z, d.Illuminant2, d.X2, d.Y2, d.Z2, hasOutOfRange));

                // テスト実装
                specularComponentColorimetricData.Add(CreateColorimetricData(CM5Const.CM5SpecularComponentEnum.SCI, random.Next(1, 9), phEu));
            }

            // Sets DataAttribute to 1, which the CM-5 demo leaves unset. Date is taken after all
            // values have been generated.
            var property = new MeasuredDataProperty
            {
                MeasurementArea = this.MeasurementArea,
                MeasuredType = this.MeasCondMode,
                DataAttribute = 1,
                Date = DateTimeOffset.Now,
                IsGetTransmittanceIndex = _isGetTransmittanceIndex
            };

            return creator.CreateMeasuredDataForMeasure(info, status, warnings, property, dataPropertyDataList, specularComponentColorimetricData);
        }

        internal override DeviceModel GetSensorName(DeviceVariation variation)
        {
            // Rejects any variation that CM5DeviceVariationUtils does not report as a CR-5 and
            // raises the localized connect-failure message.
            if (!CM5DeviceVariationUtils.IsCR5(variation))
            {
                throw new ConnectFailedSensorException(TheGlobalization.Default.T(IDSConst.IDS_SENSOR_CONNECT_ERR));
            }

            return new DeviceModel("CR-5");
        }

        /// <summary>
        /// A plain enum cast that relies on matching numeric values and does no range check, as
        /// does the reverse conversion below.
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
        /// The capability set is constant and identical to the one the CM-5 demo declares.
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
            // Each int read from the SDK is cast into its CM-5 enum without validation. The
            // transmittance flag comes from the stored field.
            DemoAbstractCM5Series.DemoLegacySdk.GetMeasurementArea(out var measurementArea);
            DemoAbstractCM5Series.DemoLegacySdk.GetSpecularComponent(out var specularComponent);
            DemoAbstractCM5Series.DemoLegacySdk.GetMeasurementType(out var measurementType);

            // Observer and illuminant are always returned as 2° and D65, whatever was set, and
            // the auto-averaging count is fixed at 1.
            return new CR5MeasurementCondition((CM5Const.CM5MeasCondModeEnum)measurementType, (CM5Const.CM5MeasurementAreaEnum)measurementArea, (CM5Const.CM5SpecularComponentEnum)specularComponent, measCondAutoAverageTimes: 1, ObserverEnum.Observer2, IlluminantEnum.D65, _isGetTransmittanceIndex);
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
            // in the current culture. For value 2: L* is "2.2", HUNTER_b is "B4", MUNSELL_CHROMA
            // is "GY10" and DENSITY_CONCENTRATION is "10.2". Add throws on a repeated key.
            colorimetricData.Add(ColorimetricTypeEnum.L_Star, (1.10 * value).ToString());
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

        public override bool IsSpectrumTypeOrGetObservationCondition(out ObservationConditionItem condition)
        {
            // Reads the condition back through ReadAndGetMeasurementCondition, so the item holds
            // Observer2 and D65. The cast does not yield null, because that method builds a
            // CR5MeasurementCondition. The method returns false, where the CM-5 demo returns true
            // with an empty item.
            var obse = this.ReadAndGetMeasurementCondition() as CR5MeasurementCondition;
            condition = new ObservationConditionItem();
            condition.Observer = obse.Observer;
            condition.Illuminant = obse.Illuminant;
            return false;
        }

        #region ICalCore

        /// <summary>
        /// Each explicit ISensor member forwards to the inherited method of the same name, passing
        /// in-parameters by readonly reference, so code that holds the core as ISensor runs the
        /// same logic.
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
