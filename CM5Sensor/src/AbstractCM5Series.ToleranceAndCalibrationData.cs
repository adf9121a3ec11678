/*
 * Reads and writes a CM5 device's custom display, tolerance, white calibration, colorimetric
 * condition, parametric coefficient and user index settings, in get/set pairs. Each method builds
 * a serial command, fills its Send_ fields (often by translating a public enum through a lookup
 * table into the command's own code), runs it through _serialCommandRunner, then passes the
 * response code to CommandResponseValidate before any Recv_ field is read. Some commands are built
 * from _info.Variation and _info.FirmwareVersion, so their layout follows the connected device.
 * For composite settings the data classes both build the set command and parse the get command.
 */
using MethodDecorator.Fody.Interfaces;
using System;
using System.Linq;
using System.Text;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using Prism.Mvvm;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    public abstract partial class AbstractCM5Series : BindableBase, ISensor, IDisposable
    {
        [Execute]
        public void GetCustomDisplayData(out CM5CustomDisplayData customDisplayData)
        {
            var commnad = new CUR_Command();
            _serialCommandRunner.Execute(commnad);
            CommandResponseValidate(commnad.Recv_ResponseCode.AsString());
            
            // The data object is filled from the command's received fields, and only after the
            // response code check.
            customDisplayData = new CM5CustomDisplayData(commnad) ;
        }

        [Execute]
        public void SetCustomDisplayData(CM5CustomDisplayData customDisplayData)
        {
            // The data object builds its own set command from the variation and firmware version,
            // so this method only runs and checks it.
            var commnad = customDisplayData.SetCusCommand(_info.Variation, _info.FirmwareVersion);
            _serialCommandRunner.Execute(commnad);
            CommandResponseValidate(commnad.Recv_ResponseCode.AsString());
        }

        [Execute]
        public CM5Const.CM5OnOffAttributeEnum GetCustomDisplayEnable()
        {
            var command = new CER_Command();
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());

            // The raw received on/off value is mapped back to the public enum through a separate
            // CER table; the write path uses its own CES table.
            return _cerOnOffAttributeToOnOffAttribute[command.Recv_OnOffAttribute.Value];
        }

        [Execute]
        public void SetCustomDisplayEnable(CM5Const.CM5OnOffAttributeEnum onOffAttribute)
        {
            var command = new CES_Command();
            // The public enum is turned into the CES code before sending.
            command.Send_OnOffAttribute.Value = _onOffAttribulteToCesOnOffAttribute[onOffAttribute];
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
        }

        [Execute]
        public void GetDefaultToleranceColorValueData(CM5Const.CM5ToleranceTypeEnum toleranceType, CM5Const.CM5ColorValueEnum colorValue, out CM5DefaultToleranceData defaultToleranceData)
        {
            // Colour-value tolerances use TOR_1 and equation tolerances use TOR_2 (below); both
            // results go into the same CM5DefaultToleranceData constructor.
            var command = new TOR_1_Command();
            command.Send_ToleranceTypeValue.Value = _toleranceTypeToTorToleranceType[toleranceType];
            // The colour-value map comes from a method call, not a field like the other lookup
            // tables.
            command.Send_ToleranceColorTypeValue.Value = ColorValueToTorColorValue()[colorValue];
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
            
            defaultToleranceData = new CM5DefaultToleranceData(command);

        }

        [Execute]
        public void GetDefaultToleranceColorEquationData(CM5Const.CM5ToleranceTypeEnum toleranceType, CM5Const.CM5EquationEnum equation, out CM5DefaultToleranceData defaultToleranceData)
        {
            var command = new TOR_2_Command();
            command.Send_ToleranceTypeValue.Value = _toleranceTypeToTorToleranceType[toleranceType];
            command.Send_ToleranceColorTypeValue.Value = _equationToTorEquation[equation];
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());

            defaultToleranceData = new CM5DefaultToleranceData(command);
        }

        [Execute]
        public void SetDefaultToleranceData(CM5Const.CM5ToleranceTypeEnum toleranceType, CM5DefaultToleranceData defaultToleranceData)
        {
            // COLOR_VALUE picks TOS command 1 and every other tolerance type picks command 2,
            // matching the TOR_1/TOR_2 split on the read side.
            if (toleranceType == CM5Const.CM5ToleranceTypeEnum.COLOR_VALUE)
            {
                var command = defaultToleranceData.SetTOSCommand1();
                _serialCommandRunner.Execute(command);
                CommandResponseValidate(command.Recv_ResponseCode.AsString());
            }
            else
            {
                var command = defaultToleranceData.SetTOSCommand2();
                _serialCommandRunner.Execute(command);
                CommandResponseValidate(command.Recv_ResponseCode.AsString());
            }

        }

        [Execute]
        public WhiteCalibrationPlateId GetWhiteCalibrationIdentificationId(CM5Const.CM5WhiteCalPlateTypeEnum whiteCalPlateType)
        {
            var command = new CIR_Command();
            // The plate type goes through the CIR table here; the write path uses a separate CIS
            // table.
            command.Send_WhiteCalType.Value = _whiteCalPlateTypeToCirWhiteCalType[whiteCalPlateType];
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
            
            // The device pads the ID with NUL bytes; trimming them keeps the displayed ID free of
            // padding.
            var whiteCalibrationPlateId = new WhiteCalibrationPlateId(command.Recv_WhiteCalId.AsString().TrimEnd('\0'), CIS_Command.SIZE_WHITE_CAL_ID);

            return whiteCalibrationPlateId;
        }

        [Execute]
        public void SetWhiteCalibrationIdentificationId(CM5Const.CM5WhiteCalPlateTypeEnum whiteCalPlateType, WhiteCalibrationPlateId whiteCalId)
        {
            var command = new CIS_Command();
            command.Send_WhiteCalType.Value = _whiteCalPlateTypeToCisWhiteCalType[whiteCalPlateType];
            // The buffer is seven bytes, and ASCII encoding starts at offset 0, so unused bytes
            // stay zero: "AB12" is sent as A, B, 1, 2, 0, 0, 0, which is the padding the read path
            // trims. A DispString longer than seven characters makes GetBytes throw
            // ArgumentException, and non-ASCII characters are encoded as '?'.
            var whiteCalIdAry = new byte[7];
            Encoding.ASCII.GetBytes(whiteCalId.DispString.ToCharArray(), 0, whiteCalId.DispString.Length, whiteCalIdAry, 0);
            command.Send_WhiteCalId.Value = whiteCalIdAry;
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
        }

        [Execute]
        public CM5WhiteCalibrationData GetWhiteCalibrationData(CM5Const.CM5SameMeasCondModeEnum measCondMode, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5SpecularComponentEnum specularComponent)
        {
            // The CDR command is built from the firmware version, and the three condition values
            // each go through their own CDR lookup table.
            var command = new CDR_Command(_info.FirmwareVersion);
            command.Send_MeasCondMode.Value = _sameMeasCondModeToCdrMeasCondMode[measCondMode];
            command.Send_MeasCondArea.Value = _measurementAreaToCdrMeasCondArea[measurementArea];
            command.Send_SpecularComponent.Value = _specularComponentToCdrSpecularComponent[specularComponent];
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());

            // The 39 received values, indices 0 to 38, are copied into a plain double array before
            // wrapping it in CM5WhiteCalibrationData.
            var temp = new double[39];
            foreach (var i in Enumerable.Range(0, 39))
            {
                temp[i] = command.Recv_WhiteCalData[i].Value;
            }
            var returnData = new CM5WhiteCalibrationData(temp);
            return returnData;
        }

        [Execute]
        public void SetWhiteCalibrationData(CM5Const.CM5SameMeasCondModeEnum measCondMode, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5SpecularComponentEnum specularComponent, CM5WhiteCalibrationData whiteCalibrationData)
        {
            var command = new CDS_Command(_info.FirmwareVersion);
            command.Send_MeasCondMode.Value = _sameMeasCondModeToCdsMeasCondMode[measCondMode];
            command.Send_MeasCondArea.Value = _measurementAreaToCdsMeasCondArea[measurementArea];
            command.Send_SpecularComponent.Value = _specularComponentToCdsSpecularComponent[specularComponent];
            // Writes exactly 39 values, so CalData must hold at least 39 entries or the indexer
            // throws.
            for (int i = 0; i < 39; i++)
            {
                command.Send_WhiteCalData[i].Value = whiteCalibrationData.CalData[i];
            }
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());

        }

        [Execute]
        public void GetColorimetricCondition(out CM5ColorimetricConditionData colorimetricConditionData)
        {
            // The CRR command is built from variation and firmware version, and the data object
            // parses whatever layout that produces.
            var command = new CRR_Command(_info.Variation, _info.FirmwareVersion);
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
            
            colorimetricConditionData = new CM5ColorimetricConditionData(command);
            
        }

        [Execute]
        public void SetColorimetricCondition(CM5ColorimetricConditionData colorimetricConditionData)
        {
            // As with the custom display data, the data object builds the CRS command for the
            // device's variation and firmware.
            var command = colorimetricConditionData.GetCRSCommand(_info.Variation, _info.FirmwareVersion);
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());

        }

        [Execute]
        public void GetParametricCoefficientData(out CM5ParametricCoefficientData parametricCoefficientData)
        {
            var command = new PCR_Command();
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());

            parametricCoefficientData = new CM5ParametricCoefficientData(command);
        }

        [Execute]
        public void SetParametricCoefficientData(CM5ParametricCoefficientData parametricCoefficientData)
        {

            // The coefficient data object builds the PCS command itself, with no device
            // information passed in.
            var command = parametricCoefficientData.SetPCSCommand();
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());

        }

        [Execute]
        public void GetUserIndex(int userIndexNo, out string userIndexName, out string userIndex)
        {
            var command = new UNR_Command(_info.FirmwareVersion);
            // The index number is sent unchanged; this method applies no range check.
            command.Send_UserIndexNo.Value = userIndexNo;
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());

            // Name and index text are NUL-padded by the device, so trailing NULs are trimmed from
            // both.
            userIndexName = command.Recv_UserIndexName.AsString().TrimEnd('\0');
            userIndex = command.Recv_UserIndex.AsString().TrimEnd('\0');

        }

        [Execute]
        public void SetUserIndex(int userIndexNo, string userIndexName, string userIndex)
        {

            var command = new UNS_Command(_info.FirmwareVersion);
            // Fixed buffers of 10 bytes for the name and 100 for the index; unused bytes stay
            // zero, the padding GetUserIndex trims. For example, the name "Gloss" fills five bytes
            // and leaves five zeros. A name over 10 or an index over 100 characters makes GetBytes
            // throw ArgumentException.
            var userIndexNameAry = new byte[10];
            Encoding.ASCII.GetBytes(userIndexName.ToCharArray(), 0, userIndexName.Length, userIndexNameAry, 0);
            var userIndexAry = new byte[100];
            Encoding.ASCII.GetBytes(userIndex.ToCharArray(), 0, userIndex.Length, userIndexAry, 0);
            command.Send_UserIndexNo.Value = userIndexNo;
            command.Send_UserIndexName.Value = userIndexNameAry;
            command.Send_UserIndex.Value = userIndexAry;
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());

        }

    }
}
