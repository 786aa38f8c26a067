using System.Configuration;

namespace Sintez.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // Mono's settings provider saves a setting that still holds its default as empty, which
            // loses the default (CritView "doc" among them); so every setting is set before a save.
            SettingsSaving += (sender, e) => {
                foreach (SettingsProperty property in Properties)
                    this[property.Name] = this[property.Name];
            };
        }
    }
}
