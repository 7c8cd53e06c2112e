namespace TurboRoamingAnalyzer.View.WinForm
{
    /// <summary>
    /// Capture settings: interface, RSSI report servers, last folder opened. Saved per user with Save().
    /// </summary>
    internal sealed partial class CaptureConfig : UserSettings
    {
        private static CaptureConfig defaultInstance = ((CaptureConfig)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new CaptureConfig())));

        public static CaptureConfig Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string captureInterface
        {
            get
            {
                return ((string)(this["captureInterface"]));
            }
            set
            {
                this["captureInterface"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("514")]
        public string RSSIReportPort
        {
            get
            {
                return ((string)(this["RSSIReportPort"]));
            }
            set
            {
                this["RSSIReportPort"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool enableTLS
        {
            get
            {
                return ((bool)(this["enableTLS"]));
            }
            set
            {
                this["enableTLS"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool enableUDP
        {
            get
            {
                return ((bool)(this["enableUDP"]));
            }
            set
            {
                this["enableUDP"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string certificatePath
        {
            get
            {
                return ((string)(this["certificatePath"]));
            }
            set
            {
                this["certificatePath"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string certificatePassword
        {
            get
            {
                return ((string)(this["certificatePassword"]));
            }
            set
            {
                this["certificatePassword"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string selectPath
        {
            get
            {
                return ((string)(this["selectPath"]));
            }
            set
            {
                this["selectPath"] = value;
            }
        }
    }
}
