// Stand-in for the vendor framework's demo UV intensity setting (DradeVio.Hathor.Libs.DemoLegacySDK.MeasUvLightIntensity).
namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    public class MeasUvLightIntensity : DemoSetting
    {
    }
}
