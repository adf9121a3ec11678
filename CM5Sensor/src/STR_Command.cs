/*
 * Declares the reply layout of the STR command: a response code and two enum status fields, added
 * to RecvParams in that order. Each status field is bounded by a first and last enum member.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class STR_Command : SerialCommandBase
    {
        public STR_Command()
            : base("STR", 1, ',', false)
        {
            RecvParams.Add(
                    Recv_ResponseCode = new ResponseCommandParameter(4)
                );
            // The luminance field is bounded by IMPOSSIBLE and POSSIBLE, so its range is set by
            // enum members rather than by numbers.
            RecvParams.Add(
                    Recv_LuminanceExistence = EnumCommandParameter<STR_LuminanceExistenceEnum>.Create("")
                );
            Recv_LuminanceExistence.Min = STR_LuminanceExistenceEnum.IMPOSSIBLE;
            Recv_LuminanceExistence.Max = STR_LuminanceExistenceEnum.POSSIBLE;
            RecvParams.Add(
                    Recv_WhiteCalibrationStatus = EnumCommandParameter<STR_WhiteCalibrationStatusEnum>.Create("")
                );
            // The bounds run from the member with dark, white and user calibration all invalid up
            // to MEASUREMENT_POSSIBLE.
            Recv_WhiteCalibrationStatus.Min = STR_WhiteCalibrationStatusEnum.DARKCAL_INVALID_WHITECAL_INVALID_USERCAL_INVALID;
            Recv_WhiteCalibrationStatus.Max = STR_WhiteCalibrationStatusEnum.MEASUREMENT_POSSIBLE;
        }

        /// <summary>
        /// Id and Info are constants; Info is always empty.
        /// </summary>
        public string Id { get => "StatusRead"; }
        public string Info { get => string.Empty; }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public EnumCommandParameter<STR_LuminanceExistenceEnum> Recv_LuminanceExistence { get; }
        public EnumCommandParameter<STR_WhiteCalibrationStatusEnum> Recv_WhiteCalibrationStatus { get; }
    }
}
