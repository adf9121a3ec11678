// Stand-in for the vendor framework's demo mask detection setting (DradeVio.Hathor.Libs.DemoLegacySDK.MaskDetection).
namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    public class MaskDetection : DemoSetting
    {
    }
}
