/*
 * Drives a serial-connected measuring instrument through the shared series base class. Connect and
 * SimpleConnect open the port, wrap it in a SerialCommandRunner and run a fixed sequence of reads
 * and writes that fills the core's state. After that the base class calls back into the overrides
 * here for several things: the product-specific command objects, the color-value mappings and the
 * lists of supported options. It also calls the builders that turn received commands into
 * MeasuredData or Sample objects. The explicit ISensor members forward to base methods of the same
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Colorimetric;
using DradeVio.Hathor.Libs.Core.DataBuilder;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using DradeVio.Hathor.Libs.Sensor.SerialCommandRunner;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// Adds to AbstractCM5Series the static capability queries, the connection factories and the
    /// builders that read this product's receive commands.
    /// </summary>
    public class CM5Core : AbstractCM5Series, ICM5Core, ISensor, IDisposable
    {
        /// <summary>
        /// Private, so every instance comes from Connect or SimpleConnect, which open the port and
        /// run the initial reads before handing the core out.
        /// </summary>
        private CM5Core(SerialCommandRunner serialCommandRunner) : base(serialCommandRunner)
        {
        }

        /// <summary>
        /// Opens the port and fully initialises the core. If a HathorSensorException occurs, it
        /// releases what was created and tries once more when retryFlg is true.
        /// </summary>
        public static CM5Core Connect(string port, int receiveTimeoutMsec = 5000,
            bool retryFlg = true)
        {
            // A zero or negative timeout is rejected before any port is opened.
            HathorAssert.Assert(receiveTimeoutMsec > 0);
            CM5Core core = null;
            DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial serial = null;

            try
            {
                // Port settings are fixed at 9600 baud, no parity, 8 data bits, one stop bit and
                // no handshake; only the port name varies.
                serial = new DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial(port,
                    9600, DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Parity.NoParity,
                    8,  DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.StopBits.OnestopBit, DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Handshake.noHandshake,
                    false);
                // Opened before the runner is built, so the runner is handed a live connection.
                serial.Open();
                SerialCommandRunner serialCommandRunner = new SerialCommandRunner(serial,
                    receiveTimeoutMsec);
                // The core is assigned here so the catch block can dispose it if a later step
                // throws.
                core = new CM5Core(serialCommandRunner);

                ((SensorStatus)core.Status).CanCommunicate = true;

                // The reads run in this order and each one stores what it reads on the core.
                // SetCalibrationDateTable comes after ReadPeriodicalCalibrationDate, so the date
                // it needs is already loaded.
                core.GetSensorIdentification();
                core.GetUserCalibrationMode();
                core.ReadMeasurementConditionFromSensor();
                core.ReadColorimetricCondition();
                core.ReadPeriodicalCalibrationInfomation();
                core.ReadPeriodicalCalibrationDate();

                core.SetCalibrationDateTable();

                // The status refresh and the white-plate property setup run only once
                // identification and conditions have been read.
                core.StatusUpdate();
                core.SetPropertyWhiteCalibrationPlateIdAndData();
                // Keeps the averaging count read from the device before the next call writes 1
                // back as the averaging count.
                core.MeasCondAutoAverageTimesForStore = core.MeasCondAutoAverageTimes;
                // Writes the mode, area and specular component just read back to the device, but
                // with an averaging count of 1.
                core.SetMeasurementCondition(
                    core.MeasCondMode,
                    core.MeasurementArea,
                    core.MeasSpecularComponent,
                    1
                );
                // The shutter is left closed when the core is returned.
                core.SetShutterStatus(CM5Const.CM5ShutterStatusEnum.CLOSE);
                return core;
            }
            catch (HathorSensorException)
            {
                // Either variable may still be null, depending on how far the try block got before
                // the exception.
                CallDispose(core, serial);
                if (retryFlg)
                {
                    // The retry passes false, so recursion goes at most one level deep. A second
                    // failure reaches the throw below.
                    return Connect(port, receiveTimeoutMsec, false);
                }

                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// A lighter connection that makes no retry. It reads only identification and measurement
        /// conditions and builds the calibration date table. It skips the user-calibration,
        /// colorimetric and periodical-calibration reads, the status and white-plate setup, the
        /// condition write-back and the shutter command.
        /// </summary>
        public static CM5Core SimpleConnect(string port,
            int receiveTimeoutMsec = 5000)
        {
            CM5Core core = null;
            DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial serial = null;

            try
            {
                serial = new DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial(port,
                    9600,  DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Parity.NoParity,
                    8,  DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.StopBits.OnestopBit,  DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Handshake.noHandshake,
                    false);
                serial.Open();
                SerialCommandRunner serialCommandRunner = new SerialCommandRunner(serial,
                    receiveTimeoutMsec);
                core = new CM5Core(serialCommandRunner);

                ((SensorStatus)core.Status).CanCommunicate = true;
                // The flag is set before any command is sent, so every later call can see that the
                // core came from the reduced path.
                core.SimpleConnectFlag = true;
                core.GetSensorIdentification();
                core.ReadMeasurementConditionFromSensor();
                // Unlike Connect, ReadPeriodicalCalibrationDate is not called first, so the table
                // is built from whatever the two preceding reads left on the core.
                core.SetCalibrationDateTable();
                return core;
            }
            catch (HathorSensorException)
            {
                // No retry here; the partial objects are released and the exception goes to the
                // caller.
                CallDispose(core, serial);
                throw;
            }
        }

        /// <summary>
        /// A constant answer that needs no connection, so callers can query it before connecting.
        /// </summary>
        public static bool HasReflectance()
        {
            return true;
        }

        /// <summary>
        /// Returns exactly two values, SCI and SCE, in a new array on each call.
        /// </summary>
        public static IEnumerable<SpecularComponent> GetAvailableSpecularComponents()
        {
            return new SpecularComponent[]
            {
                SpecularComponent.SCI,
                SpecularComponent.SCE,
            };
        }

        /// <summary>
        /// Empty, so no UV condition is offered. GetUsableUvConditions relies on this too.
        /// </summary>
        public static IEnumerable<UvCondition> GetAvailableUvConditions()
        {
            return Enumerable.Empty<UvCondition>();
        }

        /// <summary>
        /// The static list is empty, while GetUsableGeometries below yields three values for a
        /// connected instance.
        /// </summary>
        public static IEnumerable<Geometry> GetAvailableGeometries()
        {
            return Enumerable.Empty<Geometry>();
        }

        /// <summary>
        /// The black and white backings are offered, in that order.
        /// </summary>
        public static IEnumerable<OpacityBacking> GetAvailableOpacityBackings()
        {
            return new OpacityBacking[]
            {
                OpacityBacking.BlackBack,
                OpacityBacking.WhiteBack,
            };
        }

        /// <summary>
        /// Lists the same two backings as the opacity list, using the haze enum.
        /// </summary>
        public static IEnumerable<HazeBacking> GetAvailableHazeBackings()
        {
            return new HazeBacking[]
            {
                HazeBacking.BlackBack,
                HazeBacking.WhiteBack,
            };
        }

        /// <summary>
        /// Like HasReflectance, answers true without a connected device.
        /// </summary>
        public static bool CanUseDemoMode()
        {
            return true;
        }

        /// <summary>
        /// An iterator, so the four measured types are produced again each time the sequence is
        /// enumerated.
        /// </summary>
        protected override IEnumerable<MeasuredType> GetUsableMeasuredTypes()
        {
            yield return MeasuredType.Reflectance;
            yield return MeasuredType.Transmittance;
            yield return MeasuredType.PetriDish;
            yield return MeasuredType.Liquid;
        }

        /// <summary>
        /// Four measurement areas, written with the fully qualified enum name so the inherited
        /// MeasurementArea property is not picked up instead.
        /// </summary>
        protected override IEnumerable<MeasurementArea> GetUsableMeasurementAreas()
        {
            yield return Libs.Core.Property.MeasurementArea.LAV_30mm;
            yield return Libs.Core.Property.MeasurementArea.MAV_8mm;
            yield return Libs.Core.Property.MeasurementArea.SAV_3mm;
            yield return Libs.Core.Property.MeasurementArea._20mm;
        }

        /// <summary>
        /// Three geometries are reported for the connected instance.
        /// </summary>
        protected override IEnumerable<Geometry> GetUsableGeometries()
        {
            yield return Geometry.Geo_di8;
            yield return Geometry.Geo_de8;
            yield return Geometry.Geo_di0;
        }

        /// <summary>
        /// Delegates to the static list, so the set is empty.
        /// </summary>
        protected override IEnumerable<UvCondition> GetUsableUvConditions()
        {
            return GetAvailableUvConditions();
        }

        /// <summary>
        /// Returns whatever HasGloss returns; no separate check is made here.
        /// </summary>
        protected override bool IsUsableGross()
        {
            return HasGloss();
        }


        /// <summary>
        /// Builds a new dictionary on each call that maps 21 device color values one-to-one onto
        /// the TOR enum member of the same name. A device value that is missing from the map has no
        /// counterpart.
        /// </summary>
        internal override Dictionary<CM5Const.CM5ColorValueEnum, TOR_ColorValueEnum> ColorValueToTorColorValue()
        {
            return new Dictionary<CM5Const.CM5ColorValueEnum, TOR_ColorValueEnum>
            {
                {CM5Const.CM5ColorValueEnum.XYZ_X, TOR_ColorValueEnum.XYZ_X},
                {CM5Const.CM5ColorValueEnum.XYZ_Y, TOR_ColorValueEnum.XYZ_Y},
                {CM5Const.CM5ColorValueEnum.XYZ_Z, TOR_ColorValueEnum.XYZ_Z},
                {CM5Const.CM5ColorValueEnum.YXY_X, TOR_ColorValueEnum.YXY_X},
                {CM5Const.CM5ColorValueEnum.YXY_Y, TOR_ColorValueEnum.YXY_Y},
                {CM5Const.CM5ColorValueEnum.LAB_L, TOR_ColorValueEnum.LAB_L},
                {CM5Const.CM5ColorValueEnum.LAB_A, TOR_ColorValueEnum.LAB_A},
                {CM5Const.CM5ColorValueEnum.LAB_B, TOR_ColorValueEnum.LAB_B},
                {CM5Const.CM5ColorValueEnum.LCH_C, TOR_ColorValueEnum.LCH_C},
                {CM5Const.CM5ColorValueEnum.LCH_H, TOR_ColorValueEnum.LCH_H},
                {CM5Const.CM5ColorValueEnum.HUNTER_L, TOR_ColorValueEnum.HUNTER_L},
                {CM5Const.CM5ColorValueEnum.HUNTER_A, TOR_ColorValueEnum.HUNTER_A},
                {CM5Const.CM5ColorValueEnum.HUNTER_B, TOR_ColorValueEnum.HUNTER_B},
                {CM5Const.CM5ColorValueEnum.WHITENESS_E313_73, TOR_ColorValueEnum.WHITENESS_E313_73},
                {CM5Const.CM5ColorValueEnum.WHITENESS_E313_96, TOR_ColorValueEnum.WHITENESS_E313_96},
                {CM5Const.CM5ColorValueEnum.YELLOWNESS_E313_73, TOR_ColorValueEnum.YELLOWNESS_E313_73},
                {CM5Const.CM5ColorValueEnum.YELLOWNESS_D1925, TOR_ColorValueEnum.YELLOWNESS_D1925},
                {CM5Const.CM5ColorValueEnum.YELLOWNESS_E313_96, TOR_ColorValueEnum.YELLOWNESS_E313_96},
                {CM5Const.CM5ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73, TOR_ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73},
                {CM5Const.CM5ColorValueEnum.ISO_BRIGHTNESS, TOR_ColorValueEnum.ISO_BRIGHTNESS},
                {CM5Const.CM5ColorValueEnum.WHITENESS_HUNTER, TOR_ColorValueEnum.WHITENESS_HUNTER},
            };
        }

        /// <summary>
        /// Same 21 pairs as ColorValueToTorColorValue, but mapped onto the TTR enum.
        /// </summary>
        internal override Dictionary<CM5Const.CM5ColorValueEnum, TTR_ColorValueEnum> ColorValueToTtrColorValue()
        {
            return new Dictionary<CM5Const.CM5ColorValueEnum, TTR_ColorValueEnum>
            {
                {CM5Const.CM5ColorValueEnum.XYZ_X, TTR_ColorValueEnum.XYZ_X},
                {CM5Const.CM5ColorValueEnum.XYZ_Y, TTR_ColorValueEnum.XYZ_Y},
                {CM5Const.CM5ColorValueEnum.XYZ_Z, TTR_ColorValueEnum.XYZ_Z},
                {CM5Const.CM5ColorValueEnum.YXY_X, TTR_ColorValueEnum.YXY_X},
                {CM5Const.CM5ColorValueEnum.YXY_Y, TTR_ColorValueEnum.YXY_Y},
                {CM5Const.CM5ColorValueEnum.LAB_L, TTR_ColorValueEnum.LAB_L},
                {CM5Const.CM5ColorValueEnum.LAB_A, TTR_ColorValueEnum.LAB_A},
                {CM5Const.CM5ColorValueEnum.LAB_B, TTR_ColorValueEnum.LAB_B},
                {CM5Const.CM5ColorValueEnum.LCH_C, TTR_ColorValueEnum.LCH_C},
                {CM5Const.CM5ColorValueEnum.LCH_H, TTR_ColorValueEnum.LCH_H},
                {CM5Const.CM5ColorValueEnum.HUNTER_L, TTR_ColorValueEnum.HUNTER_L},
                {CM5Const.CM5ColorValueEnum.HUNTER_A, TTR_ColorValueEnum.HUNTER_A},
                {CM5Const.CM5ColorValueEnum.HUNTER_B, TTR_ColorValueEnum.HUNTER_B},
                {CM5Const.CM5ColorValueEnum.WHITENESS_E313_73, TTR_ColorValueEnum.WHITENESS_E313_73},
                {CM5Const.CM5ColorValueEnum.WHITENESS_E313_96, TTR_ColorValueEnum.WHITENESS_E313_96},
                {CM5Const.CM5ColorValueEnum.YELLOWNESS_E313_73, TTR_ColorValueEnum.YELLOWNESS_E313_73},
                {CM5Const.CM5ColorValueEnum.YELLOWNESS_D1925, TTR_ColorValueEnum.YELLOWNESS_D1925},
                {CM5Const.CM5ColorValueEnum.YELLOWNESS_E313_96, TTR_ColorValueEnum.YELLOWNESS_E313_96},
                {CM5Const.CM5ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73, TTR_ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73},
                {CM5Const.CM5ColorValueEnum.ISO_BRIGHTNESS, TTR_ColorValueEnum.ISO_BRIGHTNESS},
                {CM5Const.CM5ColorValueEnum.WHITENESS_HUNTER, TTR_ColorValueEnum.WHITENESS_HUNTER},
            };
        }

        /// <summary>
        /// Accepts only a CM5MeasurementCondition; any other implementation, or null, fails the
        /// assertion.
        /// </summary>
        public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
        {
            var cm5MeasurementCondition = measurementCondition as CM5MeasurementCondition;
            HathorAssert.Assert(cm5MeasurementCondition != null);
            
            // The transmittance-index flag is stored on the core before the device write, since it
            // is not among the values sent in the call below.
            IsGetTransmittanceIndex = cm5MeasurementCondition.IsGetTransmittanceIndex;
            SetMeasurementConditionMain(
                cm5MeasurementCondition.MeasCondMode,
                cm5MeasurementCondition.MeasurementArea,
                cm5MeasurementCondition.SpecularComponent,
                cm5MeasurementCondition.MeasCondAutoAverageTimes);
        }

        /// <summary>
        /// Re-reads the conditions from the device, then copies the refreshed properties into a new
        /// condition object. IsGetTransmittanceIndex comes from the core's own field, not from the
        /// device.
        /// </summary>
        public override IMeasurementCondition ReadAndGetMeasurementCondition()
        {
            ReadMeasurementConditionFromSensor();
            return new CM5MeasurementCondition(
                MeasCondMode, 
                MeasurementArea, 
                MeasSpecularComponent, 
                MeasCondAutoAverageTimes,
                IsGetTransmittanceIndex);
        }
        
        /// <summary>
        /// Refreshes the calibration status first. It then passes the mode, area, specular
        /// component and transmittance flag on to the property update; the averaging count is not
        /// passed.
        /// </summary>
        public override void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
        {
            var cm5MeasurementCondition = measurementCondition as CM5MeasurementCondition;
            HathorAssert.Assert(cm5MeasurementCondition != null);
            GetInvertCalibrationStatus();
            UpdateMeasurementConditionDataProperty(
                cm5MeasurementCondition.MeasCondMode,
                cm5MeasurementCondition.MeasurementArea,
                cm5MeasurementCondition.SpecularComponent,
                cm5MeasurementCondition.IsGetTransmittanceIndex);
        }

        /// <summary>
        /// Checks the variation reported by the device. An unrecognised variation throws
        /// ConnectFailedSensorException with a localised message, which aborts the connection.
        /// </summary>
        internal override DeviceModel GetDeviceName(DeviceVariation variation)
        {
            if (!CM5DeviceVariationUtils.IsCM5(variation))
            {
                throw new ConnectFailedSensorException(TheGlobalization.Default.T((IDString)"IDS_SENSOR_CONNECT_ERR"));
            }

            // Every accepted variation gets the same fixed model name.
            return new DeviceModel("CM-5");
        }

        protected override SensorCapability DecideCapability()
        {
            return new SensorCapability
            {
                DarkCalibration = true,
                WhiteCalibration = true,
                MeasureReflectance = true,
                MeasureTransmittance = true,
                RemoteMeasurement = true,
                MeasurementCondition = true,
                ReadTarget = true,
                WriteTarget = true,
                ReadSample = true,
                DeleteSample = true,
                UserCalibration = HasUserCalibration(),
                PeriodicalCalibrationSetting = true,
                CanOperateInTriggerMode = true,
                SetUserCalibrationID = true,
            };
        }

        protected override ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition()
        {
            return new SensorCapabilityOnDeviceCondition();
        }

        /// <summary>
        /// Builds SensorInfo from an identification reply. The firmware version is packed into one
        /// integer in the format major, two digits, four digits. For example, 1020345 gives 1020345
        /// / 1000000 = 1, then 20345 / 10000 = 2, then 345, shown as 1.02.0345.
        /// </summary>
        internal override SensorInfo CreateSensorInfo(IDR_Command idrcommand)
        {
            var variation = new DradeVio.Hathor.Libs.Core.Property.DeviceVariation(idrcommand.Recv_ProductName.Value.ToString());
            var sensorInfo = new SensorInfo
            {
                Name = GetDeviceName(variation),
                Variation = variation,
                Serial = new DradeVio.Hathor.Libs.Core.Property.DeviceSerial(idrcommand.Recv_SerialNo.Value.ToString()),
                FirmwareVersion = new DeviceFirmwareVersion(
                    idrcommand.Recv_ROMVersion.Value / 1000000,
                    idrcommand.Recv_ROMVersion.Value % 1000000 / 10000,
                    idrcommand.Recv_ROMVersion.Value % 10000, "{0:0}.{1:00}.{2:0000}"),
                WavelengthFrom = new SensorWavelengthFrom(idrcommand.Recv_WavelengthLower.Value),
                WavelengthTo = new SensorWavelengthTo(idrcommand.Recv_WavelengthUpper.Value),
                WavelengthPitch = new SensorWavelengthPitch(idrcommand.Recv_WavelengthPitch.Value),
                WavelengthSize = new SensorWavelengthSize(CM5Variables.SpectrumDataCount)
            };
            return sensorInfo;
        }

        /// <summary>
        /// Fetches the stored sample's spectral data with an SDR command, then combines it with the
        /// already-read SPR header.
        /// </summary>
        internal override Sample ReadSampleMain(int sampleNumber, SPR_Command sprCommand)
        {
            var isdrCommand = ExecuteSdrCm5Command(sampleNumber);
            return BuildSampleForReadSample(sampleNumber, sprCommand, isdrCommand);
        }

        internal override Sample BuildSampleForReadSample(int sampleNumber, SPR_Command sprCommand,
            ISDR_Command isdrCommand)
        {
            // A command of any other type throws ArgumentException; a matching one is bound to
            // productSpecificCommand for the steps below.
            if (!(isdrCommand is SDR_CM5_Command productSpecificCommand))
            {
                throw new System.ArgumentException();
            }

            // Called before the specular component and property are derived, as the first step
            // that uses the SPR header.
            CreateMeasuredDataProperties(sprCommand);
            // SCI maps to the included component; any other value is treated as excluded.
            var specularComponent = sprCommand.Recv_SpecularComponent.Value == SPR_SpecularComponentEnum.SCI
                ? CM5Const.CM5SpecularComponentEnum.SpecularComponentIncluded
                : CM5Const.CM5SpecularComponentEnum.SpecularComponentExcluded;
            var measurementReceiveData =
                new CM5MeasurementReceiveData(CM5Variables.SpectrumDataCount, specularComponent);

            // The response code is decoded as ASCII and stored with the reflectance values.
            measurementReceiveData.Errcode = productSpecificCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);
            measurementReceiveData.SetReflectanceValue(productSpecificCommand.Recv_Ref);

            // Mode and area go through the base-class lookup tables. The date array is filled in
            // the order year, month, day, hour, minute, second.
            var property = new SampleDataProperty
            {
                MeasuredType = _sprMeasCondModeToCM5MeasCondMode[sprCommand.Recv_MeasCondMode.Value],
                MeasurementArea = _sprMeasCondAreaToCM5MeasurementArea[sprCommand.Recv_MeasCondArea.Value],
                Date = new int[]
                {
                    sprCommand.Recv_Year.Value,
                    sprCommand.Recv_Month.Value,
                    sprCommand.Recv_Day.Value,
                    sprCommand.Recv_Hour.Value,
                    sprCommand.Recv_Minute.Value,
                    sprCommand.Recv_Second.Value,
                }
            };

            var dataPropertyDataList = new List<DataPropertyData>();
            // A stored sample yields one spectrum entry, and its out-of-range flag is always
            // false.
            dataPropertyDataList.Add(new DataPropertyData(specularComponent, measurementReceiveData.ReflectanceValueList, false));

            var dataPropertyCreator = new CM5DataPropertyCreator();
            var data =
                dataPropertyCreator.CreateMeasuredDataForSample(
                    Info as SensorInfo, 
                    Status as SensorStatus,
                    property,
                    dataPropertyDataList, 
                    sampleNumber);

            // The sample name is the SPR comment bytes decoded as ASCII.
            var sampleName = System.Text.Encoding.ASCII.GetString(sprCommand.Recv_Comment.Value);
            var sample = new SensorSampleBuilder(data).Name(sampleName).Build();
            return sample;
        }

        /// <summary>
        /// Turns one or more measurement replies, each paired with its specular component, into a
        /// single MeasuredData. It also passes the colorimetric results through.
        /// </summary>
        protected override MeasuredData BuildMeasuredData(List<Tuple<ISerialCommand, CM5Const.CM5SpecularComponentEnum>> measurementRecieveDataList, SensorInfo info, SensorStatus status, SensorWarningStatus warnings, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5MeasCondModeEnum measuredType, List<Tuple<CM5Const.CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>>> colorimetricDataList)
        {
            // An empty list fails the assertion, so a measurement always has at least one
            // spectrum.
            HathorAssert.Assert(measurementRecieveDataList.Count > 0);

            List<CM5MeasurementReceiveData> mDataList = new List<CM5MeasurementReceiveData>();

            foreach (var item in measurementRecieveDataList)
            {
                ISerialCommand command = item.Item1;
                CM5Const.CM5SpecularComponentEnum specularComponent = item.Item2;

                // The error code stays empty if the command is neither of the two known reply
                // types.
                string errorCode = string.Empty;
                if (command is MDR_CM5_Command)
                {
                    errorCode = (command as MDR_CM5_Command).Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);
                }
                else if (command is RDR_1_CM5_Command)
                {
                    errorCode = (command as RDR_1_CM5_Command).Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);
                }

                CM5MeasurementReceiveData mData =
                    new CM5MeasurementReceiveData(CM5Variables.SpectrumDataCount, specularComponent);

                mData.Errcode = errorCode;
                // The reflectance source follows the same type test: MDR commands supply their own
                // Recv_Ref, and everything else is read as an RDR_1_CM5_Command.
                mData.SetReflectanceValue((command is MDR_CM5_Command)
                    ? (command as MDR_CM5_Command).Recv_Ref
                    : (command as RDR_1_CM5_Command).Recv_Ref);

                mDataList.Add(mData);
            }

            // Outside NormalMode the demo creator is used; the other steps are the same.
            CM5DataPropertyCreator dataPropertyCreator = Mode.Mode == SensorModeEnum.NormalMode
                ? new CM5DataPropertyCreator()
                : CM5DataPropertyCreator.CreateInstanceForDemo();

            var dataPropertyDataList = new List<DataPropertyData>();
            foreach (CM5MeasurementReceiveData item in mDataList)
            {
                // A spectrum is flagged out of range when its response code is one of the base
                // class's MeasurementOutOfRangeCodes. For example, an empty code is flagged only
                // if that set contains an empty string.
                var isOor = AbstractCM5Series.MeasurementOutOfRangeCodes.Contains(item.Errcode);
                dataPropertyDataList.Add(new DataPropertyData(item.SpecularComponent, item.ReflectanceValueList, isOor));
            }

            // The timestamp is the host's local time when the data is built, not a time reported
            // by the device.
            MeasuredDataProperty property = new MeasuredDataProperty
            {
                MeasuredType = measuredType,
                MeasurementArea = measurementArea,
                Date = DateTimeOffset.Now,
                DataAttribute = default(DataAttribute),
                IsGetTransmittanceIndex = IsGetTransmittanceIndex
            };

            MeasuredData measuredData =
                dataPropertyCreator.CreateMeasuredDataForMeasure(
                    info, 
                    status, 
                    warnings, 
                    property, 
                    dataPropertyDataList,
                    colorimetricDataList);
            return measuredData;
        }

        /// <summary>
        /// The base class calls these three factories to get product-specific reply parsers for the
        /// measure and read commands.
        /// </summary>
        protected override ISerialCommand CreateMdrCommand()
        {
            return new MDR_CM5_Command();
        }

        protected override ISerialCommand CreateRdrCommand()
        {
            return new RDR_1_CM5_Command();
        }

        protected override ISerialCommand CreateRdr0Command()
        {
            return new RDR_0_CM5_Command();
        }

        /// <summary>
        /// Always reports true with an empty condition item, so callers treat this sensor as
        /// spectrum-type.
        /// </summary>
        public override bool IsSpectrumTypeOrGetObservationCondition(out ObservationConditionItem condition)
        {
            condition = new ObservationConditionItem();
            return true;
        }

        /// <summary>
        /// Delegates to the shared analyzer instance instead of reading the core's own state.
        /// </summary>
        protected override  IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            return CM5SensorAnalyzer.Instance.GetMeasurementCondition(measuredData);
        }

        /// <summary>
        /// Returns the data unchanged unless the first spectrum has a MeasurementArea property that
        /// differs from the area derived from the core's current area and mode. In that case it
        /// rebuilds the data with that property replaced.
        /// </summary>
        public override MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
        {
            if (!data.HasSpectrumData())
            {
                return data;
            }

            IProperty measurementAreaProperty;
            // Only the first spectrum is inspected; the rebuilder then applies the change to
            // spectrum and color data together.
            if (!data.Spectrums.First().Properties.TryGetValue(PropertyCode.MeasurementArea,
                out measurementAreaProperty))
            {
                return data;
            }
            
            var measurementAreaPropertyCM5 = measurementAreaProperty as MeasurementArea;
            if (measurementAreaPropertyCM5 == null)
            {
                return data;
            }
            else if (
                measurementAreaPropertyCM5.Value !=
                CM5DataPropertyCreator.GetMeasurementArea(this.MeasurementArea, this.MeasCondMode).Value)
            {
                PropertyModifyMeasuredDataRebuilder modifyRebulider = new PropertyModifyMeasuredDataRebuilder(data, DataAttribute.Measure);
                modifyRebulider.SetModifyPropertyForSpectrumAndColorData(
                    measurementAreaPropertyCM5, 
                    CM5DataPropertyCreator.GetMeasurementArea(this.MeasurementArea, this.MeasCondMode));
                return modifyRebulider.Build();
            }

            return data;
        }
        
        /// <summary>
        /// These explicit ISensor implementations forward their arguments unchanged to the methods
        /// of the same name; the in modifiers exist only in the interface signatures.
        /// </summary>
        void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId,
            in double[] data)
        {
            SetUserCalibrationData(condition, userCalId, data);
        }

        void ISensor.ReadJobInfo(in int jobNum, out JobInfo jobInfo)
        {
            ReadJobInfo(jobNum, out jobInfo);
        }

        void ISensor.ClearJobInfo(in int jobNum)
        {
            ClearJobInfo(jobNum);
        }

        void ISensor.WriteJobHeader(in JobInfo jobInfo)
        {
            WriteJobHeader(jobInfo);
        }

        void ISensor.WriteJobStep(int jobNum, in IJobStep step)
        {
            WriteJobStep(jobNum, step);
        }

        void ISensor.WriteJobImage(int jobNum, in JobImage image)
        {
            WriteJobImage(jobNum, image);
        }
        
        /// <summary>
        /// Constants shared by the builders above. SpectrumDataCount sizes every spectrum and
        /// receive buffer created in this class.
        /// </summary>
        public static class CM5Variables
        {
            public const int SpectrumDataCount = 39;
            public const int WhiteCalibrationMinimumBorder = 4;
        }
    }
}
