/*
 * Declares the reply layout of the IDR command: a response code followed by seven identification
 * fields. Each field is added to RecvParams in turn and given a Min and Max; the constructor adds
 * only receive parameters.
 */
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    internal class IDR_Command : SerialCommandBase
    {
        /// <summary>
        /// Each property is assigned inside its Add call because a get-only auto-property can be
        /// set only in a constructor. The assignment expression yields the parameter, so one
        /// statement both stores it and registers it. Min and Max are set afterwards on that same
        /// object.
        /// </summary>
        public IDR_Command()
            : base("IDR", 1, ',', false)
        {
            RecvParams.Add(
                    Recv_ResponseCode = new ResponseCommandParameter(4)
                );
            RecvParams.Add(
                Recv_ProductName = IntCommandParameter.CreateFixedLength(3, ""));
            // The product name is a three-digit field limited to 500 through 510.
            Recv_ProductName.Min = 500;
            Recv_ProductName.Max = 510;
            RecvParams.Add(
                Recv_ROMVersion = IntCommandParameter.CreateFixedLength(7, ""));
            // The ROM version and the serial number are both seven-digit fields, so 9999999 is the
            // largest value that fits.
            Recv_ROMVersion.Min = 0;
            Recv_ROMVersion.Max = 9999999;
            RecvParams.Add(
                Recv_SerialNo = IntCommandParameter.CreateFixedLength(7, ""));
            Recv_SerialNo.Min = 0;
            Recv_SerialNo.Max = 9999999;
            RecvParams.Add(
                Recv_GeometryForColor = EnumCommandParameter<IDR_GeometryForColorEnum>.Create(""));
            // Min equals Max here and on the three wavelength fields, so each accepts a single
            // value: GEO_D8, 360, 740 and 10 respectively.
            Recv_GeometryForColor.Min = IDR_GeometryForColorEnum.GEO_D8;
            Recv_GeometryForColor.Max = IDR_GeometryForColorEnum.GEO_D8;
            RecvParams.Add(
                Recv_WavelengthLower = IntCommandParameter.CreateFixedLength(3, ""));
            Recv_WavelengthLower.Min = 360;
            Recv_WavelengthLower.Max = 360;
            RecvParams.Add(
                Recv_WavelengthUpper = IntCommandParameter.CreateFixedLength(3, ""));
            Recv_WavelengthUpper.Min = 740;
            Recv_WavelengthUpper.Max = 740;
            RecvParams.Add(
                Recv_WavelengthPitch = IntCommandParameter.CreateFixedLength(2, ""));
            Recv_WavelengthPitch.Min = 10;
            Recv_WavelengthPitch.Max = 10;
        }

        public string Id { get => "IdentificationRead"; }
        public string Info { get => string.Empty; }

        public ResponseCommandParameter Recv_ResponseCode { get; }
        public IntCommandParameter Recv_ProductName { get; }
        public IntCommandParameter Recv_ROMVersion { get; }
        public IntCommandParameter Recv_SerialNo { get; }
        public EnumCommandParameter<IDR_GeometryForColorEnum> Recv_GeometryForColor { get; }
        public IntCommandParameter Recv_WavelengthLower { get; }
        public IntCommandParameter Recv_WavelengthUpper { get; }
        public IntCommandParameter Recv_WavelengthPitch { get; }
    }
}
