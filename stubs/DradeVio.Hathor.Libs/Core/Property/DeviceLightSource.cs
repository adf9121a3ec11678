// Stand-in for the vendor framework's measured-data property DeviceLightSource (DradeVio.Hathor.Libs.Core.Property.DeviceLightSource).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public class DeviceLightSource : PropertyBase<DeviceLightSourceEnum>
    {
        public static readonly DeviceLightSource Xenon = new DeviceLightSource(DeviceLightSourceEnum.Xenon);

        public DeviceLightSource(DeviceLightSourceEnum value) : base(PropertyCode.DeviceLightSource, value)
        {
        }
    }
}
