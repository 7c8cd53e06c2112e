/*
 * Declares an empty CustomConf class and the AppConfiguration struct. The struct holds one custom
 * configuration entry: its key, data, display flag, display name, validation mode string and
 * whether the entry is new.
 */
namespace PackLibrary.Data
{
    /// <summary>
    /// Has no members besides the empty constructor.
    /// </summary>
    public class CustomConf
    {
        public CustomConf()
        {

        }
    }

    /// <summary>
    /// 自定义节的结构体
    /// </summary>
    public struct AppConfiguration
    {
        /// <summary>
        /// AppConfiguration is a struct, so assigning it or reading it out of a collection copies
        /// it. A property changed on the copy leaves the stored entry untouched until the copy is
        /// written back.
        /// </summary>
        private string key;
        private string data;
        private string show2UI;
        private string displayName;
        private string validModeStr;
        /// <summary>
        /// Starts false in a default value, just as every string field here starts null.
        /// </summary>
        private bool isNewEntry;

        public string Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        public string Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        public string Show2UI
        {
            get
            {
                return show2UI;
            }
            set
            {
                show2UI = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        public string ValidModeStr
        {
            get
            {
                return validModeStr;
            }
            set
            {
                validModeStr = value;
            }
        }

        public bool IsNewEntry
        {
            get
            {
                return isNewEntry;
            }
            set
            {
                isNewEntry = value;
            }
        }
    }

}
