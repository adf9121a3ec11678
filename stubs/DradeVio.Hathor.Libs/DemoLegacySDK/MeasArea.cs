// Stand-in for the vendor framework's demo aperture setting (DradeVio.Hathor.Libs.DemoLegacySDK.MeasArea).
namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    public class MeasArea : DemoSetting
    {
    }
}
