using System;
using System.Text;

namespace WebAPITestClient.Models
{
    /// <summary>
    /// The operator's user name and password, sent to the service as a Basic authorization header.
    /// </summary>
    public class Credentials
    {
        public string Username { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// "Basic " followed by "username:password" in UTF-8, base64 encoded.
        /// </summary>
        public string AsBase64EncodedHeader()
        {
            return "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes($"{Username}:{Password}"));
        }
    }
}
