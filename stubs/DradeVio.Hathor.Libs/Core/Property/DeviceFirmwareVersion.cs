// Stand-in for the vendor framework's measured-data property DeviceFirmwareVersion (DradeVio.Hathor.Libs.Core.Property.DeviceFirmwareVersion).
using System;

namespace DradeVio.Hathor.Libs.Core.Property
{
    /// <summary>A firmware version major.minor.free, shown through a format ("{0:0}.{1:00}.{2:0000}").</summary>
    public class DeviceFirmwareVersion : IProperty, IComparable<DeviceFirmwareVersion>
    {
        private readonly string _format;

        public DeviceFirmwareVersion(int major, int minor, int free, string format)
        {
            Major = major;
            Minor = minor;
            Free = free;
            _format = format;
        }

        public PropertyCode Code
        {
            get { return PropertyCode.DeviceFirmwareVersion; }
        }

        public int Major { get; }

        public int Minor { get; }

        public int Free { get; }

        public string DispString
        {
            get { return string.Format(_format, Major, Minor, Free); }
        }

        /// <summary>Compares major, then minor, then free number.</summary>
        public int CompareTo(DeviceFirmwareVersion other)
        {
            if (other == null)
            {
                return 1;
            }
            var c = Major.CompareTo(other.Major);
            if (c == 0)
            {
                c = Minor.CompareTo(other.Minor);
            }
            return c != 0 ? c : Free.CompareTo(other.Free);
        }

        public override string ToString()
        {
            return DispString;
        }
    }
}
