using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.Exceptions;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using DradeVio.Hathor.Libs.Sensor.SerialCommandRunner;
using DradeVio.Hathor.Libs.Sensor.SerialCommandRunner.Platforms.Windows;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Core.Colorimetric;
using DradeVio.Hathor.Libs.Core.DataBuilder;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// Representing a soprp cr-5 core.
    /// It provide the common I/O interface with Chroma meter(CR-5).
    /// Please use the method which is provided by this class this when you control Chroma meter(CR-5).
    /// </summary>
    public class CR5Core : AbstractCM5Series, ICR5Core
    {
        private CR5Core(SerialCommandRunner serialCommandRunner) : base(serialCommandRunner) { }

        /// <summary>
        /// Create an instance which controls specified Chroma meter and connect to Chroma meter.
        /// </summary>
        /// <param name="port">COM port</param>
        /// <param name="receiveTimeoutMsec">Timeout</param>
        /// <param name="retryFlg">false:Retry count 1, true:Retry count 2</param>
        /// <returns>A CR5 core instance</returns>
        /// <exception cref="SensorTimeoutException">Occurs when the Chroma meter(CR-5) does not answer.</exception>
        public static CR5Core? Connect(string port, int receiveTimeoutMsec = 5000, bool retryFlg = true)
        {
            // A timeout of zero or less is rejected before the port is opened.
            HathorAssert.Assert(receiveTimeoutMsec > 0);


            CR5Core? core = null;
            Serial? serial = null;
            try
            {
                // The port settings are fixed at 9600 baud, 8 data bits, no parity, one stop bit
                // and no handshake.
                serial = new Serial(port, 9600, Serial.Parity.None, 8, Serial.StopBits.One, Serial.Handshake.None, false);
                serial.Open();
                core = new CR5Core(new SerialCommandRunner(serial, receiveTimeoutMsec));
                ((SensorStatus)core.Status).CanCommunicate = true;

                // Identification is read first; GetDeviceName throws ConnectFailedSensorException
                // here if the product is not a CR-5, and that is caught below only if it derives
                // from HathorSensorException.
                core.GetSensorIdentification();
                core.GetUserCalibrationMode();
                core.ReadMeasurementConditionFromSensor();
                core.ReadColorimetricCondition();
                core.ReadPeriodicalCalibrationInfomation();
                core.ReadPeriodicalCalibrationDate();
                core.SetCalibrationDateTable();
                core.StatusUpdate();
                core.SetPropertyWhiteCalibrationPlateIdAndData();

                // Keeps the sensor's auto-average count before the next call writes the condition
                // back with an average count of 1.
                core.MeasCondAutoAverageTimesForStore = core.MeasCondAutoAverageTimes;
                // Writes the mode, area and specular component just read from the sensor, so the
                // device keeps its own settings except for the average count.
                core.SetMeasurementCondition(core.MeasCondMode, core.MeasurementArea, core.MeasSpecularComponent, 1);
                // The shutter is closed last, after every read and write has succeeded, so a
                // failure earlier leaves it as it was.
                core.SetShutterStatus(CM5Const.CM5ShutterStatusEnum.CLOSE);
                return core;
            }
            catch (HathorSensorException)
            {
                // Both the core and the serial port are released before any retry, so the retry
                // can open the same port again.
                CallDispose(core, serial);
                // The recursive call passes false, so at most two attempts are made; the second
                // failure is rethrown to the caller.
                if (retryFlg)
                {
                    return Connect(port, receiveTimeoutMsec, false);
                }
                throw;
            }
        }

        /// <summary>
        /// Create an instance which controls specified Chroma meter and connect to Chroma meter.
        /// </summary>
        /// <param name="port">Com port</param>
        /// <param name="receiveTimeoutMsec">Timeout</param>
        /// <exception cref="SensorTimeoutException">Occurs when the Chroma meter(CR-5) does not answer.</exception>
        public static CR5Core? SimpleConnect(string port, int receiveTimeoutMsec = 5000)
        {
            CR5Core? core = null;
            Serial? serial = null;
            try
            {
                serial = new Serial(port, 9600, Serial.Parity.None, 8, Serial.StopBits.One, Serial.Handshake.None, false);
                serial.Open();
                core = new CR5Core(new SerialCommandRunner(serial, receiveTimeoutMsec));
                ((SensorStatus)core.Status).CanCommunicate = true;
                // Marks the instance as set up by the short sequence, which skips the calibration,
                // colorimetric and status reads done by Connect.
                core.SimpleConnectFlag = true;

                core.GetSensorIdentification();
                core.ReadMeasurementConditionFromSensor();
                core.SetCalibrationDateTable();
                return core;
            }
            catch (HathorSensorException)
            {
                // Unlike Connect, this path makes no retry and always rethrows after releasing the
                // port.
                CallDispose(core, serial);
                throw;
            }
        }

        /// <summary>
        /// Get whether the object has reflectance
        /// </summary>
        /// <returns>Always true</returns>
        public static bool HasReflectance()
        {
            return true;
        }

        /// <summary>
        /// Gets the Specular component enumeration enabled to use.
        /// </summary>
        /// <returns>Always empty</returns>
        public static IEnumerable<SpecularComponent> GetAvailableSpecularComponents()
        {
            return Enumerable.Empty<SpecularComponent>();
        }

        /// <summary>
        /// Gets the UV filter condition enumeration enabled to use.
        /// </summary>
        /// <returns>Always empty</returns>
        public static IEnumerable<UvCondition> GetAvailableUvConditions()
        {
            return Enumerable.Empty<UvCondition>();
        }

        /// <summary>
        /// Gets the Geometry enumeration enabled to use.
        /// </summary>
        /// <returns>Always empty</returns>
        public static IEnumerable<Geometry> GetAvailableGeometries()
        {
            return Enumerable.Empty<Geometry>();
        }

        /// <summary>
        /// Gets the OpacityBacking enumeration enabled to use.
        /// </summary>
        /// <returns>OpacityBacking enumeration enabled to use</returns>
        public static IEnumerable<OpacityBacking> GetAvailableOpacityBackings()
        {
            return new OpacityBacking[] { OpacityBacking.BlackBack, OpacityBacking.WhiteBack };
        }

        /// <summary>
        /// Gets the HazeBacking enumeration enabled to use.
        /// </summary>
        /// <returns>HazeBacking enumeration enabled to use</returns>
        public static IEnumerable<HazeBacking> GetAvailableHazeBackings()
        {
            return new HazeBacking[] { HazeBacking.BlackBack, HazeBacking.WhiteBack };
        }

        /// <summary>
        /// Get whether measure data of demo mode is usable.
        /// </summary>
        /// <returns>If the sensor can use demo mode, true. Otherwise, false</returns>
        public static bool CanUseDemoMode()
        {
            return true;
        }

        /// <summary>
        /// Gets the MeasuredType enumeration enabled to use.
        /// </summary>
        /// <returns>MeasuredType enabled to use</returns>
        protected override IEnumerable<MeasuredType> GetUsableMeasuredTypes()
        {
            yield return MeasuredType.Reflectance;
            yield return MeasuredType.Transmittance;
            yield return MeasuredType.PetriDish;
            yield return MeasuredType.Liquid;
        }

        /// <summary>
        /// Gets the MeasurementArea enumeration enabled to use.
        /// </summary>
        /// <returns>MeasurementArea enumeration enabled to use</returns>
        protected override IEnumerable<MeasurementArea> GetUsableMeasurementAreas()
        {
            yield return Libs.Core.Property.MeasurementArea.LAV_30mm;
            yield return Libs.Core.Property.MeasurementArea.MAV_8mm;
            yield return Libs.Core.Property.MeasurementArea.SAV_3mm;
            // Four areas are offered; the order here is the order callers receive.
            yield return Libs.Core.Property.MeasurementArea._20mm;
        }

        /// <summary>
        /// Gets the Geometry enumeration enabled to use.
        /// </summary>
        /// <returns>Geometry enabled to use</returns>
        protected override IEnumerable<Geometry> GetUsableGeometries()
        {
            // Only de:8 and di:0 are listed as usable, even though stored SCI samples are tagged
            // Geo_di8.
            yield return Geometry.Geo_de8;
            yield return Geometry.Geo_di0;
        }

        /// <summary>
        /// Gets the UvCondition enumeration enabled to use.
        /// </summary>
        /// <returns>UvVondition enumeration enabled to use</returns>
        protected override IEnumerable<UvCondition> GetUsableUvConditions()
        {
            // The CR-5 exposes no UV conditions, so this always yields an empty sequence.
            return GetAvailableUvConditions();
        }

        /// <summary>
        /// Can use gross
        /// </summary>
        /// <returns>True if usable</returns>
        protected override bool IsUsableGross()
        {
            // Gloss is usable exactly when HasGloss reports it.
            return HasGloss();
        }

        /// <summary>
        /// Return the correspondence Dictionary of CM5SensorValueEnum to TOR_ColorValueEnum.
        /// </summary>
        /// <returns>Dictionary object</returns>
        internal override Dictionary<CM5Const.CM5ColorValueEnum, TOR_ColorValueEnum> ColorValueToTorColorValue()
        {
            return new Dictionary<CM5Const.CM5ColorValueEnum, TOR_ColorValueEnum>
            {
                { CM5Const.CM5ColorValueEnum.XYZ_X, TOR_ColorValueEnum.XYZ_X },
                { CM5Const.CM5ColorValueEnum.XYZ_Y, TOR_ColorValueEnum.XYZ_Y },
                { CM5Const.CM5ColorValueEnum.XYZ_Z, TOR_ColorValueEnum.XYZ_Z },
                { CM5Const.CM5ColorValueEnum.YXY_X, TOR_ColorValueEnum.YXY_X },
                { CM5Const.CM5ColorValueEnum.YXY_Y, TOR_ColorValueEnum.YXY_Y },
                { CM5Const.CM5ColorValueEnum.LAB_L, TOR_ColorValueEnum.LAB_L },
                { CM5Const.CM5ColorValueEnum.LAB_A, TOR_ColorValueEnum.LAB_A },
                { CM5Const.CM5ColorValueEnum.LAB_B, TOR_ColorValueEnum.LAB_B },
                { CM5Const.CM5ColorValueEnum.LCH_C, TOR_ColorValueEnum.LCH_C },
                { CM5Const.CM5ColorValueEnum.LCH_H, TOR_ColorValueEnum.LCH_H },
                { CM5Const.CM5ColorValueEnum.HUNTER_L, TOR_ColorValueEnum.HUNTER_L },
                { CM5Const.CM5ColorValueEnum.HUNTER_A, TOR_ColorValueEnum.HUNTER_A },
                { CM5Const.CM5ColorValueEnum.HUNTER_B, TOR_ColorValueEnum.HUNTER_B },
                { CM5Const.CM5ColorValueEnum.WHITENESS_E313_73, TOR_ColorValueEnum.WHITENESS_E313_73 },
                { CM5Const.CM5ColorValueEnum.WHITENESS_E313_96, TOR_ColorValueEnum.WHITENESS_E313_96 },
                { CM5Const.CM5ColorValueEnum.YELLOWNESS_E313_73, TOR_ColorValueEnum.YELLOWNESS_E313_73 },
                { CM5Const.CM5ColorValueEnum.YELLOWNESS_D1925, TOR_ColorValueEnum.YELLOWNESS_D1925 },
                { CM5Const.CM5ColorValueEnum.YELLOWNESS_E313_96, TOR_ColorValueEnum.YELLOWNESS_E313_96 },
                { CM5Const.CM5ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73, TOR_ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73 },
                { CM5Const.CM5ColorValueEnum.WHITENESS_HUNTER, TOR_ColorValueEnum.WHITENESS_HUNTER }
            };
        }

        /// <summary>
        /// Return the correspondence Dictionary of CM5ColorValueEnum to TTR_ColorValueEnum
        /// </summary>
        /// <returns>Dictionary object</returns>
        internal override Dictionary<CM5Const.CM5ColorValueEnum, TTR_ColorValueEnum> ColorValueToTtrColorValue()
        {
            return new Dictionary<CM5Const.CM5ColorValueEnum, TTR_ColorValueEnum>
            {
                { CM5Const.CM5ColorValueEnum.XYZ_X, TTR_ColorValueEnum.XYZ_X },
                { CM5Const.CM5ColorValueEnum.XYZ_Y, TTR_ColorValueEnum.XYZ_Y },
                { CM5Const.CM5ColorValueEnum.XYZ_Z, TTR_ColorValueEnum.XYZ_Z },
                { CM5Const.CM5ColorValueEnum.YXY_X, TTR_ColorValueEnum.YXY_X },
                { CM5Const.CM5ColorValueEnum.YXY_Y, TTR_ColorValueEnum.YXY_Y },
                { CM5Const.CM5ColorValueEnum.LAB_L, TTR_ColorValueEnum.LAB_L },
                { CM5Const.CM5ColorValueEnum.LAB_A, TTR_ColorValueEnum.LAB_A },
                { CM5Const.CM5ColorValueEnum.LAB_B, TTR_ColorValueEnum.LAB_B },
                { CM5Const.CM5ColorValueEnum.LCH_C, TTR_ColorValueEnum.LCH_C },
                { CM5Const.CM5ColorValueEnum.LCH_H, TTR_ColorValueEnum.LCH_H },
                { CM5Const.CM5ColorValueEnum.HUNTER_L, TTR_ColorValueEnum.HUNTER_L },
                { CM5Const.CM5ColorValueEnum.HUNTER_A, TTR_ColorValueEnum.HUNTER_A },
                { CM5Const.CM5ColorValueEnum.HUNTER_B, TTR_ColorValueEnum.HUNTER_B },
                { CM5Const.CM5ColorValueEnum.WHITENESS_E313_73, TTR_ColorValueEnum.WHITENESS_E313_73 },
                { CM5Const.CM5ColorValueEnum.WHITENESS_E313_96, TTR_ColorValueEnum.WHITENESS_E313_96 },
                { CM5Const.CM5ColorValueEnum.YELLOWNESS_E313_73, TTR_ColorValueEnum.YELLOWNESS_E313_73 },
                { CM5Const.CM5ColorValueEnum.YELLOWNESS_D1925, TTR_ColorValueEnum.YELLOWNESS_D1925 },
                { CM5Const.CM5ColorValueEnum.YELLOWNESS_E313_96, TTR_ColorValueEnum.YELLOWNESS_E313_96 },
                { CM5Const.CM5ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73, TTR_ColorValueEnum.BLUE_REFLECTANCE_WB_E313_73 },
                { CM5Const.CM5ColorValueEnum.WHITENESS_HUNTER, TTR_ColorValueEnum.WHITENESS_HUNTER }
            };
        }

        /// <summary>
        /// Set measurement condition.
        /// </summary>
        /// <remarks>
        /// Extend MeasurementCondition using existing CM5MeasurementCondition class.
        /// </remarks>
        /// <param name="measurementCondition"></param>
        public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
        {
            CR5MeasurementCondition? measurementCondition2 = measurementCondition as CR5MeasurementCondition;
            // Only CR5MeasurementCondition is accepted, since IsGetTransmittanceIndex exists only
            // on that type.
            HathorAssert.Assert(measurementCondition2 != null);

            // The flag is stored before the condition is sent, so BuildMeasuredData reads the new
            // value for the next measurement.
            IsGetTransmittanceIndex = measurementCondition2.IsGetTransmittanceIndex;
            SetMeasurementConditionMain(measurementCondition2.MeasCondMode, measurementCondition2.MeasurementArea, measurementCondition2.SpecularComponent, measurementCondition2.MeasCondAutoAverageTimes);
        }

        /// <summary>
        /// Get measurement condition.
        /// </summary>
        /// <remarks>
        /// Override the processing which mainly rewrites SpecularComponent SCI to SCE.
        /// </remarks>
        /// <returns>IMeasurementCondition object</returns>
        public override IMeasurementCondition ReadAndGetMeasurementCondition()
        {
            ReadMeasurementConditionFromSensor();
            // The CR-5 condition is always reported as SCE; an SCI value read from the sensor is
            // overwritten in the MeasSpecularComponent property itself, not only in the returned
            // object.
            if (MeasSpecularComponent == CM5Const.CM5SpecularComponentEnum.SCI)
            {
                MeasSpecularComponent = CM5Const.CM5SpecularComponentEnum.SCE;
            }

            return new CR5MeasurementCondition(MeasCondMode, MeasurementArea, MeasSpecularComponent, MeasCondAutoAverageTimes, Observer, Illuminant1, IsGetTransmittanceIndex);
        }
        /// <summary>
        /// Update measurement condition.
        /// </summary>
        /// <remarks>
        /// Override UpdateMeasurementConditionData for extending MeasurementCondition
        /// </remarks>
        /// <param name="measurementCondition">Measurement condition</param>
        public override void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
        {
            CR5MeasurementCondition? measurementCondition2 = measurementCondition as CR5MeasurementCondition;
            // Same type rule as SetMeasurementCondition: any other IMeasurementCondition fails the
            // assertion.
            HathorAssert.Assert(measurementCondition2 != null);
            UpdateMeasurementConditionDataProperty(measurementCondition2.MeasCondMode, measurementCondition2.MeasurementArea, measurementCondition2.SpecularComponent, measurementCondition2.IsGetTransmittanceIndex);
        }

        /// <summary>
        /// Return the DeviceModel of Chroma Meter(CR-5).
        /// </summary>
        /// <param name="variation">Device variation</param>
        /// <returns>DeviceModel of CR-5</returns>
        /// <exception cref="ConnectFailedSensorException">When the variation is not CR-5</exception>
        internal override DeviceModel GetDeviceName(DeviceVariation variation)
        {
            if (!CM5DeviceVariationUtils.IsCR5(variation))
            {
                // A non-CR-5 product stops the connection with the localized connection error.
                throw new ConnectFailedSensorException(TheGlobalization.Default.T((IDString)"IDS_SENSOR_CONNECT_ERR"));
            }

            return new DeviceModel("CR-5");
        }

        /// <summary>
        /// Decides the accessible API of CR-5.
        /// </summary>
        /// <returns>Capability of CR-5</returns>
        protected override SensorCapability DecideCapability()
        {
            return new SensorCapability()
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

        /// <summary>
        /// Create an object of the ISensorCapabilityOnDeviceCondition interface.
        /// </summary>
        ///  <returns>Object of the ISensorCapabilityOnDeviceCondition interface</returns>
        protected override ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition()
        {
            return new SensorCapabilityOnDeviceCondition();
        }

        /// <summary>
        /// Create SensorInfo from the Idr command.
        /// </summary>
        /// <param name="idrcommand">The IDR command</param>
        /// <returns>SensorInfo object</returns>
        internal override SensorInfo CreateSensorInfo(IDR_Command idrcommand)
        {
            // The product name is read as a string and checked by GetDeviceName, which throws for
            // any variation that is not a CR-5.
            DeviceVariation deviceVariation = new DeviceVariation(idrcommand.Recv_ProductName.Value.ToString());
            return new SensorInfo()
            {
                Name = GetDeviceName(deviceVariation),
                Variation = deviceVariation,
                Serial = new DeviceSerial(idrcommand.Recv_SerialNo.Value.ToString()),
                FirmwareVersion = new DeviceFirmwareVersion(
                    idrcommand.Recv_ROMVersion.Value / 1000000,
                    idrcommand.Recv_ROMVersion.Value % 1000000 / 10000,
                    idrcommand.Recv_ROMVersion.Value % 10000,
                    "{0:0}.{1:00}.{2:0000}"),
                WavelengthFrom = new SensorWavelengthFrom(idrcommand.Recv_WavelengthLower.Value),
                WavelengthTo = new SensorWavelengthTo(idrcommand.Recv_WavelengthUpper.Value),
                WavelengthPitch = new SensorWavelengthPitch(idrcommand.Recv_WavelengthPitch.Value),
                WavelengthSize = new SensorWavelengthSize(39),
            };
        }

        /// <summary>
        /// Gets the sample by SPR in CM-5 serial protocol.
        /// </summary>
        /// <param name="sampleNumber">Sample number</param>
        /// <param name="sprCommand">SPR command</param>
        /// <returns>Sample data</returns>
        /// <exception cref="SensorSerialProtocolException">Occurs when the information is insufficient or invalid.</exception>
        internal override Sample ReadSampleMain(int sampleNumber, SPR_Command sprCommand)
        {
            return BuildSampleForReadSample(sampleNumber, sprCommand, ExecuteSdrCr5Command(sampleNumber));
        }

        /// <summary>
        /// Create sample data to return as a return value of ReadSample
        /// </summary>
        /// <remarks>
        /// Since CM5ReceiveData is inherited, change the type of arguments and Xyz interface
        /// </remarks>
        /// <param name="sampleNumber">Sample number</param>
        /// <param name="sprCommand">SPR command</param>
        /// <param name="isdrCommand">SDR command</param>
        /// <returns>Sample data</returns>
        /// <exception cref="ArgumentException">Occurs when not SDR_CR5_Command</exception>
        internal override Sample BuildSampleForReadSample(int sampleNumber, SPR_Command sprCommand, ISDR_Command isdrCommand)
        {
            // Only the CR-5 form of the SDR response carries the XYZ fields read below; any other
            // ISDR_Command is rejected.
            if (!(isdrCommand is SDR_CR5_Command sdrCommand))
            {
                throw new ArgumentException();
            }

            CM5DataBuilder sampleBuilder = new CM5DataBuilder(DataAttribute.Sample, Info as SensorInfo, Warnings as SensorWarningStatus);
            CM5SampleBuilder cr5SampleBuilder = new CM5SampleBuilder(sampleBuilder);
            CM5DataBuilder.MeasuredDataProperties properties = CreateMeasuredDataProperties(sprCommand);
            // Only SCI maps to SCI; every other specular value read from the SPR response is
            // treated as SCE.
            CM5Const.CM5SpecularComponentEnum specular = sprCommand.Recv_SpecularComponent.Value == SPR_SpecularComponentEnum.SCI
                    ? CM5Const.CM5SpecularComponentEnum.SCI : CM5Const.CM5SpecularComponentEnum.SCE;
            // The receive data is built with 39 values, matching the WavelengthSize reported in
            // CreateSensorInfo, so the two numbers must change together.
            CM5MeasurementReceiveData recieve = new CM5MeasurementReceiveData(39, specular);
            recieve.Errcode = sdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);
            GetColorimetricCondition(out CM5ColorimetricConditionData colorimetricConditionData);
            // Stored samples are always built with user calibration off, whatever the current user
            // calibration mode is.
            XYZBuilder xYZ = sampleBuilder.NewColor(properties, SensorUserCalibrationMode.False);
            xYZ.XYZ(sdrCommand.Recv_ColorX.Value, sdrCommand.Recv_ColorY.Value, sdrCommand.Recv_ColorZ.Value);
            // Throws KeyNotFoundException if the sensor reports an observer other than 2 or 10
            // degrees, because the table holds only those two.
            xYZ.Observer(_colorimetricObserverToObserver[colorimetricConditionData.Observer]);
            // Throws KeyNotFoundException for any illuminant other than C or D65, because the
            // table holds only those two.
            xYZ.Illuminant(_colorimetricIlluminantToIlluminant[colorimetricConditionData.Illuminant1]);
            xYZ.Property(specular == CM5Const.CM5SpecularComponentEnum.SCI ? SpecularComponent.SCI : SpecularComponent.SCE);
            // Geometry follows the specular component: SCI gives Geo_di8, SCE gives Geo_de8.
            xYZ.Property(specular == CM5Const.CM5SpecularComponentEnum.SCI ? Geometry.Geo_di8 : Geometry.Geo_de8);
            xYZ.Property(new DataNumber(sampleNumber));
            Sample sample = cr5SampleBuilder.BuildSample();
            // The comment bytes are decoded as ASCII, so any byte above 127 becomes a replacement
            // character in the name.
            sample.Name = new DataName(System.Text.Encoding.ASCII.GetString(sprCommand.Recv_Comment.Value));
            return sample;
        }

        /// <summary>
        /// Create measured data
        /// </summary>
        /// <param name="measurementRecieveDataList">Aanalysis result of the measurement values of the received spectrum format etc </param>
        /// <param name="info">Device information</param>
        /// <param name="status">Device status</param>
        /// <param name="warnings">Warning information</param>
        /// <param name="measurementArea">Measurement area</param>
        /// <param name="measuredType">Measured type</param>
        /// <param name="colorimetricDataList">Color observation condition list</param>
        /// <returns>Measurement data</returns>
        protected override MeasuredData BuildMeasuredData(
            List<Tuple<ISerialCommand, CM5Const.CM5SpecularComponentEnum>> measurementRecieveDataList,
            SensorInfo info,
            SensorStatus status,
            SensorWarningStatus warnings,
            CM5Const.CM5MeasurementAreaEnum measurementArea,
            CM5Const.CM5MeasCondModeEnum measuredType,
            List<Tuple<CM5Const.CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>>> colorimetricDataList)
        {
            // At least one response is required; an empty list fails the assertion before any data
            // is built.
            HathorAssert.Assert(measurementRecieveDataList.Count > 0);
            List<CM5MeasurementReceiveDataColor> colorData = new List<CM5MeasurementReceiveDataColor>();
            foreach (Tuple<ISerialCommand, CM5Const.CM5SpecularComponentEnum> tuple in measurementRecieveDataList)
            {
                ISerialCommand command = tuple.Item1;
                string errorcode = string.Empty;
                // MDR and RDR_1 responses carry the response code in the same way; any other
                // command type leaves the code empty and its XYZ values unset.
                if (command is MDR_CR5_Command mdr)
                {
                    errorcode = mdr.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);
                }
                else if (command is RDR_1_CR5_Command rdr_1)
                {
                    errorcode = rdr_1.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);
                }
                // Each entry is always created as SCE with illuminant A as the second illuminant,
                // whatever specular component the tuple holds.
                CM5MeasurementReceiveDataColor colorDataMeas = new CM5MeasurementReceiveDataColor(CM5Const.CM5SpecularComponentEnum.SCE, Observer, Illuminant1, IlluminantEnum.A);

                colorDataMeas.Errcode = errorcode;

                if (command is MDR_CR5_Command cmd)
                {
                    colorDataMeas.SetXYZValue(cmd.Recv_Ref[0].Value, cmd.Recv_Ref[1].Value, cmd.Recv_Ref[2].Value);
                    // The second illuminant values are zeroed, since only one set of XYZ values is
                    // read from the response.
                    colorDataMeas.SetXYZValueIlluminant2(0.0, 0.0, 0.0);
                }
                if (command is RDR_1_CR5_Command rdr_1_cmd)
                {
                    colorDataMeas.SetXYZValue(rdr_1_cmd.Recv_Ref[0].Value, rdr_1_cmd.Recv_Ref[1].Value, rdr_1_cmd.Recv_Ref[2].Value);
                    colorDataMeas.SetXYZValueIlluminant2(0.0, 0.0, 0.0);
                }

                colorData.Add(colorDataMeas);
            }

            CM5DataPropertyCreator propertyCreator = new CM5DataPropertyCreator();
            List<DataPropertyData> dataSet = new List<DataPropertyData>();
            foreach (CM5MeasurementReceiveDataColor tmp in colorData)
            {
                Boolean flg = false;
                // A response code in MeasurementOutOfRangeCodes marks the color as out of range,
                // but the value is still added.
                if (MeasurementOutOfRangeCodes.Contains(tmp.Errcode))
                {
                    flg = true;
                }
                dataSet.Add(new DataPropertyDataColor(tmp.SpecularComponent, 1, tmp.Observer, tmp.Illuminant, tmp.X, tmp.Y, tmp.Z, tmp.Illuminant2, tmp.X2, tmp.Y2, tmp.Z2, flg));
            }

            MeasuredDataProperty prop = new MeasuredDataProperty()
            {
                MeasuredType = measuredType,
                MeasurementArea = measurementArea,
                Date = DateTimeOffset.Now,
                DataAttribute = 1,
                IsGetTransmittanceIndex = IsGetTransmittanceIndex,
            };

            return propertyCreator.CreateMeasuredDataForMeasure(info, status, warnings, prop, dataSet, colorimetricDataList);
        }

        /// <summary>
        /// Create a MDR_CM5_Command or a MDR_CR5_Command.
        /// </summary>
        /// <returns>ISerialCommand object</returns>
        protected override ISerialCommand CreateMdrCommand()
        {
            return new MDR_CR5_Command();
        }

        /// <summary>
        /// Create a RDR_1_CM5_Command or a RDR_1_CR5_Command.
        /// </summary>
        /// <returns>ISerialCommand object</returns>
        protected override ISerialCommand CreateRdrCommand()
        {
            return new RDR_1_CR5_Command();
        }

        /// <summary>
        /// Create a RDR_0_CM5_Command or a RDR_0_CR5_Command.
        /// </summary>
        /// <returns>ISerialCommand object</returns>
        protected override ISerialCommand CreateRdr0Command()
        {
            return new RDR_0_CR5_Command();
        }

        /// <summary>
        /// Check whether it is measurement that can be done with this instrument.
        /// </summary>
        /// <remarks>
        /// Since special measurement is not possible with CR 5, equivalent processing to GET is performed.
        /// </remarks>
        /// <param name="condition">Observation condition</param>
        /// <returns>true: Measurement in spectrum format, false: Observation condition acquisition execution</returns>
        public override bool IsSpectrumTypeOrGetObservationCondition(out ObservationConditionItem condition)
        {
            CR5MeasurementCondition? measurementCondition = ReadAndGetMeasurementCondition() as CR5MeasurementCondition;

            // The result can be cast directly because ReadAndGetMeasurementCondition always
            // returns a CR5MeasurementCondition.
            condition = new ObservationConditionItem
            {
                Observer = measurementCondition.Observer,
                Illuminant = measurementCondition.Illuminant
            };

            // Always false: the CR-5 has no spectral measurement, so callers always take the
            // observation-condition path.
            return false;
        }
        /// <summary>
        /// Get the measurement condition used at the time of acquisition of the measurement value at the time of saving the setting light source condition
        /// If device selection is ALL Expansion measurement condition instance to be returned to SetIlluminantCondition
        /// </summary>
        /// <param name="measuredData">Measured data</param>
        /// <returns>Specific measurement condition</returns>
        protected override IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            return CR5SensorAnalyzer.Instance.GetMeasurementCondition(measuredData);
        }
        ///<inheritdoc/>
        public override MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
        {
            if (data.HasColorBankData())
            {
                ColorBank firstColorBank = data.Colors.First();
                // Only the first color bank is checked; its measurement area decides whether the
                // whole data set is rebuilt.
                if (firstColorBank.Properties.TryGetValue(PropertyCode.MeasurementArea, out IProperty? measurementAreaProperty))
                {
                    MeasurementArea? measurementArea = measurementAreaProperty as MeasurementArea;
                    // The data is rebuilt only when the stored area differs from the area derived
                    // from the current area and mode, so matching data is returned unchanged.
                    if (measurementArea is not null && measurementArea.Value != CM5DataPropertyCreator.GetMeasurementArea(this.MeasurementArea, this.MeasCondMode).Value)
                    {
                        PropertyModifyMeasuredDataRebuilder? rebuilder = new PropertyModifyMeasuredDataRebuilder(
                            data,
                            DataAttribute.Measurement);
                        // Replaces the area property on both spectral and color data with the one
                        // derived from the current settings.
                        rebuilder.SetModifyPropertyForSpectrumAndColorData(
                            measurementAreaProperty,
                            CM5DataPropertyCreator.GetMeasurementArea(this.MeasurementArea, this.MeasCondMode));
                        return rebuilder.Build();
                    }
                }
            }
            return data;
        }

        private static readonly Dictionary<ColorimetricConditionObserverEnum, ObserverEnum> _colorimetricObserverToObserver
            = new Dictionary<ColorimetricConditionObserverEnum, ObserverEnum>{
                { ColorimetricConditionObserverEnum.ANGLE2, ObserverEnum.DegOb2 },
                { ColorimetricConditionObserverEnum.ANGLE10, ObserverEnum.DegOb10 },
            };

        private static readonly Dictionary<ColorimetricConditionIlluminantEnum, IlluminantEnum> _colorimetricIlluminantToIlluminant
            = new Dictionary<ColorimetricConditionIlluminantEnum, IlluminantEnum>
            {
                { ColorimetricConditionIlluminantEnum.C, IlluminantEnum.C },
                { ColorimetricConditionIlluminantEnum.D65, IlluminantEnum.D65 },
            };

        #region ISensor implementation

        /// <inheritdoc/>
        void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
            => this.SetUserCalibrationData(condition, userCalId, data);

        /// <inheritdoc/>
        void ISensor.ReadJobInfo(in int jobNum, out JobInfo jobInfo)
            => this.ReadJobInfo(jobNum, out jobInfo);

        /// <inheritdoc/>
        void ISensor.ClearJobInfo(in int jobNum)
            => this.ClearJobInfo(jobNum);

        /// <inheritdoc/>
        void ISensor.WriteJobHeader(in JobInfo jobInfo)
            => this.WriteJobHeader(jobInfo);

        /// <inheritdoc/>
        void ISensor.WriteJobStep(int jobNum, in IJobStep step)
            => this.WriteJobStep(jobNum, step);

        /// <inheritdoc/>
        void ISensor.WriteJobImage(int jobNum, in JobImage image)
            => this.WriteJobImage(jobNum, image);
        #endregion
    }
}
