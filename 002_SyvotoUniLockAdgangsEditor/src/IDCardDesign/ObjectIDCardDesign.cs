using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.IDCardDesign;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.AdgangsEditor.IDCardDesign
{
    /// <summary>
    /// Editor for ID-card design objects with support for showing Front and Back of ID-card
    /// </summary>
    public partial class ObjectIDCardDesign : ObjectBase
    {
        private const int ObjectDist = 10;
        private bool m_IDCardFrontChosen = true;
        private List<dbIDCardElement> m_IDCardElements;
        private Point m_ElementLocation;
        private dbIDCard m_IDCard;
        private UCGraphics m_UcGraphics;
        private UCPicture m_UcPicture;
        private UCText m_UcText;
        private IIDCardContainerSelector m_SelectedIDCardElement;
        
        public event System.Action<IDCardOrientationEnum> OrientationChanged;

        #region Constructor / Destructor

        /// <summary>
        /// Initialize the form and its components
        /// </summary>
        public ObjectIDCardDesign()
        {
            InitializeComponent();
            InitializeForm();
        }

        /// <summary>
        /// Create the element editors, place them below the front list and hook up the event handlers
        /// </summary>
        private void InitializeForm()
        {
            // The element editors all share one position below the front list, and only one is
            // visible at a time.
            m_ElementLocation = new Point(libItemsFront.Location.X, libItemsFront.Location.Y + libItemsFront.Height + ObjectDist);
            toolStripButton_Base_Print.Enabled = false;

            tsbAddGraphics.Tag = IDCardObjectTypeEnum.IDCardGraphics;
            tsbAddPicture.Tag = IDCardObjectTypeEnum.IDCardPicture;
            tsbAddText.Tag = IDCardObjectTypeEnum.IDCardTextType;

            m_UcGraphics = new UCGraphics { Tag = UniLockObjectType.IDCardGraphics };
            m_UcPicture = new UCPicture { Tag = UniLockObjectType.IDCardPicture };
            m_UcText = new UCText { Tag = UniLockObjectType.IDCardText };
            m_UcGraphics.Location = m_UcPicture.Location = m_UcText.Location = m_ElementLocation;
            m_UcGraphics.Visible = m_UcPicture.Visible = m_UcText.Visible = m_UcText.cbActive.Checked = cbPrintBackReverse.Checked = cbShowFrameOnText.Checked = false;

            gbIDCardDesign.Controls.Add(m_UcGraphics);
            gbIDCardDesign.Controls.Add(m_UcPicture);
            gbIDCardDesign.Controls.Add(m_UcText);

            idCardBack.Visible = lbItemsBack.Visible = libItemsBack.Visible = pbBack.Visible = false;
            idCardFront.Tag = idCardFront.IDCardSide = IDCardSideEnum.Front;
            idCardBack.Tag = idCardBack.IDCardSide = IDCardSideEnum.Back;

            tsbAddGraphics.Click += AddElement;
            tsbAddPicture.Click += AddElement;
            tsbAddText.Click += AddElement;
            tsbDeleteObject.Click += DeleteElement;

            idCardFront.ElementSelectedOnCard += IDCardObjectSelected;
            idCardFront.MouseDrag += OnMouseDrag;
            idCardBack.ElementSelectedOnCard += IDCardObjectSelected;
            idCardBack.MouseDrag += OnMouseDrag;

            m_UcGraphics.CardObjectChanged += CardObjectChanged;
            m_UcText.CardObjectChanged += CardObjectChanged;
            m_UcPicture.CardObjectChanged += CardObjectChanged;

            OrientationChanged += m_UcGraphics.OrientationChanged;
            OrientationChanged += m_UcText.OrientationChanged;
            OrientationChanged += m_UcPicture.OrientationChanged;

            // Wraps the front and back cards with their lists. SelectedCard follows FrontSelected.
            m_SelectedIDCardElement = new IDCardContainerSelector(new IDCardContainer(idCardFront, libItemsFront), new IDCardContainer(idCardBack, libItemsBack));
            SubObjectType = UniLockObjectType.IDCardDesign;
        }

        #endregion Constructor / Destructor

        #region Inherited form event handlers

        protected override void OnLoad(EventArgs eventArgs)
        {
            LoadWindowSettings(UniLockObjectType.IDCardDesign);

            base.OnLoad(eventArgs);
        }

        #endregion Inherited form event handlers

        #region Form event handlers

        private void ObjectIDCardDesignShown(object sender, EventArgs eventArgs)
        {
            SetupButtonHandlers();
            PopulateObjectNavigationCtrls();
            SetInitialFormStatus();
            SelectFirstObject();
        }

        #endregion Form event handlers

        #region Base class overrides for event handlers

        /// <summary>
        /// Add a new object. End current tracking of changes on form
        /// </summary>
        /// <param name="sender">Object reference passed on from caller</param>
        /// <param name="eventArgs">Object reference passed on from caller</param>
        protected override void OnAdd(object sender, EventArgs eventArgs)
        {
            if (!CheckOperatorCanCreateOrDelete)
            {
                return;
            }

            base.OnAdd(sender, eventArgs);
            SetFormStatus(true);

            // A new design starts with one text element. The button is used only to carry the
            // element type in its Tag.
            ToolStripButton button = new ToolStripButton { Tag = IDCardObjectTypeEnum.IDCardTextType };
            AddElement(button, eventArgs);
        }

        /// <summary>
        /// Add a new object as a duplicate of data for the selected object. End current tracking of changes on form
        /// </summary>
        /// <param name="sender">Object reference passed on from caller</param>
        /// <param name="eventArgs">Object reference passed on from caller</param>
        protected override void OnAddEqual(object sender, EventArgs eventArgs)
        {
            if (!CheckOperatorCanCreateOrDelete)
            {
                return;
            }

            base.OnAddEqual(sender, eventArgs);
            SetFormStatus(true);
        }

        /// <summary>
        /// Accept changes to user data
        /// </summary>
        /// <param name="sender">Object reference passed on from caller</param>
        /// <param name="eventArgs">Object reference passed on from caller</param>
        internal override UniLockDBResult OnAccept(object sender, EventArgs eventArgs)
        {
            var dbRes = UniLockDBResult.OK;

            // Saving is skipped only for a design that is already persisted and unchanged. A new
            // design is always sent.
            if (m_ObjectPersisted && !IsDirty)
            {
                return dbRes;
            }

            // Values are collected before the save call. A validation failure has already shown a
            // message, and nothing is sent.
            if (!CollectValues())
            {
                return UniLockDBResult.Error;
            }

            long newOID;
            dbRes = ULServiceClient.UniqueInstance.Data.SaveResultFromEdit_IDCard(SessionInfo, m_IDCard, m_IDCardElements, out newOID);
            if (dbRes.IsOk)
            {
                // A new design receives its OID from the service. An existing design gets back its
                // own OID.
                m_IDCard.OID = newOID;
                m_ObjectPersisted = true;
                lbNewObjectNotSaved.Visible = false;
                m_SelectedObject.Change(m_IDCard.OID, m_IDCard.ObjectName);
                OnDirtyCheck(sender, eventArgs);
            }
            else
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("UniLockDBRes  {0}", false, 2, dbRes));
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Add, dbRes, m_IDCard);
            }

            return dbRes;
        }

        /// <summary>
        /// Customize handling of deletion as special validation must be performed for dependencies on data models
        /// </summary>
        /// <param name="sender">Object reference passed on from caller</param>
        /// <param name="eventArgs">Object reference passed on from caller</param>
        protected override void OnDelete(object sender, EventArgs eventArgs)
        {
            // Delete requires rights, user confirmation and a persisted design, checked in that
            // order. An unsaved design is never sent for deletion.
            if (!CheckOperatorCanCreateOrDelete || !ConfirmDeleteObject() || !m_ObjectPersisted)
            {
                return;
            }

            UniLockDBResult dbRes = ULServiceClient.UniqueInstance.Data.DeletePersistedULObject(SessionInfo, m_IDCard, true, true);
            if (dbRes.IsOk)
            {
                PostDeleteObject(m_SelectedObject.OID);
            }
            else
            {
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("UniLockDBRes  {0}", false, 2, dbRes));
                ShowPersistenceError(PersistenceInfo.PersistenceAction.Delete, dbRes, m_IDCard);
            }
        }

        #endregion Base class overrides for event handlers

        #region Button event handlers

        private void BtPrintPreviewClick(object sender, EventArgs eventArgs)
        {
            // The print dialog loads the design by OID, so unsaved changes would not appear. The
            // user must save first.
            if (IsDirty)
            {
                ShowMessageBox(string.Format(AdgangsEditorResources.ObjectIDCardPrint_SaveBeforePrint, m_IDCard.ObjectName), UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                ObjectIDCardPrint printObj = new ObjectIDCardPrint(m_IDCard.OID, 0);
                printObj.ShowDialog();
            }
        }

        #endregion Button event handlers

        #region Methods for data collection

        /// <summary>
        /// Get a dbIDCardDesignElement-object through accessing the selected IDCardControl
        /// </summary>
        /// <returns>A dbIDCardElement object, based on what type of object is selected</returns>
        private dbIDCardElement GetElementFromLayer(int layer)
        {
            dbIDCardElement element = null;

            // Returns the first element with this layer on the currently selected side, or null
            // when none matches. The lookup depends on which side is selected.
            var elements = m_SelectedIDCardElement.SelectedCard.IDCardElements.Where(n => n.Layer.Equals(layer)).ToList();
            if (elements.Count > 0)
            {
                element = elements[0];
            }

            return element;
        }

        /// <summary>
        /// Finds element on selected card, updates the dbIDCardDesignElement and forces a redraw of the card
        /// </summary>
        /// <param name="sender">Object reference passed on from caller</param>
        /// <param name="e">Object reference passed on from caller</param>
        private void CardObjectChanged(object sender, EventArgs e)
        {
            //The object is saved in an inconsistent state, which leads to errors when accessing them. 
            if (m_SelectedIDCardElement.SelectedCard.IDCardElements.Count == 0)
            {
                return;
            }

            try
            {
                // The sender's type picks the element class to cast to. The element looked up by
                // the selected layer must be of the same type, or the cast throws and the catch
                // swallows it.
                if (sender is UCGraphics)
                {
                    dbIDCardElement element = GetElementFromLayer(m_SelectedIDCardElement.SelectedCard.IDCardControl.GetCurrentSelectedElement().Layer);
                    if (element != null)
                    {
                        dbIDCardGraphics graphicsObject = (dbIDCardGraphics)element;
                        ((UCGraphics)sender).FillDbObject(graphicsObject);

                        // The editor only sets position and size, so the far edges are recomputed
                        // here to keep the bounds consistent.
                        graphicsObject.ObjXPos2 = graphicsObject.ObjXPos + graphicsObject.ObjWidth;
                        graphicsObject.ObjYPos2 = graphicsObject.ObjYPos + graphicsObject.ObjHeight;

                        //Finally update the element 
                        m_SelectedIDCardElement.SelectedCard.IDCardControl.UpdateElement(graphicsObject, true);
                    }
                }
                else if (sender is UCText)
                {
                    dbIDCardElement element = GetElementFromLayer(m_SelectedIDCardElement.SelectedCard.IDCardControl.GetCurrentSelectedElement().Layer);
                    if (element != null)
                    {
                        dbIDCardText textObject = (dbIDCardText)element;
                        ((UCText)sender).FillDbObject(textObject);

                        textObject.ObjXPos2 = textObject.ObjXPos + textObject.ObjWidth;
                        textObject.ObjYPos2 = textObject.ObjYPos + textObject.ObjHeight;

                        //Finally update the element 
                        m_SelectedIDCardElement.SelectedCard.IDCardControl.UpdateElement(textObject, true);
                    }
                }
                else if (sender is UCPicture)
                {
                    dbIDCardElement element = GetElementFromLayer(m_SelectedIDCardElement.SelectedCard.IDCardControl.GetCurrentSelectedElement().Layer);
                    if (element != null)
                    {
                        dbIDCardPicture pictureObject = (dbIDCardPicture)element;
                        ((UCPicture)sender).FillDbObject(pictureObject);

                        pictureObject.ObjXPos2 = pictureObject.ObjXPos + pictureObject.ObjWidth;
                        pictureObject.ObjYPos2 = pictureObject.ObjYPos + pictureObject.ObjHeight;

                        //Must be updated in loop since it is not updated when changing the image in the UCPicture
                        if (pictureObject.LastPicturePath != pictureObject.PicturePath)
                        {
                            byte[] vBytes;
                            ULServiceClient.UniqueInstance.Data.LoadPicture(out vBytes, true, pictureObject.PicturePath, FolderType.CentralPictures);
                            pictureObject.PersonPicture = SharedLibrary.Imaging.ImageConversion.ByteArrayToImage(vBytes);
                            pictureObject.LastPicturePath = pictureObject.PicturePath;
                        }

                        //Finally update the element 
                        m_SelectedIDCardElement.SelectedCard.IDCardControl.UpdateElement(pictureObject, true);
                    }
                }
            }
            catch
            {
                //SelectedElementChanged triggers also before value has got a legal value and type-conversion has hit an exception. 
                //This is catched, so null value handling does not need to be included, as exception is so underlying.
            }

            // Runs even when the update was swallowed by the catch, so the buttons still reflect
            // the current state.
            OnDirtyCheck(null, EventArgs.Empty);
        }

        #endregion Methods for data collection

        #region GUI change event handlers

        private void AddElement(object sender, EventArgs e)
        {
            if (sender is ToolStripButton)
            {
                ToolStripButton button = sender as ToolStripButton;

                dbIDCardElement newElement = null;

                // The button Tag decides the element type. A Tag outside these three types adds
                // nothing.
                if (IDCardObjectTypeEnum.IDCardGraphics == (IDCardObjectTypeEnum)button.Tag) //Graphics object
                {
                    newElement = new dbIDCardGraphics();
                }
                else if (IDCardObjectTypeEnum.IDCardPicture == (IDCardObjectTypeEnum)button.Tag) //Picture object
                {
                    newElement = new dbIDCardPicture();
                }
                else if ((IDCardObjectTypeEnum)button.Tag == IDCardObjectTypeEnum.IDCardTextType) //Text object
                {
                    newElement = new dbIDCardText { TextField = "Tekst" };
                }

                if (newElement != null)
                {
                    // The new element is tagged with the design's OID, which is 0 for a design not
                    // yet saved.
                    newElement.OID = m_IDCard.OID;
                    // Forces the text editor's Active box to checked along with the new element.
                    newElement.Active = m_UcText.cbActive.Checked = true;
                    // The element's side follows m_IDCardFrontChosen. It is added to the selected
                    // side, which ManageIDCardSelection keeps in step with that flag.
                    newElement.Back = m_IDCardFrontChosen ? false : true;
                    m_SelectedIDCardElement.SelectedCard.AddElement(newElement);

                    OnDirtyCheck(null, EventArgs.Empty);
                }
            }
        }

        private void DeleteElement(object sender, EventArgs eventArgs)
        {
            m_SelectedIDCardElement.SelectedCard.DeleteElement(GetSelectedElementLayer());
            // Hides the element editors once the current side is empty, because nothing is left to
            // edit.
            if (m_SelectedIDCardElement.SelectedCard.IDCardElements.Count == 0)
            {
                m_UcPicture.Visible = m_UcGraphics.Visible = m_UcText.Visible = false;
            }

            OnDirtyCheck(sender, eventArgs);
        }

        private void CopyToFront_Click(object sender, EventArgs e)
        {
            m_SelectedIDCardElement.CopySelectedElementToFront();
            OnDirtyCheck(null, EventArgs.Empty);
        }

        private void CopyToBack_Click(object sender, EventArgs e)
        {
            m_SelectedIDCardElement.CopySelectedElementToBack();
            OnDirtyCheck(null, EventArgs.Empty);
        }

        /// <summary>
        /// (Re-)populate gui-fields to keep user updated about what is happening
        /// </summary>
        /// <param name="sender">The received sender triggering the event</param>
        /// <param name="elementLayer">The selected index of the ID-card element</param>
        /// <param name="includeTagValue">If tagvalue should be fetched and updated from db, if stamdata has been changed</param>
        /// <param name="setInitialIDCardValues">If ID-card elements picturebox should be updated and initial values be fetched from db, when first loaded</param>
        private void IDCardSelectedOrChanged(object sender, int elementLayer, bool includeTagValue, bool setInitialIDCardValues)
        {
            //Call for element selected, to ensure correct front and back side selection
            ElementSelectionClick(sender, System.EventArgs.Empty);

            // A negative layer means nothing is selected. The card selection is cleared and every
            // element editor is hidden.
            dbIDCardElement selectedElement = elementLayer > -1 ? GetElementFromLayer(elementLayer) : null;

            if (selectedElement == null)
            {
                m_SelectedIDCardElement.SelectedCard.UnselectItem();
                m_UcGraphics.Visible = m_UcPicture.Visible = m_UcText.Visible = false;
                return;
            }

            // The editor panel is populated before the layer is selected on the card.
            PopulateElementWhenSelected(selectedElement, includeTagValue, setInitialIDCardValues);

            m_SelectedIDCardElement.SelectedCard.SelectLayer(elementLayer);
        }

        /// <summary>
        /// Determine the type of object which has been selected in the Object toolstrip, then show the appropriate tabpage
        /// </summary>
        /// <param name="objectType">The type of object to display</param>
        private void ShowObjectType(IDCardObjectTypeEnum objectType)
        {
            switch (objectType)
            {
                case IDCardObjectTypeEnum.IDCardTextType: //Tekstfelt
                    m_UcText.Visible = true;
                    m_UcGraphics.Visible = m_UcPicture.Visible = false;
                    break;

                case IDCardObjectTypeEnum.IDCardGraphics: //Graphic object
                    m_UcGraphics.Visible = true;
                    m_UcPicture.Visible = m_UcText.Visible = false;
                    break;

                case IDCardObjectTypeEnum.IDCardPicture: //Person billede
                    m_UcPicture.Visible = true;
                    m_UcGraphics.Visible = m_UcText.Visible = false;
                    break;
            }
        }

        private void ShowObjectType(object sender, EventArgs e)
        {
            ShowObjectType((IDCardObjectTypeEnum)((ToolStripButton)sender).Tag);
        }

        /// <summary>
        /// Change the orientation of the cards from landscape to portrait and reverse
        /// </summary>
        /// <param name="sender">Object reference passed on from caller</param>
        /// <param name="eventArgs">Object eventargs passed on from caller</param>
        private void PortraitOrLandscapeChanged(object sender, EventArgs eventArgs)
        {
            // Only the radio button that has become checked acts. CheckedChanged also fires on the
            // one being unchecked, and that call does nothing.
            if (sender is RadioButton)
            {
                RadioButton radioBtn = sender as RadioButton;

                if (radioBtn.Name == rbLandscape.Name && radioBtn.Checked)
                {
                    idCardFront.CardOrientation = idCardBack.CardOrientation = IDCardOrientationEnum.Landscape;
                    // Fixed positions for the two card views and their side icons. Portrait places
                    // the cards next to each other instead of one above the other.
                    idCardFront.Location = new Point(472, 115);
                    idCardBack.Location = new Point(472, 436);
                    pbFront.Location = new Point(944, 397);
                    pbBack.Location = new Point(944, 718);
                    if (OrientationChanged != null)
                    {
                        OrientationChanged(IDCardOrientationEnum.Landscape);
                    }
                }
                else if (radioBtn.Name == rbPortrait.Name && radioBtn.Checked)
                {
                    idCardFront.CardOrientation = idCardBack.CardOrientation = IDCardOrientationEnum.Portrait;
                    idCardFront.Location = new Point(472, 152);
                    idCardBack.Location = new Point(802, 152);
                    pbFront.Location = new Point(782, 595);
                    pbBack.Location = new Point(1112, 595);
                    if (OrientationChanged != null)
                    {
                        OrientationChanged(IDCardOrientationEnum.Portrait);
                    }
                }
            }
        }

        /// <summary>
        /// Switches if a back card is going to be used or not, and adjust show/hide controls depending on this selection
        /// </summary>
        /// <param name="sender">Object reference passed on from caller</param>
        /// <param name="eventArgs">Object eventargs passed on from caller</param>
        private void CbUseBackCheckedChanged(object sender, EventArgs eventArgs)
        {
            //Don't take any action if the objects values are being populated
            if (m_Populating)
            {
                return;
            }

            var showControls = cbUseBack.Checked;

            cbPrintBackReverse.Enabled = idCardBack.Visible = lbItemsBack.Visible = libItemsBack.Visible = showControls;
            // Enabling the back selects the back as the active side, and disabling it returns to
            // the front. The priority labels show only when the back is not in use.
            m_IDCardFrontChosen = !cbUseBack.Checked;
            lbHigherPriority.Visible = lbLowerPriority.Visible = !cbUseBack.Checked;
            ManageIDCardSelection(true);
        }

        /// <summary>
        /// Updates visibility settings for checkbox and redraws idcard
        /// </summary>
        /// <param name="sender">Object reference passed on from caller</param>
        /// <param name="e">Object eventargs passed on from caller</param>
        private void CbShowFrameOnTextCheckedChanged(object sender, EventArgs e)
        {
            idCardFront.DrawBoxAroundText = idCardBack.DrawBoxAroundText = cbShowFrameOnText.Checked;
            idCardFront.RedrawIDCard();
            idCardBack.RedrawIDCard();
        }

        #endregion GUI change event handlers
               
        #region Methods for data handling

        /// <summary>
        /// Fetches saved data models from db and populates controls on form
        /// </summary>
        /// <param name="oid">id of data model to fetch</param>
        /// <param name="fetchFromServer">if data should be fetched from server. In some situations is this value set to false in order to 
        /// not fetch data!</param>
        /// <param name="dbRes">Reason for failed population or None if flow succeeded</param>
        protected override bool PopulateForEdit(long oid, bool fetchFromServer, out UniLockDBResult dbRes)
        {
            dbRes = UniLockDBResult.None;

            try
            {
                m_Populating = true;

                if (fetchFromServer)
                {
                    if (oid != 0)
                    {
                        dbRes = ULServiceClient.UniqueInstance.Data.LoadForEdit_IDCard(oid, out m_IDCard, out m_IDCardElements);
                        if (!dbRes.IsOk)
                        {
                            SyvotoTrace.Tracer.TraceWarning("ObjectIDCardDesign::PopulateForEdit  {0}  {1}", AdgangsEditorResources.ObjectPerson_Trace6, dbRes);
                            return false;
                        }
                        m_ObjectPersisted = true;
                    }
                }

                // Stamdata text is converted before the elements are cloned onto the cards, so the
                // cards show the load-time form of the text.
                HandleStamData();

                bool popTimeStamp = PopulateTimeStamps();
                bool popObj = PopulateIDCardElements();
                bool popCard = PopulateIDCard();

                // Fires the event so the three element editors pick up the orientation just loaded
                // into the radio buttons.
                if (OrientationChanged != null)
                {
                    switch (rbLandscape.Checked)
                    {
                        case true: OrientationChanged(IDCardOrientationEnum.Landscape); break;
                        default: OrientationChanged(IDCardOrientationEnum.Portrait); break;
                    }
                }

                // Resets dbRes to None when a populate step failed, even if the server load
                // returned OK.
                if (!popTimeStamp || !popObj || !popCard)
                {
                    dbRes = UniLockDBResult.None;
                }

                // Population sets many controls, so the dirty flag is cleared only after all of
                // them are set.
                IsDirty = false;
                return popTimeStamp && popObj && popCard;
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("ObjectIDCardDesign::PopulateForEdit  Exception  {0}", ex);
                return false;
            }
            finally
            {
                m_Populating = false;
                // FinalizePopulate is skipped when the current side has no elements, and the
                // previous selection state is kept.
                if (m_SelectedIDCardElement.SelectedCard.IDCardElements.Count > 0)
                {
                    FinalizePopulate();
                }
            }
        }

        private void FinalizePopulate()
        {
            m_IDCardFrontChosen = true;
            ManageIDCardSelection(true);
            int layer = GetSelectedElementLayer();

            if (layer > -1)
            {
                IDCardSelectedOrChanged(null, layer, true, true);
            }
        }

        /// <summary>
        /// Populate the ID-card with logic for use of backside and orientation 
        /// </summary>
        /// <returns>True if populate went OK</returns>
        private bool PopulateIDCard()
        {
            var populated = true;
            try
            {
                // Each Tag stores the loaded value alongside the control.
                cbUseBack.Tag = cbUseBack.Checked = m_IDCard.UseBack;
                cbPrintBackReverse.Tag = cbPrintBackReverse.Checked = m_IDCard.PrintBackReverse;
                cbPrintBackReverse.Enabled = idCardBack.Visible = lbItemsBack.Visible = libItemsBack.Visible = cbUseBack.Checked;
                lbHigherPriority.Visible = lbLowerPriority.Visible = !cbUseBack.Checked;

                //Populate rbLandscape
                rbLandscape.Tag = rbLandscape.Checked = m_IDCard.Orientation == IDCardOrientationEnum.Landscape;
                rbPortrait.Tag = rbPortrait.Checked = m_IDCard.Orientation == IDCardOrientationEnum.Portrait;
            }
            catch
            {
                populated = false;
            }

            return populated;
        }

        /// <summary>
        /// This method clears all cardDesign elements from the selected IDCardControl. Then fills in the idCardElements in the selected IDCardControl.
        /// Finally it populates the m_IDCardElements to compare it with m_SelectedIDCardElement in DirtyCheckElementLists()
        /// </summary>
        private bool PopulateIDCardElements()
        {
            bool populated = true;
            try
            {
                m_SelectedIDCardElement.DeleteAllElements();
                // Elements are added in layer order, so the card lists are built lowest layer
                // first.
                m_IDCardElements = m_IDCardElements.OrderBy(n => n.Layer).ToList();
                m_IDCardFrontChosen = true;
                ManageIDCardSelection(false);

                //Create new objects from those populated from idcard with OID and InfoTypeID to ensure a unique reference from these
                if (m_IDCardElements.Count > 0)
                {
                    foreach (dbIDCardElement element in m_IDCardElements)
                    {
                        // The element's Back flag picks the side the clone goes to. The selector
                        // is left on whichever side the last element used; FinalizePopulate resets
                        // it to the front.
                        SelectCardContainer(!element.Back);
                        dbIDCardElement newElement = null;

                        // The far edges are derived from position plus size before cloning, so the
                        // clone carries consistent bounds. For example, X=10 with width 40 gives
                        // X2=50.
                        element.ObjXPos2 = element.ObjXPos + element.ObjWidth;
                        element.ObjYPos2 = element.ObjYPos + element.ObjHeight;

                        if (element is dbIDCardGraphics)
                        {
                            newElement = new dbIDCardGraphics(element as dbIDCardGraphics);
                            element.Name = newElement.Name = "Grafik";
                        }
                        else if (element is dbIDCardPicture)
                        {
                            newElement = new dbIDCardPicture(element as dbIDCardPicture);
                            element.Name = newElement.Name = "Billede";
                            dbIDCardPicture picElement = newElement as dbIDCardPicture;
                            byte[] vBytes;
                            // The picture bytes are fetched from central storage for every picture
                            // element on every load. A failure here throws, which the catch
                            // reports as a failed populate.
                            ULServiceClient.UniqueInstance.Data.LoadPicture(out vBytes, true, picElement.PicturePath, FolderType.CentralPictures);
                            picElement.PersonPicture = SharedLibrary.Imaging.ImageConversion.ByteArrayToImage(vBytes);
                        }
                        else if (element is dbIDCardText)
                        {
                            newElement = new dbIDCardText(element as dbIDCardText);
                            element.Name = newElement.Name = "Tekst";
                        }

                        if (newElement != null)
                        {
                            m_SelectedIDCardElement.SelectedCard.AddElement(newElement);
                        }
                    }
                }
                // The selection is refreshed after all elements are added, so the editor panel
                // matches the current list selection, or is hidden when nothing is selected.
                IndexChanged(null, EventArgs.Empty);
                ManageMovementButtonStatus();
            }
            catch
            {
                populated = false;
            }

            return populated;
        }

        /// <summary>
        /// This method returns the object to edit
        /// </summary>
        /// <returns>A dbIDCard-object to edit</returns>
        protected override IdbBaseTypeDOM GetObjectToEdit()
        {
            return m_IDCard;
        }

        /// <summary>
        /// Collect values from controls on form and save to respective member variables. Validation for required values and formats must be included
        /// </summary>
        /// <returns>True in case of successful collection of all values on form, false otherwise</returns>
        private bool CollectValues()
        {
            CollectValue.CollectResult collectRes = CollectIDCard();
            if (CollectValue.IsOk(collectRes))
            {
                collectRes = CollectIDCardElements();
            }

            if (!CollectValue.IsOk(collectRes))
            {
                CollectValue.ShowCollectMessage(collectRes);
            }

            return collectRes == CollectValue.CollectResult.Ok;
        }

        private CollectValue.CollectResult CollectIDCard()
        {
            var returnValue = CollectValue.CollectResult.Ok;

            try
            {
                m_IDCard.ObjectName = tbObjectName.Text;
                m_IDCard.UseBack = cbUseBack.Checked;
                m_IDCard.PrintBackReverse = cbPrintBackReverse.Checked;
                // Any orientation that is not portrait is saved as landscape.
                m_IDCard.Orientation = rbPortrait.Checked ? IDCardOrientationEnum.Portrait : IDCardOrientationEnum.Landscape;
            }
            catch
            {
                returnValue = CollectValue.CollectResult.Error;
            }

            return returnValue;
        }

        private CollectValue.CollectResult CollectIDCardElements()
        {
            CollectValue.CollectResult returnValue = CollectValue.CollectResult.Ok;
            try
            {
                m_IDCardElements = new List<dbIDCardElement>();
                // Front elements are collected first and then back elements, so the saved list
                // groups the front ahead of the back.
                for (var i = 0; i < 2; i++)
                {
                    if (i == 0)
                    {
                        SelectCardContainer(true);
                    }
                    else
                    {
                        SelectCardContainer(false);
                    }
                    foreach (dbIDCardElement element in m_SelectedIDCardElement.SelectedCard.IDCardElements)
                    {
                        //Stamdata applies to dbIDCardText
                        if (element is dbIDCardText)
                        {
                            dbIDCardText elementText = element as dbIDCardText;
                            // Text fields are converted with flag true before saving.
                            // HandleStamData applies the false direction on load, so the two calls
                            // must stay paired. The converted text also replaces the text on the
                            // card element.
                            elementText.TextField = ObjectStamdata.HandleStamDataFormat(elementText.TextField, true);
                            m_IDCardElements.Add(elementText);
                        }
                        else
                        {
                            m_IDCardElements.Add(element);
                        }
                    }
                }
            }
            catch
            {
                returnValue = CollectValue.CollectResult.Error;
            }
            finally
            {
                // Restores the side the user had chosen, whether or not collection failed.
                SelectCardContainer(m_IDCardFrontChosen);
            }
           

            return returnValue;
        }

        public override void SetOperatorRights(AccessRight accessRight)
        {
            // The parameter passed in is ignored. Rights are always read again from the current
            // operator session.
            accessRight = OperatorSession.CurrentSession.Permissions.GetForObject(UniLockObjectType.IDCardDesign, UniLockObjectType.Rights);
            if (accessRight == AccessRight.NoAccess || accessRight == AccessRight.ShowPageOnly)
            {
                // Without edit or view rights all controls are removed, and only the rights panel
                // added below is shown.
                Controls.Clear();
            }
            else if (accessRight == AccessRight.ReadOnlyAccess) //Can only see the page and not modify at all
            {
                tbObjectName.Enabled = false;
                gbIDCardDesign.Enabled = false;
                // Shifts the design area down 20 pixels to make room for the rights panel placed
                // in the same panel.
                gbIDCardDesign.Location = new Point(gbIDCardDesign.Location.X, gbIDCardDesign.Location.Y + 20);
            }

            var rightsForGui = new PageRightsInfo
            {
                Visible = true,
                Left = 17,
                Top = 0,
                CurrentDisplayRight = accessRight == AccessRight.NoAccess || accessRight == AccessRight.ShowPageOnly
                    ? PageRight.NoAccess
                    : PageRight.ChangesDisallowed
            };

            if (accessRight == AccessRight.ReadOnlyAccess)
            {
                splitContainer2.Panel2.Controls.Add(rightsForGui);
            }
            else
            {
                Controls.Add(rightsForGui);
            }
        }

        /// <summary>
        /// Event handler for changes to object, update dialogue if needed
        /// </summary>
        /// <param name="changeType">type of change</param>
        /// <param name="objectType">type of object that has been changed</param>
        /// <param name="oid">oid of changed object</param>
        internal override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long oid, string objectName)
        {
            base.ObjectHasChanged(changeType, objectType, oid, objectName);

            // Reloads only when no edits are pending, so a change made elsewhere never overwrites
            // the user's work.
            if (IsEditObjectAvailableAndUnchanged)
            {
                m_UcText.PopulateStamdata();
                UniLockDBResult dbRes;
                PopulateForEdit(m_IDCard.OID, true, out dbRes);

                // When an info type changes, each text element is refilled from the text editor
                // and both cards are repainted.
                if ((int)objectType == (int)UniLockObjectType.ObjectInfoType)
                {
                    foreach (dbIDCardElement element in m_SelectedIDCardElement.SelectedCard.IDCardElements)
                    {
                        if (element is dbIDCardText)
                        {
                            m_UcText.FillDbObject(element);
                        }
                    }

                    idCardFront.Update();
                    idCardBack.Update();
                }
            }
        }

        private bool IsEditObjectAvailableAndUnchanged
        {
            get
            {
                return m_IDCard != null && !IsDirty;
            }
        }

        private void HandleStamData()
        {
            foreach (dbIDCardElement element in m_IDCardElements)
            {
                if (element is dbIDCardText)
                {
                    (element as dbIDCardText).TextField = ObjectStamdata.HandleStamDataFormat((element as dbIDCardText).TextField, false);
                }
            }
        }

        /// <summary>
        /// Create a new set of ID-card data, to be edited
        /// </summary>
        protected override bool CreateNewObjectsSet(bool copyStateFromCurrentSet)
        {
            // 1 Can't copy if not persisted already. OID is needed to link correctly
            if (copyStateFromCurrentSet && !m_ObjectPersisted)
            {
                return false;
            }

            // 2 Setup state
            if (copyStateFromCurrentSet)
            {
                // A zero OID marks the design as new on the next save.
                m_IDCard.OID = 0; // Ensure new element is created
            }
            else
            {
                m_IDCard = new dbIDCard();
                m_IDCardElements = new List<dbIDCardElement>();
                m_SelectedIDCardElement.DeleteAllElements();
            }

            return true;
        }

        /// <summary>
        /// Must always be override in derived class to populate OID-dictionary for main object
        /// </summary>
        /// <returns>Reason for unsuccessful population, or None if succeeded</returns>
        protected override UniLockDBResult GetOidDictionary()
        {
            return ULServiceClient.UniqueInstance.Data.GetPersistedULOIDDictionary(out m_OidDictionary, UniLockObjectType.IDCardDesign);
        }

        protected override void CustomiseBaseControls()
        {
            // Removes the second base tab.
            tabControl_Base1.TabPages.RemoveAt(1);
        }

        #endregion Methods for data handling

        #region Base class helper methods

        /// <summary>
        /// Called when user value is changed, sets IsDirty accordingly and adjusts button and title states
        /// </summary>
        /// <param name="sender">Object reference passed on from caller</param>
        /// <param name="e">Object reference passed on from caller</param>
        protected override void OnDirtyCheck(object sender, EventArgs e)
        {
            base.OnDirtyCheck(sender, e);

            // Element-level comparison runs only when the base check found nothing, because it
            // switches card sides.
            if (!IsDirty)
            {
                IsDirty = DirtyCheckElementLists();
            }

            AdjustPersistenceButtons();
        }

        protected override void CloseChildForms(object sender)
        {
            base.CloseChildForms(sender);
            // SingleOrDefault throws if more than one print dialog is open.
            var f = Application.OpenForms.OfType<ObjectIDCardPrint>().SingleOrDefault();
            f?.Close();
        }

        private bool DirtyCheckElementLists()
        {
            // Returns false before any design has been loaded or created. The comparison needs the
            // stored element list as its baseline.
            if (m_IDCardElements == null)
            {
                return false;
            }

            bool returnValue = false;

            var elementCount = 0;
            var isFrontSelected = m_SelectedIDCardElement.FrontSelected;

            // Both sides are counted by switching the selector back and forth. The original side
            // is restored at the end, so the user's selection is unchanged after a dirty check.
            SelectCardContainer(false);
            elementCount = elementCount + m_SelectedIDCardElement.SelectedCard.IDCardElements.Count;
            SelectCardContainer(true);
            elementCount = elementCount + m_SelectedIDCardElement.SelectedCard.IDCardElements.Count;


            // A different total count alone marks the design dirty, with no element comparison.
            // This covers adds, deletes and copies between sides.
            if (m_IDCardElements.Count != elementCount)
            {
                returnValue = true;
            }
            else
            {
                try
                {
                    foreach (dbIDCardElement cardElement in m_IDCardElements)
                    {
                        if (cardElement.Back)
                        {
                            SelectCardContainer(false);
                        }
                        else
                        {
                            SelectCardContainer(true);
                        }
                       
                        // Elements on one side are matched by Layer. SingleOrDefault throws if two
                        // elements share a layer; the catch below then treats that as dirty.
                        var selectedListElement = m_SelectedIDCardElement.SelectedCard.IDCardElements.SingleOrDefault(n => n.Layer == cardElement.Layer);

                        if (selectedListElement != null)
                        {
                            if (cardElement is dbIDCardText)
                            {
                                // The "!=" here is whatever the element types define. Without an
                                // override it compares references. Each stored element and its
                                // card copy are created separately in PopulateIDCardElements.
                                returnValue = (cardElement as dbIDCardText) != (selectedListElement as dbIDCardText);
                            }
                            else if (cardElement is dbIDCardGraphics)
                            {
                                returnValue = (cardElement as dbIDCardGraphics) != (selectedListElement as dbIDCardGraphics);
                            }
                            else if (cardElement is dbIDCardPicture)
                            {
                                returnValue = (cardElement as dbIDCardPicture) != (selectedListElement as dbIDCardPicture);
                            }
                        }
                        else
                        {
                            returnValue = true;
                        }

                        if (returnValue)
                        {
                            break;
                        }
                    }
                }
                catch
                {
                    returnValue = true;
                }
            }

            // The selection is restored even when the comparison threw, because the exception is
            // caught inside the else branch.
            SelectCardContainer(isFrontSelected);

            return returnValue;
        }

        /// <summary>
        /// Gets the layer of the selected IDCardElement
        /// </summary>
        /// <returns>An integer value with the layer, or -1 if error</returns>
        private int GetSelectedElementLayer()
        {
            // Returns -1 when nothing is selected on the active side.
            return m_SelectedIDCardElement.SelectedCard.GetSelectedLayer();
        }

        /// <summary>
        /// Create a 5 pixel step grid for moving and labels to be on, section format
        /// </summary>
        /// <param name="currentValue">The current value to adjust to a step value</param>
        private bool CalculateStepSize(ref int currentValue)
        {
            var isFiveStep = false;
            var valueToSubtract = 0;
            // Snaps a coordinate to a 5-pixel grid. It truncates down to a multiple of 5, then
            // adds 5 when the remainder mod 10 is 3, 4, 8 or 9, so values round to the nearest
            // multiple of 5. For example, 23 becomes 25, 22 becomes 20 and 28 becomes 30. Negative
            // input truncates toward zero, and the switch cases never match a negative remainder.
            switch (currentValue % ObjectDist)
            {
                case 3: valueToSubtract = 5; break;
                case 4: valueToSubtract = 5; break;
                case 8: valueToSubtract = 5; break;
                case 9: valueToSubtract = 5; break;
            }
            currentValue = currentValue / 5;
            currentValue = (currentValue * 5) + valueToSubtract;

            // After snapping, the value is always a multiple of 5, so this returns true for every
            // input, including negative ones.
            if (currentValue % 5 == 0)
            {
                isFiveStep = true;
            }

            return isFiveStep;
        }

        /// <summary>
        /// Help method which ensures that object pixels are calculated according to the grid
        /// </summary>
        /// <param name="idCardElement">The object we want to calculate pixels for</param>
        /// <param name="mousePosition">The coordinates of the mouse stripped of the offset</param>
        /// <param name="dragRectBorder">The border which is dragged</param>
        /// <returns>true if any of the changed coordinates is aligned to the grid</returns>
        private bool EnsureStepSize(dbIDCardElement idCardElement, Point mousePosition, RectBorder dragRectBorder)
        {
            var isFiveStep = false;
            var currentValue = 0;

            //Calculate X
            if (dragRectBorder == RectBorder.MiddleCenter ||
                dragRectBorder == RectBorder.TopLeft ||
                dragRectBorder == RectBorder.MiddleLeft ||
                dragRectBorder == RectBorder.BottomLeft)
            {
                // The mouse position is written first and then snapped, so the element always
                // holds the grid-aligned value and never the raw mouse coordinate.
                idCardElement.ObjXPos = mousePosition.X;
                currentValue = idCardElement.ObjXPos;
                isFiveStep |= CalculateStepSize(ref currentValue);
                idCardElement.ObjXPos = currentValue;
            }

            if (dragRectBorder == RectBorder.TopRight ||
                dragRectBorder == RectBorder.MiddleRight ||
                dragRectBorder == RectBorder.BottomRight)
            {
                idCardElement.ObjXPos2 = mousePosition.X;
                currentValue = idCardElement.ObjXPos2;
                isFiveStep |= CalculateStepSize(ref currentValue);
                idCardElement.ObjXPos2 = currentValue;
            }

            //Calculate Y
            if (dragRectBorder == RectBorder.MiddleCenter ||
                dragRectBorder == RectBorder.TopLeft ||
                dragRectBorder == RectBorder.TopCenter ||
                dragRectBorder == RectBorder.TopRight)
            {
                idCardElement.ObjYPos = mousePosition.Y;
                currentValue = idCardElement.ObjYPos;
                isFiveStep |= CalculateStepSize(ref currentValue);
                idCardElement.ObjYPos = currentValue;
            }

            if (dragRectBorder == RectBorder.BottomLeft ||
                dragRectBorder == RectBorder.BottomCenter ||
                dragRectBorder == RectBorder.BottomRight)
            {
                idCardElement.ObjYPos2 = mousePosition.Y;
                currentValue = idCardElement.ObjYPos2;
                isFiveStep |= CalculateStepSize(ref currentValue);
                idCardElement.ObjYPos2 = currentValue;
            }

            // When the whole element is moved (MiddleCenter), width and height stay fixed, and the
            // far edge is recomputed from the snapped origin. Width and height are not
            // recalculated here.
            if (dragRectBorder == RectBorder.MiddleCenter)
            {
                idCardElement.ObjXPos2 = idCardElement.ObjXPos + idCardElement.ObjWidth;
                idCardElement.ObjYPos2 = idCardElement.ObjYPos + idCardElement.ObjHeight;
            }

            // When a left or right edge is dragged, width is derived from the two snapped X edges.
            // For example, X=20 and X2=85 give a width of 65. If the dragged edge passes the
            // opposite edge, the width becomes zero or negative; no clamping is done.
            if (dragRectBorder == RectBorder.TopLeft ||
                dragRectBorder == RectBorder.MiddleLeft ||
                dragRectBorder == RectBorder.BottomLeft ||
                dragRectBorder == RectBorder.TopRight ||
                dragRectBorder == RectBorder.MiddleRight ||
                dragRectBorder == RectBorder.BottomRight
                )
            {
                idCardElement.ObjWidth = idCardElement.ObjXPos2 - idCardElement.ObjXPos;
            }

            // Height follows the same rule for top and bottom edges.
            if (dragRectBorder == RectBorder.TopLeft ||
                dragRectBorder == RectBorder.TopCenter ||
                dragRectBorder == RectBorder.TopRight ||
                dragRectBorder == RectBorder.BottomLeft ||
                dragRectBorder == RectBorder.BottomCenter ||
                dragRectBorder == RectBorder.BottomRight
                )
            {
                idCardElement.ObjHeight = idCardElement.ObjYPos2 - idCardElement.ObjYPos;
            }

            return isFiveStep;
        }

        /// <summary>
        /// Method which populates the gui with values from the selected ID-card element
        /// </summary>
        /// <param name="idCardElement">The selected ID-card element</param>
        public void PopulateElementWhenSelected(dbIDCardElement idCardElement, bool includeTagValue, bool initialValuesSet)
        {
            if (idCardElement is dbIDCardGraphics)
            {
                dbIDCardGraphics graphicsObject = (dbIDCardGraphics)idCardElement;
                if (initialValuesSet)
                {
                    m_UcGraphics.Update(graphicsObject, includeTagValue);
                    m_SelectedIDCardElement.SelectedCard.IDCardControl.UpdateElement(graphicsObject, true);
                    ShowObjectType(IDCardObjectTypeEnum.IDCardGraphics);
                }
                else
                {
                    m_SelectedIDCardElement.SelectedCard.IDCardControl.UpdateElement(graphicsObject, false);
                }
            } 
            else if (idCardElement is dbIDCardPicture)
            {
                dbIDCardPicture pictureObject = (dbIDCardPicture)idCardElement;
                if (initialValuesSet)
                {
                    m_UcPicture.Update(pictureObject, includeTagValue);
                    m_SelectedIDCardElement.SelectedCard.IDCardControl.UpdateElement(pictureObject, true);
                    ShowObjectType(IDCardObjectTypeEnum.IDCardPicture);
                }
                else
                {
                    m_SelectedIDCardElement.SelectedCard.IDCardControl.UpdateElement(pictureObject, false);
                }
            }
            else if (idCardElement is dbIDCardText)
            {
                dbIDCardText textObject = (dbIDCardText)idCardElement;
                if (initialValuesSet)
                {
                    m_UcText.Update(textObject, includeTagValue);
                    m_SelectedIDCardElement.SelectedCard.IDCardControl.UpdateElement(textObject, true);
                    ShowObjectType(IDCardObjectTypeEnum.IDCardTextType);
                }
                else
                {
                    m_SelectedIDCardElement.SelectedCard.IDCardControl.UpdateElement(textObject, false);
                }
            }
        }

        /// <summary>
        /// Called when we start dragging the mouse
        /// </summary>
        /// <param name="cardElement">The element what changes the size</param>
        /// <param name="mousePosition">The position of the mouse</param>
        /// <param name="dragBorder">The border which is dragged</param>
        public void OnMouseDrag(dbIDCardElement cardElement, Point mousePosition, RectBorder dragBorder)
        {
            //Dragging the mouse can can change the size of the boundingrectangle
            if (cardElement != null)
            {
                //Update the selected or the dragged idcard element depending on the sender value
                dbIDCardElement idCardElement = GetElementFromLayer(cardElement.Layer);
                if (idCardElement != null)
                {
                    //Ensure fiveStepGrid for objects
                    bool fiveStep = EnsureStepSize(idCardElement, mousePosition, dragBorder);

                    // The editor panel is refreshed only for grid-aligned coordinates. Since
                    // CalculateStepSize always returns a multiple of 5, this happens on every drag
                    // that moves at least one edge.
                    if (fiveStep)
                    {
                        PopulateElementWhenSelected(idCardElement, false, true);
                    }
                }
            }

            OnDirtyCheck(null, EventArgs.Empty);
        }

        private void IDCardObjectSelected(object sender, int elementLayer)
        {
            IDCardSelectedOrChanged(sender, elementLayer, true, true);
        }

        /// <summary>
        /// If a new control object has been selected, populate it
        /// </summary>
        /// <param name="sender">The sender who triggered the event</param>
        /// <param name="e">Any additional parameters for sender</param>
        private void IndexChanged(object sender, EventArgs e) 
        {
            var elementLayer = GetSelectedElementLayer();
            if (elementLayer > -1)
            {
                m_SelectedIDCardElement.SelectedCard.IDCardControl.SetFocusToElement(elementLayer);
                IDCardSelectedOrChanged(sender, elementLayer, true, true);
            }
            else
            {
                m_UcGraphics.Visible = m_UcPicture.Visible = m_UcText.Visible = false;
            }

            ManageMovementButtonStatus();
        }
  
        private void SetInitialFormStatus()
        {
            // With no designs, the design area stays disabled until one is added.
            if (NumberOfObjects(m_FocusedNavigationCtrl) == 0)
            {
                SetFormStatus(false);
                UpdateObjectName();
                SetTabControlStatus(GetDefaultTabControl(), GetTabControlDefaultEnabling());
            }
            else
            {
                SetFormStatus(true);
            }
        }

        private void SetFormStatus(bool status)
        {
            // Enables or disables every control in the design area, including the three element
            // editors added in InitializeForm.
            foreach (Control control in gbIDCardDesign.Controls)
            {
                control.Enabled = status;
            }
            
            ManageMovementButtonStatus();
        }

        protected override void SetTabControlStatus()
        {
            SetInitialFormStatus();
        }

        /// <summary>
        /// Called when pressing the arrow-button to give the object a higher priority
        /// </summary>
        /// <param name="sender">The sender who triggered the event</param>
        /// <param name="e">Any extra parameter for sender</param>
        private void MoveLayerLevelUp(object sender, EventArgs e)
        {
            m_SelectedIDCardElement.SelectedCard.MoveElementUp();
            OnDirtyCheck(null, EventArgs.Empty);
        }

        /// <summary>
        /// Called when pressing the arrow-button to give the object a lower priority
        /// </summary>
        /// <param name="sender">The sender who triggered the event</param>
        /// <param name="e">Any extra parameter for sender</param>
        private void MoveLayerLevelDown(object sender, EventArgs e)
        {
            m_SelectedIDCardElement.SelectedCard.MoveElementDown();
            OnDirtyCheck(null, EventArgs.Empty);
        }

        /// <summary>
        /// Manage the enabling of the buttons depending on what is selected
        /// </summary>
        private void ManageMovementButtonStatus() //Active elements panel
        {
            try
            {
                if (m_SelectedIDCardElement == null)
                {
                    return;
                }

                btObjectUp.Enabled = btObjectDown.Enabled = true;

                //Enable/disable the buttons depending on which element is selected 
                //First disable all buttons, both for object layer movement and for --> and <--
                if (m_SelectedIDCardElement.SelectedCard.GetSelectedIndex() < 0 || m_SelectedIDCardElement.SelectedCard.IDCardElements.Count == 1)
                {
                    btObjectUp.Enabled = btObjectDown.Enabled = false;
                }
                else if (m_SelectedIDCardElement.SelectedCard.GetSelectedIndex() == 0)
                {
                    btObjectUp.Enabled = false;
                }
                else if (m_SelectedIDCardElement.SelectedCard.GetSelectedIndex() == m_SelectedIDCardElement.SelectedCard.IDCardElements.Count - 1)
                {
                    btObjectDown.Enabled = false;
                }

                //These buttons is only enabled if an item is avaliable in the current active object list
                CopyToBack.Enabled = CopyToFront.Enabled = false;
                if (m_SelectedIDCardElement.FrontSelected)
                {
                    if (m_SelectedIDCardElement.SelectedCard.GetSelectedIndex() >= 0)
                    {
                        CopyToBack.Enabled = true;
                    }
                }
                else
                {
                    if (m_SelectedIDCardElement.SelectedCard.GetSelectedIndex() >= 0)
                    {
                        CopyToFront.Enabled = true;
                    }
                }

            }
            catch
            { }
        }

        /// <summary>
        /// Convenient method to select element on either side without knowing which side first for user
        /// </summary>
        private void ElementSelectionClick(object sender, EventArgs e)
        {
            if (sender is ListBox)
            {
                // The side is taken from the list that was clicked only when that list has a
                // selection, so the side flag and the selected card always change together.
                if ((sender as ListBox).SelectedIndex >= 0)
                {
                    m_IDCardFrontChosen = sender.Equals(libItemsFront);
                    ManageIDCardSelection(true);
                }
            }
            else if (sender is IDCard)
            {
                m_IDCardFrontChosen = sender.Equals(idCardFront);
                ManageIDCardSelection(true);
            }
        }

        /// <summary>
        /// Method checks which front or backside which is selected
        /// </summary>
        /// <param name="front">True or false if the object is on front side</param>
        private void SelectCardContainer(bool front)
        {
            m_SelectedIDCardElement.FrontSelected = front;
        }

        /// <summary>
        /// Selects the chosen side and clears the selection on the other side, so only one side has
        /// a selected element at a time.
        /// </summary>
        private void ManageIDCardSelection(bool updateCard)
        {
            SelectCardContainer(m_IDCardFrontChosen);
            if (m_IDCardFrontChosen)
            {
                idCardBack.SelectedElement = null;
                libItemsBack.SelectedIndex = -1;
                if (updateCard)
                {
                    idCardBack.RedrawIDCard();
                }
            }
            else
            {
                idCardFront.SelectedElement = null;
                libItemsFront.SelectedIndex = -1;
                if (updateCard)
                {
                    idCardFront.RedrawIDCard();
                }
            }
          
            // The side icon marks the active side.
            pbFront.Visible = m_IDCardFrontChosen;
            pbBack.Visible = !m_IDCardFrontChosen;
        }

        /// <summary>
        /// Post deletion of an object, basically clear defaults in list as new should be selected
        /// </summary>
        /// <param name="deletedOid">OID of object deleted</param>
        /// <param name="selectNext">If next object in navigation bar should be selected</param>
        protected override void PostDeleteObject(long deletedOid, bool selectNext = true)
        {
            base.PostDeleteObject(deletedOid, selectNext);
            if (NumberOfObjects(m_FocusedNavigationCtrl) == 0)
            {
                // Once the last design is deleted, the name is cleared and the editors are hidden.
                m_IDCard.ObjectName = String.Empty;
                m_UcGraphics.Visible = m_UcText.Visible = m_UcPicture.Visible = false;
            }
        }

        #endregion Base class helper methods
    }
}
