/*
 * Print dialog for security level timetables. On load it restores the print setup saved for this
 * computer and operator, or starts a new one, then sets the Danish captions, the filter radio
 * buttons, the item combo box and a field list holding one entry. PrintObject prints either the
 * chosen timetable or, in all-mode, one timetable per call, with m_LoopCounter keeping the
 * position between calls. On closing, the current choices are written back into the setup and
 * saved through the service client.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Formatting;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.LiveDataTypes.PrintSetup;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.Print
{
    public class ObjectPrintSaftylevelTimetables : ObjectPrintDefault
    {
        /// <summary>
        /// Index into m_Objects.Elements of the next timetable to print in all-mode; it is kept
        /// across calls and reset to 0 after the last element.
        /// </summary>
        private int m_LoopCounter;

        /// <summary>
        /// Set in PopulatePrintSikkerhedsniveauTidstabeller on load and read again in
        /// UiOnFormClosing, so closing relies on load having run first.
        /// </summary>
        private LDPrintSetupSecurityLevelTimetable m_PrintSetup;
        private IContainer components;

        public ObjectPrintSaftylevelTimetables()
        {
            InitializeComponent();
        }

        protected override void PrintObject(bool showAll)
        {
            m_PrintWriter.SetupPrintPage();
            m_PrintWriter.ShowHeaderInformation("Sikkerhedsniveautidstabel");
            // With an empty combo box only the page setup and header are printed.
            if (cb_SelectItem.Items.Count != 0)
            {
                if (!showAll)
                {
                    ShowChoosenGroup();
                    // The selected-item path prints a single timetable, using the chosen element's
                    // Data as its oid.
                    ShowSaftyLevelTimeTableData(m_ChoosenElement.Data);
                }
                else
                {
                    ShowSecurityLevelTimeTablesOnMorePages();
                }
            }
        }

        #region Form Events
        private void UiOnFormLoad(object sender, EventArgs e)
        {
            PopulatePrintSikkerhedsniveauTidstabeller();
        }

        private void UiOnFormClosing(object sender, FormClosingEventArgs e)
        {
            // The setup is stored under the same computer name and operator that load uses to
            // build its window id.
            m_PrintSetup.PcName = SystemInformation.ComputerName;
            m_PrintSetup.OperatorOid = OperatorSession.SessionInfo.OperatorOID;
            m_PrintSetup.FilterMode = GetRadioButtonsSelection(
                new Dictionary<RadioButton, PrintSetupFilterMode>
                {
                    {rb_AllItems, PrintSetupFilterMode.All},
                    {rb_SelectItem, PrintSetupFilterMode.Selected}
                });
            m_PrintSetup.SelectedFieldIds = GetCheckedListBoxSelection<long>(clb_ItemsToPrint);

            ULServiceClient.UniqueInstance.Data.SavePrintSetup(m_PrintSetup);
        }
        #endregion Form Events

        private void PopulatePrintSikkerhedsniveauTidstabeller()
        {
            LDPrintSetupWindowId windowId =
                new LDPrintSetupWindowId(SystemInformation.ComputerName, OperatorSession.SessionInfo.OperatorOID,
                    UniLockObjectType.SecurityLevelTimetable);

            LDPrintSetup printSetup;
            ULServiceClient.UniqueInstance.Data.LoadPrintSetup(out printSetup, windowId);

            // A null result or a setup of another subtype falls back to a fresh default setup.
            m_PrintSetup = printSetup as LDPrintSetupSecurityLevelTimetable ??
                           new LDPrintSetupSecurityLevelTimetable();

            Text = "Udskrivning";
            gb_PrintItem.Text = "Udskriv sikkerhedsniveautidstabel";
            rb_SelectItem.Text = "Valgt sikkerhedsniveautidstabel";
            rb_AllItems.Text = "Alle sikkerhedsniveautidstabeller";
            cb_OnlyOneItemPrPage.Text = "Kun en sikkerhedsniveautidstabel pr. side";
            gb_Print.Text = "Udskriv felter";

            PopulateRadioButtons(
                new Dictionary<RadioButton, PrintSetupFilterMode>
                {
                    {rb_AllItems, PrintSetupFilterMode.All},
                    {rb_SelectItem, PrintSetupFilterMode.Selected}
                },
                m_PrintSetup.FilterMode);

            PopulateComboBoxPrintItems(cb_SelectItem, UniLockObjectType.SecurityLevelTimetable);

            // The field list has the single entry "Alt" with id 1, and InitializeComponent
            // disables the list, so the stored selection is shown but cannot be edited.
            List<ComboBoxItemOid> printItems = new List<ComboBoxItemOid>
            {
                new ComboBoxItemOid(1, "Alt")
            };

            PopulateCheckedListBox(clb_ItemsToPrint, printItems, m_PrintSetup.SelectedFieldIds);
        }

        private void ShowSecurityLevelTimeTablesOnMorePages()
        {
            int objectsCount = m_Objects.Elements.Count();
            long oid = m_Objects.Elements.ElementAt(m_LoopCounter).Key;

            ShowChoosenGroup(oid);
            ShowSaftyLevelTimeTableData(oid);

            // HasMorePages stays true until the last element is reached. With 3 elements, calls
            // print indices 0, 1 and 2; after the third call the counter is 3 >= 3, so it resets
            // to 0, printing stops and the next print starts from the first timetable again.
            m_PrintWriter.HasMorePages = true;
            m_LoopCounter++;

            if (m_LoopCounter >= objectsCount)
            {
                m_LoopCounter = 0;
                m_PrintWriter.HasMorePages = false;
            }
        }

        private void ShowSaftyLevelTimeTableData(long oid)
        {
            // Header cells go in columns 0 and 2, while each row puts the day in 0, the time in 1
            // and the level in 2.
            m_PrintWriter.AddField("Tidspunkt", 0, true);
            m_PrintWriter.AddField("Niveau", 2, true);
            m_PrintWriter.NewLine(true);

            SecurityTimetable tidstabel;
            ULServiceClient.UniqueInstance.Data.LoadForEdit_SecurityLevelTimeTable(oid, out tidstabel);

            // If the timetable loads as null, only the header and the closing line are printed.
            if (tidstabel != null)
            foreach (SecurityTimetableLevel niveau in tidstabel.SecurityLevels)
            {
                // The day's enum name is passed through the base class helper to get Danish text.
                m_PrintWriter.AddField(ConvertExceptionNameToDanish(niveau.Day.ToString()), 0);
                m_PrintWriter.AddField(FormatUtils.FormatTime_HM(niveau.Time), 1);
                m_PrintWriter.AddField(ULLevelEventDescription.GetCombinedText(niveau.SecurityLevel), 2);
                m_PrintWriter.NewLine();
            }

            m_PrintWriter.DrawLine();
            m_PrintWriter.NewLine();
            m_PrintWriter.NewLine();
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only when disposing and when it is set, then
            // always calls the base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup that disables the one-per-page checkbox, the field list and the select
        /// and deselect buttons, and wires the Load and FormClosing handlers that load and save the
        /// setup.
        /// </summary>
        [SuppressMessage("ReSharper", "ComplexConditionExpression")]
        [SuppressMessage("ReSharper", "LocalizableElement")]
        [SuppressMessage("ReSharper", "HeuristicUnreachableCode")]
        [SuppressMessage("ReSharper", "ConditionIsAlwaysTrueOrFalse")]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ObjectPrintSaftylevelTimetables));
            gb_PrintItem.SuspendLayout();
            gb_Print.SuspendLayout();
            SuspendLayout();
            // 
            // cb_OnlyOneItemPrPage
            // 
            cb_OnlyOneItemPrPage.Enabled = false;
            cb_OnlyOneItemPrPage.Location = new Point(214, 71);
            // 
            // cb_SelectItem
            // 
            cb_SelectItem.Location = new Point(214, 25);
            // 
            // clb_ItemsToPrint
            // 
            clb_ItemsToPrint.Enabled = false;
            // 
            // b_DeselectAll
            // 
            b_DeselectAll.Enabled = false;
            // 
            // b_SelectAll
            // 
            b_SelectAll.Enabled = false;
            // 
            // ObjectPrintSaftylevelTimetables
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(469, 437);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Name = "ObjectPrintSaftylevelTimetables";
            FormClosing += UiOnFormClosing;
            Load += UiOnFormLoad;
            gb_PrintItem.ResumeLayout(false);
            gb_PrintItem.PerformLayout();
            gb_Print.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
