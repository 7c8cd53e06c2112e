using System.Configuration;

namespace Turbo_Roaming_Analyzer
{
    /// <summary>
    /// Has no settings. The handlers are empty and never attached here.
    /// </summary>
    internal sealed class CaptureConfig
    {
        public CaptureConfig()
        {
        }

        private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e)
        {
        }

        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
