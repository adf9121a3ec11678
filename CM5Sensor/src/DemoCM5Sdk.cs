/*
 * Configures the demo legacy SDK for the CM-5 by overriding DemoAbstractInstrument's
 * initialisation hooks, each of which fills a ref argument or a lookup table. DemoCM5SeriesSdk
 * holds the tables shared by the series: measurement types, error strings, calibration status,
 * data types and test measurement. DemoCM5Sdk adds the CM-5's instrument info, measurement areas
 * and specular components. In each capability list, the entries are the allowed codes and Data is
 * the starting code.
 */
using System;
using System.Collections.Generic;
using Dradevio.CMMISDK.API;
using DradeVio.Hathor.Libs.DemoLegacySDK;
using DradeVio.Hathor.Libs.Sensor;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// Sdk base settings CM-5Series
    /// </summary>
    public abstract class DemoCM5SeriesSdk : DemoAbstractInstrument
    {
        protected DemoCM5SeriesSdk()
        {
        }

        /// <summary>
        /// WhiteCalId Init
        /// </summary>
        /// <param name="whiteCalId"></param>
        protected void InstInfoCommInit(ref int whiteCalId)
        {
            // 校正データのIDは固定値
            var calId = 1234567;
            // The ref argument is overwritten with the fixed ID, whatever it held on entry.
            whiteCalId = calId;
        }

        /// <summary>
        /// Initialize measurement type.
        /// </summary>
        /// <param name="type"></param>
        protected override void InitMeasType(ref MeasType type)
        {
            // 機種で共通使用するテーブルはこのタイミングで初期化
            var typeList = new List<int>() { 1, 2, 3, 4, 5, 6, 7, 8 };
            // Type codes 1 to 8 are allowed, and the type starts on code 1.
            type.Capability.SetProperty(typeList);
            type.Data = 1;
        }

        /// <summary>
        /// Left empty, as are the method and mask-detection hooks below, so those arguments keep
        /// the state they arrive with.
        /// </summary>
        protected override void InitMeasUV(ref MeasUv uv, ref MeasUvCut uvCutConv, ref MeasUvLightIntensity uvLightIntensity)
        {
        }

        protected override void InitMeasMethod(ref MeasMethod method)
        {
        }

        protected override void InitMaskDetection(ref MaskDetection maskDetection)
        {
        }

        protected override void InitErrorTable(ref Dictionary<LegacySdkError, string> inConvertReturnCodeTable)
        {
			// Sensor Status
			inConvertReturnCodeTable[LegacySdkError.Success] = "ER00";
			// The indexer overwrites an existing key instead of throwing as Add would, so the
			// table can be filled again safely. Any return code not listed here gets no entry.
			inConvertReturnCodeTable[LegacySdkError.CmdRetryShortage] = "ER03";
			inConvertReturnCodeTable[LegacySdkError.CmdAnyError] = "ER10";

			// Sensor measurement outOfRange
			inConvertReturnCodeTable[LegacySdkError.CmdTimeoutError] = "ER24";
		}

        protected override void InitCalStatusTable(ref Dictionary<_CMMISDK_CalStatus, int> inConvertCalibrationStatusTable)
        {
            // OkWithDateLimit maps to SUCCESS just like Ok, so the converted status cannot tell
            // the two apart.
            inConvertCalibrationStatusTable[_CMMISDK_CalStatus.Off] = (int)AbstractCM5Series.CalibrationStatusConvert.NEVER;
            inConvertCalibrationStatusTable[_CMMISDK_CalStatus.Ok] = (int)AbstractCM5Series.CalibrationStatusConvert.SUCCESS;
            inConvertCalibrationStatusTable[_CMMISDK_CalStatus.OkWithDateLimit] = (int)AbstractCM5Series.CalibrationStatusConvert.SUCCESS;
            inConvertCalibrationStatusTable[_CMMISDK_CalStatus.NG] = (int)AbstractCM5Series.CalibrationStatusConvert.FAIL;
        }

        protected override void InitDataTypeTable(ref Dictionary<Tuple<int, int>, _CMMISDK_DataType> inConvertDataTypeTable)
        {
            // Tuple keys compare by value, so a lookup matches only these exact pairs.
            inConvertDataTypeTable[new Tuple<int, int>(1, -1)] = _CMMISDK_DataType.Color;
            inConvertDataTypeTable[new Tuple<int, int>(2, -1)] = _CMMISDK_DataType.Spectral;
        }

        protected override LegacySdkError InitTestMeasurement(Dictionary<string, string> inParam, TestMeasurement inTest, MeasArea inMeasArea, MeasType inMeasType, MeasScie inMeasScie)
        {
            // The test measurement is initialised from the caller's area, type and component. The
            // return value is default(LegacySdkError), the enum's zero value.
            var capability = new TestMeasCapability(false, false, true, false);

            inTest.Initialize(inParam, capability, inMeasArea, inMeasType, inMeasScie, true);
			return default;
        }
    }

    /// <summary>
    /// Sdk settings CM-5
    /// </summary>
    public class DemoCM5Sdk : DemoCM5SeriesSdk
    {
        /// <summary>
        /// DemoCM5Sdk
        /// </summary>
        public DemoCM5Sdk()
        {
        }

        /// <summary>
        /// Initialize instrument measInstInfoConv and whiteCalId.
        /// </summary>
        /// <param name="instrumentInfo"></param>
        /// <param name="whiteCalPlateId"></param>
        protected override void InitInstInfo(ref InstrumentInfo instrumentInfo, ref int whiteCalPlateId)
        {
            // The common helper sets the white calibration plate ID first. The incoming instrument
            // info is then discarded and replaced by a new instance built from fixed arguments.
            this.InstInfoCommInit(ref whiteCalPlateId);

            // 機器固有の初期化
            instrumentInfo = new InstrumentInfo("500", 9999999, 1, 0, 9999, 360, 740, 10);
        }

        /// <summary>
        /// Initialize measurement area.
        /// </summary>
        /// <param name="area"></param>
        protected override void InitMeasArea(ref MeasArea area)
        {
            // Area codes 1 to 3 are allowed, and the area starts on code 1.
            var areaList = new List<int>() { 1, 2, 3 };
            area.Capability.SetProperty(areaList);
            area.Data = 1;
        }

        /// <summary>
        /// Initialize measurement specular component.
        /// </summary>
        /// <param name="scie"></param>
        /// <param name="convertMeasScieTable"></param>
        protected override void InitMeasScie(ref MeasScie scie, ref Dictionary<int, _CMMISDK_SpecularComponent> convertMeasScieTable)
        {
            // Maps SDK component codes 1 to 3, the same codes the capability list below offers.
            convertMeasScieTable[1] = _CMMISDK_SpecularComponent.SCI;
            convertMeasScieTable[2] = _CMMISDK_SpecularComponent.SCE;
            convertMeasScieTable[3] = _CMMISDK_SpecularComponent.SCI_SCE;

            var scieList = new List<int>() { 1, 2, 3 };
            scie.Capability.SetProperty(scieList);
            // Starts on SCI.
            scie.Data = 1;
        }
    }
}
