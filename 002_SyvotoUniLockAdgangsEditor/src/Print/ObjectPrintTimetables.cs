/*
 * A print dialog for timetables. On load it restores the print settings saved for this computer
 * and operator, or uses defaults if there are none. It then labels the controls in Danish and
 * fills the timetable combo box and a one-entry field list. On closing it writes the current
 * choices back. PrintObject writes a page header and then either the chosen timetable or every
 * persisted timetable. Each timetable is printed as rows of from/to day and time, and each load
 * replaces m_TimeTable.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print
{
    using Syvoto.UniLock.Common.CommonClassLib.Operators;
    using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
    using Syvoto.UniLock.Common.Types;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup;
    using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
    using Syvoto.SharedLibrary.Formatting;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    // This class prints a timetable including its periods.
    public class ObjectPrintTimetables : ObjectPrintDefault
    {
        #region constructors

        public ObjectPrintTimetables()
        {
            InitializeComponent();
        }

        #endregion

        #region members

        LDPrintSetupTimetable m_PrintSetup;
        IContainer components;
        Timetable m_TimeTable = new Timetable();

        #endregion

        #region methods

        /// <summary>
        /// If the combo box holds no timetables, only the header is printed, even when showAll is
        /// true. With showAll false only m_ChoosenElement is printed; otherwise each key of the
        /// persisted timetable dictionary is printed in turn.
        /// </summary>
        protected override void PrintObject( bool showAll)
        {
            m_PrintWriter.SetupPrintPage( 0);
            this.m_PrintWriter.ShowHeaderInformation( "Tidstabel", true, null);

            if ( this.cb_SelectItem.Items.Count > 0)
            {
                if ( showAll == false)
                {
                    ShowChoosenGroup();
                    this.ShowTimeTableData(m_ChoosenElement.Data ); 
                }
				else
                {
					// Any result other than OK leaves the page with just the header.
					if ( ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary( out m_Objects, UniLockObjectType.Timetable) == UniLockDBResult.OK)
					{
						foreach( var element in m_Objects.Elements)
						{
							ShowChoosenGroup( element.Key);
							ShowTimeTableData( element.Key); 
						}
					}
				}
            }
        }

        void UiOnFormLoad( object sender, EventArgs e)
        {
            PopulateEditFormPrintTidstabeller();
        }

        /// <summary>
        /// Settings are saved under the same computer name, operator and object type that
        /// PopulateEditFormPrintTidstabeller uses to load them. This handler depends on Load having
        /// set m_PrintSetup first.
        /// </summary>
        void UiOnFormClosing( object sender, FormClosingEventArgs e)
        {
            this.m_PrintSetup.PcName = SystemInformation.ComputerName;
            this.m_PrintSetup.OperatorOid = OperatorSession.SessionInfo.OperatorOID;
            // This radio-button mapping must match the one used when populating, or a saved mode
            // would restore to the wrong button.
            this.m_PrintSetup.FilterMode = this.GetRadioButtonsSelection( new Dictionary< RadioButton, PrintSetupFilterMode>
            {
                { this.rb_AllItems, PrintSetupFilterMode.ShowAll },
                { this.rb_SelectItem, PrintSetupFilterMode.ShowSelected }
            });
            this.m_PrintSetup.SelectedFieldIds = this.GetCheckedListBoxSelection<long>( this.clb_ItemsToPrint);
            ULServiceClient.UniqueInstance.Data.SavePrintSetup( this.m_PrintSetup);
        }

        #endregion

        #region methods

        void PopulateEditFormPrintTidstabeller()
        {
            var windowId = new LDPrintSetupWindowId( SystemInformation.ComputerName, OperatorSession.SessionInfo.OperatorOID,
                UniLockObjectType.Timetable);

            LDPrintSetup printSetup;
            ULServiceClient.UniqueInstance.Data.LoadPrintSetup( out printSetup, windowId);

            // If nothing was loaded, or the loaded setup is of another subtype, a fresh default
            // timetable setup is used instead.
            this.m_PrintSetup = printSetup as LDPrintSetupTimetable ?? new LDPrintSetupTimetable();

            Text = "Udskrivning";
            this.gb_PrintItem.Text = "Udskriv tidstabel";
            this.rb_SelectItem.Text = "Valgt tidstabel";
            this.rb_AllItems.Text = "Alle tidstabeller";
            this.cb_OnlyOneItemPrPage.Text = "Kun en tidstabel pr. side";
            this.gb_Print.Text = "Udskriv felter";

            this.PopulateRadioButtons( new Dictionary<RadioButton, PrintSetupFilterMode>
            {
                { this.rb_AllItems, PrintSetupFilterMode.ShowAll },
                { this.rb_SelectItem, PrintSetupFilterMode.ShowSelected }
            }, this.m_PrintSetup.FilterMode);

            this.PopulateComboBoxPrintItems( this.cb_SelectItem, UniLockObjectType.Timetable);

            // Only one field, id 1, can be selected, so SelectedFieldIds can hold at most that id.
            var comboBoxItemsToPrint = new List<ComboBoxItemOid>
            {
                new ComboBoxItemOid( 1, "Alt")
            };

            this.PopulateCheckedListBox( this.clb_ItemsToPrint, comboBoxItemsToPrint, this.m_PrintSetup.SelectedFieldIds);
        }

        /// <summary>
        /// Returns without printing anything when the timetable cannot be loaded. Otherwise the
        /// header puts "Fra" over column 0 and "Til" over column 2. Each period fills columns 0–1
        /// with its begin day and time and columns 2–3 with its end day and time. A period running
        /// from Monday to Friday therefore shows the two day names in columns 0 and 2 and the two
        /// formatted times in columns 1 and 3.
        /// </summary>
        void ShowTimeTableData( long oid)
        {
            if( ULServiceClient.UniqueInstance.Data.LoadForEdit_TimeTable( oid, out m_TimeTable) != UniLockDBResult.OK)
                return;

            this.m_PrintWriter.NewLine();
            //column header
            this.m_PrintWriter.AddField( "Fra", 0, true);
            this.m_PrintWriter.AddField( "Til", 2, true);
            this.m_PrintWriter.NewLine( true);

            foreach( TimetablePeriod timetablePeriod in m_TimeTable.TimePeriods)
            {
                // The day enum's name is passed through ConvertExceptionNameToDanish before
                // printing.
                string dayName = this.ConvertExceptionNameToDanish( timetablePeriod.BeginDay.ToString());

                this.m_PrintWriter.AddField( dayName, 0, false);
                this.m_PrintWriter.AddField( FormatUtils.FormatTime_HM( timetablePeriod.BeginTime), 1, false);
                
                dayName = this.ConvertExceptionNameToDanish( timetablePeriod.EndDay.ToString());
                this.m_PrintWriter.AddField( dayName, 2, false);
                this.m_PrintWriter.AddField( FormatUtils.FormatTime_HM( timetablePeriod.EndTime), 3, false);

                this.m_PrintWriter.NewLine();
            }

            // The rule and the two blank lines separate consecutive timetables when all of them
            // are printed.
            this.m_PrintWriter.DrawLine();
            this.m_PrintWriter.NewLine();
            this.m_PrintWriter.NewLine();
        }

        #endregion

        #region  component designer handling

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose( bool disposing)
        {
            if( disposing && ( components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing);
        }

        /// <summary>
        /// Disables the one-per-page checkbox, the field list and both select buttons for this
        /// dialog. It also wires the Load and FormClosing handlers that load and save the settings.
        /// </summary>
        void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager( typeof( ObjectPrintTimetables));
            this.gb_PrintItem.SuspendLayout();
            this.gb_Print.SuspendLayout();
            this.SuspendLayout();
            // 
            // cb_OnlyOneItemPrPage
            // 
            this.cb_OnlyOneItemPrPage.Enabled = false;
            // 
            // clb_ItemsToPrint
            // 
            this.clb_ItemsToPrint.Enabled = false;
            // 
            // b_DeselectAll
            // 
            this.b_DeselectAll.Enabled = false;
            // 
            // b_SelectAll
            // 
            this.b_SelectAll.Enabled = false;
            // 
            // ObjectPrintTimetables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 469, 437);
            this.Icon = (( System.Drawing.Icon)(resources.GetObject( "$this.Icon")));
            this.Name = "ObjectPrintTimetables";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.UiOnFormClosing);
            this.Load += new System.EventHandler( this.UiOnFormLoad);
            this.gb_PrintItem.ResumeLayout( false);
            this.gb_PrintItem.PerformLayout();
            this.gb_Print.ResumeLayout( false);
            this.ResumeLayout( false);
        }

        #endregion

    }
}
