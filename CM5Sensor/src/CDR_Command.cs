/*
 * Builds the CDR serial command, which sends three enum measurement-condition parameters and
 * receives a response code followed by 39 powered-float white calibration values. All parameters
 * are created and registered in the constructor. The firmware version passed in sets the upper
 * bound of every received value. The typed properties hold the same objects placed in SendParams
 * and RecvParams, so callers set or read values through them.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using System.Linq;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class CDR_Command : SerialCommandBase
    {
        public CDR_Command(DeviceFirmwareVersion firmwareVersion) :
            base("CDR", 1, ',', false)
        {
            // Each Add call appends to SendParams, so the order of these three statements sets the
            // send order: mode, area, specular component.
            this.SendParams.Add(this.Send_MeasCondMode = EnumCommandParameter<CDR_MeasCondModeEnum>.Create(""));
            this.Send_MeasCondMode.Min = CDR_MeasCondModeEnum.REFLECTANCE;
            this.Send_MeasCondMode.Max = CDR_MeasCondModeEnum.REFLECTANCE_PLATE;
            this.SendParams.Add(this.Send_MeasCondArea = EnumCommandParameter<CDR_MeasCondAreaEnum>.Create(""));
            this.Send_MeasCondArea.Min = CDR_MeasCondAreaEnum.LAV;
            this.Send_MeasCondArea.Max = CDR_MeasCondAreaEnum.SAV;
            this.SendParams.Add(this.Send_SpecularComponent = EnumCommandParameter<CDR_SpecularComponentEnum>.Create(""));
            this.Send_SpecularComponent.Min = CDR_SpecularComponentEnum.SCI;
            this.Send_SpecularComponent.Max = CDR_SpecularComponentEnum.SCE;

            this.RecvParams.Add(this.Recv_ResponseCode = new ResponseCommandParameter(4));
            // Firmware older than V1.10 caps every calibration value at 110; later firmware allows
            // up to 120.
            var max = CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_10(firmwareVersion)
                ? 110
                : 120;
            this.Recv_WhiteCalData = new PoweredFloatCommandParameter[39];
            foreach (var index in Enumerable.Range(0, 39))
            {
                this.RecvParams.Add(this.Recv_WhiteCalData[index] = new PoweredFloatCommandParameter(6, 3, ""));
                // Indices 0 to 3 may go as low as 10, all others from 80; for example index 3 gets
                // 10..max and index 4 gets 80..max.
                this.Recv_WhiteCalData[index].Min = (index < 4) ? 10 : 80;
                this.Recv_WhiteCalData[index].Max = max;
            }
        }
        public string Id => "WhiteCalibrationDataRead";
        public string Info => string.Empty;

        public EnumCommandParameter<CDR_MeasCondModeEnum> Send_MeasCondMode { get; }
        public EnumCommandParameter<CDR_MeasCondAreaEnum> Send_MeasCondArea { get; }
        public EnumCommandParameter<CDR_SpecularComponentEnum> Send_SpecularComponent { get; }
        public ResponseCommandParameter Recv_ResponseCode { get; }
        public PoweredFloatCommandParameter[] Recv_WhiteCalData { get; }
    }
}
