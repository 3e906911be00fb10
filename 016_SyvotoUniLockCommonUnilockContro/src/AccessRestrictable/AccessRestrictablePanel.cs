using System.ComponentModel;
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.AccessRestrictable
{
    [Designer(typeof(AccessRestrictablePanelDesigner))]
    public sealed partial class AccessRestrictablePanel : UserControl
    {
    }
}
