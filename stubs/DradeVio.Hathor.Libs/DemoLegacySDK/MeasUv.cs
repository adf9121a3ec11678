// Stand-in for the vendor framework's demo UV setting (DradeVio.Hathor.Libs.DemoLegacySDK.MeasUv).
namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    public class MeasUv : DemoSetting
    {
    }
}
