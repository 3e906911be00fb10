using System.Collections.Generic;
using Syvoto.SharedLibrary.IO;

namespace Syvoto.UniLock.Common.Interfaces
{
    /// <summary>
    /// The files a manufacturer's external components consist of, where they are fetched from and
    /// where they must be.
    /// </summary>
    public interface IExternalComponentVerifier
    {
        string ManufacturerName { get; }
        string UriPath { get; }
        string TargetPath { get; }
        List<UFileVersionInfo> RequiredFiles { get; }
        bool VerifyRequiredFile(string name);
        bool VerifyRequiredFiles();
    }
}
