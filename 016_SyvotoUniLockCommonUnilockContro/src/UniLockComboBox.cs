using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.UnilockControls
{
    /// <summary>
    /// The product's combo box: a ComboBox that tells which kind of UniLock objects it lists.
    /// </summary>
    public class UniLockComboBox : ComboBox
    {
        public UniLockComboBox()
        {
        }

        public UniLockComboBox(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        /// <summary>The kind of objects the items stand for.</summary>
        [DefaultValue(UniLockObjectType.None)]
        public UniLockObjectType ContentType { get; set; }
    }
}
