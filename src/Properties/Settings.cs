namespace DorbeRio.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // Mono's settings provider saves a setting that was never read as empty; reading each
            // one first keeps the values of those that this run did not use.
            SettingsSaving += (sender, e) =>
            {
                foreach (System.Configuration.SettingsProperty property in Properties)
                {
                    object value = this[property.Name];
                }
            };
        }
    }
}
