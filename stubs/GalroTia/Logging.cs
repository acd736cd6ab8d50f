// Stand-in for the maker's GalroTia framework (not served): GalroTia.Logging, handing on to log4net.
using System;
using log4net;
using log4net.Config;

namespace GalroTia.Logging
{
    public enum Severity
    {
        Info,
        Error
    }

    public interface ILogger
    {
        void AddMessage(Severity severity, string message);
        void AddMessage(Severity severity, string message, Exception exception);
    }

    /// <summary>
    /// A named log4net logger. log4net reads the application's config file when the first logger
    /// is made, so anything that configuration refers to must be in place by then.
    /// </summary>
    public class LoggerLog4Net : ILogger
    {
        private static readonly object ConfigureLock = new object();
        private static bool configured;
        private readonly ILog log;

        public LoggerLog4Net(string name)
        {
            lock (ConfigureLock)
            {
                if (!configured)
                {
                    XmlConfigurator.Configure();
                    configured = true;
                }
            }
            log = LogManager.GetLogger(name);
        }

        public void AddMessage(Severity severity, string message)
        {
            AddMessage(severity, message, null);
        }

        public void AddMessage(Severity severity, string message, Exception exception)
        {
            if (severity == Severity.Error)
            {
                log.Error(message, exception);
            }
            else
            {
                log.Info(message, exception);
            }
        }
    }
}
