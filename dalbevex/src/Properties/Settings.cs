/*
 * Settings class whose constructor and whose setting-changing and settings-saving handlers are all
 * empty, so it adds no behavior.
 */
using System.Configuration;

namespace 鏂伴攼鐗规晥.Properties {
    internal sealed class Settings {
        
        public Settings() {
        }
        
        private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
        }
    }
}
