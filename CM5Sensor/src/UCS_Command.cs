/*
 * Defines the "UCS" serial command, which mirrors UCR_Command's layout with the calibration values
 * moved to the send side. It sends measurement mode, area and specular component as enums,
 * followed by 39 user calibration values, and reads back only a response code. The upper bound of
 * the values is fixed at construction from the firmware version.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using System.Linq;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class UCS_Command : SerialCommandBase
    {
        public UCS_Command(DeviceFirmwareVersion firmwareVersion)
            : base("UCS", 1, ',')
        {
            // SendParams
            var Send_MeasCondMode_temp = EnumCommandParameter<UCS_MeasCondModeEnum>.Create("");
            SendParams.Add(Send_MeasCondMode = Send_MeasCondMode_temp);
            Send_MeasCondMode_temp.Min = UCS_MeasCondModeEnum.REFLECTANCE;
            Send_MeasCondMode_temp.Max = UCS_MeasCondModeEnum.TRANSMITTANCE_LIQUID;
            var Send_MeasCondArea_temp = EnumCommandParameter<UCS_MeasCondAreaEnum>.Create("");
            SendParams.Add(Send_MeasCondArea = Send_MeasCondArea_temp);
            Send_MeasCondArea_temp.Min = UCS_MeasCondAreaEnum.LAV;
            Send_MeasCondArea_temp.Max = UCS_MeasCondAreaEnum.SAV;
            var Send_SpecularComponent_temp = EnumCommandParameter<UCS_SpecularComponentEnum>.Create("");
            SendParams.Add(Send_SpecularComponent = Send_SpecularComponent_temp);
            Send_SpecularComponent_temp.Min = UCS_SpecularComponentEnum.SCI;
            Send_SpecularComponent_temp.Max = UCS_SpecularComponentEnum.SCE;
            // For firmware that IsFirmwareVersionBeforeV1_10 reports as older, each value may
            // range 10 to 110; for other versions the upper bound rises to 120.
            var upperLimit = CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_10(firmwareVersion) ? 110 : 120;
            // The three enums take send positions one to three, so Send_UserCalData[0] is the
            // fourth send parameter and Send_UserCalData[38] is the forty-second and last.
            Send_UserCalData = new PoweredFloatCommandParameter[39];
            foreach (var i in Enumerable.Range(0, 39))
            {
                SendParams.Add(Send_UserCalData[i] = new PoweredFloatCommandParameter(6, 3, "")
                { Min = 10, Max = upperLimit });
            }
            // RecvParams
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
        }

        public string Id { get { return "UserCalibrationDataSet"; } }
        public string Info { get { return string.Empty; } }

        public PoweredFloatCommandParameter[] Send_UserCalData { get; }
        public EnumCommandParameter<UCS_MeasCondModeEnum> Send_MeasCondMode { get; }
        public EnumCommandParameter<UCS_MeasCondAreaEnum> Send_MeasCondArea { get; }
        public EnumCommandParameter<UCS_SpecularComponentEnum> Send_SpecularComponent { get; }

        public ResponseCommandParameter Recv_ResponseCode { get; }
    }
}
