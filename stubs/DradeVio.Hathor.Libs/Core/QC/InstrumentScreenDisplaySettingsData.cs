// Stand-in for the vendor framework's class (DradeVio.Hathor.Libs.Core.QC.InstrumentScreenDisplaySettingsData).
namespace DradeVio.Hathor.Libs.Core.QC
{
    public class InstrumentScreenDisplaySettingsData
    {
    }
}
