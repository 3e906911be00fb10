namespace Syvoto.UniLock.AdgangsEditor.Login
{
    /// <summary>
    /// How the operator signs in; numbered as the operator authentication type the choice is
    /// stored as (Database is the user name and password kept in the database, Basic).
    /// </summary>
    public enum LogonAuthenticationType
    {
        Database = 0
    }
}
