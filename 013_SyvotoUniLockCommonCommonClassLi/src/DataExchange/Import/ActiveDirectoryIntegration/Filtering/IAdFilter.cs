namespace Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import.ActiveDirectoryIntegration.Filtering
{
    /// <summary>
    /// A term of an Active Directory (LDAP) search filter; ToString renders it, e.g. "(cn=*)".
    /// </summary>
    public interface IAdFilter
    {
        string ToString();
    }
}
