namespace TurboRoamingAnalyzer.View.WinForm
{
    /// <summary>
    /// Base of the per-user settings classes (CaptureConfig, DisplayConfig).
    /// </summary>
    internal abstract class UserSettings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Mono writes a setting never assigned since the start as an empty value, which replaces its
        /// default at the next start; so each setting is assigned its value before saving.
        /// </summary>
        public override void Save()
        {
            foreach (global::System.Configuration.SettingsProperty property in this.Properties)
            {
                this[property.Name] = this[property.Name];
            }
            base.Save();
        }
    }
}
