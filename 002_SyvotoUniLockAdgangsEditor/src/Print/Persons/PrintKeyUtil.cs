/*
 * Builds Danish display names for keys from their key number.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Persons
{
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

    public static class PrintKeyUtil
    {
        public static string GetKeyName( dbNoegle key)
        {
            return PrintKeyUtil.GetKeyName( key.NoegleNummer);
        }
        public static string GetKeyName( KeyNumber keyNumber)
        {
            // The enum is cast to its integer value, so both overloads share one naming rule.
            return PrintKeyUtil.GetKeyName( (int) keyNumber);
        }
        public static string GetKeyName( int number)
        {
            // Number 0 is the normal key; any other number is shown one higher, so 1 becomes
            // "nøgle 2".
            if( number == 0)
                return "normalnøgle";

            return string.Format("nøgle {0}", number + 1);
        }
    }
}
