/*
 * Describes a set command named "FFS" that sends a file format and a CSV delimiter, in that order,
 * through SendParams and reads a response code back through RecvParams. Both enum values are
 * bounded right after registration, using the same end members as FFR.
 */
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5 {
    //==============================================================================
    /// <summary>CM-5  6.2.29 [FFS] 出力ファイル形式設定</summary>
    internal class FFS_Command : SerialCommandBase {
        //========================================
        /// <summary>set Command</summary>
        public FFS_Command() : base("FFS", 1, ',', false) {
            SendParams.Add(
                Send_FileFormat = EnumCommandParameter<FFS_FileFormatEnum>.Create(
                    ""
                )
            );
            Send_FileFormat.Min = FFS_FileFormatEnum.FILE_FORMAT_CSV;
            Send_FileFormat.Max = FFS_FileFormatEnum.FILE_FORMAT_BDT;
            // The delimiter is added after the file format, so it is the second send entry; both
            // are always present, whatever format is chosen.
            SendParams.Add(
                Send_CsvDelimiter = EnumCommandParameter<FFS_CsvDelimiterEnum>.Create(
                    ""
                )
            );
            Send_CsvDelimiter.Min = FFS_CsvDelimiterEnum.DELIMITER_COMMA_PERIOD;
            Send_CsvDelimiter.Max = FFS_CsvDelimiterEnum.DELIMITER_SEMICOLON_COMMA;

            RecvParams.Add(
                Recv_ResponseCode = new ResponseCommandParameter(
                    4
                )
            );
        }

        //========================================
        // Def for Command
        public string Id {
            get {
                return "FileFormatSet";
            }
        }
        public string Info {
            get {
                return "";
            }
        }

        //========================================
        //----------------------------
        // Send Parameters
        public EnumCommandParameter<FFS_FileFormatEnum> Send_FileFormat {
            get;
        }
        //----------------------------
        // Rrecv Parameters
        public ResponseCommandParameter Recv_ResponseCode {
            get;
        }
        /// <summary>
        /// Although declared after the receive heading, this is a send parameter: the constructor
        /// registered it in SendParams, second after Send_FileFormat.
        /// </summary>
        public EnumCommandParameter<FFS_CsvDelimiterEnum> Send_CsvDelimiter {
            get;
        }
    }
}
