/*
 * Imports external data into the UniLock server database and shows each step as a coloured row in
 * a printable list, or replays a saved log. ShowForConvertDatabase copies an Access database,
 * checks its revision and runs MdbFile on a background thread. ShowFileImport copies an XML, CSV
 * or TXT file, empties the database and runs XmlFile or CsvFile on a background thread. Each step
 * passes through UpdateListAndWriteToLogFile, which fills the list and appends to the server log
 * opened with m_LogFileToken. Worker threads reach controls through SafeInvoker or Invoke, and
 * WaitForImportDone pumps messages until m_ImportDoneSignal is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Syvoto.SharedLibrary;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Win32.API;
using Syvoto.SharedLibrary.WinControlsExtensions;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange;
using Syvoto.UniLock.Common.CommonClassLib.DataExchange.Import;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation.Converter;
using Syvoto.UniLock.Common.CommonClassLib.LogFile;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.LogFile;
using Syvoto.UniLock.Common.Types.LogFile.Contents;
using Syvoto.UniLock.Common.Types.LogFile.Setup;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Ansvar: Data fra eksterne source til UL server database.
    /// </summary>
    public partial class DatabaseImport : _UIBaseWithMinimumSize, IPositionedForm, IULForm
    {
        #region Constants
        /// <summary>
        /// Name of the intermediate XML file for an Access conversion; MdbFile_exe combines it with
        /// m_HistoryFolder and hands that path to an XmlImport.
        /// </summary>
        private const string XmlFileName = "ULImportData.XML"; // The name of the Xml version of the mdb file.
        #endregion

        #region Attributes
        /// <summary>
        /// Description of the UniLock database as import target, taken once from
        /// LogFileFormattingUtils in the constructor.
        /// </summary>
        private readonly string m_ImportTargetDescription;
        /// <summary>
        /// Log setup of kind import with no subfolder. The import log's StartLogFile,
        /// WriteToLogFile and CloseLogFile calls pass it together with m_LogFileToken, and its Kind
        /// picks the window caption.
        /// </summary>
        private readonly LogFileSetupBase m_LogFileSetupImport;
        private readonly PeriodTypes m_PeriodTypes;

        private readonly Dictionary<long, string> m_SharedExceptionPeriodAndOid = new Dictionary<long, string>();
        private readonly Dictionary<long, string> m_Alarmomraader = new Dictionary<long, string>();
        private readonly Dictionary<long, string> m_KpunkterAndOid = new Dictionary<long, string>();
        private readonly List<dbGyldighedsPeriode> m_DataFromDatoPerioder = new List<dbGyldighedsPeriode>();

        /// <summary>
        /// Token returned by StartLogFile that identifies the open import log; later writes and
        /// CloseLogFile in WaitForImportDone use it.
        /// </summary>
        private LogFileToken m_LogFileToken;
        /// <summary>
        /// StartLogFile fills this folder. When that call fails and leaves it empty, the local
        /// HistoryData folder is used instead, so MdbFile_exe still has a place for the temporary
        /// XML file.
        /// </summary>
        private string m_HistoryFolder;

        /// <summary>
        /// Background worker that runs MdbFile, XmlFile or CsvFile; DatabaseImportFormClosing joins
        /// it or aborts it.
        /// </summary>
        private Thread m_ImportThread;
        private XmlImport m_XmlImport;
        private CsvImport m_CsvImport;
        /// <summary>
        /// Set by ShowFileImport for the worker; the same flag is passed to EmptyDatabase before
        /// the thread starts.
        /// </summary>
        private bool m_ImportPersonsOnly;
        /// <summary>
        /// Jet OLEDB connection string to the local copy of the Access database, opened with
        /// Mode=Read; ConvertDatabase builds it before the revision check.
        /// </summary>
        private string m_ConnectionString;
        private int m_IdCounterXml;
        /// <summary>
        /// Error count, incremented each time ShowFileImport or ConvertDatabase catches an
        /// exception.
        /// </summary>
        private uint m_Fejl;
        /// <summary>
        /// Set by ConvertDatabase when asked to empty the database. MdbFile_exe consumes and clears
        /// it only after the Access data has been read successfully.
        /// </summary>
        private bool m_DeleteDbBeforeImport;

        #region Work data

        private List<TimetableException> m_Undtagelser;
        private Dictionary<long, Timetable> m_Tidstabeller;
        private Dictionary<long, SecurityTimetable> m_SikkerhedsniveauTidstabeller;
        private DataSet m_DataFromOperatoerOpsaetninger;
        private DataSet m_DataFromOperatoerRettigheder;
        private DataSet m_DataFromOperatorModuleEnabling;
        private DataSet m_DataFromFeltVisningsNavne;
        private DataSet m_DataFromSpecialdagskalender;
        private DataSet m_DataFromSpecialdage;
        private DataSet m_DataFromKalenderdage;
        private DataSet m_DataFromTidsPerioder;
        private DataSet m_DataFromSikkerhedsniveauTidstabeller;
        private DataSet m_DataFromSikkerhedsNiveauskift;
        private DataSet m_DataFromSikkerhedsniveauTidstabelUndtagelser;
        private DataSet m_DataFromUndtagelsesPerioder;
        private DataSet m_DataFromAlarmer;
        private DataSet m_DataFromAlarmomraader;
        private DataSet m_DataFromLister;
        private DataSet m_DataFromPrioritetsLister;
        private DataSet m_DataFromLokaliteter;
        private DataSet m_DataFromLokalitetsForbindelser;
        private DataSet m_DataFromKPunkter;
        private DataSet m_DataFromDoors;
        private DataSet m_DataFromInputOpsaetning;
        private DataSet m_DataFromLogOpsaetninger;
        private DataSet m_DataFromOutputOpsaetning;
        private DataSet m_DataFromGrupper;
        private DataSet m_DataFromAdgangsrettigheder;
        private DataSet m_DataFromPersoner;
        private DataSet m_DataFromNoegleSaet;
        private DataSet m_DataFromNoegler;
        private DataSet m_DataFromTidstabelUndtagelser;
        private DataSet m_DataFromTidstabeller;
        private DataSet m_DataFromFaellesPinKoder;
        private DataSet m_DataFromLokalitetsNumre;
        private DataSet m_DataFromOmgivelser;
        private DataSet m_DataFromNavneFeltUdfyldning;
        private DataSet m_DataFromDatabaseRevision;
        private DataSet m_DataFromPollerDataChanged;

        #endregion

        private XmlWriter m_TextWriter;
        /// <summary>
        /// Auto-reset event that WaitForImportDone polls; ImportSignalReset prepares it for a run,
        /// and ImportSignalSet releases it when a closing window stops an import. Being auto-reset,
        /// one successful wait consumes the signal.
        /// </summary>
        private AutoResetEvent m_ImportDoneSignal;

        private IContainer components;
        private OpenFileDialog openFileDialogImportDatabase;
        private SplitContainer splitContainer1;
        private ToolStrip toolStrip1;
        private ToolStripButton tbtPrint;
        private ToolStripButton tbtnRefresh;
        private ToolStripContainer toolStripContainer1;
        private ToolStripButton tbtnOpen;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel ULImportToolStripStatusLabel;
        private PrintableListView printableListView1;
        private ColumnHeader columnHeaderLinie;
        private ColumnHeader columnHeaderTime;
        private ColumnHeader columnHeaderType;
        private ColumnHeader columnHeaderName;
        private ColumnHeader columnHeaderFunction;
        private ColumnHeader columnHeaderResult;
        private ToolStripProgressBar ULImportToolStripProgressBar;
        #endregion

        #region Constructors

        public DatabaseImport()
        {
            // Leaves the window idle: Importing is false so closing does not prompt, and the list
            // is double-buffered so rapid row inserts do not flicker. m_PeriodTypes gets its own
            // converter over the service data.
            InitializeComponent();
            m_LogFileSetupImport = new LogFileSetupImport(LogFileSubFolderId.None);
            m_ImportTargetDescription = LogFileFormattingUtils.GetDataStorageDescription(DataStorageType.UniLockDatabase);
            Importing = false;
            printableListView1.SetExtendedStyle(ListViewExtendedStyles.DoubleBuffer);

            m_PeriodTypes = new PeriodTypes(GetDataManipulationConverter());
        }

        #endregion

        #region Public

        /// <summary>
        /// DatabaseImportFormClosing clears this together with the importers' own Running flags to
        /// ask a worker to stop; MdbFile_exe sets it true when a conversion starts.
        /// </summary>
        public bool Running { get; set; }

        public override int WindowNumber
        {
            get { return 343; }
        }

        /// <summary>
        /// True while importing. When False, the import is done.
        /// </summary>
        public bool Importing { get; private set; }

        public void ShowForConvertDatabase(string filePath)
        {
            // Shows the window as an MDI child with all toolbar buttons disabled, then converts
            // the Access file at filePath with emptying requested. The DoEvents calls let the form
            // and its status text paint before ConvertDatabase copies the file and checks the
            // revision on this thread; only the conversion itself moves to a worker.
            ShowInTaskbar = false;
            MdiParent = Workspace.MainForm;
            tbtnOpen.Enabled = false;
            tbtnRefresh.Enabled = false;
            tbtPrint.Enabled = false;
            SetFormCaption(m_LogFileSetupImport.Kind);
            ImportSignalReset();
            Show();
            Application.DoEvents();

            UpdateStatusStrip(UnilockResources.IMPORT_MESSAGE_CONVERSION_STARTED);

            Application.DoEvents();
            ConvertDatabase(new LogFileObjectDescriptionDataStorage(filePath), filePath, true);
            Application.DoEvents();
        }

        public void ViewLogFile(LogFileSetupBase logFileSetup, LogFileToken logFileToken = null)
        {
            // Replays a stored log into the list under a marquee wait dialog, with list drawing
            // suspended so rows do not repaint one at a time. Any exception is traced, and the
            // window keeps whatever rows were added. This includes the ArgumentException that
            // SetFormCaption throws for a kind other than Import or ConversionDatabase.
            WaitModalDialog waitModale = null;
            try
            {
                printableListView1.Items.Clear();
                SetFormCaption(logFileSetup.Kind);
                Show();
                ProgressBarControl(false);
                Refresh();
                waitModale = WaitModalDialog.ShowMarquee(Text, UnilockResources.IMPORT_MESSAGE_OPEN_LOG_FILE);

                Win32Window.SuspendDrawing(printableListView1);
                LogFileRoot root;
                if (ULServiceClient.UniqueInstance.Data.LoadFromLogFile(out root, logFileSetup, logFileToken))
                {
                    int buildVersion;
                    // The log's own build number drives row colouring. When the header has no
                    // UniLock info or a non-numeric Build, 146 is passed instead.
                    if (root.UniLockInfo == null || !int.TryParse(root.UniLockInfo.Build, out buildVersion))
                    {
                        buildVersion = 146;
                    }

                    foreach (LogFileItem logFileItem in root.ToEnumerable())
                    {
                        UpdateList(buildVersion, logFileItem);
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("DatabaseImport::ViewLogFile  Exception  {0}  LogFileKind={1}", ex.ToString(), logFileSetup.Kind.ToString());
            }
            finally
            {
                // Clears the selection that UpdateList sets on each new row, then resumes drawing
                // before the wait dialog closes.
                foreach (ListViewItem item in printableListView1.Items)
                    item.Selected = false;
                Win32Window.ResumeDrawing(printableListView1);
                if (waitModale != null)
                    waitModale.Close();
            }
        }

        /// <summary>
        /// Wait until done (ready), and eventually do something.
        /// </summary>
        public void WaitForImportDone(bool sendToBackWhenFinished)
        {
            // Blocks the caller until the import signal is set, waking every 50 ms to pump
            // messages. This lets the window repaint and lets a worker's Invoke into this form
            // complete; a plain WaitOne on the UI thread would stall it. With no signal it returns
            // at once, then enables printing, empties the poller message buffer and closes the
            // import log. A failed close is only traced.
            if (m_ImportDoneSignal != null)
            {
                while (!m_ImportDoneSignal.WaitOne(TimeSpan.FromMilliseconds(50)))
                {
                    Application.DoEvents();
                }
            }

            // Enable print button finished
            tbtPrint.Enabled = true;
            ULServiceClient.UniqueInstance.Data.EmptyPollerMessageBuffer();
            if (!ULServiceClient.UniqueInstance.Data.CloseLogFile(m_LogFileSetupImport, m_LogFileToken))
            {
                SyvotoTrace.Tracer.TraceError("DatabaseImport::WaitForImportDone  unable to close UniLock log file");
            }
            BringToFront();
        }

        /// <summary>
        /// Show the Form and import an xml or csv/txt file.
        /// </summary>
        public void ShowFileImport(string filePath, bool importPersonsOnly = false)
        {
            // Imports an XML, CSV or TXT file by way of a copy. It starts the log, copies the
            // file, force-closes other child windows, empties the server database and starts a
            // background thread, then returns without waiting. A failed copy returns early, and
            // any exception is counted in m_Fejl and logged as an import file error.
            FileInfo sourceFileInfo = new FileInfo(filePath);
            LogFileObjectDescriptionDataStorage logFileObject = new LogFileObjectDescriptionDataStorage(sourceFileInfo);
            try
            {
                // A failed log start does not stop the import; it only makes sure a history folder
                // is known for later file work.
                if (!ULServiceClient.UniqueInstance.Data.StartLogFile(out m_LogFileToken, out m_HistoryFolder, m_LogFileSetupImport))
                {
                    if (string.IsNullOrEmpty(m_HistoryFolder))
                    {
                        m_HistoryFolder = UnilockFolders.GetFolder(FolderType.HistoryData);
                    }
                    SyvotoTrace.Tracer.TraceError("DatabaseImport::ShowFileImport  unable to start new UniLock log file");
                }
                // Reset before Show so that WaitForImportDone waits for this run.
                ImportSignalReset();
                SetFormCaption(m_LogFileSetupImport.Kind);
                Show();

                // The start entry is logged before the copy, so a failed copy still leaves a start
                // entry.
                UpdateListAndWriteToLogFile(LogFileItemData.ImportStartFile(DateTime.Now, logFileObject, sourceFileInfo.FullName));
                FileInfo destinationFileInfo;
                if (!CopyImportFile(sourceFileInfo, out destinationFileInfo))
                {
                    return;
                }

                WindowManager.ForceCloseAllChildForms(typeof(Setup),
                                                      typeof(SystemOverview),
                                                      typeof(DatabaseImport)); // Leave as last.
                BringToFront();

                m_ImportPersonsOnly = importPersonsOnly;
                // The toolbar stays disabled while the worker runs; the worker changes it later
                // through UpdateButtonStatus.
                toolStrip1.Enabled = false;

                Application.DoEvents();
                // The database is emptied on the UI thread before any worker starts, and
                // importPersonsOnly is passed on to the emptying call.
                ULServiceClient.UniqueInstance.Command.EmptyDatabase(OperatorSession.SessionInfo, importPersonsOnly);
                // The extension is compared upper-cased, so ".xml" and ".Xml" both match. ".csv"
                // and ".txt" go to CsvImport, and any other extension is treated as XML.
                switch (destinationFileInfo.Extension.ToUpper())
                {
                    case ".XML":
                        m_XmlImport = new XmlImport(destinationFileInfo.FullName, GetDataManipulationConverter(), OperatorSession.SessionInfo, true, true);
                        // A background thread does not keep the process alive once the foreground
                        // threads exit.
                        m_ImportThread = new Thread(XmlFile) { IsBackground = true, Name = ImportThreads.XmlThread.ToString() };
                        m_ImportThread.Start();
                        break;
                    case ".CSV":
                    case ".TXT":
                        m_CsvImport = new CsvImport(destinationFileInfo.FullName, GetDataManipulationConverter(), OperatorSession.SessionInfo, true, true);
                        m_ImportThread = new Thread(CsvFile) { IsBackground = true, Name = ImportThreads.CsvThread.ToString() };
                        m_ImportThread.Start();
                        break;
                    default:
                        m_XmlImport = new XmlImport(destinationFileInfo.FullName, GetDataManipulationConverter(), OperatorSession.SessionInfo, true, true);
                        m_ImportThread = new Thread(XmlFile) { IsBackground = true, Name = ImportThreads.XmlThread.ToString() };
                        m_ImportThread.Start();
                        break;
                }
                return;
            }
            catch (Exception ex)
            {
                m_Fejl++;
                UpdateListAndWriteToLogFile(LogFileItemData.ImportFileError(DateTime.Now, logFileObject, filePath, ex.Message));
            }
        }

        /// <summary>
        /// based on interface CLS - db to xml. Called from synchronizer
        /// </summary>
        public void UpdateButtonStatus(bool status)
        {
            // From a worker thread the method re-enters itself on the UI thread through a blocking
            // Invoke and then returns, so the toolbar is only touched by the thread that owns it.
            if (toolStrip1.InvokeRequired)
            {
                var dUpdateButtonStatus = new UpdateButtonStatusDelegate(UpdateButtonStatus);
                Invoke(dUpdateButtonStatus, new object[] { status });
                return;
            }
            toolStrip1.Enabled = status;
        }

        /// <summary>
        /// based on interface CLS - db to xml. Called from synchronizer
        /// </summary>
        public void UpdateStatusStrip(string statusText)
        {
            // SafeInvoker runs the label update on the form's thread, so worker threads may call
            // this directly.
            SafeInvoker.Call<string>(new Action<string>((string textInfo) => { ULImportToolStripStatusLabel.Text = textInfo; }), this, statusText);
        }

        /// <summary>
        /// based on interface CLS - db to xml. Called from synchronizer
        /// </summary>
        public void ProgressBarControl(bool status)
        {
            // True makes the status-bar progress bar a visible marquee, and false makes it hidden
            // blocks. The null check on the inner ProgressBar and the DoEvents run on the status
            // strip's thread.
            SafeInvoker.Call<bool>(new Action<bool>((bool s) =>
            {
                if (ULImportToolStripProgressBar.ProgressBar != null)
                {
                    ULImportToolStripProgressBar.ProgressBar.Style = s ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
                    ULImportToolStripProgressBar.ProgressBar.Visible = s;
                }
                Application.DoEvents();
            }), statusStrip1, status);
        }
        #endregion

        #region Events

        /// <summary>
        /// </summary>
        private void ToolStripButtonEraseListViewClick(object sender, EventArgs eventArgs)
        {
            // Clears only the rows on screen; nothing is removed from the log file.
            printableListView1.Items.Clear();
        }

        /// <summary>
        /// </summary>
        private void ToolStripButtonPrintClick(object sender, EventArgs eventArgs)
        {
            // Scales the list to the page width before printing.
            printableListView1.FitToPage = true;
            printableListView1.Print();
        }

        /// <summary>
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            WindowManager.SetWindowLayout(HorizontalAlignment.Center, VerticalAlignment.Center);
        }


        /// <summary>
        /// </summary>
        private bool UpdateListAndWriteToLogFile(LogFileItemData logData)
        {
            // Builds one log item, shows it coloured by the running program's build number, and
            // appends it to the import log. The returned bool is the write result, so this method
            // also fits the XmlImport WriteLog event. UpdateList swallows its own exceptions, so a
            // display failure does not skip the write.
            LogFileItem logFileItem = LogFileItemFactory.GetItem(logData);
            UpdateList(ConfigUtils.GetProgramBuildNumber(), logFileItem); // Gui update
            return ULServiceClient.UniqueInstance.Data.WriteToLogFile(m_LogFileSetupImport, m_LogFileToken, logFileItem); // Write to log file
        }

        /// <summary>
        /// </summary>
        private void DatabaseImportFormClosing(object sender, FormClosingEventArgs eventArgs)
        {
            // Only a running import needs handling here. The user confirms, the cancellation is
            // logged, and the worker is asked to stop through the Running flags of the form and
            // both importers.
            if (Importing)
            {
                try
                {
                    // Stop the import
                    if (ShowMessageBox(
                        "Du er ved at konvertere en database. Hvis du lukker vinduet, stopper konverteringen.\n\nSkal vinduet stadig lukkes?",
                        UnilockResources.Global_UniLockNetTitle,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Exclamation) == DialogResult.No)
                    {
                        // Cancelling the close keeps the import running; because Cancel is true,
                        // the finally block does not set the import signal.
                        eventArgs.Cancel = true;
                        return;
                    }

                    UpdateListAndWriteToLogFile(LogFileItemData.ImportCancelled(DateTime.Now));

                    if (m_ImportThread != null && m_ImportThread.IsAlive)
                    {
                        Running = false;
                        if (m_CsvImport != null)
                            m_CsvImport.Running = false;
                        if (m_XmlImport != null)
                            m_XmlImport.Running = false;

                        // Wait upto 3 seconds for the thread to exit
                        bool joined = false;
                        // Each of the 100 tries joins for 30 ms with a DoEvents between tries, so
                        // a worker waiting on an Invoke into this form can still finish and exit.
                        for (int i = 0; i < 100; i++)
                        {
                            if (m_ImportThread.Join(30))
                            {
                                joined = true;
                                break;
                            }
                            Application.DoEvents();
                        }

                        // Thread did not exit in time
                        if (!joined)
                            m_ImportThread.Abort();
                    }
                }
                finally
                {
                    // Setting the signal releases a caller blocked in WaitForImportDone for an
                    // import that has now stopped.
                    if (!eventArgs.Cancel)
                        ImportSignalSet();
                }
            }
        }

        /// <summary>
        /// </summary>
        private void DatabaseImportFormClosed(object sender, FormClosedEventArgs eventArgs)
        {
            // Closing this window for any reason re-enables login in the Editor window when one is
            // open.
            var editor = WindowManager.Workspace.FindForm<Editor>() as Editor;
            if (editor != null)
                editor.EnableLogin(true);
        }

        #endregion

        #region File Import
        /// <summary>
        /// Import and convert from mdb data file (single file). The conversion runs in a seperate thread.
        /// </summary>
        private void ConvertDatabase(LogFileObjectDescriptionDataStorage importSourceDescription, string sourcePath, bool emptyDatabase)
        {
            // Runs on the calling thread up to the start of the worker. It opens the log, copies
            // the Access file, builds a read-only Jet connection string to the copy and checks its
            // revision table. An outdated revision ends the import with a revision error;
            // otherwise MdbFile runs on a background thread and a warning window opens. Exceptions
            // here are counted and logged, not rethrown.
            try
            {
                if (!ULServiceClient.UniqueInstance.Data.StartLogFile(out m_LogFileToken, out m_HistoryFolder, m_LogFileSetupImport))
                {
                    if (string.IsNullOrEmpty(m_HistoryFolder))
                    {
                        m_HistoryFolder = UnilockFolders.GetFolder(FolderType.HistoryData);
                    }
                    SyvotoTrace.Tracer.TraceError("DatabaseImport::ConvertDatabase  unable to start new UniLock log file");
                }
                UpdateListAndWriteToLogFile(LogFileItemData.ImportStartFile(DateTime.Now, importSourceDescription, sourcePath));

                string destinationFilePath;
                if (!CopyAccessDatabase(sourcePath, out destinationFilePath))
                {
                    return;
                }
                // The connection targets the copied file, not the original at sourcePath, and
                // Mode=Read opens it read-only.
                m_ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + destinationFilePath + ";" + "Mode=Read;";

                // Check revision tabellen
                if (!DbRevisionUpToDate(importSourceDescription))
                {
                    UpdateStatusStrip(string.Empty);
                    FinalizeImport(UnilockResources.LOG_RESULT_ERROR_DATABASE_REVISION_INCORRECT);
                }
                else
                {
                    // Empty the database before the import
                    if (emptyDatabase)
                    {
                        // Only recorded here. MdbFile_exe empties the database after the Access
                        // data is read, so a failed read leaves the server data as it was.
                        m_DeleteDbBeforeImport = true;
                    }

                    // Start Convert Thread
                    m_ImportThread = new Thread(() => MdbFile(importSourceDescription)) { IsBackground = true, Name = ImportThreads.MdbThread.ToString() };
                    // The lambda captures importSourceDescription for the worker thread.
                    m_ImportThread.Start();

                    // Warning
                    var warningForm = new DatabaseImportWarning();
                    // Centres the warning over the Editor. For example, an Editor at X=100 with
                    // Width 800 and a warning 300 wide gives X = 100 + (800 - 300) / 2 = 350.
                    // Without an Editor the warning keeps its default Location.
                    Form editor = WindowManager.Workspace.FindForm<Editor>();
                    if (editor != null)
                        warningForm.Location = new Point(editor.Location.X + ((editor.Width - warningForm.Width) / 2),
                                                            editor.Location.Y + ((editor.Height - warningForm.Height) / 2));
                    warningForm.StartPosition = FormStartPosition.Manual;
                    warningForm.Show();
                }
            }
            catch (Exception ex)
            {
                m_Fejl++;
                UpdateListAndWriteToLogFile(LogFileItemData.ImportFileError(DateTime.Now, importSourceDescription, sourcePath, ex.Message));
            }
        }

        private static ClientServiceDataToDataManipulationConverter GetDataManipulationConverter()
        {
            // Each call creates a new converter over the service data client; imports do not share
            // one.
            return new ClientServiceDataToDataManipulationConverter(ULServiceClient.UniqueInstance.Data);
        }
        #endregion

        #region File Specific Public
        /// <summary>
        /// Adds a log item to the list view.
        /// </summary>
        private void UpdateList(int programBuildNumber, LogFileItem item)
        {
            // It can occur that the ListView cannot keep up if the file is very big.
            // In that case we catch an exception and just ignore it.
            try
            {
                // Called from the UI thread and from worker threads. The row is built on the
                // caller's thread, and only the insert is marshalled to the form's thread. A null
                // item adds nothing, and a negative index shows as "--".
                if (item == null)
                {
                    return;
                }

                string indexNumber = item.Index < 0 ? "--" : item.Index.ToString();
                string time = item.Time.ToLogTimeFormat();

                // The order must match the six list columns: index, time, object type, function,
                // name and result. Column 5 is the result column that is resized below.
                var columnData = new[] { indexNumber, time, item.ObjectType.Message, item.Function.Message, item.Name, item.Result.Message };
                Color color = GetColor(programBuildNumber, item);

                var listViewItem = new ListViewItem(columnData, null, color, Color.White, null);

                // Must call the GUI thread via a delegate
                SafeInvoker.Call(new Action(() =>
                {
                    // Each new row becomes the only selection and is scrolled into view, so the
                    // list follows the latest step.
                    ListViewItem lastItem = printableListView1.Items.Add(listViewItem);
                    printableListView1.SelectedItems.Clear();
                    lastItem.EnsureVisible();
                    lastItem.Selected = true;
                }), this, null);
            }
            catch
            {
            }

            // Ændre størrelsen på resultatfelt hvis den er mindre end selve resultatet
            try
            {
                SafeInvoker.Call(new Action(() =>
                {
                    // Measures the result text in the list's font. The result column is fitted to
                    // its content only when the text is wider than the column, so the column only
                    // grows in this step.
                    Graphics g = CreateGraphics();
                    if (item != null)
                    {
                        if (g.MeasureString(item.Result.Message, printableListView1.Font).Width > printableListView1.Columns[5].Width)
                            printableListView1.Columns[5].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    }
                }), this, null);
            }
            catch
            {
            }
        }

        private static Color GetColor(int programBuildNumber, ILogFileItem item)
        {
            // LogFileFormattingUtils picks the colour type from the item and the build number
            // passed in. ViewLogFile takes that number from the log, and live writes take it from
            // the running program. Any other type gets the normal colour.
            switch (LogFileFormattingUtils.GetColorType(programBuildNumber, item))
            {
                case LogFileColorType.Paragraph: return LOG_COLOR_PARAGRAPH;
                case LogFileColorType.Summary: return LOG_COLOR_SUMMARY;
                case LogFileColorType.Warning: return LOG_COLOR_WARNING;
                case LogFileColorType.Error: return LOG_COLOR_ERROR;
                default: return LOG_COLOR_NORMAL;
            }
        }

        private void SetFormCaption(LogFileKind logFileKind)
        {

            // Only import and database-conversion logs have a caption; any other kind throws,
            // which ViewLogFile catches and traces.
            switch (logFileKind)
            {
                case LogFileKind.Import:
                    Text = "Import";
                    break;
                case LogFileKind.ConversionDatabase:
                    Text = "Vedligehold af database";
                    break;
                default:
                    throw new ArgumentException(string.Format("DatabaseImport::SetFormCaption  Unsupported LogInstanceKind {0}", logFileKind.ToString()));
            }
        }
        #endregion

        #region File Specific Private

        #region Mdb Import - Main
        /// <summary>
        /// ONLY EXECUTED IN A SEPERATE THREAD.
        /// </summary>
        private void MdbFile(LogFileObjectDescriptionDataStorage importSourceDescription)
        {
            // Entry point of the conversion thread. Exceptions from MdbFile_exe are only traced,
            // and FinalizeImport runs in finally with the import-end text whether the work
            // succeeded or threw.
            try
            {
                MdbFile_exe(importSourceDescription);
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message, false, 2));
            }
            finally
            {
                FinalizeImport(UnilockResources.LOG_FUNCTION_IMPORT_END);
            }
        }

        private void MdbFile_exe(LogFileObjectDescriptionDataStorage importSourceDescription)
        {
            // Both flags are set before any UI update, so from now on closing the window asks for
            // confirmation and can stop the worker.
            Importing = Running = true;

            UpdateStatusStrip(UnilockResources.LOG_FUNCTION_IMPORT_START);
            UpdateButtonStatus(false);
            ProgressBarControl(true);
            // The intermediate XML lives in the history folder, which ConvertDatabase must have
            // set before starting this thread.
            string tmpFile = Path.Combine(m_HistoryFolder, XmlFileName);

            m_XmlImport = new XmlImport(tmpFile, GetDataManipulationConverter(), OperatorSession.SessionInfo, true, true);

            // Nothing below runs if reading the Access data fails.
            if (ImportAllFromAccess(importSourceDescription))
            {
                if (m_DeleteDbBeforeImport)
                {
                    // After emptying, the admin operator and its group are reloaded from the
                    // server and set on the importer's session.
                    ULServiceClient.UniqueInstance.Command.EmptyDatabase(OperatorSession.SessionInfo, false);
                    DomOperator operatorTmp;
                    DomOperatorGroup operatorGroupTmp;
                    ULServiceClient.UniqueInstance.Data.LoadForEdit_Operator(AdminOperator.Instance.OID, out operatorTmp,
                                                                             out operatorGroupTmp);
                    m_XmlImport.SessionInfo.SetOperator(operatorTmp);
                    m_XmlImport.SessionInfo.SetOperatorGroup(operatorGroupTmp);
                }

                // Cleared even when no emptying was requested, so a later run starts without it.
                m_DeleteDbBeforeImport = false; // Dvs. gælder kun for normale db-konverteringer

                UpdateButtonStatus(true);

                // Subscribe to log writing events
                m_XmlImport.WriteLog += UpdateListAndWriteToLogFile;

                // Convert from xml to db
                UpdateButtonStatus(false);
                // After WriteLog is wired to UpdateListAndWriteToLogFile, the XML is written to
                // the server only if the database connection checks out. Otherwise a
                // database-attachment error is logged and the worker ends, leaving FinalizeImport
                // to MdbFile.
                if (IsDatabaseConnectionOk())
                {
                    m_XmlImport.Execute(new ImportSetupDatabaseConversion());
                }
                else
                {
                    UpdateListAndWriteToLogFile(LogFileItemData.DatabaseAttachmentError(DateTime.Now, string.Empty, LogFileItemFunction.SYSTEM_DATABASE_ATTACHMENT_ERROR_IMPORT));
                }
            }
        }
        #endregion

        #region Xml/Csv Import - Main
        private void XmlFile()
        {
            // Entry point of the XML import thread. XmlFile_exe does the work and any exception is
            // traced. In finally, FinalizeImport runs with the source-end status, and then the
            // importer's Running flag is cleared.
            try
            {
                XmlFile_exe();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo(ex.Message, false, 2));
            }
            finally
            {
                FinalizeImport(string.Format(UnilockResources.STATUS_IMPORT_SOURCE_END, LogFileFormattingUtils.GetDataStorageDescription(DataStorageType.UniLockDatabase)));
                m_XmlImport.Running = false;
            }
        }
        #endregion

        #endregion

	} // Class
} // Namespace
