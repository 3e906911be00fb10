/*
 * Groups the form controls for one master data field with the Active Directory source field that
 * can feed it, so a mapping can be handled as one unit. Private setters fix the references once
 * the constructor has set them.
 */
using System.Windows.Forms;
using Syvoto.UniLock.Common.Types.DataExchange.Import.ActiveDirectoryIntegration;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels.DataExchange.Import.Controls.ActiveDirectoryIntegration
{
   public class MasterDataFieldSetup
   {
      #region Constructor(Events) //

      /// <summary>
      /// Stores each argument as given; none is checked, so null passes through.
      /// </summary>
      public MasterDataFieldSetup( TextBox masterDataField, Label marker, ActiveDirectorySourceFieldId activeDirectoryFieldId, ComboBox activeDirectoryField )
      {
         this.MasterDataField = masterDataField;
         this.Marker = marker;
         this.ActiveDirectoryFieldId = activeDirectoryFieldId;
         this.ActiveDirectoryField = activeDirectoryField;
      }

      #endregion

      #region Properties (Methods) //

      public TextBox MasterDataField { get; private set; }
      public Label Marker { get; private set; }
      public ActiveDirectorySourceFieldId ActiveDirectoryFieldId { get; private set; }
      public ComboBox ActiveDirectoryField { get; private set; }

      #endregion
   }
}
