/*
 * Lists the computer's disk shares and creates or deletes shares. The constructor queries WMI once
 * and keeps the results as ShareInfo objects. IsShare, IsFolderShared and GetShareInfo search only
 * that snapshot, comparing in lower case. ShareFolder inserts a new share through WMIInsert and
 * DeleteShare works on live WMI data; neither updates the snapshot, so a new Shares object is
 * needed to see their effect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.IO;

using Syvoto.SharedLibrary.Win32.WMI;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;

namespace Syvoto.General.Management.SystemInfo 
{
  public class Shares
  {
    /// <summary>
    /// Type 0 restricts the query to disk drive shares, leaving out printer, device and
    /// administrative shares.
    /// </summary>
    private const string WMI_QUERY_SHAREDFOLDERS = "SELECT * FROM Win32_Share WHERE TYPE = 0";
    private const string WMI_SHARE_OBJECTNAME = "Win32_Share";

    private List<ShareInfo> m_shares;

    public Shares()
    {
      QueryShares();
    }

    private void QueryShares()
    {
      // The property list is derived from ShareInfo's fields, so each inner list describes one
      // share.
      List<List<WMIQueryValue>> Result = WMIQuery.QueryGetListForObjectCollection(WMI_QUERY_SHAREDFOLDERS,
                                                                                  "root\\CIMV2",
                                                                                  WMIObject.GetObjectQueryList(typeof(ShareInfo))
                                                                                 );
      m_shares = new List<ShareInfo>(Result.Count);

      foreach (List<WMIQueryValue> Item in Result)
        m_shares.Add(new ShareInfo(Item));
    }

    public List<ShareInfo> GetShares()
    {
      return (m_shares);
    }


    public bool IsShare(string ShareName)
    {
      // SingleOrDefault throws when two shares match ignoring case; a null ShareName throws as
      // well.
      return (m_shares.SingleOrDefault(n => n.Name.ToLower().Equals(ShareName.ToLower())) != null);
    }

    public bool IsFolderShared(string Folder, out ShareInfo Share)
    {
      // Both paths are lowercased and passed through EnsurePathEnding, so differing case, such as
      // C:\Data against c:\data, still matches.
      Share = m_shares.SingleOrDefault(n => n.Path.ToLower().EnsurePathEnding().Equals(Folder.ToLower().EnsurePathEnding()));

      return (Share != null);
    }

    public ShareInfo GetShareInfo(string ShareName)
    {
      if (m_shares == null)
        return null;
      else
        return (m_shares.SingleOrDefault(n => n.Name.ToLower().Equals(ShareName.ToLower())));
    }

    public bool ShareFolder(string FolderFullPath, string ShareName, string Description = null, bool WriteChangeAccess=false)
    {
      if (String.IsNullOrEmpty(FolderFullPath))
        throw new ArgumentException("FolderFullPath must be given a value!", "FolderFullPath");

      if (Directory.Exists(FolderFullPath) == false)
        throw new DirectoryNotFoundException(String.Format("The FolderFullPath: \"{0}\" could not be found. The directory doesn't exist", FolderFullPath));

      if (String.IsNullOrEmpty(ShareName))
        throw new ArgumentException("ShareName must be given a value!", "ShareName");

      // All four checks run before any WMI call; a name already taken in the snapshot raises
      // InvalidShareException with ShareNameUsed.
      if (IsShare(ShareName))
        throw new InvalidShareException(string.Format("The share {0} is allready in use", ShareName), ShareExceptionType.ShareNameUsed);
      
      // Result is what the insert reports; it is false when the insert fails.
      // Exceptions from the insert are traced and swallowed.
      bool Result = false;

      try
      {
        ShareInfo si      = new ShareInfo();

        si.Name           = ShareName;
        si.Description    = Description;
        si.Caption        = String.Empty;
        si.Path           = FolderFullPath;
        si.Type           = ShareType.DISK_DRIVE;

        WMIInsert InsertValues = new WMIInsert();

        Result = InsertValues.Insert(si);
      }
      catch (Exception Ex)
      {
        SyvotoTrace.Tracer.TraceEvent(TraceEventType.Critical, 5, "Shares::ShareFolder  Exception  {0}", Ex.ToString());
      }

      return (Result);
    }

    public bool DeleteShare(string ShareName)
    {
      bool Result = false;

      // Backslashes and single quotes are escaped for the WQL string literal, so my'share becomes
      // my\'share; null becomes an empty name.
      string EscapedShareName = (ShareName ?? String.Empty).Replace("\\", "\\\\").Replace("'", "\\'");

      ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                                               new ObjectQuery(
                                                    String.Format("SELECT * FROM WIN32_SHARE WHERE NAME='{0}'", EscapedShareName)));
      ManagementObjectCollection shares = searcher.Get();

      if (shares.Count > 0)
      {
        // Only the first match is deleted before the loop breaks; an exception from Delete reaches
        // the caller, and no match returns false.
        foreach (ManagementObject share in shares)
        {
          share.Delete();
          Result = true;
          break;
        }
      }

      return (Result);
    }
  }
}
