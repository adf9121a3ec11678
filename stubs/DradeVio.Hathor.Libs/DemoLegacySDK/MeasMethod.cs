// Stand-in for the vendor framework's demo measuring method setting (DradeVio.Hathor.Libs.DemoLegacySDK.MeasMethod).
namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    public class MeasMethod : DemoSetting
    {
    }
}
