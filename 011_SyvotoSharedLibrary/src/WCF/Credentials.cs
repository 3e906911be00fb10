using System.Net;
using System.ServiceModel.Description;

namespace Syvoto.SharedLibrary.WCF
{
    public static class Credentials
    {
        /// <summary>
        /// Puts the user name and password (and the Windows credential) on a client's credentials.
        /// A null credential leaves them as they are.
        /// </summary>
        public static void AddUsernameAndPasswordToChannelCredentials(ClientCredentials clientCredentials, NetworkCredential credential)
        {
            if (clientCredentials == null || credential == null)
            {
                return;
            }

            clientCredentials.UserName.UserName = string.IsNullOrEmpty(credential.Domain)
                ? credential.UserName
                : credential.Domain + @"\" + credential.UserName;
            clientCredentials.UserName.Password = credential.Password;
            clientCredentials.Windows.ClientCredential = credential;
        }
    }
}
