/*
 * Builds the CDS serial command, the writing counterpart of CDR. It sends three enum measurement
 * conditions followed by 39 powered-float white calibration values, and only a response code comes
 * back. The bounds on each value match those CDR applies to the data it reads, so both commands
 * agree on the valid range for the same firmware.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using System.Linq;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class CDS_Command : SerialCommandBase
    {
        public CDS_Command(DeviceFirmwareVersion firmwareVersion) :
            base("CDS", 1, ',', false)
        {
            this.SendParams.Add(this.Send_MeasCondMode = EnumCommandParameter<CDS_MeasCondModeEnum>.Create(""));
            this.Send_MeasCondMode.Min = CDS_MeasCondModeEnum.REFLECTANCE;
            this.Send_MeasCondMode.Max = CDS_MeasCondModeEnum.REFLECTANCE_PLATE;
            this.SendParams.Add(this.Send_MeasCondArea = EnumCommandParameter<CDS_MeasCondAreaEnum>.Create(""));
            this.Send_MeasCondArea.Min = CDS_MeasCondAreaEnum.LAV;
            this.Send_MeasCondArea.Max = CDS_MeasCondAreaEnum.SAV;
            this.SendParams.Add(this.Send_SpecularComponent = EnumCommandParameter<CDS_SpecularComponentEnum>.Create(""));
            this.Send_SpecularComponent.Min = CDS_SpecularComponentEnum.SCI;
            this.Send_SpecularComponent.Max = CDS_SpecularComponentEnum.SCE;
            // The cap of 110 before firmware V1.10, or 120 after it, applies to each of the 39
            // values.
            var max = CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_10(firmwareVersion)
                ? 110
                : 120;
            this.Send_WhiteCalData = new PoweredFloatCommandParameter[39];
            foreach (var index in Enumerable.Range(0, 39))
            {
                // Calibration values are appended after the three conditions, so SendParams holds
                // 42 entries: indices 0..2 are conditions and 3..41 are data.
                this.SendParams.Add(this.Send_WhiteCalData[index] = new PoweredFloatCommandParameter(6, 3, ""));
                // Entries 0..3 take a minimum of 10, the remaining 35 a minimum of 80.
                this.Send_WhiteCalData[index].Min = (index < 4) ? 10 : 80;
                this.Send_WhiteCalData[index].Max = max;
            }
            // The response code is the only received parameter.
            this.RecvParams.Add(this.Recv_ResponseCode = new ResponseCommandParameter(4));
        }
        public string Id => "WhiteCalibrationDataSet";
        public string Info => string.Empty;

        public EnumCommandParameter<CDS_MeasCondModeEnum> Send_MeasCondMode { get; }
        public EnumCommandParameter<CDS_MeasCondAreaEnum> Send_MeasCondArea { get; }
        public EnumCommandParameter<CDS_SpecularComponentEnum> Send_SpecularComponent { get; }
        public PoweredFloatCommandParameter[] Send_WhiteCalData { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
    }
}
