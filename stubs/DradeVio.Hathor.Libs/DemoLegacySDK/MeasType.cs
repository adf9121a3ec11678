// Stand-in for the vendor framework's demo measuring mode setting (DradeVio.Hathor.Libs.DemoLegacySDK.MeasType).
namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    public class MeasType : DemoSetting
    {
    }
}
