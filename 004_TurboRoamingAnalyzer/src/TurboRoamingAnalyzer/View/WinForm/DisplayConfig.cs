/*
 * Per-user display settings backed by ApplicationSettingsBase: each property reads and writes the
 * settings store under its own name, and its attribute gives the value used until a user value is
 * stored. Code shares one instance through Default, and changes stay in memory until that instance
 * is saved. Most entries switch panels or chart lines on and off, while displayType and threshold
 * hold integers.
 */
namespace TurboRoamingAnalyzer.View.WinForm
{
    /// <summary>
    /// Display settings: panels shown, data type, threshold and chart lines. Saved per user with Save().
    /// </summary>
    internal sealed class DisplayConfig : UserSettings
    {
        /// <summary>
        /// Synchronized wraps the instance so that reads and writes from different threads go
        /// through one lock; the cast back is needed because Synchronized returns
        /// ApplicationSettingsBase.
        /// </summary>
        private static DisplayConfig defaultInstance = ((DisplayConfig)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new DisplayConfig())));

        /// <summary>
        /// Every caller gets this same object, so a change made through one form is seen by all the
        /// others even before it is saved.
        /// </summary>
        public static DisplayConfig Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// The indexer key must equal the property name, since the store looks the setting up by
        /// that name; renaming one without the other fails at run time.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool enableDisplayControl
        {
            get
            {
                return ((bool)(this["enableDisplayControl"]));
            }
            set
            {
                this["enableDisplayControl"] = value;
            }
        }

        /// <summary>
        /// Starts hidden on first run, unlike the message view and the control settings, which
        /// default to shown.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool enableResponseView
        {
            get
            {
                return ((bool)(this["enableResponseView"]));
            }
            set
            {
                this["enableResponseView"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool enableMessageView
        {
            get
            {
                return ((bool)(this["enableMessageView"]));
            }
            set
            {
                this["enableMessageView"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool enableControlSetting
        {
            get
            {
                return ((bool)(this["enableControlSetting"]));
            }
            set
            {
                this["enableControlSetting"] = value;
            }
        }

        /// <summary>
        /// Defaults to 0, and the stored value is handed out as is, with no range check here.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int displayType
        {
            get
            {
                return ((int)(this["displayType"]));
            }
            set
            {
                this["displayType"] = value;
            }
        }

        /// <summary>
        /// Defaults to 30 and is stored whether or not enableThreshold is on, so turning the switch
        /// back on brings back the last number set.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int threshold
        {
            get
            {
                return ((int)(this["threshold"]));
            }
            set
            {
                this["threshold"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool enableThreshold
        {
            get
            {
                return ((bool)(this["enableThreshold"]));
            }
            set
            {
                this["enableThreshold"] = value;
            }
        }

        /// <summary>
        /// The four chart line switches are stored independently of each other; of them, only the
        /// roaming line starts on.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool enableConnectLine
        {
            get
            {
                return ((bool)(this["enableConnectLine"]));
            }
            set
            {
                this["enableConnectLine"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool enableTunnelLine
        {
            get
            {
                return ((bool)(this["enableTunnelLine"]));
            }
            set
            {
                this["enableTunnelLine"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool enableIperfLine
        {
            get
            {
                return ((bool)(this["enableIperfLine"]));
            }
            set
            {
                this["enableIperfLine"] = value;
            }
        }

        /// <summary>
        /// The only line switch that defaults to true, so a new user sees roaming lines without
        /// changing any setting.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool enableRoamingLine
        {
            get
            {
                return ((bool)(this["enableRoamingLine"]));
            }
            set
            {
                this["enableRoamingLine"] = value;
            }
        }
    }
}
