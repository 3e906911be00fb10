/*
 * Finds the service host address from where the given assembly was loaded. On an install PC it
 * uses the server of a mapped network drive, or else this machine's name; otherwise it uses the
 * host part of the assembly's location.
 */
#region using statements

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Syvoto.SharedLibrary.Win32.Networking;

#endregion using statements

namespace Syvoto.UniLock.Common.Types
{
    public sealed class ULClientConfiguration
    {
        public string ServiceHostAddress { get; set; }

        public string Codebase { get; private set; }

        public ULClientConfiguration(Assembly executingAsm, bool isInstallPC)
        {
            Codebase = executingAsm.Location;
            Uri codebase = new Uri(executingAsm.Location);
            if (isInstallPC)
            {
                var drive = new DriveInfo(executingAsm.Location);
                if (drive.DriveType == DriveType.Network)
                {
                    // Matches each mapped local name against the drive name, ignoring case. More
                    // than one match throws, and no match leaves ServiceHostAddress null.
                    var res = NetworkDrive.Resources.AsQueryable().SingleOrDefault(n => drive.Name.ToLower().Contains(n.lpLocalName.ToLower()));
                    if (res != null)
                    {
                        codebase = new Uri(res.lpRemoteName);
                        ServiceHostAddress = codebase.DnsSafeHost;
                    }
                }
                else ServiceHostAddress = Environment.MachineName;
            }
            else
            {
                ServiceHostAddress = codebase.DnsSafeHost;
            }
        }
    } // class
} // namespace
