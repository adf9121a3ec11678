// Stand-in for the vendor framework's class (DradeVio.Hathor.Libs.DemoLegacySDK.DemoAbstractInstrument).
namespace DradeVio.Hathor.Libs.DemoLegacySDK
{
    public class DemoAbstractInstrument
    {
    }
}
