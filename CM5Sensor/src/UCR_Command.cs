/*
 * Defines the "UCR" serial command, which sends three enum conditions (measurement mode, area and
 * specular component) and reads back a response code followed by 39 user calibration values. The
 * upper bound of those values depends on the firmware version passed to the constructor, so each
 * instance keeps the limit chosen when it was built.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using System.Linq;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class UCR_Command : SerialCommandBase
    {
        public UCR_Command(DeviceFirmwareVersion firmwareVersion)
            : base("UCR", 1, ',')
        {
            // SendParams
            var Send_MeasCondMode_temp = EnumCommandParameter<UCR_MeasCondModeEnum>.Create("");
            SendParams.Add(Send_MeasCondMode = Send_MeasCondMode_temp);
            Send_MeasCondMode_temp.Min = UCR_MeasCondModeEnum.REFLECTANCE;
            Send_MeasCondMode_temp.Max = UCR_MeasCondModeEnum.TRANSMITTANCE_LIQUID;
            var Send_MeasCondArea_temp = EnumCommandParameter<UCR_MeasCondAreaEnum>.Create("");
            SendParams.Add(Send_MeasCondArea = Send_MeasCondArea_temp);
            Send_MeasCondArea_temp.Min = UCR_MeasCondAreaEnum.LAV;
            Send_MeasCondArea_temp.Max = UCR_MeasCondAreaEnum.SAV;
            var Send_SpecularComponent_temp = EnumCommandParameter<UCR_SpecularComponentEnum>.Create("");
            SendParams.Add(Send_SpecularComponent = Send_SpecularComponent_temp);
            Send_SpecularComponent_temp.Min = UCR_SpecularComponentEnum.SCI;
            Send_SpecularComponent_temp.Max = UCR_SpecularComponentEnum.SCE;

            // RecvParams
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            // The bound is chosen once here: when IsFirmwareVersionBeforeV1_10 returns true for
            // the given version the values allow 10 to 110, otherwise 10 to 120.
            var upperLimit = CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_10(firmwareVersion) ? 110 : 120;
            // Recv_UserCalData[i] is receive parameter i + 1, after the response code; each is
            // created with arguments 6 and 3, unlike the 5 and 2 used by the MDR commands.
            Recv_UserCalData = new PoweredFloatCommandParameter[39];
            foreach (var i in Enumerable.Range(0, 39))
            {
                RecvParams.Add(Recv_UserCalData[i] = new PoweredFloatCommandParameter(6, 3, "")
                { Min = 10, Max = upperLimit });
            }
        }

        public string Id { get { return "UserCalibrationDataRead"; } }
        public string Info { get { return string.Empty; } }

        public EnumCommandParameter<UCR_MeasCondModeEnum> Send_MeasCondMode { get; }
        public EnumCommandParameter<UCR_MeasCondAreaEnum> Send_MeasCondArea { get; }
        public EnumCommandParameter<UCR_SpecularComponentEnum> Send_SpecularComponent { get; }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public PoweredFloatCommandParameter[] Recv_UserCalData { get; }
    }
}
