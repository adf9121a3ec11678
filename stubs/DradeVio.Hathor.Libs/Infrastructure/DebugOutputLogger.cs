// Stand-in for the vendor framework's debug-output logger (DradeVio.Hathor.Libs.Infrastructure.DebugOutputLogger).
using System.Diagnostics;

namespace DradeVio.Hathor.Libs.Infrastructure
{
    /// <summary>Writes each message to the debugger's output.</summary>
    public class DebugOutputLogger : ILogger
    {
        public void Info(string message)
        {
            Debug.WriteLine("INFO  " + message);
        }

        public void Error(string message)
        {
            Debug.WriteLine("ERROR " + message);
        }
    }
}
