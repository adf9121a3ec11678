// Stand-in for the vendor framework's logger front (DradeVio.Hathor.Libs.Infrastructure.TheLogger).
namespace DradeVio.Hathor.Libs.Infrastructure
{
    /// <summary>Static front that hands every message to the registered logger.</summary>
    public static class TheLogger
    {
        private static ILogger _logger;

        public static void Register(ILogger logger)
        {
            _logger = logger;
        }

        public static void Info(string message)
        {
            _logger?.Info(message);
        }

        public static void Error(string message)
        {
            _logger?.Error(message);
        }
    }
}
