using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.AdgangsEditor.Print
{
    /// <summary>
    /// Class is used to print the list of object to the printer.
    /// </summary>
    public class frmObjectBasePrint : FrmBasePrint
    {
        #region Private Fields

        /// <summary>
        /// The member is the object collection used be derived classes
        /// to print the objects to the printer.
        /// </summary>
        protected dbOIDDictionary   m_Objects = new dbOIDDictionary();
        
        private      IContainer     components;
        private      Button         b_PrintPreview;
        private      Button         b_Print;
        private      Button         b_Cancel;
        public       RadioButton    rb_SelectItem;
        public       RadioButton    rb_AllItems;
        public       CheckBox       cb_OnlyOneItemPrPage;
        public       UniLockComboBox cb_SelectItem;
        public       CheckedListBox clb_ItemsToPrint;
        public       GroupBox       gb_PrintItem;
        public       GroupBox       gb_Print;
        public       Button         b_DeselectAll;
        public       Button         b_SelectAll;

        #endregion

        /// <summary>
        /// Constructor to set the initial values.
        /// </summary>
        public frmObjectBasePrint()
            : base()
        {
            // Builds the controls and wires the radio button, select-all, deselect-all, preview
            // and print handlers.
            InitializeComponent();
        }

        #region "Private/Protected Methods"

        /// <summary>
        /// Callback delegate is called to print a specific page of the preview document or the printing document.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">A PrintPageEventArgs that contains the event data.</param>
        protected override void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // Set the print writer event argument.
            m_PrintWriter.PrintPageEvent = e;

            // PrintObject is given true when the select-item radio button is unchecked, so every
            // item is printed unless the user chose a single one.
            PrintObject(!rb_SelectItem.Checked);

            // set the page number
            m_PrintWriter.PrintPageNumber();

            // check to see if additional pages needs to be printed.
            if (m_PrintWriter.HasMorePages == false)
            {
                // The page counter is reset only after the last page, so a following preview or
                // print starts numbering from the first page again.
                m_PrintWriter.ResetPageNumber();
            }
        }

        /// <summary>
        /// Fills the combobox with the data and selects the first item.
        /// </summary>
        /// <param name="comboBox">Comboboxen der skal udfyldes.</param>
        /// <param name="objectType">Hvilken enhedstype der skal hentes.</param>
        protected void PopulateComboBoxPrintItems(ComboBox comboBox, UniLockObjectType objectType)
        {
            // Get data of the given object type.
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_Objects, objectType);

            // Populate the selectivecombobox control.
            PopulateComboBox(comboBox, m_Objects, 0L);
        }

        /// <summary>
        /// Fills the checked list box with the data and "checks" the given elements.
        /// </summary>
        /// <param name="checkedListBox"></param>
        /// <param name="fields">List of field number and field name to indetifie the data and display name.</param>
        /// <param name="selectedFields">List of field number tho indentify the elements that should be checked.</param>
        protected void PopulateCheckedListBoxItemsToPrint(CheckedListBox checkedListBox, List<dbFeltVisningsNavn> fields,
            List<long> selectedFields)
        {
            // convert list of data to list of ItemOIDCombo
            List<ComboBoxItemOid> items = fields.Select(f => new ComboBoxItemOid(f.FeltNr, f.VisningsNavn)).ToList();

            // Populate the checked list box control
            PopulateCheckedListBox(checkedListBox, items, selectedFields);
        }

        /// <summary>
        /// Writes the chosen combobox item as a centred heading; does nothing when the combobox is
        /// empty, leaving m_ChoosenElement unchanged.
        /// </summary>
        protected void ShowChoosenGroup()
        {
            // Der kan ikke printes på grund af at der ikke er noget at vælge
            if (cb_SelectItem.Items.Count == 0)
                return;

            // save current value for later reference during PrintObject
            m_ChoosenElement = this.GetSelectedItem();

            // The cast assumes every combobox entry is a ComboBoxItem; m_ChoosenElement holds the
            // entry chosen when this header was drawn.
            m_PrintWriter.DrawCenterText(((ComboBoxItem)m_ChoosenElement).Text);
            // Two blank lines separate the centred heading from the item's fields.
            m_PrintWriter.NewLine(false);
            m_PrintWriter.NewLine(false);
        }

        /// <summary>
        /// Writes the name of the object with the given oid as a centred heading, followed by two
        /// blank lines.
        /// </summary>
        protected void ShowChoosenGroup(long oid)
        {
            // unknown object - nothing to print.
            if (!m_Objects.Elements.ContainsKey(oid))
                return;

            // The dictionary value is the display text that is drawn.
            m_PrintWriter.DrawCenterText(m_Objects.Elements[oid]);
            m_PrintWriter.NewLine(false);
            m_PrintWriter.NewLine(false);
        }

        /// <summary>
        /// Convert exception's english name for weekdays or special days to danish names.
        /// </summary>
        /// <param name="ukName">Name of the day in english.</param>
        /// <returns>Converted danish name of the weekday or special day.</returns>
        protected string ConvertExceptionNameToDanish(string ukName)
        {
            // Empty string is the result for names without a Danish translation, so callers print
            // nothing rather than the English name.
            string danName = string.Empty;

            // The match is case-sensitive and exact; any name not listed, including null, falls
            // through and an empty string is returned.
            switch (ukName)
            {
                case "Monday":
                    danName = "Mandag";
                    break;
                case "Tuesday":
                    danName = "Tirsdag";
                    break;
                case "Wednesday":
                    danName = "Onsdag";
                    break;
                case "Thursday":
                    danName = "Torsdag";
                    break;
                case "Friday":
                    danName = "Fredag";
                    break;
                case "Saturday":
                    danName = "Lørdag";
                    break;
                case "Sunday":
                    danName = "Søndag";
                    break;
                case "SpecialDayA":
                    danName = "A-Dag";
                    break;
                case "SpecialDayB":
                    danName = "B-Dag";
                    break;
                case "SpecialDayC":
                    danName = "C-Dag";
                    break;
                case "SpecialDayD":
                    danName = "D-Dag";
                    break;
                case "SpecialDayE":
                    danName = "E-Dag";
                    break;
                case "SpecialDayF":
                    danName = "F-Dag";
                    break;
            }
            return danName;
        }

        /// <summary>
        /// Both radio buttons share this handler, so it runs for the button being unchecked as well
        /// as the one being checked; the comparison makes either call leave the combobox enabled
        /// only while the select-item button is on.
        /// </summary>
        private void UiOnCheckedChanged(object sender, EventArgs e)
        {
            if (sender is RadioButton)
            {
                RadioButton selectedRb = sender as RadioButton;
                
                // enable/disable control if choosing to print selected items
                cb_SelectItem.Enabled = (selectedRb == rb_SelectItem);
            }
        }

        /// <summary>
        /// Ticks every field in the checked list box; with an empty list nothing happens.
        /// </summary>
        private void UiOnSelectAll(object sender, EventArgs e)
        {
            for (int i = 0; i < clb_ItemsToPrint.Items.Count; i++)
                clb_ItemsToPrint.SetItemChecked(i, true);
        }

        /// <summary>
        /// Clears the tick on every field in the checked list box; with an empty list nothing
        /// happens.
        /// </summary>
        private void UiOnDeselectAll(object sender, EventArgs e)
        {
            for (int i = 0; i < clb_ItemsToPrint.Items.Count; i++)
                clb_ItemsToPrint.SetItemChecked(i, false);
        }

        /// <summary>
        /// Starts print preview of the end user's choice.
        /// </summary>
        private void UiOnPrintPreview(object sender, EventArgs e)
        {
            // Start udskrivning til forhåndsvisning
            this.PrintToPreview(new PrintWriterPrinter(this.PrintDocument));
        }

        /// <summary>
        /// Starts printing of the end user's choice.
        /// </summary>
        private void UiOnPrint(object sender, EventArgs e)
        {
            // Start udskrivning til printeren
            this.PrintToPrinter(new PrintWriterPrinter(this.PrintDocument));
        }

        /// <summary>
        /// Returns null when nothing is selected; an entry of another type makes the cast throw.
        /// </summary>
        private ComboBoxItemOid GetSelectedItem()
        {
            return (ComboBoxItemOid)cb_SelectItem.SelectedItem;
        }

        #endregion

        #region "Code from the Designer"


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // components is created in InitializeComponent, so it is null only if disposal happens
            // before the designer setup has run.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmObjectBasePrint));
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

        #endregion "Code from the Designer"
    }
}
