/*
 * Holds the names used for Windows registry access: the vendor and product key parts, the database
 * value names, and the Lsa key whose ForceGuest value governs simple file sharing.
 */
namespace Syvoto.UniLock.Common.Types
{
    public class RegistryKeys
    {
        public const string VENDORNAME = "Syvoto";
        public const string PRODUCTNAME = @"UniLock\2.0";

        public const string DATABASE_STORAGEPATH = "DataPath";
        public const string DATABASE_INSTANCE = "DataInstance";

        public const string SIMPLEFILESHARING_SUBKEY = @"SYSTEM\CurrentControlSet\Control\Lsa";
        public const string SIMPLEFILESHARING_KEYNAME = "ForceGuest";
    }
}
