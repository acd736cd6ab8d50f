/*
 * Two static loggers, named Site and SMTP, created once when the class initializes and shared by
 * callers.
 */
namespace Galrotia.SYNOLIO.Site.Core
{
    public static class Log
    {
        public static readonly GalroTia.Logging.ILogger Site = new GalroTia.Logging.LoggerLog4Net("Site");
        public static readonly GalroTia.Logging.ILogger SMTP = new GalroTia.Logging.LoggerLog4Net("SMTP");
    }
}
