// Stand-in for the instrument SDK (namespace Dradevio): the data types its calls take and fill,
// with the members the program uses.
using System;
using System.Collections.Generic;

namespace Dradevio
{
    public class ReturnMessage
    {
        public ReturnMessage(int errorCode)
        {
            this.errorCode = errorCode;
        }

        public int errorCode { get; }
    }

    public static class ErrorDefine
    {
        public static bool IsNormalCode(int code) => code == (int)ErrorCode.NORMAL;
    }

    public class InstrumentInfo
    {
        public string Name { get; set; }
        public int SerialNum { get; set; }
        public string Version { get; set; }
    }

    public class InstInfoEx
    {
        public int VariationCode { get; set; }
    }

    public class DiagnosisInfo
    {
        public DateTime date { get; set; }
        public DiagnosisResult repeatability { get; set; }
        public DiagnosisResult reproducibility { get; set; }
        public DiagnosisResult lightsource { get; set; }
    }

    public class DataForm
    {
        public DataType DataType { get; set; }
        public IrradiationDirection IrradiationDirection { get; set; }
    }

    public class ColorCalData
    {
        public int PlateId { get; set; }
        public List<double> Data { get; set; } = new List<double>();
    }

    public class GlossCalData
    {
        public int PlateId { get; set; }
        public double Data { get; set; }
    }

    public class UserCalData2
    {
        public string PlateId { get; set; }
    }

    public class MeasCondSMC
    {
        public OnOff enable { get; set; }
        public double threshold { get; set; }
        public int times { get; set; }
    }

    public class ParametricCoef
    {
        public List<double> CMC { get; set; } = new List<double>();
        public List<double> DeltaE94 { get; set; } = new List<double>();
        public List<double> DeltaE00 { get; set; } = new List<double>();
        public List<double> DeltaE94SP { get; set; } = new List<double>();
    }

    public class ToleranceParam
    {
        public byte Lower_enable { get; set; }
        public double Lower_value { get; set; }
        public byte Upper_enable { get; set; }
        public double Upper_value { get; set; }
    }

    public class ToleranceData
    {
        public Dictionary<int, ToleranceParam> Tolerance { get; set; } = new Dictionary<int, ToleranceParam>();
    }

    public struct CondUvAdjust
    {
    }

    public class UvAdjustCoef
    {
    }

    public class SampleDataPack
    {
        public string name { get; set; }
        public DateTime date { get; set; }
        public MeasCondMode meas_mode { get; set; }
        public MeasArea meas_area { get; set; }
        public MeasCondScie meas_scie { get; set; }
        public MeasCondUv meas_uv { get; set; }
        public Dictionary<DataId, List<double>> data { get; set; } = new Dictionary<DataId, List<double>>();
    }

    public class TargetDataPack
    {
        public string name { get; set; }
        public DateTime date { get; set; }
        public MeasCondMode meas_mode { get; set; }
        public MeasArea meas_area { get; set; }
        public MeasCondScie meas_scie { get; set; }
        public MeasCondUv meas_uv { get; set; }
        public Dictionary<DataId, List<double>> data { get; set; } = new Dictionary<DataId, List<double>>();
        /// <summary>A measured target (with spectral data), or a target given by colour values only.</summary>
        public DataAttr data_attr { get; set; }
        /// <summary>The colour values of a colour-only target; null for a measured one.</summary>
        public TargetColorData data_color { get; set; }
    }

    public class TargetColorData
    {
        public Dictionary<DataId, List<double>> data1 { get; set; } = new Dictionary<DataId, List<double>>();
    }

    /// <summary>The instrument's screen as 8-bit grey pixels, row by row.</summary>
    public class ImageInfo
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public byte[] Data { get; set; }
    }

    // In the order of the wireless pages' security lists, whose index is cast to this type.
    public enum WLANSecurity
    {
        WPA,
        WPA2
    }

    public class ComIP
    {
        public List<int> IpAddress { get; set; } = new List<int>();
    }

    public class AdHocInfo
    {
        public ComIP IpAddress { get; set; } = new ComIP();
        public ComIP SubnetMask { get; set; } = new ComIP();
        public WLANSecurity SecurityType { get; set; }
        public string PassKey { get; set; } = "";
    }

    public class InfrastructureInfo
    {
        public OnOff DHCP { get; set; }
        public WLANSecurity SecurityType { get; set; }
        public ComIP IpAddress { get; set; } = new ComIP();
        public ComIP SubnetMask { get; set; } = new ComIP();
        public ComIP DefaultGateway { get; set; } = new ComIP();
        public string PassKey { get; set; } = "";
        public string Ssid { get; set; } = "";
    }

    public class BluetoothInfo
    {
        public string Addr { get; set; }
        public string Pin { get; set; }
    }

    public class WirelessDeviceInfo
    {
        public string InstrumentName { get; set; }
        public int SerialNum { get; set; }
        public ComIP IpAddress { get; set; } = new ComIP();
    }
}
