/*
 * Carries a user name and a password, both fixed at construction and unchecked, so either may be
 * null, plus a time offset that starts at zero and can be changed at any time.
 */
using System;

namespace Syvoto.UniLock.Common.Types.UsernameToken
{
    public class UsernameInfo
    {
        private String _userName;
        private String _password;
       

        private TimeSpan _offset = new TimeSpan(0, 0, 0);



        public UsernameInfo(string userName, string password)
        {
            _userName = userName;
            _password = password;

            _offset = Offset;
        }

        public String Username { get { return _userName; } }
        public String Password { get { return _password; } }
        public TimeSpan Offset
        {
            get { return _offset; }
            set { _offset = value; }
        }
    }
}
