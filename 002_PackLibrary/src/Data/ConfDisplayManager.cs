/*
 * Loads, from a caller-chosen app config file, the custom section entries whose show flag is Y,
 * keyed by mapKey in one shared static instance. GetInstance creates that instance lazily, and
 * FindEnableShowEntry rebuilds DisplayEntries on each call, so readers see the result of the
 * latest load.
 */
using System;
using System.Collections.Generic;
using System.Configuration;

namespace PackLibrary.Data
{
    /// <summary>
    /// 自定义参数节中,匹配显示入口的管理类
    /// </summary>
    public class ConfDisplayManager
    {
        private static ConfDisplayManager _instance = null;

        private Dictionary<string, ConfDisplayInstanceElemet> _displayEntries;

        /// <summary>
        /// 找到Show Map
        /// </summary>
        public Dictionary<string, ConfDisplayInstanceElemet> DisplayEntries
        {
            get
            {
                return _displayEntries;
            }
            set
            {
                _displayEntries = value;
            }
        }

        private ConfDisplayManager()
        {
            _displayEntries = new Dictionary<string, ConfDisplayInstanceElemet>();
        }

        public static ConfDisplayManager GetInstance()
        {
            if (_instance == null)
            {
                // Locks on the type object. The second null test inside the lock stops two threads
                // that both saw null from each creating an instance.
                lock (typeof(ConfDisplayManager))
                {
                    if (_instance == null)
                    {
                        _instance = new ConfDisplayManager();
                    }
                }
            }
            return _instance;
        }



        /// <summary>
        /// 找到显示条目
        /// </summary>
        public void FindEnableShowEntry(string sectionName, string appConfPath)
        {
            // The map is cleared before the try. A failed load therefore leaves it empty, or
            // holding only the entries added before the failure.
            _displayEntries.Clear();
            try
            {
                ExeConfigurationFileMap fileMap = new ExeConfigurationFileMap() { ExeConfigFilename = appConfPath };
                Configuration configuration = ConfigurationManager.OpenMappedExeConfiguration(fileMap, ConfigurationUserLevel.None);
                // The cast throws if the named section is declared with another type. A section
                // name absent from the file gives null, and the method returns with an empty map.
                ConfDisplaySection displaySection = (ConfDisplaySection)configuration.GetSection(sectionName);
                if (displaySection == null)
                {
                    return;
                }
                foreach (ConfDisplayInstanceElemet instance in displaySection.Instance)
                {
                    // The match ignores case, so "y" and "Y" qualify, while "yes" or "N" do not.
                    if (instance.Show.ToUpper().CompareTo("Y") == 0)
                    {
                        _displayEntries.Add(instance.MapKey, instance);
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is rethrown as a plain Exception carrying only the message, so the
                // original type and stack trace do not reach the caller.
                throw new Exception(e.Message);
            }
        }
    }
}
