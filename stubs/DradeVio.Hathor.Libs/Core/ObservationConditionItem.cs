// Stand-in for the vendor framework's observer/illuminant pair (DradeVio.Hathor.Libs.Core.ObservationConditionItem).
namespace DradeVio.Hathor.Libs.Core
{
    public class ObservationConditionItem
    {
        public ObserverEnum Observer { get; set; }

        public IlluminantEnum Illuminant { get; set; }
    }
}
