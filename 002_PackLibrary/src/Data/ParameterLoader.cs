using System;
using System.Configuration;
using log4net;

namespace PackLibrary.Data
{
    /// <summary>
    /// Reads the appSettings parameters of the application's or another .config file.
    /// </summary>
    public static class ParameterLoader
    {
        /// <summary>
        /// The value of key in the application's own .config; string.Empty and errMsg when absent.
        /// </summary>
        public static string getConfValue(string key, out string errMsg)
        {
            errMsg = string.Empty;
            string confValue = null;
            try
            {
                confValue = ConfigurationManager.AppSettings[key];
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return string.Empty;
            }
            if (confValue == null)
            {
                errMsg = "Config key not found: " + key;
                return string.Empty;
            }
            return confValue;
        }

        /// <summary>
        /// The value of key in the .config file at confPath; string.Empty and errMsg when absent.
        /// </summary>
        public static string readConfDataFromAppConfFile(string key, string confPath, out string errMsg)
        {
            errMsg = string.Empty;
            try
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap() { ExeConfigFilename = confPath };
                Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                KeyValueConfigurationElement element = configuration.AppSettings.Settings[key];
                if (element == null)
                {
                    errMsg = "Config key not found: " + key;
                    return string.Empty;
                }
                return element.Value;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
                return string.Empty;
            }
        }

        /// <summary>
        /// Puts the read text into boxedObj, converted to boxedObj's type. When the read failed
        /// (errMsg set, text empty) or the text does not convert, boxedObj keeps its value and
        /// errMsg goes to the logger.
        /// </summary>
        public static void setConfValue(ref object boxedObj, ref string confRetString, ref string errMsg, ILog traceLogger)
        {
            if (confRetString != string.Empty)
            {
                try
                {
                    boxedObj = Convert.ChangeType(confRetString, boxedObj.GetType());
                }
                catch (Exception e)
                {
                    errMsg = e.Message;
                }
            }
            if (errMsg != string.Empty && traceLogger != null)
            {
                traceLogger.Error(errMsg);
            }
        }
    }
}
