/*
 * The logon runs in OnOk on the UI thread, so the impersonation applies to that thread. A failed
 * logon shows its error and leaves the form open for another try. Cancel closes with
 * DialogResult.Cancel and attempts no logon.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows.Forms;

namespace Syvoto.General.Management.Forms.Security
{
  /// <summary>
  /// Asks for a user name and password. With PerformLogon the form logs the user on for network
  /// access and impersonates that account; the caller undoes ImpersonationContext when done.
  /// </summary>
  public partial class Form_LogonUser : Form
  {
    /// <summary>
    /// Logon type 9 gives a token that keeps the caller's local identity and uses the given
    /// credentials only for outbound network connections.
    /// </summary>
    private const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
    /// <summary>
    /// Provider 3 is the provider Windows requires for the new-credentials logon type.
    /// </summary>
    private const int LOGON32_PROVIDER_WINNT50 = 3;

    [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool LogonUser(string lpszUsername, string lpszDomain, string lpszPassword,
                                         int dwLogonType, int dwLogonProvider, out IntPtr phToken);

    [DllImport("kernel32.dll", SetLastError = true)]
    private static extern bool CloseHandle(IntPtr handle);

    public Form_LogonUser()
    {
      InitializeComponent();
    }

    public bool PerformLogon { get; set; }

    public string LogonInfo
    {
      get { return lbInfo.Text; }
      set { lbInfo.Text = value; }
    }

    public string Username { get; private set; }

    public string Password { get; private set; }

    public WindowsImpersonationContext ImpersonationContext { get; private set; }

    private void OnOk(object sender, EventArgs e)
    {
      Username = tbUsername.Text;
      // Both values are stored before any logon attempt, so they hold what was typed even when the
      // logon fails.
      Password = tbPassword.Text;

      if (PerformLogon)
      {
        // "DOMAIN\user" or "user@domain"; a bare name logs on to this machine.
        string domain = null;
        string user = Username;
        int split = user.IndexOf('\\');
        if (split >= 0)
        {
          domain = user.Substring(0, split);
          user = user.Substring(split + 1);
        }
        else if (user.IndexOf('@') < 0)
        {
          // A name with neither a backslash nor "@" gets ".", the local account database. A
          // "user@domain" name keeps a null domain and is passed whole.
          domain = ".";
        }

        IntPtr token;
        try
        {
          // SetLastError is enabled on the import, so GetLastWin32Error returns LogonUser's own
          // error code for the exception message.
          if (!LogonUser(user, domain, Password, LOGON32_LOGON_NEW_CREDENTIALS, LOGON32_PROVIDER_WINNT50, out token))
            throw new Win32Exception(Marshal.GetLastWin32Error());
        }
        catch (Exception ex)
        {
          MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          // Returning here leaves DialogResult unset and the dialog open, so the user can correct
          // the entry.
          return;
        }

        try
        {
          ImpersonationContext = WindowsIdentity.Impersonate(token);
        }
        finally
        {
          // The token handle is closed whether or not Impersonate throws.
          CloseHandle(token);
        }
      }

      DialogResult = DialogResult.OK;
      Close();
    }

    private void OnCancel(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }
  }
}
