/*
 * Contract for one master data field control. Init fills its drop-down with master data items.
 * Populate sets which field it shows and whether it is enabled, and Clear empties it. It also
 * takes part in panel enabling and dirty tracking.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Common.Controls
{
    interface IMasterDataControl : ISetupPanelControlsEnabling, ISetupPanelDirty
    {
        MasterDataFieldNumber FieldNumber { get; }
        /// <summary>
        /// Read-only here. The members of this contract that change enabling are ControlsEnabling
        /// and the enable flag of Populate.
        /// </summary>
        new bool Enabled { get; }
        Control Parent { get; set; }
        string Description { get; set; }
        int DescriptionWidth { get; set; }
        int Top { get; }
        Point Location { get; set; }

        int DropDownWidth { get; set; }

        void Init(IEnumerable<ComboBoxItemMasterData> masterDataItems);
        void Populate(MasterDataFieldNumber fieldNumber, bool enable);
        void Clear();
    }
}
