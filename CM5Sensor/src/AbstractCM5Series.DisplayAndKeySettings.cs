/*
 * Reads and writes a CM5-series device's clock, data protection, language, display brightness,
 * auto target, key lock states, manual averaging count, file format, color assessment display and
 * wizard display over a serial link. Each method builds one command object and fills its Send_
 * fields, usually by translating a public enum through a lookup table. It then runs the command
 * through _serialCommandRunner and passes the received response code to CommandResponseValidate
 * before reading any Recv_ field. The language methods also check _info.FirmwareVersion to choose
 * between two command variants.
 */
using System;
using Prism.Mvvm;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    public abstract partial class AbstractCM5Series : BindableBase, ISensor
    {
        [Execute]
        public void SetDateAndTime(DateTimeOffset dateTime)
        {
            // The date and time parts are copied as the DateTimeOffset holds them, in its own
            // offset, with no conversion to local time or UTC. Sub-second precision is dropped, so
            // 23:05:09.750 sends hour 23, minute 5 and second 9.
            var command = new DTS_Command();
            command.Send_Year.Value = dateTime.Year;
            command.Send_Month.Value = dateTime.Month;
            command.Send_Day.Value = dateTime.Day;
            command.Send_Hour.Value = dateTime.Hour;
            command.Send_Minute.Value = dateTime.Minute;
            command.Send_Second.Value = dateTime.Second;
            _serialCommandRunner.Execute(command);
            // Validation runs only after Execute, so the response code is already filled in. Every
            // method here follows this Execute-then-validate order before it uses any received
            // field.
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
        }

        [Execute]
        public CM5Const.CM5OnOffAttributeEnum GetTargetDataProtect()
        {
            var command = new PRR_Command();
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
            // The raw protect status from the device is turned into the public on/off enum through
            // a lookup, so the device's encoding never reaches callers.
            return _prrProtectStatusToOnOffAttribute[command.Recv_ProtectStatus.Value];
        }

        [Execute]
        public void SetTargetDataProtect(CM5Const.CM5OnOffAttributeEnum protectStatus)
        {
            var command = new PRS_Command();
            // Writing uses a separate table from reading (PRS versus PRR), so the two tables must
            // stay inverse for a set-then-get round trip to return the same value.
            command.Send_ProtectStatus.Value = _onOffAttributeToPrsProtectStatus[protectStatus];
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
        }


        [Execute]
        public CM5Const.CM5LanguageEnum GetLanguage()
        {
            // Firmware older than V1_10 needs a different command class. Both branches then follow
            // the same flow and decode through the same language table.
            if (CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_10(_info.FirmwareVersion)) // For CM25dG and CM25DG 1.0
            {
                var command = new LAR_Command_BeforeV1_10();
                _serialCommandRunner.Execute(command);
                CommandResponseValidate(command.Recv_ResponseCode.AsString());
                return _larLanguageToLanguage[command.Recv_Language.Value];
            }
            else
            {
                var command = new LAR_Command();
                _serialCommandRunner.Execute(command);
                CommandResponseValidate(command.Recv_ResponseCode.AsString());
                return _larLanguageToLanguage[command.Recv_Language.Value];
            }
        }

        [Execute]
        public void SetLanguage(CM5Const.CM5LanguageEnum language)
        {
            if (CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_10(_info.FirmwareVersion)) // For CM25dG and CM25DG 1.0
            {
                var command = new LAS_Command_BeforeV1_10();
                // The same language-to-device table serves both firmware variants, so only the
                // command framing differs between them.
                command.Send_Language.Value = _languageToLasLanguage[language];
                _serialCommandRunner.Execute(command);
                CommandResponseValidate(command.Recv_ResponseCode.AsString());
            }
            else
            {
                var command = new LAS_Command();
                command.Send_Language.Value = _languageToLasLanguage[language];
                _serialCommandRunner.Execute(command);
                CommandResponseValidate(command.Recv_ResponseCode.AsString());
            }
        }

        // For CM25dG,CM25DG 1.0 - 1.0.1.6
        [Execute]
        public int GetDisplayBrightness()
        {
            var command = new DBR_Command();
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
            // The brightness is returned as the raw integer from the device, with no translation
            // table.
            return command.Recv_ScreenBrightness.Value;
        }

        [Execute]
        public void SetDisplayBrightness(int screenBrightness)
        {
            var command = new DBS_Command();
            // The brightness is put into the command as given, with no clamping or range check in
            // this method.
            command.Send_ScreenBrightness.Value = screenBrightness;
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
        }

        [Execute]
        public CM5Const.CM5OnOffAttributeEnum GetAutoTarget()
        {
            var command = new ATR_Command();
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
            // The received on/off code is decoded with the ATR table, while SetAutoTarget encodes
            // with a separate ATS table.
            return _atrOnOffAttributeToOnOffAttribute[command.Recv_OnOffAttribute.Value];
        }

        [Execute]
        public void SetAutoTarget(CM5Const.CM5OnOffAttributeEnum onOffAttribute)
        {
            var command = new ATS_Command();
            command.Send_OnOffAttribute.Value = _onOffAttributeToAtsOnOffAttribute[onOffAttribute];
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
        }

        [Execute]
        public CM5Const.CM5ValidInvalidEnum GetKeyState(CM5Const.CM5KeyTypeEnum keyType)
        {
            var command = new KSR_Command();
            // The key to query is part of the request, so each key type needs its own round trip
            // to the device.
            command.Send_KeyType.Value = _keyTypeToKsrKeyType[keyType];
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
            // The device answers with an on/off code, which is mapped to the valid/invalid enum
            // for the requested key.
            return _ksrOnOffAttributeToOnOffAttribute[command.Recv_OnOffAttribute.Value];
        }

        [Execute]
        public void SetKeyState(CM5Const.CM5KeyTypeEnum keyType, CM5Const.CM5ValidInvalidEnum validInvalid)
        {
            var command = new KSS_Command();
            command.Send_KeyType.Value = _keyTypeToKssKeyType[keyType];
            // Key type and state go in one command, so a single call changes one key only.
            command.Send_OnOffAttribute.Value = _validInvalidToKssOnOffAttibute[validInvalid];
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
        }

        [Execute]
        public int GetManualAveragedMeasurementTimes()
        {
            var command = new MAR_Command();
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
            // The manual averaging count is returned as a raw integer, with no lookup.
            return command.Recv_MeasCondManuAve.Value;
        }

        [Execute]
        public void SetManualAveragedMeasurementTimes(int measCondManuAve)
        {
            var command = new MAS_Command();
            // The count is sent unchanged, with no range check in this method.
            command.Send_MeasCondManuAve.Value = measCondManuAve;
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
        }

        [Execute]
        public void GetFileFormat(out CM5Const.CM5FileFormatEnum fileFormat, out CM5Const.CM5CsvDelimiterEnum csvDelimiter)
        {
            var command = new FFR_Command();
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
            // Both out values are assigned only after validation passes. If validation throws, the
            // caller never sees partial results.
            fileFormat    = _ffrFileFormatToFileFormat[command.Recv_FileFormat.Value];
            csvDelimiter = _ffrCsvDelimiterToCsvDelimiter[command.Recv_CsvDelimiter.Value];
        }

        [Execute]
        public void SetFileFormat(CM5Const.CM5FileFormatEnum fileFormat, CM5Const.CM5CsvDelimiterEnum csvDelimiter)
        {
            var command = new FFS_Command();
            command.Send_FileFormat.Value = _fileFormatToFfsFileFormat[fileFormat];
            // One command carries both the format and the delimiter. To change only one of them,
            // the caller must send the other's current value as well, for example one read first
            // with GetFileFormat.
            command.Send_CsvDelimiter.Value = _csvDelimiterToFfsCsvDelimiter[csvDelimiter];
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
        }

        [Execute]
        public CM5Const.CM5OnOffAttributeEnum GetColorAssesmentDisplay()
        {
            var command = new CAR_Command();
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
            // The received code is decoded with the CAR table, while the setter encodes with the
            // CAS table.
            return _carOnOffAttributeToOnOffAttribute[command.Recv_OnOffAttribute.Value];
        }

        [Execute]
        public void SetColorAssesmentDisplay(CM5Const.CM5OnOffAttributeEnum onOffAttribute)
        {
            var command = new CAS_Command();
            // The CAS table must accept every on/off enum value the caller can pass.
            command.Send_OnOffAttribute.Value = _onOffAttributeToCasOnOffAttribute[onOffAttribute];
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
        }

        [Execute]
        public CM5Const.CM5OnOffAttributeEnum GetWizardDisplay()
        {
            var command = new WZR_Command();
            _serialCommandRunner.Execute(command);
            CommandResponseValidate(command.Recv_ResponseCode.AsString());
            // The wizard display can only be read here; the received code is decoded to the on/off
            // enum with the WZR table.
            return _wzrOnOffAttibuteToOnOffAttribute[command.Recv_OnOffAttribute.Value];
        }
    }
}
