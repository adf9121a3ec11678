// Stand-in for the vendor framework's logger fan-out (DradeVio.Hathor.Libs.Infrastructure.LoggerAggregate).
using System.Collections.Generic;

namespace DradeVio.Hathor.Libs.Infrastructure
{
    /// <summary>Hands every message to each appended logger, in the order they were appended.</summary>
    public class LoggerAggregate : ILogger
    {
        private readonly List<ILogger> _loggers = new List<ILogger>();

        public void Append(ILogger logger)
        {
            _loggers.Add(logger);
        }

        public void Info(string message)
        {
            _loggers.ForEach(x => x.Info(message));
        }

        public void Error(string message)
        {
            _loggers.ForEach(x => x.Error(message));
        }
    }
}
