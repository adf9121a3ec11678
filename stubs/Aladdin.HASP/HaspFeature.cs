// Stand-in for the HASP licence runtime's feature handle (Aladdin.HASP.HaspFeature).
namespace Aladdin.HASP
{
    /// <summary>A licensed feature, named by its id.</summary>
    public class HaspFeature
    {
        public HaspFeature(int featureId)
        {
            FeatureId = featureId;
        }

        public int FeatureId { get; }
    }
}
