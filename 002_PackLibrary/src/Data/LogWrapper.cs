using System;
using System.IO;
using log4net;
using log4net.Config;

namespace PackLibrary.Data
{
    /// <summary>
    /// Configures log4net from an XML file and hands out the loggers it defines.
    /// </summary>
    public class LogWrapper
    {
        private string _confPath;

        public LogWrapper(string confPath)
        {
            _confPath = confPath;
        }

        /// <summary>
        /// Returns 0 when the file was read, -1 when it is missing or can not be read.
        /// </summary>
        public int initLogger()
        {
            try
            {
                FileInfo confFile = new FileInfo(_confPath);
                if (!confFile.Exists)
                {
                    return -1;
                }
                XmlConfigurator.Configure(confFile);
            }
            catch (Exception)
            {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The logger of that name, or null when the configuration does not define it.
        /// </summary>
        public ILog getLogger(string loggerName)
        {
            return LogManager.Exists(typeof(LogWrapper).Assembly, loggerName);
        }
    }
}
