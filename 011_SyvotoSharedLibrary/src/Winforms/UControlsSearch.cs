/*
 * Finds every control of type T at any depth under a given control, leaving out that control
 * itself; each child's descendants come before the direct children.
 */
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Syvoto.SharedLibrary.Winforms
{
    public static class UControlsSearch
    {
        public static IEnumerable<T> GetAll<T>(Control control)
        {
            var controls = control.Controls.Cast<Control>();

            return controls.SelectMany(ctrl => GetAll<Control>(ctrl)).Concat(controls).OfType<T>().Cast<T>();
        }
    }
}
