/*
 * Declares a class with a default constructor and a Delete method that takes a WMIObject.
 */
namespace Syvoto.SharedLibrary.Win32.WMI
{
    public class WMIDelete
    {
        #region Constructors
        public WMIDelete()
        {
        }
        #endregion Constructors

        public void Delete(WMIObject ObjectToDelete)
        {
        }
    }
}
