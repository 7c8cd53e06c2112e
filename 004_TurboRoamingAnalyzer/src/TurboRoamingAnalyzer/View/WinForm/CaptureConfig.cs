using System.Configuration;

namespace TurboRoamingAnalyzer.View.WinForm
{
    /// <summary>
    /// Hand-written half of the capture settings; the settings are in CaptureConfig.Designer.cs.
    /// The handlers are empty and never attached here.
    /// </summary>
    internal sealed partial class CaptureConfig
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
