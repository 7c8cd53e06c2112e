using System;
using System.Resources;

namespace PackLibrary.Data
{
    /// <summary>
    /// Reads the UI texts of one resource (e.g. "PackLibrary.Resource.PackRes") of this library.
    /// </summary>
    public class LanguageWrapper
    {
        private ResourceManager _resManager;

        public LanguageWrapper(string baseName)
        {
            _resManager = new ResourceManager(baseName, typeof(LanguageWrapper).Assembly);
        }

        /// <summary>
        /// Returns string.Empty when the key is missing or the resource can not be read; errMsg
        /// then tells why.
        /// </summary>
        public string getResValue(string key, out string errMsg)
        {
            errMsg = string.Empty;
            string resValue = null;
            try
            {
                resValue = _resManager.GetString(key);
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }
            if (resValue == null)
            {
                if (errMsg == string.Empty)
                {
                    errMsg = "Resource key not found: " + key;
                }
                return string.Empty;
            }
            return resValue;
        }
    }
}
