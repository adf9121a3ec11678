// Stand-in for the vendor framework's job header (DradeVio.Hathor.Libs.Core.JobInfo).
namespace DradeVio.Hathor.Libs.Core
{
    public class JobInfo
    {
        public string Name { get; set; }
    }
}
