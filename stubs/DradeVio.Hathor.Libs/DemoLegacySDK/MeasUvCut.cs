// Stand-in for the vendor framework's demo UV cut setting (DradeVio.Hathor.Libs.DemoLegacySDK.MeasUvCut).
namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    public class MeasUvCut : DemoSetting
    {
    }
}
