// Stand-in for the vendor framework's demo instrument (DradeVio.Hathor.Libs.DemoLegacySDK.DemoAbstractInstrument).
// A plain simulated instrument in memory: it keeps its settings and calibration state and makes up readings; each
// call answers an instrument reply code ("OK00", or the code its error table gives).
using System;
using System.Collections.Generic;
using Dradevio.CMMISDK.API;

namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    public abstract class DemoAbstractInstrument
    {
        private const string Ok = "OK00";

        private readonly Dictionary<LegacySdkError, string> _errorTable = new Dictionary<LegacySdkError, string>();
        private readonly Dictionary<_CMMISDK_CalStatus, int> _calStatusTable = new Dictionary<_CMMISDK_CalStatus, int>();
        private readonly Dictionary<Tuple<int, int>, _CMMISDK_DataType> _dataTypeTable = new Dictionary<Tuple<int, int>, _CMMISDK_DataType>();
        private readonly Dictionary<int, _CMMISDK_SpecularComponent> _scieTable = new Dictionary<int, _CMMISDK_SpecularComponent>();
        private readonly TestMeasurement _test = new TestMeasurement();
        private InstrumentInfo _info;
        private int _whiteCalPlateId;
        private MeasType _type = new MeasType();
        private MeasArea _area = new MeasArea();
        private MeasScie _scie = new MeasScie();
        private bool _connected;
        private bool _measured;
        private DateTime? _zeroCalibrationDate;
        private DateTime? _whiteCalibrationDate;

        protected abstract void InitInstInfo(ref InstrumentInfo instrumentInfo, ref int whiteCalPlateId);

        protected abstract void InitMeasType(ref MeasType type);

        protected abstract void InitMeasArea(ref MeasArea area);

        protected abstract void InitMeasScie(ref MeasScie scie, ref Dictionary<int, _CMMISDK_SpecularComponent> convertMeasScieTable);

        protected abstract void InitMeasUV(ref MeasUv uv, ref MeasUvCut uvCutConv, ref MeasUvLightIntensity uvLightIntensity);

        protected abstract void InitMeasMethod(ref MeasMethod method);

        protected abstract void InitMaskDetection(ref MaskDetection maskDetection);

        protected abstract void InitErrorTable(ref Dictionary<LegacySdkError, string> inConvertReturnCodeTable);

        protected abstract void InitCalStatusTable(ref Dictionary<_CMMISDK_CalStatus, int> inConvertCalibrationStatusTable);

        protected abstract void InitDataTypeTable(ref Dictionary<Tuple<int, int>, _CMMISDK_DataType> inConvertDataTypeTable);

        protected abstract LegacySdkError InitTestMeasurement(Dictionary<string, string> inParam, TestMeasurement inTest, MeasArea inMeasArea, MeasType inMeasType, MeasScie inMeasScie);

        /// <summary>Sets the demo instrument up from the model's tables.</summary>
        public string Connect()
        {
            var errorTable = _errorTable;
            var calStatusTable = _calStatusTable;
            var dataTypeTable = _dataTypeTable;
            var scieTable = _scieTable;
            MeasUv uv = new MeasUv();
            MeasUvCut uvCut = new MeasUvCut();
            MeasUvLightIntensity uvIntensity = new MeasUvLightIntensity();
            MeasMethod method = new MeasMethod();
            MaskDetection mask = new MaskDetection();
            InitInstInfo(ref _info, ref _whiteCalPlateId);
            InitMeasType(ref _type);
            InitMeasArea(ref _area);
            InitMeasScie(ref _scie, ref scieTable);
            InitMeasUV(ref uv, ref uvCut, ref uvIntensity);
            InitMeasMethod(ref method);
            InitMaskDetection(ref mask);
            InitErrorTable(ref errorTable);
            InitCalStatusTable(ref calStatusTable);
            InitDataTypeTable(ref dataTypeTable);
            var result = InitTestMeasurement(new Dictionary<string, string>(), _test, _area, _type, _scie);
            _connected = result == LegacySdkError.Success;
            return Reply(result);
        }

        public string GetInstrumentInfo(out InstrumentInfo instrumentInfo)
        {
            instrumentInfo = _info;
            return Checked();
        }

        public string GetWhiteCalibrationPlateId(out int id)
        {
            id = _whiteCalPlateId;
            return Checked();
        }

        public string GetMeasurementArea(out int area)
        {
            area = _area.Data;
            return Checked();
        }

        public string GetSpecularComponent(out int specularComponent)
        {
            specularComponent = _scie.Data;
            return Checked();
        }

        public string GetMeasurementType(out int type)
        {
            type = _type.Data;
            return Checked();
        }

        public string SetMeasurementArea(int area)
        {
            return Set(_area, area);
        }

        public string SetSpecularComponent(int specularComponent)
        {
            return Set(_scie, specularComponent);
        }

        public string SetMeasurementType(int type)
        {
            return Set(_type, type);
        }

        public string PerformZeroCalibration()
        {
            var reply = Checked();
            if (reply == Ok)
            {
                _zeroCalibrationDate = DateTime.Now;
                _whiteCalibrationDate = null;
            }
            return reply;
        }

        public string PerformWhiteCalibration()
        {
            var reply = Checked();
            if (reply == Ok)
            {
                if (_zeroCalibrationDate == null)
                {
                    return Reply(LegacySdkError.CmdTimeoutError);
                }
                _whiteCalibrationDate = DateTime.Now;
            }
            return reply;
        }

        public string PerformUserCalibration()
        {
            return PerformWhiteCalibration();
        }

        public string GetZeroCalibrationDate(out DateTime date)
        {
            date = _zeroCalibrationDate ?? default(DateTime);
            return _zeroCalibrationDate.HasValue ? Checked() : Reply(LegacySdkError.CmdAnyError);
        }

        public string GetWhiteCalibrationDate(out DateTime date)
        {
            date = _whiteCalibrationDate ?? default(DateTime);
            return _whiteCalibrationDate.HasValue ? Checked() : Reply(LegacySdkError.CmdAnyError);
        }

        /// <summary>0: not calibrated, 1: zero calibrated, 2: ready to measure (the instrument's status codes).</summary>
        public string GetCalibrationStatus(out int calibrationExistence)
        {
            var zero = _calStatusTable[_zeroCalibrationDate.HasValue ? _CMMISDK_CalStatus.Ok : _CMMISDK_CalStatus.Off];
            var white = _calStatusTable[_whiteCalibrationDate.HasValue ? _CMMISDK_CalStatus.Ok : _CMMISDK_CalStatus.Off];
            var success = _calStatusTable[_CMMISDK_CalStatus.Ok];
            calibrationExistence = zero != success ? 0 : (white != success ? 1 : 2);
            return Checked();
        }

        public string PerformMeasurement()
        {
            var reply = Checked();
            if (reply != Ok)
            {
                return reply;
            }
            if (!_whiteCalibrationDate.HasValue)
            {
                return Reply(LegacySdkError.CmdTimeoutError);
            }
            _measured = true;
            return Ok;
        }

        public string PollingMeasurement()
        {
            return _measured ? Checked() : Reply(LegacySdkError.CmdAnyError);
        }

        /// <summary>The reflectance of the last measurement for one specular component.</summary>
        public string GetMeasurementData(int specularComponent, ref List<double> reflectance)
        {
            if (!_measured)
            {
                return Reply(LegacySdkError.CmdAnyError);
            }
            reflectance = _test.Reflectance(_info.SpectrumDataCount, specularComponent);
            return Checked();
        }

        private string Set(DemoSetting setting, int value)
        {
            var reply = Checked();
            if (reply != Ok)
            {
                return reply;
            }
            if (!setting.Capability.Accepts(value))
            {
                return Reply(LegacySdkError.CmdRetryShortage);
            }
            setting.Data = value;
            return Ok;
        }

        private string Checked()
        {
            return _connected ? Ok : Reply(LegacySdkError.CmdAnyError);
        }

        /// <summary>The reply code of a result: "OK00" on success, else the code the model's table gives.</summary>
        private string Reply(LegacySdkError result)
        {
            if (result == LegacySdkError.Success)
            {
                return Ok;
            }
            string code;
            return _errorTable.TryGetValue(result, out code) ? code : "ER00";
        }
    }
}
