// Stand-in for the vendor framework's job image (DradeVio.Hathor.Libs.Core.JobImage).
namespace DradeVio.Hathor.Libs.Core
{
    public class JobImage
    {
        public byte[] Data { get; set; }
    }
}
