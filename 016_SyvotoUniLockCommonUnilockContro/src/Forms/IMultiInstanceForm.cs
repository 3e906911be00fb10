/*
 * Contract for a form carrying a settable long object OID.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    public interface IMultiInstanceForm
    {
        long ObjectOID { get; set; }
    }
}
