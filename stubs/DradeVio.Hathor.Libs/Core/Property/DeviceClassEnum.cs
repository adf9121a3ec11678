// Stand-in for the vendor framework's value set of DeviceClass (DradeVio.Hathor.Libs.Core.Property.DeviceClassEnum).
namespace DradeVio.Hathor.Libs.Core.Property
{
    public enum DeviceClassEnum
    {
        Spot,
        Imaging,
    }
}
