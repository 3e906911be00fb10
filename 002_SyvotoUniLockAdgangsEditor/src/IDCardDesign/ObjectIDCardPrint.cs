/*
 * Shows a dialog for printing ID cards: the operator picks a printer and an ID-card design, sees
 * the front and back previewed, and prints. When the dialog is first shown it builds the
 * PrintDocument, fills the printer combo box, loads the design list, picks a design and calls
 * PopulateForEdit. PopulateForEdit fetches the card and its elements from the server, fills in
 * text and pictures, and splits the elements onto the two IDCard controls. Printing sends the
 * front first and the back, if used, on a second page, and the dialog closes when printing ends.
 * On close, the chosen printer is saved to the operator settings and the selected design is kept
 * in LastIDCardDesignPrinted.
 */
namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Common.CommonClassLib.Operators;
    using Common.CommonClassLib.ServiceClients;
    using Common.Types.DataContracts.DAO;
    using Common.Types.DataContracts.Enums;
    using Common.Types;
    using Common.UnilockControls.IDCardDesign;
    using Common.UnilockControls;
    using SharedLibrary.Imaging;
    using SharedLibrary.Tracing;
    using Syvoto.UniLock.Common.CommonClassLib;

    /// <summary>
    /// Denne klasse håndterer dialogen til udskrivning af ID-kort.
    /// </summary>
    public class ObjectIDCardPrint : Form
    {
        #region member variables

        /// <summary>
        /// Denne frihåndsvariabel angiver hvorvidt dialogen populeres, eller om de foråsagede hændelser skal ignoreres.
        /// </summary>
        private bool m_Populating;

        /// <summary>
        /// Denne variabel angiver hvorvidt ID-kortets for-side allerede er blevet udskrevet.
        /// </summary>
        private bool m_FrontPrinted;

        /// <summary>
        /// Denne variabel bestemmer om der skal hentes information om en person, til ID-kort.
        /// </summary>
        private readonly long m_PersonOID;

        /// <summary>
        /// Denne variabel angiver det ID-kort design der skal vælges.
        /// </summary>
        private readonly long m_DesignOID;

        /// <summary>
        /// Denne variabel udgøres af dbOIDDictionary.
        /// </summary>
        private dbOIDDictionary m_OidDictionary;

        /// <summary>
        /// Denne variabel udgøres af PrinterContainer.
        /// </summary>
        private PrinterContainer m_Printers;

        /// <summary>
        /// Denne variabel udgøres af dbIDCard.
        /// </summary>
        private dbIDCard m_IDCard;

        /// <summary>
        /// Denne variabel udgøres af dbIDCardElement.
        /// </summary>
        private List<dbIDCardElement> m_IDCardElements;

        /// <summary>
        /// Denne variabel udgøres af dbIDCardElement.
        /// </summary>
        private List<dbIDCardElement> m_IDElementsFront;

        /// <summary>
        /// Denne variabel udgøres af dbIDCardElement.
        /// </summary>
        private List<dbIDCardElement> m_IDElementBack;

        /// <summary>
        /// Denne variabel udgøres af PrintDocument.
        /// </summary>
        private PrintDocument m_PrintDocument;

        #endregion

        #region controls

        private IContainer components;
        private IDCard idCardFront;
        private Button btPrint;
        private Button btCancel;
        private IDCard idCardBack;
        private Label lbPrinter;
        private UniLockComboBox cbPrinter;
        private Label lbIDCardDesign;
        /// <summary>
        /// Each row of this grid has one text cell whose Tag holds the design OID as a boxed long,
        /// set by CreateRow.
        /// </summary>
        public ULDataGridView ObjectListAll;

        #endregion

        /// <summary>
        /// Constructor, kræver ingen parametre.
        /// </summary>
        public ObjectIDCardPrint()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor, kræver to parametre.
        /// </summary>
        public ObjectIDCardPrint(long designOid = 0, long personOid = 0)
            : this()
        {
            // Zero in either value means none was given: with designOid 0 the design is chosen
            // from LastIDCardDesignPrinted or the first row, and with personOid 0 the cards show
            // design text and file pictures instead of one person's data.
            m_DesignOID = designOid;
            m_PersonOID = personOid;
        }

        /// <summary>
        /// Dette property bruges til at se hvad der er blevet klikket på sidst.
        /// </summary>
        public long LastIDCardDesignPrinted { get; set; }

        #region events

        /// <summary>
        /// Dette event udføres når dialogen lukkes.
        /// </summary>
        private void ObjectIDCardPrintFormClosing(object sender, FormClosingEventArgs eventArgs)
        {
            // Opdaterer operatoropsætningen på serveren, med den seneste udskriftsprinter.
            OperatorSettings iSets = new OperatorSettings();
            // Casts the selected combo item to Printers, so a printer must be selected when the
            // dialog closes.
            iSets.SaveIdCardPrinter(((Printers) cbPrinter.SelectedItem).Name);

            ULServiceClient.UniqueInstance.Data.SaveOperatorSettings(iSets, OperatorSession.SessionInfo);

            // Denne if sikrer at man ikke accessor listen for enden på listetiden ska.
            if (ObjectListAll.SelectedRows.Count > 0)
            {
                // A caller can set this property before showing the dialog to preselect a design,
                // and read it after closing to learn which design was last selected.
                LastIDCardDesignPrinted = GetOIDFromDataGridViewRow(ObjectListAll.SelectedRows[0]);
            }
        }

        /// <summary>
        /// Dette event udføres når en printer vælges.
        /// </summary>
        private void CbPrinterSelectedIndexChanged(object sender, EventArgs eventArgs)
        {
            // PopulatePrinters sets SelectedIndex while m_Populating is true, so that change is
            // ignored here and the printer name is set directly from m_Printers.
            if (m_Populating)
            {
                return;
            }

            m_PrintDocument.PrinterSettings.PrinterName = cbPrinter.Items[cbPrinter.SelectedIndex].ToString();
        }

        /// <summary>
        /// Dette event udføres når der klikkes på knappen til udskrivning.
        /// </summary>
        private void BtPrintClick(object sender, EventArgs e)
        {
            try
            {
                // Tjekker om der skal udskrives bagside.
                if (m_IDCard.UseBack)
                {
                    // Duplex is set only when the design has a back side, so the front and back
                    // pages go to the two sides of one card.
                    m_PrintDocument.PrinterSettings.Duplex = Duplex.Vertical;
                }

                // Horizontal cards print in landscape and vertical cards in portrait.
                m_PrintDocument.DefaultPageSettings.Landscape = m_IDCard.Orientation == IDCardOrientationEnum.Horizontal;

                // Denne kode gør kun at udskrivnings knappen kan blive klikket på et for man klikker på "Udskriv" knappen igen.
                btPrint.Enabled = false;

                // Print raises PrintPage once per page and then EndPrint, which closes the dialog;
                // the button is not enabled again here.
                m_PrintDocument.Print();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1} Exception while starting print: {2}", GetType().Name,
                                              MethodBase.GetCurrentMethod().Name, ex.ToString());
            }
        }

        /// <summary>
        /// Dette event udføres når dialogen vises første gang.
        /// </summary>
        private void ObjectIDCardPrintShown(object sender, EventArgs e)
        {
            // Both cards get the same license flag, and with a person OID they are set to
            // print-preview mode.
            idCardFront.LicenseToIDCard = idCardBack.LicenseToIDCard = ULLicense.Instance.CurrentRights.HasPermissionTo(LicenseRight.CreateIDCard, true);
            idCardFront.PrintPreview = idCardBack.PrintPreview = m_PersonOID != 0;
            idCardFront.IDCardSide = IDCardSideEnum.Front;
            idCardBack.IDCardSide = IDCardSideEnum.Back;
            
            // Events til udskrivningen
            m_PrintDocument = new PrintDocument();
            // The PrintDocument must exist before PopulatePrinters runs, because that method
            // writes its PrinterName.
            m_PrintDocument.PrintPage += PrintDocument_PrintPage;
            m_PrintDocument.EndPrint += PrintDocument_EndPrint;

            // Populerer objekterne i dialogen.
            PopulatePrinters();
            // Loads the design list, picks a design and fills both cards through PopulateForEdit.
            PopulateObjectNavigationCtrls();
        }

        /// <summary>
        /// Dette event udføres når udskrivningen er færdig.
        /// </summary>
        private void PrintDocument_EndPrint(object sender, PrintEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Dette event udføres når der indtræffer et udskrift til printeren.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                // m_FrontPrinted selects the side: the first call prints the front and asks for
                // another page only when the design uses a back; the second call prints the back
                // and ends the job.
                if (!m_FrontPrinted)
                {
                    idCardFront.PrintIDCard(e);

                    m_FrontPrinted = true;

                    e.HasMorePages = m_IDCard.UseBack;
                }
                else
                {
                    if (m_IDCard.UseBack)
                    {
                        idCardBack.PrintIDCard(e);
                    }

                    e.HasMorePages = false;
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("{0}::{1} Exception while printing page: {2}", GetType().Name,
                                              MethodBase.GetCurrentMethod().Name, ex.ToString());
                // Cancelling stops the print job after an exception, so no further pages are
                // requested.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Dette event udføres når listen over ID-Card design skifter markering.
        /// </summary>
        private void ObjectListAllRowStateChanged(object sender, DataGridViewRowStateChangedEventArgs eventArgs)
        {
            // Only reacts when the grid has focus, so selections made by code while it has no
            // focus do not reload the card; PopulateObjectNavigationCtrls calls PopulateForEdit
            // itself for that reason.
            if (sender is DataGridView && (sender as DataGridView).Focused)
            {
                if (eventArgs.StateChanged == DataGridViewElementStates.Selected && eventArgs.Row.Selected)
                {
                    bool dbRes;
                    // A row whose Tag is not a long gives OID 0, and PopulateForEdit then skips
                    // the server load and refills the cards from the current m_IDCard.
                    long oid = GetOIDFromDataGridViewRow(eventArgs.Row);

                    PopulateForEdit(oid, true, out dbRes);
                }
            }
        }

        #endregion

        #region populering

        private void PopulateForEdit(long oid, bool fetchFromServer, out bool dbRes)
        {
            dbRes = false;

            try
            {
                m_Populating = true;

                // With fetchFromServer false or oid 0 no data is loaded, and the element handling
                // below works on the card and elements already held in the fields.
                if (fetchFromServer && oid != 0)
                {
                    // Loads the card design and its elements into m_IDCard and m_IDCardElements;
                    // dbRes is true only on UniLockDBResult.OK.
                    dbRes = ULServiceClient.UniqueInstance.Data.LoadForEdit_IDCard(oid, out m_IDCard, out m_IDCardElements) == UniLockDBResult.OK;

                    // Henter persondata.
                    if (m_PersonOID != 0)
                    {
                        // Because == binds tighter than &, this is dbRes & (load == OK), and the
                        // non-short-circuit & loads the person data even when the card load
                        // failed.
                        dbRes = dbRes & ObjectStamdata.LoadPersonStamdata(m_PersonOID) == UniLockDBResult.OK;
                    }

                    if (!dbRes)
                    {
                        SyvotoTrace.Tracer.TraceInformation("ObjectIDCardPrint::PopulateForEdit  {0}  {1}", AdgangsEditorResources.ObjectPerson_Trace6,
                                                dbRes);

                        // On failure the method returns before filling the cards, so the
                        // previously shown design stays on screen.
                        return;
                    }
                }

                // Angiver de sidste handlinger for at kunne indsætte data fra databasen.
                HandleElements();

                // Vi skal lave de sidste handleringer for at kunne populere kortet.
                PopulateIDCard();

                // Dette skal skrives efter at databasen er kaldet.
                PopulateIDCardElements();
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ObjectIDCardPrint::PopulateForEdit  Exception  {0}", ex.ToString());
            }
            finally
            {
                // Clears m_Populating on every path, also after an exception or the early return.
                m_Populating = false;
            }
        }

        /// <summary>
        /// Places the back card below the front for horizontal cards and to the right of it for
        /// vertical cards; any other orientation leaves both positions as they are.
        /// </summary>
        private void PopulateIDCard()
        {
            // Sætter placering af de to kort.
            if (m_IDCard.Orientation == IDCardOrientationEnum.Horizontal)
            {
                idCardFront.Location = new System.Drawing.Point(260, 36);
                idCardBack.Location = new System.Drawing.Point(260, 299);
            }
            else if (m_IDCard.Orientation == IDCardOrientationEnum.Vertical)
            {
                idCardFront.Location = new System.Drawing.Point(260, 36);
                idCardBack.Location = new System.Drawing.Point(517, 36);
            }
            
            // Both cards share the design orientation; the back card is hidden when the design has
            // no back.
            idCardFront.CardOrientation = idCardBack.CardOrientation = m_IDCard.Orientation;
            idCardBack.Visible = m_IDCard.UseBack;
            idCardBack.PrintBackReverse = m_IDCard.PrintBackReverse;
        }

        /// <summary>
        /// Sorts the elements by Layer so that the per-side lists keep that order, then splits them
        /// into front and back.
        /// </summary>
        private void PopulateIDCardElements()
        {
            // Denne linq udtryk sorterer indholdet i listen.
            m_IDCardElements = m_IDCardElements.OrderBy(n => n.Layer).ToList();

            // Tømmer listerne af dbIDCardElement objekter.
            m_IDElementsFront = new List<dbIDCardElement>();
            m_IDElementBack = new List<dbIDCardElement>();

            // Tildeler listerne til kortene.
            idCardFront.ElementList = m_IDElementsFront;
            // The cards hold these same list objects, so elements added to m_IDElementsFront and
            // m_IDElementBack below end up in the cards' ElementList.
            idCardBack.ElementList = m_IDElementBack;

            // Denne metode tømmer de to kort.
            ClearIDCards();

            // Laver en if der tjekker om der er nogen objekter i m_IDCardElements listen med dbIDCardElement objekter.
            if (m_IDCardElements.Count > 0)
            {
                // Places the elements in the respective lists.
                foreach (dbIDCardElement idCardElement in m_IDCardElements)
                {
                    // Udregner XPos2 og YPos2
                    idCardElement.ObjXPos2 = idCardElement.ObjXPos + idCardElement.ObjWidth;
                    // Derives the far corners from position and size, e.g. ObjXPos 10 and ObjWidth
                    // 50 give ObjXPos2 60.
                    idCardElement.ObjYPos2 = idCardElement.ObjYPos + idCardElement.ObjHeight;

                    // An element with Back false goes on the front; every other element goes on
                    // the back list.
                    if (idCardElement.Back == false)
                    {
                        m_IDElementsFront.Add(idCardElement);
                    }
                    else
                    {
                        m_IDElementBack.Add(idCardElement);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the printers from a new PrinterContainer and selects the entry whose index
        /// SelectedPrinter.Key gives.
        /// </summary>
        private void PopulatePrinters()
        {
            m_Populating = true;

            m_Printers = new PrinterContainer();

            cbPrinter.Items.Clear();

            // Populerer printerlisten.
            foreach (Printers p in m_Printers.GetPrinterList())
            {
                cbPrinter.Items.Add(p);
            }

            cbPrinter.SelectedIndex = m_Printers.SelectedPrinter.Key;

            // Sets the printer name here, because the SelectedIndexChanged handler is suppressed
            // while m_Populating is true.
            m_PrintDocument.PrinterSettings.PrinterName = m_Printers.SelectedPrinter.Value;

            m_Populating = false;
        }

        /// <summary>
        /// Chooses the design to show: a row matching LastIDCardDesignPrinted first, then
        /// m_DesignOID if given, which overrides that match, and otherwise the first row.
        /// </summary>
        private void PopulateObjectNavigationCtrls()
        {
            m_Populating = true;

            DataGridViewColumn column = new DataGridViewColumn
            {
                Name = "Name",
                HeaderText = AdgangsEditorResources.NameDK,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            ObjectListAll.Columns.Add(column);

            // Adds the Name column and clears old rows before filling the grid from the server's
            // design dictionary.
            ObjectListAll.Rows.Clear();

            // Get card design list from server
            ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.IDCardDesign);

            // Create data grid view for all card designs ordered alphabetically
            foreach (KeyValuePair<long, string> pair in m_OidDictionary.Elements.OrderBy(i => i.Value))
            {
                // Rows are added sorted by design name, with the dictionary key stored as the OID
                // in the cell Tag.
                ObjectListAll.Rows.Add(CreateRow(pair.Key, pair.Value));
            }

            // With no designs in the list nothing is selected and PopulateForEdit is not called,
            // so the cards stay empty.
            if (NumberOfObjects(ObjectListAll) > 0)
            {
                long oid = 0;

                for (int n = 0; n < ObjectListAll.Rows.Count; n++)
                {
                    // E.g. rows tagged 5 and 9 with LastIDCardDesignPrinted 9 select the second
                    // row and give oid 9.
                    if ((long)ObjectListAll.Rows[n].Cells[0].Tag == LastIDCardDesignPrinted)
                    {
                        ObjectListAll.Rows[n].Selected = true;
                        oid = LastIDCardDesignPrinted;
                        break;
                    }
                }

                // Skal den anvende parametre fra banehandlingen?
                if (m_DesignOID != 0)
                {
                    // If m_DesignOID is not in the grid, SelectObject selects nothing but that OID
                    // is still loaded below.
                    SelectObject(m_DesignOID);
                    oid = m_DesignOID;
                }
                else if (oid == 0)
                {
                    // Used only when neither the last printed design nor m_DesignOID gave an OID.
                    ObjectListAll.Rows[0].Selected = true;
                    oid = (long) ObjectListAll.Rows[0].Cells[0].Tag;
                }

                bool dbRes;

                // m_Populating is already false after this call, because PopulateForEdit clears it
                // in its finally block.
                PopulateForEdit(oid, true, out dbRes);
            }

            m_Populating = false;
        }

        // Denne metode giver elementer deres værdi til populering af kortet.
        private void HandleElements()
        {
            // Runs after LoadPersonStamdata in PopulateForEdit, so person text and pictures are
            // filled only after the person data has been loaded.
            foreach (dbIDCardElement idCardElement in m_IDCardElements)
            {
                if (idCardElement is dbIDCardText)
                {
                    dbIDCardText idCardText = idCardElement as dbIDCardText;

                    if (m_PersonOID == 0)
                    {
                        // Without a person, text fields get only the design formatting from
                        // HandleStamDataFormat.
                        idCardText.TextField = ObjectStamdata.HandleStamDataFormat(idCardText.TextField, false);
                    }
                    else
                    {
                        // With a person, placeholders in the text are replaced by that person's
                        // data.
                        idCardText.TextField = ObjectStamdata.InsertLiveTextFromPerson(idCardText.TextField);
                    }
                }
                else if (idCardElement is dbIDCardPicture)
                {
                    byte[] objBytes;
                    dbIDCardPicture objPicture = idCardElement as dbIDCardPicture;

                    // Tjekker om billedet er fra en fil, eller om billedet er knyttet til en person.
                    if (objPicture.FromFile == false && m_PersonOID != 0)
                    {
                        // A picture not taken from a file is loaded as the person's own picture,
                        // but only when a person OID is given.
                        UniLockDBResult uldb =
                            ULServiceClient.UniqueInstance.Data.LoadPersonPicture(out objBytes, false, m_PersonOID);

                        // The image is only converted when the load result is OK or empty.
                        if (uldb.IsOkOrEmptyResult)
                        {
                            objPicture.PersonPicture = ImageConversion.ByteArrayToImage(objBytes);
                        }
                    }
                    else if (objPicture.PicturePath != string.Empty)
                    {
                        // Every other picture with a non-empty path is loaded from the
                        // IDCardDesign folder, including non-file pictures when there is no
                        // person.
                        ULServiceClient.UniqueInstance.Data.LoadPicture(out objBytes, true, objPicture.PicturePath,
                                                      FolderType.IDCardDesign);
                        objPicture.PersonPicture = ImageConversion.ByteArrayToImage(objBytes);
                    }
                }
            }
        }

        // Denne metode tømmer de to ID-kort.
        private void ClearIDCards()
        {
            // Empties both cards' element lists, clears their selected element and redraws them.
            idCardFront.ElementList.Clear();
            idCardFront.SelectedElement = null;
            idCardFront.RedrawIDCard();

            idCardBack.ElementList.Clear();
            idCardBack.SelectedElement = null;
            idCardBack.RedrawIDCard();
        }

        /// <summary>
        /// Builds a 17-pixel-high row with one text cell that shows the value and keeps the OID in
        /// its Tag.
        /// </summary>
        private DataGridViewRow CreateRow(object objectTag, object value)
        {
            // Denne objekttype populerer listen af ID-Card design.
            DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell
            {
                Value = value,
                Tag = objectTag
            };

            DataGridViewRow row = new DataGridViewRow
            {
                Height = 17,
                Cells = { cell }
            };

            return row;
        }

        #endregion

        #region help methods

        /// <summary>
        /// Returns the row count for a ULDataGridView and 0 for any other control.
        /// </summary>
        protected int NumberOfObjects(object control)
        {
            int nObjects = 0;

            if (control is ULDataGridView)
            {
                nObjects = ((ULDataGridView)control).Rows.Count;
            }

            return nObjects;
        }

         private long GetOIDFromDataGridViewRow(DataGridViewRow row)
        {
            long result = 0;

            DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)row.Cells[0];

            if (cell.Tag is long)
            {
                // Returns 0 when the first cell's Tag is not a long.
                result = Convert.ToInt64(cell.Tag);
            }

            return result;
        }

        private void SelectObject(long oid)
        {
            // Does nothing on an empty grid or OID 0; an OID not found in the grid also leaves the
            // selection unchanged.
            if (ObjectListAll.Rows.Count <= 0 || oid == 0)
            {
                return;
            }

            int index = GetIndexFromOID(ObjectListAll, oid);

            if (index >= 0)
                ObjectListAll.Rows[index].Selected = true;
        }
        
        private int GetIndexFromOID(object control, long oid)
        {
            int index = -1;

            if (oid != 0)
            {
                var dgv = control as DataGridView;
                // Returns -1 for OID 0, for a control that is not a DataGridView, or when no row's
                // Tag equals the OID.
                var row = control is DataGridView
                              ? dgv.Rows.OfType<DataGridViewRow>().FirstOrDefault(r => ((long) r.Cells[0].Tag).Equals(oid))
                              : null;

                if (row != null)
                    index = row.Index;
            }

            return index;
        }

        #endregion

        #region designer

        /// <summary>
        /// Frigiver de anvendte ressourcer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container before the base form cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Both cards are created with IDCardSide Front here; ObjectIDCardPrintShown later sets the
        /// back card to Back, and Enter clicks btPrint while Esc clicks btCancel, whose Cancel
        /// result closes the dialog when it is shown modally.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            btPrint = new Button();
            btCancel = new Button();
            idCardBack = new IDCard();
            idCardFront = new IDCard();
            lbPrinter = new Label();
            cbPrinter = new UniLockComboBox(components);
            lbIDCardDesign = new Label();
            ObjectListAll = new ULDataGridView();
            ((ISupportInitialize)ObjectListAll).BeginInit();
            SuspendLayout();
            // 
            // btPrint
            // 
            btPrint.Location = new System.Drawing.Point(326, 576);
            btPrint.Name = "btPrint";
            btPrint.Size = new System.Drawing.Size(75, 23);
            btPrint.TabIndex = 39;
            btPrint.Text = "Udskriv";
            btPrint.UseVisualStyleBackColor = true;
            btPrint.Click += BtPrintClick;
            // 
            // btCancel
            // 
            btCancel.DialogResult = DialogResult.Cancel;
            btCancel.Location = new System.Drawing.Point(418, 576);
            btCancel.Name = "btCancel";
            btCancel.Size = new System.Drawing.Size(75, 23);
            btCancel.TabIndex = 40;
            btCancel.Text = "Luk";
            btCancel.UseVisualStyleBackColor = true;
            // 
            // idCardBack
            // 
            idCardBack.BackColor = System.Drawing.SystemColors.Control;
            idCardBack.DrawBoxAroundText = false;
            idCardBack.ElementList = null;
            idCardBack.IDCardSide = IDCardSideEnum.Front;
            idCardBack.LicenseToIDCard = false;
            idCardBack.Location = new System.Drawing.Point(260, 299);
            idCardBack.Name = "idCardBack";
            idCardBack.PrintBackReverse = false;
            idCardBack.PrintPreview = false;
            idCardBack.SelectedElement = null;
            idCardBack.SelectElementEnable = false;
            idCardBack.ShowRulers = false;
            idCardBack.Size = new System.Drawing.Size(380, 252);
            idCardBack.TabIndex = 42;
            // 
            // idCardFront
            // 
            idCardFront.BackColor = System.Drawing.SystemColors.Control;
            idCardFront.DrawBoxAroundText = false;
            idCardFront.ElementList = null;
            idCardFront.IDCardSide = IDCardSideEnum.Front;
            idCardFront.LicenseToIDCard = false;
            idCardFront.Location = new System.Drawing.Point(260, 36);
            idCardFront.Name = "idCardFront";
            idCardFront.PrintBackReverse = false;
            idCardFront.PrintPreview = false;
            idCardFront.SelectedElement = null;
            idCardFront.SelectElementEnable = false;
            idCardFront.ShowRulers = false;
            idCardFront.Size = new System.Drawing.Size(380, 252);
            idCardFront.TabIndex = 36;
            // 
            // lbPrinter
            // 
            lbPrinter.AutoSize = true;
            lbPrinter.Location = new System.Drawing.Point(13, 16);
            lbPrinter.Name = "lbPrinter";
            lbPrinter.Size = new System.Drawing.Size(40, 13);
            lbPrinter.TabIndex = 37;
            lbPrinter.Text = "Printer:";
            // 
            // cbPrinter
            // 
            cbPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPrinter.DropDownWidth = 500;
            cbPrinter.FormattingEnabled = true;
            cbPrinter.Location = new System.Drawing.Point(51, 13);
            cbPrinter.Name = "cbPrinter";
            cbPrinter.Size = new System.Drawing.Size(592, 21);
            cbPrinter.TabIndex = 42;
            cbPrinter.SelectedIndexChanged += CbPrinterSelectedIndexChanged;
            // 
            // lbIDCardDesign
            // 
            lbIDCardDesign.AutoSize = true;
            lbIDCardDesign.Location = new System.Drawing.Point(13, 54);
            lbIDCardDesign.Name = "lbIDCardDesign";
            lbIDCardDesign.Size = new System.Drawing.Size(76, 13);
            lbIDCardDesign.TabIndex = 43;
            lbIDCardDesign.Text = "ID-kort design:";
            // 
            // ObjectListAll
            // 
            ObjectListAll.AllowedDropTypes = null;
            ObjectListAll.AllowUserToAddRows = false;
            ObjectListAll.AllowUserToDeleteRows = false;
            ObjectListAll.AllowUserToResizeColumns = false;
            ObjectListAll.AllowUserToResizeRows = false;
            ObjectListAll.BackgroundColor = System.Drawing.SystemColors.Window;
            ObjectListAll.BorderStyle = BorderStyle.Fixed3D;
            ObjectListAll.CellBorderStyle = DataGridViewCellBorderStyle.None;
            ObjectListAll.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ObjectListAll.ColumnHeadersVisible = false;
            ObjectListAll.Location = new System.Drawing.Point(16, 70);
            ObjectListAll.MultiSelect = false;
            ObjectListAll.Name = "ObjectListAll";
            ObjectListAll.ReadOnly = true;
            ObjectListAll.RowHeadersVisible = false;
            ObjectListAll.RowSearchColumn = 0;
            ObjectListAll.RowSearchEnabled = true;
            ObjectListAll.RowSearchResetInterval = 1000;
            ObjectListAll.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ObjectListAll.ShowCellToolTips = false;
            ObjectListAll.Size = new System.Drawing.Size(237, 481);
            ObjectListAll.TabIndex = 44;
            ObjectListAll.RowStateChanged += ObjectListAllRowStateChanged;
            // 
            // ObjectIDCardPrint
            // 
            AcceptButton = btPrint;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btCancel;
            ClientSize = new System.Drawing.Size(815, 608);
            Controls.Add(ObjectListAll);
            Controls.Add(lbIDCardDesign);
            Controls.Add(idCardBack);
            Controls.Add(cbPrinter);
            Controls.Add(lbPrinter);
            Controls.Add(btCancel);
            Controls.Add(btPrint);
            Controls.Add(idCardFront);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ObjectIDCardPrint";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Udskriv ID-kort";
            FormClosing += ObjectIDCardPrintFormClosing;
            Shown += ObjectIDCardPrintShown;
            ((ISupportInitialize)ObjectListAll).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
