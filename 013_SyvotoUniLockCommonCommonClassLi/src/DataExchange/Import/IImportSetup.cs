namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import
{
    /// <summary>
    /// Setup handed to an import's Execute; each import reads the setup type it knows.
    /// </summary>
    public interface IImportSetup
    {
    }

    public interface IImportSetupInvokable : IImportSetup
    {
        bool Invoked { get; }
    }
}
