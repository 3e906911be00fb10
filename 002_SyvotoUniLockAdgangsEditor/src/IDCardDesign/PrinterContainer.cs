/*
 * Builds a list of the printers installed on the machine and picks one to preselect for ID card
 * printing. The constructor loads the operator's configured ID card printer from the service. It
 * then walks the installed printers once, adding each under its index and choosing the configured
 * printer if installed, otherwise the system default.
 */
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using System.Drawing.Printing;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.UnilockControls;

namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
    class PrinterContainer
    {
        /// <summary>
        /// Keyed by the printer's index in PrinterSettings.InstalledPrinters.
        /// </summary>
        private Dictionary<int, Printers> m_PrinterList;
        /// <summary>
        /// Index and name of the preselected printer. It stays at its default value, index 0 with a
        /// null name, when neither the configured printer nor a default printer is found.
        /// </summary>
        private KeyValuePair<int, string> m_SelectedPrinter;

        public KeyValuePair<int, string> SelectedPrinter
        {
            get
            {
                return m_SelectedPrinter;
            }
        }

        public PrinterContainer()
        {
            m_PrinterList = new Dictionary<int, Printers>();

            GeneratePrinterList();
        }
        private void GeneratePrinterList()
        {
            bool IsAdgangseditorPrinterSet = false;
            string AdgangseditorConfigPrinter = string.Empty;

            OperatorSettings OperatorSettings;
            ULServiceClient.UniqueInstance.Data.LoadOperatorSettings(
                0,
                null,
                null,
                out OperatorSettings);

            // A null settings object leaves the configured name null, which matches no installed
            // printer.
            AdgangseditorConfigPrinter = OperatorSettings != null ? OperatorSettings.LoadIdCardPrinter() : null;

            PrinterSettings PrintSet = new PrinterSettings();
            for (int PrintCounter = 0; PrintCounter < PrinterSettings.InstalledPrinters.Count; PrintCounter++)
            {
                // The configured printer wins regardless of order. If the default printer comes
                // first, it is selected and then overwritten here; if it comes later, the flag
                // stops it. Example: A is the default and B is configured, so A is chosen at index
                // 0, then B replaces it as (1, B).
                if (AdgangseditorConfigPrinter != string.Empty && AdgangseditorConfigPrinter == PrinterSettings.InstalledPrinters[PrintCounter])
                {
                    IsAdgangseditorPrinterSet = true;
                    m_PrinterList.Add(PrintCounter, new Printers(PrinterSettings.InstalledPrinters[PrintCounter]));
                    m_SelectedPrinter = new KeyValuePair<int, string>(PrintCounter, PrinterSettings.InstalledPrinters[PrintCounter]);
                }
                else
                {
                    m_PrinterList.Add(PrintCounter, new Printers(PrinterSettings.InstalledPrinters[PrintCounter]));
                    // One PrinterSettings object is reused, and setting PrinterName makes
                    // IsDefaultPrinter answer for that printer.
                    PrintSet.PrinterName = PrinterSettings.InstalledPrinters[PrintCounter];
                    if (PrintSet.IsDefaultPrinter && !IsAdgangseditorPrinterSet)
                    {
                        m_SelectedPrinter = new KeyValuePair<int, string>(PrintCounter, PrinterSettings.InstalledPrinters[PrintCounter]);
                    }
                }
            }
        }
        public IEnumerable<Printers> GetPrinterList()
        {
            return m_PrinterList.Values.OrderBy(n => n.ID);
        }
    }
}
