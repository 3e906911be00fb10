/*
 * Contract for a numbered form that also offers ForceClose.
 */
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.Forms { 
    public interface IPositionedForm : IULForm {
        void ForceClose();
    }
}
