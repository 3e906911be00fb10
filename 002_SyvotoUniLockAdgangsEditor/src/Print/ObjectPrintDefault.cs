/*
 * A Windows Forms print dialog where the user either picks one object from a drop-down or checks
 * several items in a list, then chooses preview or printer. The Preview and Print buttons record
 * the chosen output in m_PrintMode and hand a PrintWriterPrinter wrapping PrintDocument to the
 * base-class print routines. For each printed page, OnPrintPage gives the page event to
 * m_PrintWriter, calls PrintObject, and stamps the page number. m_Objects, loaded by
 * PopulateComboBoxPrintItems, is the OID-to-text map that ShowChoosenGroup(long) reads, so it must
 * be loaded first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Syvoto.UniLock.AdgangsEditor.Print.Common;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.Print
{
    public class ObjectPrintDefault : ObjectPrintBase
    {
        /// <summary>
        /// Starts as None and is overwritten with Preview or Printer just before each run, so it
        /// records the output of the most recent run.
        /// </summary>
        protected PrintMode m_PrintMode;
        private IContainer components;
        private Button b_PrintPreview;
        private Button b_Print;
        private Button b_Cancel;
        public RadioButton rb_SelectItem;
        public RadioButton rb_AllItems;
        public CheckBox cb_OnlyOneItemPrPage;
        public UniLockComboBox cb_SelectItem;
        public CheckedListBox clb_ItemsToPrint;
        public GroupBox gb_PrintItem;
        public GroupBox gb_Print;
        public Button b_DeselectAll;
        public Button b_SelectAll;
        /// <summary>
        /// Replaced on each PopulateComboBoxPrintItems call; keys are OIDs and the values are drawn
        /// as headings.
        /// </summary>
        protected dbOIDDictionary m_Objects = new dbOIDDictionary();
        public ObjectPrintDefault()
        {
            InitializeComponent();
            
            m_PrintMode = PrintMode.None;
        }

        protected override void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // The writer must receive this page's event before anything is drawn, so that all
            // drawing for the page lands on it.
            m_PrintWriter.PrintPageEvent = e;
            // Passes true when the single-item radio button is not checked.
            PrintObject(!rb_SelectItem.Checked);
            m_PrintWriter.PrintPageNumber();
            // Resetting after the last page lets a later run, such as a print after a preview,
            // start its numbering afresh.
            if (!m_PrintWriter.HasMorePages) {
                m_PrintWriter.ResetPageNumber();
            }
        }

        protected void PopulateComboBoxPrintItems(ComboBox comboBox, UniLockObjectType objectType)
        {
            // The out argument replaces m_Objects with the dictionary returned for the given
            // object type, and the combo box is then filled from it.
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_Objects, objectType);
            PopulateComboBox(comboBox, m_Objects, 0L);
        }

        protected void ShowChoosenGroup()
        {
            // An empty drop-down has no selection, so nothing is drawn and no blank lines are
            // added.
            if (cb_SelectItem.Items.Count == 0) {
                return;
            }
            // Stores the selection in m_ChoosenElement, then writes its text centred, followed by
            // two blank lines.
            m_ChoosenElement = GetSelectedItem();
            m_PrintWriter.DrawCenterText(m_ChoosenElement.Text);
            m_PrintWriter.NewLine(false);
            m_PrintWriter.NewLine(false);
        }

        protected void ShowChoosenGroup(long oid)
        {
            // An unknown OID draws nothing and adds no blank lines.
            if (!m_Objects.Elements.ContainsKey(oid)) {
                return;
            }
            m_PrintWriter.DrawCenterText(m_Objects.Elements[oid]);
            m_PrintWriter.NewLine(false);
            m_PrintWriter.NewLine(false);
        }

        protected string ConvertExceptionNameToDanish(string ukName)
        {
            // Any name not listed below, including null, falls through every case and returns this
            // empty string; for example, "SpecialDayA" becomes "A-Dag".
            var danish = string.Empty;

            switch (ukName) {
                case "Monday":
                    danish = "Mandag";
                    break;
                case "Tuesday":
                    danish = "Tirsdag";
                    break;
                case "Wednesday":
                    danish = "Onsdag";
                    break;
                case "Thursday":
                    danish = "Torsdag";
                    break;
                case "Friday":
                    danish = "Fredag";
                    break;
                case "Saturday":
                    danish = "Lørdag";
                    break;
                case "Sunday":
                    danish = "Søndag";
                    break;
                case "SpecialDayA":
                    danish = "A-Dag";
                    break;
                case "SpecialDayB":
                    danish = "B-Dag";
                    break;
                case "SpecialDayC":
                    danish = "C-Dag";
                    break;
                case "SpecialDayD":
                    danish = "D-Dag";
                    break;
                case "SpecialDayE":
                    danish = "E-Dag";
                    break;
                case "SpecialDayF":
                    danish = "F-Dag";
                    break;
            }

            return danish;
        }

        private void UiOnCheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, and events from any other sender are ignored.
            if (!(sender is RadioButton radioButton)) {
                return;
            }

            cb_SelectItem.Enabled = radioButton == rb_SelectItem;
        }

        private void UiOnSelectAll(object sender, EventArgs e)
        {
            // Walks every item by index; an empty list leaves the loop body unrun.
            for (var index = 0; index < clb_ItemsToPrint.Items.Count; index++) {
                clb_ItemsToPrint.SetItemChecked(index, true);
            }
                
        }

        private void UiOnDeselectAll(object sender, EventArgs e)
        {
            for (var index = 0; index < clb_ItemsToPrint.Items.Count; index++) {
                clb_ItemsToPrint.SetItemChecked(index, false);
            }
        }

        private void UiOnPrintPreview(object sender, EventArgs e)
        {
            m_PrintMode = PrintMode.Preview;
            PrintToPreview(new PrintWriterPrinter(PrintDocument));
        }

        private void UiOnPrint(object sender, EventArgs e)
        {
            m_PrintMode = PrintMode.Printer;
            PrintToPrinter(new PrintWriterPrinter(PrintDocument));
        }

        private ComboBoxItemOid GetSelectedItem()
        {
            // A direct cast, so every drop-down item must be a ComboBoxItemOid; with no selection,
            // the result is null.
            return (ComboBoxItemOid)cb_SelectItem.SelectedItem;
        }

        
        protected override void Dispose(bool disposing)
        {
            // components owns the designer-created parts, including the UniLockComboBox built with
            // it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Because b_Cancel both has DialogResult.Cancel and is the form's CancelButton, either
        /// clicking it or pressing Esc closes the dialog with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectPrintDefault));
            this.gb_PrintItem = new System.Windows.Forms.GroupBox();
            this.cb_SelectItem = new Syvoto.UniLock.Common.UnilockControls.UniLockComboBox(this.components);
            this.rb_AllItems = new System.Windows.Forms.RadioButton();
            this.cb_OnlyOneItemPrPage = new System.Windows.Forms.CheckBox();
            this.rb_SelectItem = new System.Windows.Forms.RadioButton();
            this.gb_Print = new System.Windows.Forms.GroupBox();
            this.clb_ItemsToPrint = new System.Windows.Forms.CheckedListBox();
            this.b_DeselectAll = new System.Windows.Forms.Button();
            this.b_SelectAll = new System.Windows.Forms.Button();
            this.b_PrintPreview = new System.Windows.Forms.Button();
            this.b_Print = new System.Windows.Forms.Button();
            this.b_Cancel = new System.Windows.Forms.Button();
            this.gb_PrintItem.SuspendLayout();
            this.gb_Print.SuspendLayout();
            this.SuspendLayout();
            // 
            // gb_PrintItem
            // 
            this.gb_PrintItem.Controls.Add(this.cb_SelectItem);
            this.gb_PrintItem.Controls.Add(this.rb_AllItems);
            this.gb_PrintItem.Controls.Add(this.cb_OnlyOneItemPrPage);
            this.gb_PrintItem.Controls.Add(this.rb_SelectItem);
            this.gb_PrintItem.Location = new System.Drawing.Point(12, 12);
            this.gb_PrintItem.Name = "gb_PrintItem";
            this.gb_PrintItem.Size = new System.Drawing.Size(445, 107);
            this.gb_PrintItem.TabIndex = 0;
            this.gb_PrintItem.TabStop = false;
            this.gb_PrintItem.Text = "groupBoxPrintItem";
            // 
            // cb_SelectItem
            // 
            this.cb_SelectItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_SelectItem.FormattingEnabled = true;
            this.cb_SelectItem.Location = new System.Drawing.Point(173, 29);
            this.cb_SelectItem.Name = "cb_SelectItem";
            this.cb_SelectItem.Size = new System.Drawing.Size(217, 21);
            this.cb_SelectItem.TabIndex = 3;
            // 
            // rb_AllItems
            // 
            this.rb_AllItems.AutoSize = true;
            this.rb_AllItems.Location = new System.Drawing.Point(10, 71);
            this.rb_AllItems.Name = "rb_AllItems";
            this.rb_AllItems.Size = new System.Drawing.Size(115, 17);
            this.rb_AllItems.TabIndex = 2;
            this.rb_AllItems.TabStop = true;
            this.rb_AllItems.Text = "radioButtonAllItems";
            this.rb_AllItems.UseVisualStyleBackColor = true;
            this.rb_AllItems.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // cb_OnlyOneItemPrPage
            // 
            this.cb_OnlyOneItemPrPage.AutoSize = true;
            this.cb_OnlyOneItemPrPage.Location = new System.Drawing.Point(173, 71);
            this.cb_OnlyOneItemPrPage.Name = "cb_OnlyOneItemPrPage";
            this.cb_OnlyOneItemPrPage.Size = new System.Drawing.Size(170, 17);
            this.cb_OnlyOneItemPrPage.TabIndex = 1;
            this.cb_OnlyOneItemPrPage.Text = "checkBoxOnlyOneItemPrPage";
            this.cb_OnlyOneItemPrPage.UseVisualStyleBackColor = true;
            this.cb_OnlyOneItemPrPage.Visible = false;
            // 
            // rb_SelectItem
            // 
            this.rb_SelectItem.AutoSize = true;
            this.rb_SelectItem.Location = new System.Drawing.Point(10, 29);
            this.rb_SelectItem.Name = "rb_SelectItem";
            this.rb_SelectItem.Size = new System.Drawing.Size(140, 17);
            this.rb_SelectItem.TabIndex = 0;
            this.rb_SelectItem.TabStop = true;
            this.rb_SelectItem.Text = "radioButtonChooseItems";
            this.rb_SelectItem.UseVisualStyleBackColor = true;
            this.rb_SelectItem.CheckedChanged += new System.EventHandler(this.UiOnCheckedChanged);
            // 
            // gb_Print
            // 
            this.gb_Print.Controls.Add(this.clb_ItemsToPrint);
            this.gb_Print.Controls.Add(this.b_DeselectAll);
            this.gb_Print.Controls.Add(this.b_SelectAll);
            this.gb_Print.Location = new System.Drawing.Point(12, 128);
            this.gb_Print.Name = "gb_Print";
            this.gb_Print.Size = new System.Drawing.Size(445, 261);
            this.gb_Print.TabIndex = 1;
            this.gb_Print.TabStop = false;
            this.gb_Print.Text = "groupBoxPrint";
            // 
            // clb_ItemsToPrint
            // 
            this.clb_ItemsToPrint.CheckOnClick = true;
            this.clb_ItemsToPrint.FormattingEnabled = true;
            this.clb_ItemsToPrint.Location = new System.Drawing.Point(10, 55);
            this.clb_ItemsToPrint.Name = "clb_ItemsToPrint";
            this.clb_ItemsToPrint.Size = new System.Drawing.Size(420, 169);
            this.clb_ItemsToPrint.TabIndex = 2;
            // 
            // b_DeselectAll
            // 
            this.b_DeselectAll.Location = new System.Drawing.Point(214, 19);
            this.b_DeselectAll.Name = "b_DeselectAll";
            this.b_DeselectAll.Size = new System.Drawing.Size(75, 23);
            this.b_DeselectAll.TabIndex = 1;
            this.b_DeselectAll.Text = "Fravælg alle";
            this.b_DeselectAll.UseVisualStyleBackColor = true;
            this.b_DeselectAll.Click += new System.EventHandler(this.UiOnDeselectAll);
            // 
            // b_SelectAll
            // 
            this.b_SelectAll.Location = new System.Drawing.Point(124, 19);
            this.b_SelectAll.Name = "b_SelectAll";
            this.b_SelectAll.Size = new System.Drawing.Size(75, 23);
            this.b_SelectAll.TabIndex = 0;
            this.b_SelectAll.Text = "Vælg alle";
            this.b_SelectAll.UseVisualStyleBackColor = true;
            this.b_SelectAll.Click += new System.EventHandler(this.UiOnSelectAll);
            // 
            // b_PrintPreview
            // 
            this.b_PrintPreview.Location = new System.Drawing.Point(22, 402);
            this.b_PrintPreview.Name = "b_PrintPreview";
            this.b_PrintPreview.Size = new System.Drawing.Size(75, 23);
            this.b_PrintPreview.TabIndex = 2;
            this.b_PrintPreview.Text = "Vis udskrift";
            this.b_PrintPreview.UseVisualStyleBackColor = true;
            this.b_PrintPreview.Click += new System.EventHandler(this.UiOnPrintPreview);
            // 
            // b_Print
            // 
            this.b_Print.Location = new System.Drawing.Point(103, 402);
            this.b_Print.Name = "b_Print";
            this.b_Print.Size = new System.Drawing.Size(75, 23);
            this.b_Print.TabIndex = 3;
            this.b_Print.Text = "Udskriv";
            this.b_Print.UseVisualStyleBackColor = true;
            this.b_Print.Click += new System.EventHandler(this.UiOnPrint);
            // 
            // b_Cancel
            // 
            this.b_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_Cancel.Location = new System.Drawing.Point(367, 402);
            this.b_Cancel.Name = "b_Cancel";
            this.b_Cancel.Size = new System.Drawing.Size(75, 23);
            this.b_Cancel.TabIndex = 4;
            this.b_Cancel.Text = "Annuller";
            this.b_Cancel.UseVisualStyleBackColor = true;
            // 
            // frmObjectBasePrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_Cancel;
            this.ClientSize = new System.Drawing.Size(469, 437);
            this.Controls.Add(this.b_Cancel);
            this.Controls.Add(this.b_Print);
            this.Controls.Add(this.b_PrintPreview);
            this.Controls.Add(this.gb_Print);
            this.Controls.Add(this.gb_PrintItem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmObjectBasePrint";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Udskrivning";
            this.gb_PrintItem.ResumeLayout(false);
            this.gb_PrintItem.PerformLayout();
            this.gb_Print.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
