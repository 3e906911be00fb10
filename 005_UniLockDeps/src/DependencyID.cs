/*
 * Names the four handled dependencies and the contract shared by embedded and downloaded installer
 * files.
 */
using System;
using System.IO;

namespace UniLock.Deps
{
    public enum DependencyID
    {
        SqlNativeClient,
        SqlManagementObjects,
        CommonLanguageTypes,
        XmlCoreServices
    }

    public interface IInstallFile 
    {
        FileInfo InstallFile { get; }

        Boolean Exists { get; }

        DependencyType Type { get; }
    }
}
