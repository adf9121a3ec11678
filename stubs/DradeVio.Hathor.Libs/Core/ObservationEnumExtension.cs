// Stand-in for the vendor framework's observer/illuminant display text (DradeVio.Hathor.Libs.Core).
using DradeVio.Hathor.Libs.Infrastructure;

namespace DradeVio.Hathor.Libs.Core
{
    public static class ObservationEnumExtension
    {
        public static string DispString(this ObserverEnum observer)
        {
            return TheGlobalization.Default.T(new IDString("IDS_OBSERVER_" + observer));
        }

        public static string DispString(this IlluminantEnum illuminant)
        {
            return TheGlobalization.Default.T(new IDString("IDS_ILLUMINANT_" + illuminant));
        }
    }
}
