// Stand-in for the vendor framework's demo specular component setting (DradeVio.Hathor.Libs.DemoLegacySDK.MeasScie).
namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    public class MeasScie : DemoSetting
    {
    }
}
