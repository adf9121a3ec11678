// Stand-in for the vendor framework's class (DradeVio.Hathor.Libs.DemoLegacySDK.InstrumentInfo).
namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    public class InstrumentInfo
    {
    }
}
