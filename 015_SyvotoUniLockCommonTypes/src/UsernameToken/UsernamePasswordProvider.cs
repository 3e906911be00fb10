namespace Syvoto.UniLock.Common.Types.UsernameToken
{
    /// <summary>
    /// Gives the service the password of a user name, so a received token's digest can be
    /// checked; null for an unknown user.
    /// </summary>
    public abstract class UsernamePasswordProvider
    {
        public abstract string GetPassword(string username);
    }
}
