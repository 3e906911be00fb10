/*
 * Contract for a list controller holding a settable long JumpOID.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    public interface IObjectListController
    {
        long JumpOID { get; set; }   
    }

}
