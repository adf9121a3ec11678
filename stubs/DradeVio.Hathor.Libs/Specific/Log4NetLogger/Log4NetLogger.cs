// Stand-in for the vendor framework's log4net adapter (DradeVio.Hathor.Libs.Specific.Log4NetLogger.Log4NetLogger).
using System;
using System.IO;
using System.Reflection;
using DradeVio.Hathor.Libs.Infrastructure;
using log4net;
using log4net.Config;

namespace DradeVio.Hathor.Libs.Specific.Log4NetLogger
{
    /// <summary>
    /// Hands messages to log4net, configured from the given XML file (a relative path is taken
    /// beside the program); with watch set, changes to the file are picked up while running.
    /// </summary>
    public class Log4NetLogger : ILogger
    {
        private readonly ILog _log;

        public Log4NetLogger(string configFile, bool watch)
        {
            var repository = LogManager.GetRepository(Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly());
            var file = new FileInfo(Path.IsPathRooted(configFile) ? configFile : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, configFile));
            if (watch)
            {
                XmlConfigurator.ConfigureAndWatch(repository, file);
            }
            else
            {
                XmlConfigurator.Configure(repository, file);
            }
            _log = LogManager.GetLogger(repository.Name, "ConfigTool");
        }

        public void Info(string message)
        {
            _log.Info(message);
        }

        public void Error(string message)
        {
            _log.Error(message);
        }
    }
}
