using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Syvoto.UniLock.Common.Types.DbTypes
{
    /// <summary>
    /// Reads and writes the access rules and owner of a database file, so they can be kept across
    /// an attach or detach. Each call returns false (or no rules) when the file's security cannot be
    /// read or written.
    /// </summary>
    public class FileAccessHandler
    {
        public List<FileSystemAccessRule> GetFileInfo(string path)
        {
            var rules = new List<FileSystemAccessRule>();
            try
            {
                foreach (FileSystemAccessRule rule in File.GetAccessControl(path).GetAccessRules(true, false, typeof(SecurityIdentifier)))
                {
                    rules.Add(rule);
                }
            }
            catch (Exception)
            {
            }
            return rules;
        }

        /// <summary>
        /// Adds the given rules (none when null) to the file's explicit rules; removeReadOnly also
        /// clears the file's read-only attribute.
        /// </summary>
        public bool SetFileInfo(string path, List<FileSystemAccessRule> accessRules, bool removeReadOnly)
        {
            try
            {
                if (removeReadOnly)
                {
                    File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
                }
                if (accessRules != null)
                {
                    FileSecurity security = File.GetAccessControl(path);
                    accessRules.ForEach(rule => security.AddAccessRule(rule));
                    File.SetAccessControl(path, security);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Makes owner (the current user when null) the owner of the file.
        /// </summary>
        public bool SetFileOwner(string path, SecurityIdentifier owner)
        {
            try
            {
                FileSecurity security = File.GetAccessControl(path);
                security.SetOwner(owner ?? WindowsIdentity.GetCurrent().User);
                File.SetAccessControl(path, security);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
