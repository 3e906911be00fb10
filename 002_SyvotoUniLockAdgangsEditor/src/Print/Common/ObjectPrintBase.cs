/*
 * Base dialog for print forms that send their output to a printer, a print preview or a CSV file.
 * The printer path stores one IPrinter object as both the writer and the layout calculator, then
 * either calls PrintDocument.Print or opens a preview on the same document. The document's
 * begin-print and page events run virtual handlers that subclasses extend. The CSV path asks for a
 * file, swaps in a CSV writer with a dummy calculator, calls the begin-print handler and PrintPage
 * directly, then closes the form. Helpers fill and read combo boxes, radio buttons and checked
 * list boxes.
 */
namespace Syvoto.UniLock.AdgangsEditor.Print.Common
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using UniLock.Common.CommonClassLib;
    using UniLock.Common.CommonClassLib.ServiceClients;
    using UniLock.Common.Types.DataContracts.DAO;
    using UniLock.Common.Types.DataContracts.Enums;
    using UniLock.Common.UnilockControls.Forms.ComboBoxUtil;
    using Controls;
    using SharedLibrary.Exceptions;
    using SharedLibrary.Winforms;

    public partial class ObjectPrintBase : Form
    {
        public ObjectPrintBase()
        {
            this.InitializeComponent();
            this.m_Closed = false;
            this.m_PrintToFileName = string.Empty;
            // The begin-print and page events are wired to virtual handlers, so a subclass
            // override receives them without subscribing itself.
            this.PrintDocument = new PrintDocument();
            this.PrintDocument.BeginPrint += this.OnBeginPrint;
            this.PrintDocument.PrintPage += this.OnPrintPage;
        }

        /// <summary>
        /// Gets printDocument: use for printing.
        /// </summary>
        public PrintDocument PrintDocument { get; private set; }

        protected virtual void OnBeginPrint(object sender, PrintEventArgs e)
        {
            // Requires m_PrintWriter to have been set first by CreatePrinter or CreateCsvWriter.
            // Preparation happens before the printer dialog, and only a real printer run shows
            // that dialog.
            this.m_PrintWriter.PreparePrint();

            if (IsPrintToPrinter(e))
            {
                this.PrintToPrinter(e);
            }
        }

        protected virtual void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // Hands the current page's event arguments to the writer for its page output.
            this.m_PrintWriter.PrintPageEvent = e;
        }

        protected virtual void PrintObject(bool showAll)
        {
        }

        protected void ShowPrintPreviewDialog()
        {
            // Landscape output gets a 1200 pixel wide preview and portrait output 600; both are
            // 800 high.
            int width = this.GetPreviewWidth();

            this.m_PrintPreview = new PrintPreviewDialog
                                      {
                                          Document = this.PrintDocument,
                                          StartPosition = FormStartPosition.CenterScreen,
                                          Size = new Size(width, 800),
                                          ShowIcon = false
                                      };
            // The dialog is kept in m_PrintPreview while it is open, so closing this form also
            // closes it; the field is cleared once the modal dialog returns.
            this.m_PrintPreview.ShowDialog();
            this.m_PrintPreview = null;
        }

        protected void CreatePrinter(IPrinter printer)
        {
            // The same object fills both the writer and the calculator role, so IPrinter must
            // provide both.
            this.m_PrintWriter = printer;
            this.m_PrintCalculator = printer;
        }

        protected void CreateCsvWriter(string fileNameAndPath)
        {
            PrintWriterFormattedCsv writerFormattedCsv = new PrintWriterFormattedCsv(fileNameAndPath);
            this.m_PrintWriter = writerFormattedCsv;
            // CSV output has no page layout, so a dummy object fills the calculator role.
            this.m_PrintCalculator = new PrintCalculatorDummy();

            // We need to indicate that there are more things on the same page, so
            // that the page eventhandler is initiated. "OnPrintPage"
            this.m_PrintWriter.HasMorePages = true;
        }

        protected void PrintToPrinter(IPrinter printer)
        {
            this.CreatePrinter(printer);
            // Print raises BeginPrint, which goes through OnBeginPrint and the printer dialog
            // before any page is printed.
            this.PrintDocument.Print();
        }

        protected void PrintToPreview(IPrinter printer)
        {
            this.CreatePrinter(printer);
            this.ShowPrintPreviewDialog();
        }

        protected void PrintToCsvFile()
        {
            // Nothing is written when the user cancels the save dialog.
            if (this.GetSaveFilePath())
            {
                this.CreateCsvFile(this.m_PrintToFileName);
            }
        }

        protected virtual void PrintPage()
        {
            // Implemented in subclasses
        }

        /// <summary>
        /// Keys count up from 0 in order, with firstField at key 0 when it is zero or more. Each
        /// box contributes its selected item's data, or 0 when nothing is selected. Example:
        /// firstField 3 and two boxes, one selecting 10 and one empty, give {0: 3, 1: 10, 2: 0}.
        /// </summary>
        protected Dictionary<long, long> GetComboBoxSelection(IEnumerable<ComboBox> comboBoxes, int firstField = -1)
        {
            Dictionary<long, long> selectedData = new Dictionary<long, long>();

            uint selectedDataIndex = 0;

            if (firstField >= 0)
            {
                // First combobox should be added manually
                selectedData.Add(selectedDataIndex++, firstField);
            }

            foreach (ComboBox comboBox in comboBoxes)
            {
                selectedData.Add(selectedDataIndex++, this.GetComboBoxSelectionId(comboBox));
            }

            return selectedData;
        }

        protected long GetComboBoxSelectionId(ComboBox comboBox)
        {
            // Expects the selected item to implement IComboBoxItemData<long>; an empty selection
            // reads as 0.
            if (comboBox.SelectedItem != null)
            {
                return ((IComboBoxItemData<long>)comboBox.SelectedItem).Data;
            }

            return 0;
        }

        protected void PopulateRadioButtons<T>(
            IDictionary<RadioButton, T> buttonsAndValues,
            T selectedValue)
        {
            // With no matching value, FirstOrDefault yields a pair with a null key, so no button
            // is checked and the current checks stay as they are.
            KeyValuePair<RadioButton, T> radioButtonKeyValuePair = buttonsAndValues.FirstOrDefault(i => i.Value.Equals(selectedValue));
            
            if (radioButtonKeyValuePair.Key != null)
            {
                radioButtonKeyValuePair.Key.Checked = true;
            }
        }

        protected T GetRadioButtonsSelection<T>(
            IDictionary<RadioButton, T> buttonsAndValues)
        {
             // Returns the value of the first checked button, or default(T) when none is checked.
             return buttonsAndValues.Where(bnv => bnv.Key.Checked).Select(bnv => bnv.Value).FirstOrDefault();
        }

        protected void PopulateComboBox(ComboBox comboBox, dbOIDDictionary fields, long selectedItemId = 0)
        {
            // Entries whose value is an empty string are dropped before the box is filled.
            this.PopulateComboBox<ComboBoxItemOid, long>(
                comboBox,
                GetComboBoxElements(fields),
                selectedItemId);
        }

        protected void PopulateComboBox<TComboBoxItem, TData>(ComboBox comboBox, IEnumerable<TComboBoxItem> items, TData selectedItemId = default(TData)) 
            where TComboBoxItem : class, IComboBoxItemData<TData>
        {
            ControlUtils.Init<TComboBoxItem>(comboBox, items);

            // The selection step is skipped on an empty box; otherwise the match built from
            // selectedItemId is passed to ControlUtils.Populate, with 0 as its last argument.
            if (comboBox.Items.Count != 0)
            {
                ControlUtils.Populate(comboBox, ComboBoxItemData<TData>.GetDataMatch(selectedItemId), 0);
            }
        }

        protected TData GetComboBoxSelection<TData>(ComboBox comboBox)
        {
            // Returns default(TData) both when nothing is selected and when the selected item does
            // not carry TData.
            var selected = comboBox.SelectedItem as IComboBoxItemData<TData>;

            if (selected == null)
            {
                return default(TData);
            }

            return selected.Data;
        }

        /// <summary>
        /// This function is used for populating a checked list box.
        /// The checked list box takes any data type in this class.
        /// It takes the help List <code>selectedItemIds</code>.
        /// The function takes the <code>items</code> and add them to the <code>checkedListBox</code>
        /// and set the checked to true where the data is in the <code>selectedItemIds</code> list.
        /// </summary>
        /// <typeparam name="TComboBoxItem">Datatype, defines what type the checked list box should contain.</typeparam>
        /// <typeparam name="TData">The help data type.</typeparam>
        /// <param name="checkedListBox">The checked list box, in which the items is added.</param>
        /// <param name="items">The items are added to the checked list box.</param>
        /// <param name="selectedItemIds">The selected items, 
        /// which data's should be checked in the checked list box.</param>
        protected void PopulateCheckedListBox<TComboBoxItem, TData>(CheckedListBox checkedListBox, IEnumerable<TComboBoxItem> items, List<TData> selectedItemIds) where TComboBoxItem : class, IComboBoxItemData<TData>
        {
            foreach (TComboBoxItem item in items)
            {
                checkedListBox.Items.Add(item);
            }

            // Items are appended to what the box already holds. This checking pass covers every
            // item in the box and compares each item's data against selectedItemIds.
            for (int i = 0; i < checkedListBox.Items.Count; i++)
            {
                TComboBoxItem item = (TComboBoxItem)checkedListBox.Items[i];

                if (selectedItemIds.Contains(item.Data))
                {
                    checkedListBox.SetItemChecked(i, true);
                }
            }
        }

        protected List<TData> GetCheckedListBoxSelection<TData>(CheckedListBox checkedListBox)
        {
            List<TData> selectedItemIds = new List<TData>();
            foreach (object checkedItem in checkedListBox.CheckedItems)
            {
                // Checked items that do not carry TData are skipped rather than failing a cast.
                var item = checkedItem as IComboBoxItemData<TData>;
                if (item != null)
                {
                    selectedItemIds.Add(item.Data);
                }
            }

            return selectedItemIds;
        }

        protected List<ComboBoxItemOid> GetMasterDataFieldNamingItems(IEnumerable<DomPersonMasterFieldNaming> fieldNames)
        {
            // Each field becomes an item whose data is its field number cast to long and whose
            // text is its field name.
            return fieldNames.Select(f => new ComboBoxItemOid((long)f.FieldNumber, f.FieldName)).ToList();
        }

        private static bool IsPrintToPrinter(PrintEventArgs e)
        {
            // Preview and file actions skip the printer dialog.
            return (e.PrintAction == PrintAction.PrintToPrinter);
        }

        private static IEnumerable<ComboBoxItemOid> GetComboBoxElements(dbOIDDictionary fields)
        {
            return fields.Elements.Where(element => element.Value != string.Empty).Select(element => new ComboBoxItemOid(element.Key, element.Value));
        }

        private void PrintToPrinter(PrintEventArgs e)
        {
            // Runs inside BeginPrint, so setting e.Cancel stops the whole print job.
            using (PrintDialog printDialog = new PrintDialog { UseEXDialog = true })
            {
                DialogResult result = printDialog.ShowDialog();

                // If this form was closed while the dialog was open, UiOnClosing has set m_Closed.
                // The job is then cancelled and the form closed, even if the user pressed OK.
                if (this.m_Closed)
                {
                    e.Cancel = true;
                    this.Close();
                    return;
                }

                if (result != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }

                // Only the printer name is taken from the dialog, and the form closes once a
                // printer is chosen.
                this.PrintDocument.PrinterSettings.PrinterName = printDialog.PrinterSettings.PrinterName;
                this.Close();
            }
        }

        private void UiOnClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the form also closes an open preview, and the flag lets the printer-dialog
            // path see that the form was closed.
            this.m_PrintPreview?.Close();
            this.m_Closed = true;
        }

        /// <summary>
        /// Gets suitable width size for the print preview, 
        /// based Landscape or portrait for the print document.
        /// </summary>
        /// <returns>Print preview width</returns>
        private int GetPreviewWidth()
        {
            if (this.m_PrintWriter.IsLandscape())
            {
                return 1200;
            }

            return 600;
        }

        /// <summary>
        /// Creates a csv file at the given destination.
        /// The file is created in a wait modal dialog.
        /// Any errors are shown as an Errormessagebox.
        /// Prevents any Application close, when creating a new file.
        /// </summary>
        /// <param name="fileNameAndPath">The new csv file destination.</param>
        private void CreateCsvFile(string fileNameAndPath)
        {
            try
            {
                // Any exception from creating the writer or writing the rows is shown as an error
                // message. The finally block closes the wait dialog and the writer whether or not
                // writing succeeded.
                this.m_WaitModalDialog = WaitModalDialog.ShowMarqueeScreenCentered("Gemmer til csv fil", "Udskrivning starter ...");
                this.CreateCsvFile_exe(fileNameAndPath);
            }
            catch (Exception e)
            {
                UMessageBox.Show(
                    "Kan ikke gemme filen: " + fileNameAndPath,
                    "Fejl ved gemning af csv fil",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk,
                    default(IWin32Window),
                    UException.Get(e));
            }
            finally
            {
                this.m_WaitModalDialog?.Close();
                this.m_PrintWriter?.Close();
            }
        }

        private void CreateCsvFile_exe(string fileNameAndPath)
        {
            this.CreateCsvWriter(fileNameAndPath);
            // The begin-print handler is called directly, outside the print document, so subclass
            // setup runs against the CSV writer; PrintPage then writes the output in a single
            // call.
            PrintEventArgs eventArgs = new PrintEventArgs();
            this.OnBeginPrint(this, eventArgs);
            this.PrintPage();
            this.Close();
        }

        /// <summary>
        /// Gets the file path from a saveFileDialog, where the csv file should be saved.
        /// </summary>
        /// <returns>True is user has indicated OK, if not false.</returns>
        private bool GetSaveFilePath()
        {
            bool retVal = false;
            SaveFileDialog csvSaveFileDialog = new SaveFileDialog();
            // The dialog starts in the folder of the last chosen file, or in the user's Personal
            // folder when there is none. Example: a previous choice of folder\areas.csv opens in
            // folder with areas as the suggested name.
            if (!string.IsNullOrEmpty(this.m_PrintToFileName) && !string.IsNullOrEmpty(Path.GetDirectoryName(this.m_PrintToFileName)))
            {
                csvSaveFileDialog.InitialDirectory = Path.GetDirectoryName(this.m_PrintToFileName);
            }
            else
            {
                csvSaveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            csvSaveFileDialog.FileName = Path.GetFileNameWithoutExtension(this.m_PrintToFileName);
            csvSaveFileDialog.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            csvSaveFileDialog.FilterIndex = 0;
            csvSaveFileDialog.RestoreDirectory = true;

            if (csvSaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen path is kept, so CreateCsvFile receives it and the next save starts
                // from it.
                this.m_PrintToFileName = csvSaveFileDialog.FileName;
                retVal = true;
            }

            return retVal;
        }
    }
}
