using Syvoto.SharedLibrary.Crypto;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Operator passwords as the import reads them from an old (version 10) database and as they are
    /// stored now: the server keeps an operator's password encrypted with the UniLock key and
    /// compares the encrypted form at sign-in.
    /// </summary>
    public static class OperatorEncryption
    {
        public static string ConvertVersion10OperatorPassword(string password)
        {
            return ULEncryption.EncryptWithUniLockKey(password);
        }
    }
}
