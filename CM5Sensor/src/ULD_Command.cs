/*
 * Defines the ULD command, which sends one user index number and expects a response code. The
 * allowed index range is fixed at construction from the firmware version. Firmware before V1.20
 * allows indexes 1–3, and later firmware allows 1–10.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// ULDコマンド
    /// </summary>
    class ULD_Command : SerialCommandBase
    {
        public string Id => "UserClassDelete";
        public string Info => string.Empty;

        public IntCommandParameter Send_UserIndexNo { get; }

        public ResponseCommandParameter Recv_ResponseCode { get; }

        public ULD_Command(DeviceFirmwareVersion firmwareVersion)
            : base("ULD", 1, ',', false)
        {
            // For example, firmware before V1.20 gives userNoMax 3, so index 4 falls outside the
            // range; later firmware accepts up to 10.
            var userNoMax = CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_20(firmwareVersion) ? 3 : 10;

            // Send parameters
            SendParams.Add(Send_UserIndexNo = IntCommandParameter.CreateFixedLength(2, ""));
            // Index 0 is below the range. Both upper bounds fit in the two places passed to
            // CreateFixedLength.
            Send_UserIndexNo.Min = 1;
            Send_UserIndexNo.Max = userNoMax;

            // Recv parameters
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }
    }
}
