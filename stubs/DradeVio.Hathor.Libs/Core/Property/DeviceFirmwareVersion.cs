// Stand-in for the vendor framework's firmware version property (DradeVio.Hathor.Libs.Core.Property.DeviceFirmwareVersion).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class DeviceFirmwareVersion
    {
        /// <summary>format places major, minor and build, e.g. "{0:0}.{1:00}.{2:0000}".</summary>
        public DeviceFirmwareVersion(int major, int minor, int build, string format)
        {
            Major = major;
            Minor = minor;
            Build = build;
            DispString = string.Format(format, major, minor, build);
        }

        public int Major { get; }

        public int Minor { get; }

        public int Build { get; }

        public string DispString { get; }
    }
}
