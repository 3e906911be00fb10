using System;
using System.IO;
using System.Security.Principal;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.IO;
using Syvoto.General.Management.Forms.Security;

namespace Syvoto.General.Management.SqlServer
{
  /// <summary>
  /// Copies and deletes files on UNC shares. When access is denied it prompts for credentials and
  /// keeps the impersonation until it is disposed.
  /// </summary>
  public class RemoteFilefactory : IDisposable
  {
    private bool m_bDisposed;
    private WindowsImpersonationContext m_logonContext;

    public string Host { get; private set; }

    public string Username { get; private set; }

    public string Password { get; private set; }

    public string LogonInfo { get; set; }

    public RemoteFilefactory(string Hostname)
    {
      this.m_bDisposed = false;
      this.Host = Hostname;
    }

    /// <summary>
    /// Performs the logon which is needed if we are running in networkservice mode.
    /// Networkservice can handle UNC paths to a remote machine. However it has to 
    /// access the remote machine as the Logged in user, for this FilefactoryAPI
    /// implements a Relog on method that will prompt a username and password.
    /// </summary>
    /// <returns>Returns true if the login succeeds</returns>
    public bool Logon()
    {
      // This shows a modal dialog, so it must run on a UI-capable thread.
      var frmLogon = new Form_LogonUser();
      frmLogon.PerformLogon = true;

      // if a logon message has been specified use that
      if (!string.IsNullOrEmpty(this.LogonInfo))
      {
        frmLogon.LogonInfo = this.LogonInfo;
      }
      frmLogon.ShowDialog();
      // The impersonation stays active for this thread until Dispose undoes it.
      this.m_logonContext = frmLogon.ImpersonationContext;

      this.Username = frmLogon.Username;
      this.Password = frmLogon.Password;

      return frmLogon.DialogResult == DialogResult.OK;
    }

    /// <summary>
    /// Throws FileOperationException for a non-UNC path. A missing file is silently ignored.
    /// </summary>
    public void DeleteFromRemoteMachineWithLogon(string RemoteMachineFileTarget)
    {
      // validate the target is a UNC
      if (RemoteMachineFileTarget.IsUNCPath() == false)
      {
        throw new FileOperationException(FileOperationFailed.PathError, "The Path provided is not a valid UNC Path eg. \\\\<machine>\\share");
      }

      try
      {
        if (File.Exists(RemoteMachineFileTarget))
        {
          // if the file is readonly set it to normal first
          if (FileUtils.IsFileReadOnly(RemoteMachineFileTarget))
          {
            new FileInfo(RemoteMachineFileTarget).RemoveAttribute(FileAttributes.ReadOnly);
          }

          File.Delete(RemoteMachineFileTarget);
        }
      }
      catch (UnauthorizedAccessException)
      {
        // logon to remote machine
        this.Logon();

        // delete now
        File.Delete(RemoteMachineFileTarget);
      }
      catch
      {
        throw;
      }
    }

    /// <summary>
    /// Does nothing when the local source file does not exist. Existing targets are overwritten.
    /// </summary>
    public void CopyToRemoteMachine(string LocalMachineFileSource, string RemoteMachineFileTarget)
    {
      // validate the target is a UNC
      if (RemoteMachineFileTarget.IsUNCPath() == false)
      {
        throw new FileOperationException(FileOperationFailed.PathError, "The Path provided is not a valid UNC Path eg. \\\\<machine>\\share");
      }

      // After a logon retry, failures in the retried copy are not mapped to
      // FileOperationException.
      if (File.Exists(LocalMachineFileSource))
      {
        try
        {
          // copy the file to the remote target - overwrite it
          File.Copy(LocalMachineFileSource, RemoteMachineFileTarget, true);

          // clear the read-only flag after the copy
          if (FileUtils.IsFileReadOnly(RemoteMachineFileTarget))
          {
            new FileInfo(RemoteMachineFileTarget).RemoveAttribute(FileAttributes.ReadOnly);
          }
        }
        catch (UnauthorizedAccessException)
        {
          // we have no access try reconnecting with a user which have the needed access
          this.Logon();

          // copy the file to the remote target - overwrite it
          File.Copy(LocalMachineFileSource, RemoteMachineFileTarget, true);

          // clear the read-only flag after the copy
          if (FileUtils.IsFileReadOnly(RemoteMachineFileTarget))
          {
            new FileInfo(RemoteMachineFileTarget).RemoveAttribute(FileAttributes.ReadOnly);
          }
        }
        catch (PathTooLongException ex)
        {
          throw new FileOperationException(FileOperationFailed.PathError, ex);
        }
        catch (ArgumentException ex)
        {
          throw new FileOperationException(FileOperationFailed.PathError, ex);
        }
        catch (DirectoryNotFoundException ex)
        {
          throw new FileOperationException(FileOperationFailed.PathError, ex);
        }
        catch (NotSupportedException ex)
        {
          throw new FileOperationException(FileOperationFailed.PathError, ex);
        }
        catch( IOException ex )
        {
          throw new FileOperationException( FileOperationFailed.FileInUse, ex );
        }
        catch (Exception ex)
        {
          throw ex;
        }
      }
    }

    #region IDisposable Members
    /// <summary>
    /// Reverts the impersonation from Logon.
    /// </summary>
    public void Dispose()
    {
      if (!this.m_bDisposed)
      {
        if (this.m_logonContext != null)
        {
          // undo account login
          this.m_logonContext.Undo();
          this.m_logonContext.Dispose();
        }

        GC.SuppressFinalize(this);
        this.m_bDisposed = true;
      }
    }
    #endregion
  }
}
