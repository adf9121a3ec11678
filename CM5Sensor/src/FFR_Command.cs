/*
 * Describes a query command named "FFR" whose reply fills three entries in RecvParams: a response
 * code, a file format and a CSV delimiter, registered in that order. Each enum parameter gets its
 * Min and Max right after it is added. FFS is its counterpart that sends the same two values.
 */
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5 {
    //==============================================================================
    /// <summary>CM-5  6.2.28 [FFR] 出力ファイル形式読込</summary>
    internal class FFR_Command : SerialCommandBase {
        //========================================
        /// <summary>Get Command</summary>
        public FFR_Command() : base("FFR", 1, ',', false) {
            RecvParams.Add(
                Recv_ResponseCode = new ResponseCommandParameter(
                    4
                )
            );
            // The file format comes second and the delimiter third; if entries are matched by
            // position, swapping these blocks would swap which property receives which value.
            RecvParams.Add(
                Recv_FileFormat = EnumCommandParameter<FFR_FileFormatEnum>.Create(
                    ""
                )
            );
            Recv_FileFormat.Min = FFR_FileFormatEnum.FILE_FORMAT_CSV;
            Recv_FileFormat.Max = FFR_FileFormatEnum.FILE_FORMAT_BDT;
            // The delimiter parameter is registered and bounded whatever the file format is;
            // nothing here makes it depend on Recv_FileFormat.
            RecvParams.Add(
                Recv_CsvDelimiter = EnumCommandParameter<FFR_CsvDelimiterEnum>.Create(
                    ""
                )
            );
            Recv_CsvDelimiter.Min = FFR_CsvDelimiterEnum.DELIMITER_COMMA_PERIOD;
            Recv_CsvDelimiter.Max = FFR_CsvDelimiterEnum.DELIMITER_SEMICOLON_COMMA;
        }

        //========================================
        // Def for Command
        public string Id {
            get {
                return "FileFormatRead";
            }
        }
        public string Info {
            get {
                return "";
            }
        }

        //========================================
        //============================
        //----------------------------
        // Rrecv Parameters
        public ResponseCommandParameter Recv_ResponseCode {
            get;
        }
        public EnumCommandParameter<FFR_FileFormatEnum> Recv_FileFormat {
            get;
        }
        public EnumCommandParameter<FFR_CsvDelimiterEnum> Recv_CsvDelimiter {
            get;
        }
    }
}
