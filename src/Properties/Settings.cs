namespace DorbeRio.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // Mono's settings provider saves a setting that still holds its default value as
            // empty; setting each one to its own value first saves the value it has.
            SettingsSaving += (sender, e) =>
            {
                foreach (System.Configuration.SettingsProperty property in Properties)
                {
                    this[property.Name] = this[property.Name];
                }
            };
        }
    }
}
