/*
 * Builds the CRS serial command, which sends six enum display-condition parameters and receives a
 * response code. The six parameters are observer, two illuminants, color space, equation and
 * index. Several allowed ranges depend on the device: the illuminants on whether the variation is
 * a CR5, and the equation and index on the firmware version. Each private helper creates one
 * parameter, appends it to SendParams itself, sets its bounds and returns it for the matching
 * property.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using System.Collections.Generic;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class CRS_Command : SerialCommandBase
    {
        public CRS_Command(DeviceVariation variation, DeviceFirmwareVersion firmwareVersion) :
            base("CRS", 1, ',', false)
        {
            this.SendParams.Add(this.Send_DispCondObs1 = EnumCommandParameter<CRS_DispCondObsEnum>.Create(""));
            this.Send_DispCondObs1.Min = CRS_DispCondObsEnum.ANGLE2;
            this.Send_DispCondObs1.Max = CRS_DispCondObsEnum.ANGLE10;
            // The helpers append to SendParams as a side effect, so their call order here, between
            // the observer and color space lines, decides where each parameter sits in the list;
            // moving a call moves its parameter.
            this.Send_DispCondIll1 = this.SetSendDispCondIll1MinMax(variation);
            this.Send_DispCondIll2 = this.SetSendDispCondIll2MinMax(variation);
            this.SendParams.Add(this.Send_DispCondColorSpace = EnumCommandParameter<CRS_DispCondColorSpaceEnum>.Create(""));
            this.Send_DispCondColorSpace.Min = CRS_DispCondColorSpaceEnum.LAB;
            this.Send_DispCondColorSpace.Max = CRS_DispCondColorSpaceEnum.US_PHAMA;
            // Equation and index bounds follow the firmware version, not the device variation.
            this.Send_DispCondEquation = this.SetSendDispCondEquation(firmwareVersion);
            this.Send_Index = this.SetSendDispCondIndex(firmwareVersion);
            // The response code is the only received parameter.
            this.RecvParams.Add(this.Recv_ResponseCode = new ResponseCommandParameter(4));
        }
        public string Id => "ColorimetricParameterSet";
        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public EnumCommandParameter<CRS_DispCondObsEnum> Send_DispCondObs1 { get; }
        public EnumCommandParameter<CRS_DispCondIllEnum> Send_DispCondIll1 { get; }
        public EnumCommandParameter<CRS_DispCondIllEnum> Send_DispCondIll2 { get; }
        public EnumCommandParameter<CRS_DispCondColorSpaceEnum> Send_DispCondColorSpace { get; }
        public EnumCommandParameter<CRS_DispCondEquationEnum> Send_DispCondEquation { get; }
        public EnumCommandParameter<CRS_DispCondIndexEnum> Send_Index { get; }

        /// <summary>
        /// Sets up the first illuminant. For a CR5 the range is C..D65 and AvailableValueList names
        /// only those two values; other variations get A..ID65 with no list set here.
        /// </summary>
        private EnumCommandParameter<CRS_DispCondIllEnum> SetSendDispCondIll1MinMax(DeviceVariation variation)
        {
            EnumCommandParameter<CRS_DispCondIllEnum> iLLEnum1;
            this.SendParams.Add(iLLEnum1 = EnumCommandParameter<CRS_DispCondIllEnum>.Create(""));
            // min 等は、差分吸収したい場合には、製品・バージョンで処理を分岐
            if (CM5DeviceVariationUtils.IsCR5(variation))
            {
                iLLEnum1.Min = CRS_DispCondIllEnum.C;
                iLLEnum1.Max = CRS_DispCondIllEnum.D65;
                iLLEnum1.AvailableValueList = new List<CRS_DispCondIllEnum>()
                {
                    CRS_DispCondIllEnum.C,
                    CRS_DispCondIllEnum.D65,
                };
            }
            else
            {
                iLLEnum1.Min = CRS_DispCondIllEnum.A;
                iLLEnum1.Max = CRS_DispCondIllEnum.ID65;
            }
            return iLLEnum1;
        }

        /// <summary>
        /// Sets up the second illuminant. On a CR5 both bounds are NONE, so NONE is the only value
        /// in range; other variations allow NONE..ID65.
        /// </summary>
        private EnumCommandParameter<CRS_DispCondIllEnum> SetSendDispCondIll2MinMax(DeviceVariation variation)
        {
            EnumCommandParameter<CRS_DispCondIllEnum> iLLEnum2;
            this.SendParams.Add(iLLEnum2 = EnumCommandParameter<CRS_DispCondIllEnum>.Create(""));
            // min 等は、差分吸収したい場合には、製品・バージョンで処理を分岐
            if (CM5DeviceVariationUtils.IsCR5(variation))
            {
                iLLEnum2.Min = CRS_DispCondIllEnum.NONE;
                iLLEnum2.Max = CRS_DispCondIllEnum.NONE;
            }
            else
            {
                iLLEnum2.Min = CRS_DispCondIllEnum.NONE;
                iLLEnum2.Max = CRS_DispCondIllEnum.ID65;
            }
            return iLLEnum2;
        }

        /// <summary>
        /// Firmware before V1.10 limits the equation to NONE..DE2000; later firmware raises the
        /// upper bound to HUNTER_LAB_DE.
        /// </summary>
        private EnumCommandParameter<CRS_DispCondEquationEnum> SetSendDispCondEquation(DeviceFirmwareVersion firmwareVersion)
        {
            EnumCommandParameter<CRS_DispCondEquationEnum> equation;
            this.SendParams.Add(equation = EnumCommandParameter<CRS_DispCondEquationEnum>.Create(""));
            // min 等は、差分吸収したい場合には、製品・バージョンで処理を分岐
            if (CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_10(firmwareVersion) == true)
            {
                equation.Min = CRS_DispCondEquationEnum.NONE;
                equation.Max = CRS_DispCondEquationEnum.DE2000;
            }
            else
            {
                equation.Min = CRS_DispCondEquationEnum.NONE;
                equation.Max = CRS_DispCondEquationEnum.HUNTER_LAB_DE;
            }
            return equation;
        }

        /// <summary>
        /// Firmware before V1.20 allows indices up to USER_INDEX3, and later firmware up to
        /// USER_INDEX10. This check uses V1.20, unlike the V1.10 check for the equation.
        /// </summary>
        private EnumCommandParameter<CRS_DispCondIndexEnum> SetSendDispCondIndex(DeviceFirmwareVersion firmwareVersion)
        {
            EnumCommandParameter<CRS_DispCondIndexEnum> index;
            this.SendParams.Add(index = EnumCommandParameter<CRS_DispCondIndexEnum>.Create(""));
            // min 等は、差分吸収したい場合には、製品・バージョンで処理を分岐
            if (CM5DeviceVariationUtils.IsFirmwareVersionBeforeV1_20(firmwareVersion) == true)
            {
                index.Min = CRS_DispCondIndexEnum.NONE;
                index.Max = CRS_DispCondIndexEnum.USER_INDEX3;
            }
            else
            {
                index.Min = CRS_DispCondIndexEnum.NONE;
                index.Max = CRS_DispCondIndexEnum.USER_INDEX10;
            }
            return index;
        }
    }
}
