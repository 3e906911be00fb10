namespace Syvoto.SharedLibrary.Configuration
{
    /// <summary>
    /// Writes or removes one configuration value under Key.
    /// </summary>
    public interface IConfigurationWriter
    {
        string Key { get; }

        void UpdateConfiguration(string value);

        void DeleteConfiguration();
    }
}
