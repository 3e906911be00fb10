namespace Syvoto.UniLock.Common.CommonClassLib.ServiceClients
{
    /// <summary>
    /// The client's configuration options, among them the service host it connects to.
    /// </summary>
    public interface IApplicationConfiguration
    {
        bool IsSvcHostConfigured { get; }
        string ServiceHost { get; }

        void AddConfigurationOption(string name, string value);
        void ConfigureSvcHostInfo(string serviceHost);
    }
}
