/*
 * Supplies the parameterless constructor used to create the shared synchronized settings instance,
 * and empty handlers for setting changes and saving.
 */
namespace velrolor.AutoUpdate {
    
    internal sealed partial class AutoUpdateSettings {
        
        public AutoUpdateSettings() {
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
