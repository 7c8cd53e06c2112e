using PackLibrary.Data;

namespace PackLibrary.Access
{
    /// <summary>
    /// Base of the application managers: holds the language resource and the status.
    /// </summary>
    public class Manager
    {
        private LanguageWrapper _langWrapper = null;
        private int _status = 0;

        public LanguageWrapper LangWrapper
        {
            get { return _langWrapper; }
            set { _langWrapper = value; }
        }

        public int Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// The resource text of resKey, or defaultText when the lookup gives string.Empty.
        /// </summary>
        public string bindUIText(string defaultText, string resKey, out string errMsg)
        {
            string text = _langWrapper.getResValue(resKey, out errMsg);
            if (text != string.Empty)
            {
                return text;
            }
            return defaultText;
        }
    }
}
