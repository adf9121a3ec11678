// Stand-in for the vendor framework's logger interface (DradeVio.Hathor.Libs.Infrastructure.ILogger).
namespace DradeVio.Hathor.Libs.Infrastructure
{
    public interface ILogger
    {
        void Info(string message);

        void Error(string message);
    }
}
