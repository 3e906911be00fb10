/*
 * Declares a three-value enumeration for the object selector namespace.
 */
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.Common.Types;

namespace Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector {
    public enum SubObjetList {
        A,
        B,
        C
    }
}
