/*
 * Contract for a form carrying a settable int WindowNumber.
 */
namespace Syvoto.UniLock.Common.UnilockControls.Forms {

    public interface IULForm {
        int WindowNumber { get; set; }
    }
}
