// Stand-in for the vendor framework's measured-data property DevicePolarization (DradeVio.Hathor.Libs.Core.Property.DevicePolarization).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class DevicePolarization : PropertyBase<DevicePolarizationEnum>
    {
        public static readonly DevicePolarization None = new DevicePolarization(DevicePolarizationEnum.None);

        public DevicePolarization(DevicePolarizationEnum value) : base(PropertyCode.DevicePolarization, value)
        {
        }
    }
}
