/*
 * Handles the person editor's access-right grids, its four key slots and the reading of keys from
 * a reader that types into the form. Reader input arrives as characters framed by '#'.
 * ProcessKeyPreview collects the characters between the two marks in m_ExternalKeyDataReceived,
 * using m_UsbHeaderReceived as the "inside a frame" flag and m_CardReaderTiming to end a frame
 * that never closes. KeydataReceived then looks up the owner of the key code and either moves to
 * that person, activates a key slot through SelectKey, or offers ReplaceKeyDataDialog. The grid
 * handlers move control points between ValgbareKPunkter and ValgteKPunktTabel, and
 * CalculateEffektiveAdgangsRettigheder rebuilds m_EditEffectiveAccessRights from the chosen groups
 * plus those rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Syvoto.General.Management;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Exceptions;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector;
using Syvoto.UniLock.AdgangsEditor.Dialogs;
using Syvoto.UniLock.AdgangsEditor.IDCardDesign;
using Syvoto.UniLock.AdgangsEditor.Print.Persons;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.Interfaces;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.Setup;
using Xceed.Grid.Collections;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class ObjectPersons : ObjectBase
    {
        #region ULXceedGrid 2.4
        /// <summary>
        /// Moves the selected control-point rows from ValgteKPunktTabel back to ValgbareKPunkter,
        /// then recomputes effective rights. It also runs for a drop on ValgbareKPunkter, where the
        /// dragged rows are the ones still selected in ValgteKPunktTabel.
        /// </summary>
        private void RemoveKPunktRettighedClick(object sender, EventArgs eventArgs)
        {
            if (ValgteKPunktTabel.RowsSelected == 0)
            {
                return;
            }
            // Each copy takes the control-point tag and name from cell 1 and the value of cell 0.
            // The copies are made before RemoveSelectedRows because that call discards the source
            // selection.
            List<Xceed.Grid.DataRow> reselectRows = new List<Xceed.Grid.DataRow>();
            foreach (Xceed.Grid.DataRow row in ValgteKPunktTabel.SelectedRows)
            {
                Xceed.Grid.DataRow dRow = ValgbareKPunkter.CreateAndAddRow(new DataRowValues(new DataCellValues((row.Cells[1]).Tag, (row.Cells[0]).Value, (row.Cells[1]).Value)));
                reselectRows.Add(dRow);
            }
            // Only the rows just moved back stay selected, and the first of them becomes current,
            // so the user can see where they went.
            ValgbareKPunkter.ClearSelection();
            foreach (Xceed.Grid.DataRow row in reselectRows)
            {
                row.IsSelected = true;
            }
            if (ValgbareKPunkter.RowsSelected > 0)
            {
                ValgbareKPunkter.CurrentRow = ValgbareKPunkter.SelectedRows[0];
            }
            ValgteKPunktTabel.RemoveSelectedRows();
            
            // Has to run after the removal, because the calculation reads the remaining
            // ValgteKPunktTabel.DataRows as the person's direct rights.
            CalculateEffektiveAdgangsRettigheder();
            OnDirtyCheck(sender, eventArgs);
            ShowNumberOfDoorsAndTimeTables();
        }

        private void GenerateSearchNameClick(object sender, EventArgs eventArgs)
        {
            GenerateSearchName();
        }

        private void ButtonPersonerAdgangsrettigheder3Click(object sender, EventArgs eventArgs)
        {
            // Each jump button opens the object under the current selection of its grid, with the
            // object type that grid holds.
            JumpToSelectedObject(ValgteKPunktTabel, UniLockObjectType.ControlPoint);
        }

        private void ButtonPersonerAdgangsrettigheder4Click(object sender, EventArgs eventArgs)
        {
            JumpToSelectedObject(ValgbareKPunkter, UniLockObjectType.ControlPoint);
        }

        private void ButtonPersonerAdgangsrettigheder5Click(object sender, EventArgs eventArgs)
        {
            JumpToSelectedObject(ValgbareTidstabeller, UniLockObjectType.TimeTable);
        }

        private void ButtonPersonerKpunkter1Click(object sender, EventArgs eventArgs)
        {
            // This grid pairs control points with time tables, so the column index tells
            // JumpToSelectedObject which object of the row to open.
            JumpToSelectedObject(KPunktAccessList, 1, UniLockObjectType.ControlPoint);
        }

        private void ButtonStamdataPrintCardClick(object sender, EventArgs eventArgs)
        {
            // Printing is refused while there are unsaved edits.
            if (IsDirty)
            {
                ShowMessageBox(string.Format(AdgangsEditorResources.ObjectPerson_SaveBeforePrint, m_EditPerson.ObjectName),
                    UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The dialog starts on the design last printed for this person. The design it ends on
            // is stored on the person and also sent to the service straight away, outside the
            // normal save.
            ObjectIDCardPrint idCardPrint = new ObjectIDCardPrint(0, m_SelectedObject.OID);
            idCardPrint.LastIDCardDesignPrinted = m_EditPerson.Kortdesign_OID;
            idCardPrint.ShowDialog();
            m_EditPerson.Kortdesign_OID = idCardPrint.LastIDCardDesignPrinted;

            //  Gem de kode kortdesigns oid'et der blev printet med
            ULServiceClient.UniqueInstance.Data.SaveIDCardOIDToPerson(m_EditPerson.OID, idCardPrint.LastIDCardDesignPrinted);
        }

        private void OnKPunktOrTableSelectionChanged(object sender, EventArgs eventArgs)
        {
            // Keeps the add/remove buttons for direct rights in step with what is selected in the
            // tables.
            AdjustSelectUnselectDirectRightsButtons();
        }

        /**
         * Event to allow only numbers in the Persons password (Pin Kode) textbox.
         * Indtast kun tal i password feltet
        **/
        private void TextBoxPersonerNoegler31KeyPress(object sender, KeyPressEventArgs
            eventArgs)
        {
            // Checks whether the key pressed is not a number
            if (!char.IsDigit(eventArgs.KeyChar) &&
                !char.IsControl(eventArgs.KeyChar))
                // And marks it as handled if it's not a number
                eventArgs.Handled = true;
        }

        private void OnTextChanged(object sender, EventArgs eventArgs)
        {
            // Refreshes the tooltip of whichever text box raised the event.
            SetToolTip(sender);
        }
        #endregion

        #region Key handling
        /// <summary>
        /// evaluates received USB data
        /// shows respective dialogs
        /// </summary>
        private void KeydataReceived()
        {
            // The buffer holds the characters collected between the two '#' marks by
            // ProcessKeyPreview.
            string keyData = m_ExternalKeyDataReceived.ToString();
            // Data starting with this prefix (any case) is not treated as a key code. It is only
            // shown to the user.
            if (keyData.StartsWith("Syvoto", StringComparison.CurrentCultureIgnoreCase))
            {
                ShowMessageBox(string.Format(UnilockResources.Person_Key_USBStringReceived, keyData), null,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                try
                {
                    // The stored setup decides whether all digits take part in the conversion. Any
                    // exception thrown from here down, including a failed number conversion, ends
                    // in the error box below.
                    string standardHex = ULKeyCodeConversion.StandardHexToHexKeyCode(keyData, EnvironmentSetup.BrugAlleCifreTilBeregningAfNoeglekode);
                    string decKeycode = ULKeyCodeConversion.HexToDec(standardHex);

                    uint keycode = (uint)Convert.ToInt64(decKeycode);

                    dbPerson person;
                    dbNoegle key;
                    if (ULServiceClient.UniqueInstance.Data.LoadPersonForKeycode(keycode, out person, out key) == UniLockDBResult.OK)
                    {
                        
                        //  Kontroller, at personen findes på listen af personer. 
                        //    Det kan være nødvendigt at skifte visning der, hvor personen ligger.
                        Xceed.Grid.DataRow personRow = ObjectListAll.GetRowFromTag<long>(OBJECT_GRID_FIELD_NAME, person.OID);
                        // A person who is not in ObjectListAll is ignored.
                        if (personRow != null)
                        {
                            // On the Keys tab the read key can be selected or replaced in place.
                            // On any other tab the editor only moves to the owner.
                            if (tabControl_Person1.SelectedIndex == (int)TabPagePerson.Keys)
                            {
                                //  We are already in keyTab - some changes can take place here
                                if (person.OID == m_EditPerson.OID)
                                {
                                    // A read that is longer than the stored key data is offered as
                                    // a replacement for that stored data. Otherwise the matching
                                    // slot is just activated.
                                    if (keyData.Length > key.NoegleData.Length)
                                    {
                                        string msg = string.Format(AdgangsEditorResources.ObjectPerson_KeyErrorWarning, key.NoegleData, keyData);
                                        ShowReplaceKeydataDialog(msg, key, keyData);
                                    }
                                    else
                                    {
                                        SelectKey(key.NoegleNummer);
                                    }
                                }
                                else
                                {
                                    // The key belongs to someone other than the person being
                                    // edited, so the user is asked whether to move to the owner.
                                    string msg = string.Format(AdgangsEditorResources.Person_Key_KeyAlreadyUsed, person.ObjectName);

                                    if (ShowMessageBox(msg, UnilockResources.Global_UniLockNetTitle,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        // The buffer is not cleared until the end of this method,
                                        // so the recursive call reads the same key data again, now
                                        // with the owner as the edited person.
                                        if (MoveToObject(person.OID))
                                        {
                                            SelectKey(key.NoegleNummer);
                                            //  start all over
                                            KeydataReceived();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (MoveToObject(person.OID))
                                {
                                    // After a move from another tab, -1 leaves all four key slots
                                    // shown as not activated.
                                    SelectKey(-1);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The key code is unknown. On the Keys tab the user can store it in a
                        // slot, and elsewhere a dialog only shows the data and the code.
                        if (this.tabControl_Person1.SelectedIndex == (int) TabPagePerson.Keys)
                        {
                            StringBuilder msgStr = new StringBuilder(
                                "\n" +
                                "Indlæst nøgle er ikke oprettet.\n\n" +
                                "Nøgledata: " + keyData + "\n" +
                                "Nøglekode: " + standardHex + "\n\n" +
                                "Skal indlæst nøgle anvendes til:");

                            ShowReplaceKeydataDialog(msgStr.ToString(), key, keyData);
                        }
                        else
                        {
                            KeycodeNotFoundDlg keycodeNotFoundDlg = new KeycodeNotFoundDlg();
                            keycodeNotFoundDlg.KeyData = keyData;
                            keycodeNotFoundDlg.KeyCode = standardHex;
                            keycodeNotFoundDlg.ShowDialog(this);
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowMessageBox(ex.Message, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Cleared on every path, so the next frame starts empty.
            m_ExternalKeyDataReceived.Length = 0;
        }

        /// <summary>
        /// Asks which of the four key slots should take keyData and, on Yes, writes it there
        /// through SelectKey. Choosing a slot in the dialog already activates that slot through
        /// ReplaceDlg_ActiveKeyChanged.
        /// </summary>
        private void ShowReplaceKeydataDialog(string msg, dbNoegle key, string keyData)
        {
            ReplaceKeyDataDialog replaceDlg = new ReplaceKeyDataDialog();
            replaceDlg.ActiveKeyChanged += ReplaceDlg_ActiveKeyChanged;
            replaceDlg.SetInfoText(msg);
            if (Parent != null)
            {
                // Places the dialog just right of the main key slot, aligned with its top.
                // Example: slot at screen X 100, width 300, Y 200 gives point (400, 200). A 350 px
                // wide dialog fits on a 1920 px screen because 750 ≤ 1920, otherwise it falls back
                // to centring.
                Rectangle pos = this.keyContainerNormal.RectangleToScreen(this.keyContainerNormal.ClientRectangle);
                Point p = new Point
                {
                    X = pos.X + pos.Width,
                    Y = pos.Y
                };
                Rectangle bounds = Screen.GetBounds(p);
                if ((p.X + replaceDlg.Size.Width) <= bounds.X + bounds.Width &&
                    (p.Y + replaceDlg.Size.Height) <= bounds.Y + bounds.Height)
                {
                    replaceDlg.StartPosition = FormStartPosition.Manual;
                    replaceDlg.Location = p;
                }
                else
                {
                    replaceDlg.StartPosition = FormStartPosition.CenterParent;
                }
            }
            else
            {
                replaceDlg.StartPosition = FormStartPosition.CenterParent;
            }
            //  main
            var keyObj = keyContainerNormal.GetKeyObject();
            // Each slot is marked New when its key data is empty, otherwise Replace. Indices 0–3
            // follow the order used by SelectKey.
            replaceDlg.SetReplaceStatus(0, String.IsNullOrEmpty(keyObj.NoegleData) ? NewOrReplace.New : NewOrReplace.Replace);
            //  Key2
            keyObj = keyContainer2.GetKeyObject();
            replaceDlg.SetReplaceStatus(1, String.IsNullOrEmpty(keyObj.NoegleData) ? NewOrReplace.New : NewOrReplace.Replace);
            //  Key3
            keyObj = keyContainer3.GetKeyObject();
            replaceDlg.SetReplaceStatus(2, String.IsNullOrEmpty(keyObj.NoegleData) ? NewOrReplace.New : NewOrReplace.Replace);
            //  Key4
            keyObj = keyContainer4.GetKeyObject();
            replaceDlg.SetReplaceStatus(3, String.IsNullOrEmpty(keyObj.NoegleData) ? NewOrReplace.New : NewOrReplace.Replace);

            // The focused slot is preselected, or -1 when none has focus.
            replaceDlg.SetDefaultRadio(GetFocusedKey());

            DialogResult result = replaceDlg.ShowDialog();
            if (result == DialogResult.Yes)
            {
                SelectKey(replaceDlg.SelectedResult, keyData);
            }
        }

        /// <summary>
        /// Returns the index 0–3 of the first key slot that reports focus, checked in SelectKey
        /// order, or -1 when none does.
        /// </summary>
        private int GetFocusedKey()
        {
            int key = -1;
            if (keyContainerNormal.IsFocused)
            {
                key = 0;
            }
            else if (keyContainer2.IsFocused)
            {
                key = 1;
            }
            else if (keyContainer3.IsFocused)
            {
                key = 2;
            }
            else if (keyContainer4.IsFocused)
            {
                key = 3;
            }
            return key;
        }

        private void ReplaceDlg_ActiveKeyChanged(int keyNumber)
        {
            // Called by the dialog while it is open. The slot change goes through SafeInvoker with
            // this form as target.
            SafeInvoker.Call(new Action(() => SelectKey(keyNumber)), this, null);
        }

        /// <summary>
        /// receival of keydata and keycode is done in keyContainers
        /// </summary>
        /// <param name="keyNumber">0:    keyContainerNormal
        ///                         1:    keyContainer2
        ///                         2:    keyContainer3
        ///                         3:    keyContainer4</param>
        /// <param name="keyData">keydata received, or null</param>
        private void SelectKey(int keyNumber, string keyData = null)
        {
            // Any number outside 0–3 leaves selectKey null and only deactivates all four slots.
            Controls.Keys.Key selectKey = null;
            switch (keyNumber)
            {
                case 0:
                    selectKey = this.keyContainerNormal;
                    break;

                case 1:
                    selectKey = this.keyContainer2;
                    break;

                case 2:
                    selectKey = this.keyContainer3;
                    break;

                case 3:
                    selectKey = this.keyContainer4;
                    break;

                default:
                    this.keyContainerNormal.ShowAsActivated(false);
                    this.keyContainer2.ShowAsActivated(false);
                    this.keyContainer3.ShowAsActivated(false);
                    this.keyContainer4.ShowAsActivated(false);
                    break;
            }

            if (selectKey != null)
            {
                // All slots are reset first, so exactly one ends up shown as active.
                this.keyContainerNormal.ShowAsActivated(false);
                this.keyContainer2.ShowAsActivated(false);
                this.keyContainer3.ShowAsActivated(false);
                this.keyContainer4.ShowAsActivated(false);

                // Null or empty data leaves the slot's current key data as it is.
                if (!String.IsNullOrEmpty(keyData))
                {
                    selectKey.SetNewKeyData(keyData);
                }

                selectKey.ShowAsActivated(true);
                selectKey.Focus();
            }
        }
        #endregion

        /// <summary>
        /// Intercepts typed characters before the focused control sees them, so reader frames ('#',
        /// data, '#') never reach text boxes. Returning true consumes the message.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message message)
        {
            bool result = false;

            //  message = WM_CHAR   (see MSDN)
            if (message.Msg == 258)
            {
                //  UsbHeader for keydata is '#/'
                if (m_ReceivedHashMark == false)
                {
                    // Only the low byte of WParam is kept as the character.
                    char keyCharacter = (char)(byte)(int)message.WParam;
                    if (keyCharacter == '#')
                    {
                        // A '#' toggles the frame state. The first one opens a frame and starts
                        // the timer, and the second stops the timer and processes the buffer. Both
                        // marks are consumed.
                        if (m_UsbHeaderReceived)
                        {
                            m_CardReaderTiming.Stop();
                            KeydataReceived();
                        }
                        else
                        {
                            m_CardReaderTiming.Start();
                        }
                        m_UsbHeaderReceived = !m_UsbHeaderReceived;
                        result = true;  //  always use the '#'
                    }
                    else if (m_UsbHeaderReceived)
                    {
                        // Inside a frame each character is buffered and restarts the timer, so a
                        // frame only closes by timeout if the characters stop arriving.
                        m_ExternalKeyDataReceived.Append(keyCharacter);
                        m_CardReaderTiming.Restart();
                        result = true;  //  only process keydata hex codes
                    }
                }

                // A frame longer than 100 characters is dropped, and the next '#' opens a new
                // frame.
                if (m_ExternalKeyDataReceived.Length > 100)
                {
                    m_ExternalKeyDataReceived.Length = 0;
                    m_UsbHeaderReceived = false;
                }

                // m_ReceivedHashMark lets exactly one character skip frame handling. It is set
                // when a lone '#' is sent again by the timer handler, so that '#' reaches the
                // control as normal typing.
                m_ReceivedHashMark = false;
            }

            // Messages that are not consumed go on to normal key handling.
            return result ? true : base.ProcessKeyPreview(ref message);
        }

        /// <summary>
        /// Ends a frame that was opened but not closed in time. An empty buffer means a person
        /// typed '#' by hand.
        /// </summary>
        private void m_CardReaderTiming_TimerFired()
        {
            m_UsbHeaderReceived = false;
            m_CardReaderTiming.Stop();

            if (m_ExternalKeyDataReceived.Length == 0)
            {
                //  input was NOT from external keyreader - send manually entered '#' to be right out of range
                SafeInvoker.Call(new Action(() =>
                {
                    // The swallowed '#' is typed again, and the flag makes ProcessKeyPreview let
                    // it through instead of opening a new frame.
                    SendKeys.Send("#");
                    m_ReceivedHashMark = true;
                }), this, null);
            }
            // Any partly received data is discarded.
            m_ExternalKeyDataReceived.Length = 0;
        }



        /// <summary>
        /// returns Environment Setup from database
        /// creates new instance, if setup cannot be found in database
        /// </summary>
        public dbIndstillingsOmgivelse EnvironmentSetup
        {
            get
            {
                // Loaded on first access and then cached, so the key slots get the setup only once
                // this property has been read.
                if (m_EnvironmentSetup == null)
                {
                    InitEnvironment();
                }
                return m_EnvironmentSetup;
            }
        }

        private void InitEnvironment()
        {
            // When the service yields no setup, a default-constructed one is used. All four key
            // slots share the same instance.
            ULServiceClient.UniqueInstance.Data.LoadEnvironmentSetup(out m_EnvironmentSetup);
            if (m_EnvironmentSetup == null)
            {
                m_EnvironmentSetup = new dbIndstillingsOmgivelse();
            }
            this.keyContainerNormal.SetEnvironment(m_EnvironmentSetup);
            this.keyContainer2.SetEnvironment(m_EnvironmentSetup);
            this.keyContainer3.SetEnvironment(m_EnvironmentSetup);
            this.keyContainer4.SetEnvironment(m_EnvironmentSetup);
        }

        #region Databasekald, relateret til retrieve af person information

        /// <summary>
        /// Calculates effective access rights, based on group inherited
        /// access rights and direct access rights
        /// </summary>
        private UniLockDBResult CalculateEffektiveAdgangsRettigheder()
        {

            // Returns the result of the last group load. A failed or empty load stops the group
            // loop, but the direct rows below are still applied.
            UniLockDBResult result = UniLockDBResult.OK;
            /**
             * Udregn person rettigheder som er arvet fra grupper
             **/
            m_EditEffectiveAccessRights.Clear();

            dbEffektivAdgangsRettighed rights;

            Dictionary<uint, Tuple<long, string>> groups;
            // Persist provides the chosen groups. Item1 of each value is used as the group's OID.
            m_GroupsSelectionView.Persist(out groups);
            foreach (KeyValuePair<uint, Tuple<long, string>> group in groups)
            {
                List<dbGroupControlPointAccessRight> groupControlpointAccessRightsList;
                result = LoadAccessRights(group.Value.Item1, out groupControlpointAccessRightsList);
                if (result != UniLockDBResult.OK)
                    break;

                else if (groupControlpointAccessRightsList == null)
                    break;

                // For Each accessrights defined with the current group
                foreach (var grControlPointAccessRight in groupControlpointAccessRightsList)
                {
                    rights = new dbEffektivAdgangsRettighed()
                    {
                        PersonOid = m_EditPerson.OID,
                        ControlPointOid = grControlPointAccessRight.ControlPointOid,
                        TidstabelOid = grControlPointAccessRight.TimeTableOid
                    };
                    // Keyed by control point, so a later group's time table for the same control
                    // point replaces an earlier one.
                    m_EditEffectiveAccessRights[grControlPointAccessRight.ControlPointOid] = rights;
                }
            }

            /**
             * Low lever, ændre personen effektive adgangsrettigheder
             **/
            foreach (Xceed.Grid.DataRow item in ValgteKPunktTabel.DataRows)
            {
                // Direct rows are applied last and therefore win. Example: a group grants control
                // point 10 with time table 1 and a direct row has control point 10 with time table
                // 2, so the result for 10 is time table 2. Cells 1 and 3 must carry long tags, or
                // the unboxing throws.
                rights = new dbEffektivAdgangsRettighed()
                {
                    PersonOid = m_EditPerson.OID,
                    ControlPointOid = (long)item.Cells[1].Tag,
                    TidstabelOid = (long)item.Cells[3].Tag
                };
                m_EditEffectiveAccessRights[rights.ControlPointOid] = rights;
            }

            // Marks the door view for rebuilding after the rights change.
            m_DoorDirty = true;

            return result;
        }
        #endregion

        private void OnWindowLoad(object sender, EventArgs e)
        {
        }

        private void OnWindowShown(object sender, EventArgs eventArgs)
        {
            // Lets pending UI messages run before the long loading sequence below.
            Application.DoEvents();

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The order matters: naming, search-name setup, groups, picture path and OID
                // dictionaries are loaded before the formatters, dirty checks and navigation
                // controls that use them.
                SetupButtonHandlers();

                LoadAndSetMasterFieldNaming();

                LoadSearchNameSetup();

                LoadAllGroups();

                LoadPicturePathSetup();

                LoadAdditionalOidDictionaries();

                SetupSearchNameFormatterTextSources();

                SetupDirtyCheckSources();

                PopulateObjectNavigationCtrls();

                // The person window keeps the navigator tab: it lists the person groups.
                PopulateGroupNavigationTab();

                SetTabControlStatus(tabControl_Person1, null);

                // A nonzero JumpOID opens that object through the window manager instead of
                // selecting the first person.
                if (JumpOID != 0)
                {
                    WindowManager.ShowObjectForm(JumpOID, default(ObjectViewKind), 0);
                }
                else
                {
                    SelectFirstObject();
                }

                this.Cursor = Cursors.Arrow;
                
                // These subscriptions are made only when the whole setup succeeded, because an
                // exception jumps past them to the catch.
                Editor.LanguageChanged += Editor_LanguageChanged;

                this.keyContainer2.FocusHasChanged += KeyContainer_FocusHasChanged;
                this.keyContainer3.FocusHasChanged += KeyContainer_FocusHasChanged;
                this.keyContainer4.FocusHasChanged += KeyContainer_FocusHasChanged;
                this.keyContainerNormal.FocusHasChanged += KeyContainer_FocusHasChanged;
                

            }
            catch (Exception ex)
            {
                // The cursor is reset here as well, since the exception skipped the reset in the
                // try block.
                this.Cursor = Cursors.Arrow;
                SyvotoTrace.Tracer.TraceWarning("ObjectPersons::OnWindowShown  Exception  {0}", ex.ToString());
                ShowMessageBox(ex.Message, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the slot that gained focus as the only active one. A sender that is not one of the
        /// four slots changes nothing.
        /// </summary>
        void KeyContainer_FocusHasChanged(object sender)
        {
            if (sender == this.keyContainerNormal)
            {
                this.keyContainerNormal.ShowAsActivated(true);
                this.keyContainer2.ShowAsActivated(false);
                this.keyContainer3.ShowAsActivated(false);
                this.keyContainer4.ShowAsActivated(false);
            }
            else if (sender == this.keyContainer2)
            {
                this.keyContainerNormal.ShowAsActivated(false);
                this.keyContainer2.ShowAsActivated(true);
                this.keyContainer3.ShowAsActivated(false);
                this.keyContainer4.ShowAsActivated(false);
            }
            else if (sender == this.keyContainer3)
            {
                this.keyContainerNormal.ShowAsActivated(false);
                this.keyContainer2.ShowAsActivated(false);
                this.keyContainer3.ShowAsActivated(true);
                this.keyContainer4.ShowAsActivated(false);
            }
            else if (sender == this.keyContainer4)
            {
                this.keyContainerNormal.ShowAsActivated(false);
                this.keyContainer2.ShowAsActivated(false);
                this.keyContainer3.ShowAsActivated(false);
                this.keyContainer4.ShowAsActivated(true);
            }
        }


        private void Editor_LanguageChanged()
        {
            // Reloads the field captions in the new language.
            LoadAndSetMasterFieldNaming();
        }

        protected override void PostDeleteObject(long deletedOid, bool selectNext = true)
        {
            base.PostDeleteObject(deletedOid, selectNext);

            // When the last object is gone, the edited person's name is cleared so no stale name
            // remains.
            if (NumberOfObjects(m_FocusedNavigationCtrl) == 0)
            {
                m_EditPerson.ObjectName = string.Empty;
            }
        }

        /// <summary>
        /// Setups the data grids of the form into this form
        /// Only grids that uses UniLockClasses are handled here
        /// </summary>
        private void SetupGrids()
        {
            // Sets up the four grids. ValgbareKPunkter and ValgbareTidstabeller are drag sources
            // for control points and time tables. ValgteKPunktTabel accepts both types and reacts
            // to each differently in ValgteKPunktTabel_DragDrop.
            IULXceedGridSetupFactory xceedGridSetupFactory = new ULXceedGridSetupFactory();

            //  KPunktAccessList SetupGrid
            ULXceedGridUtils.SetupGrid(KPunktAccessList, xceedGridSetupFactory.GetDualUniLockTypeGrid(
                    UniLockObjectType.ControlPoint,
                    UniLockObjectType.TimeTable, true, true, Xceed.Grid.SortDirection.Ascending),
                    GridControl_CellDoubleclicked);

            // Single selection, so a jump from this list opens one object. Continuous row search
            // looks in column 1.
            this.KPunktAccessList.SelectionMode = SelectionMode.One;
            this.KPunktAccessList.RowSearchEnabled = RowSearchType.Continuous;
            this.KPunktAccessList.RowSearchColumn = 1;
            //  ValgbareKPunkter SetupGrid
            ULXceedGridUtils.SetupGrid(ValgbareKPunkter, xceedGridSetupFactory.GetSingleUniLockTypeGrid(
                    UniLockObjectType.ControlPoint, true, Xceed.Grid.SortDirection.Ascending),
                    GridControl_CellDoubleclicked);

            // Accepting its own type lets control points dragged out of ValgteKPunktTabel be
            // dropped back here.
            this.ValgbareKPunkter.DragType = ((int)UniLockObjectType.ControlPoint);
            this.ValgbareKPunkter.AllowedDropTypes.Add((int)UniLockObjectType.ControlPoint);
            this.ValgbareKPunkter.RowSearchEnabled = RowSearchType.Continuous;
            this.ValgbareKPunkter.RowSearchColumn = 1;

            //  ValgbareTidstabeller SetupGrid
            ULXceedGridUtils.SetupGrid(ValgbareTidstabeller, xceedGridSetupFactory.GetSingleUniLockTypeGrid(
                    UniLockObjectType.TimeTable, true, Xceed.Grid.SortDirection.Ascending),
                    GridControl_CellDoubleclicked);

            this.ValgbareTidstabeller.DragType = ((int)UniLockObjectType.TimeTable);
            this.ValgbareTidstabeller.AllowedDropTypes.Add((int)UniLockObjectType.TimeTable);
            // One time table at a time, so a drop assigns a single time table.
            this.ValgbareTidstabeller.SelectionMode = SelectionMode.One;
            this.ValgbareTidstabeller.RowSearchEnabled = RowSearchType.Continuous;
            this.ValgbareTidstabeller.RowSearchColumn = 1;

            //  ValgteKPunktTabel SetupGrid
            ULXceedGridUtils.SetupGrid(ValgteKPunktTabel, xceedGridSetupFactory.GetDualUniLockTypeGrid(
                    UniLockObjectType.ControlPoint,
                    UniLockObjectType.TimeTable, true, true, Xceed.Grid.SortDirection.Ascending),
                    GridControl_CellDoubleclicked);

            this.ValgteKPunktTabel.DragType = ((int)UniLockObjectType.ControlPoint);
            this.ValgteKPunktTabel.AllowedDropTypes.Add((int)UniLockObjectType.ControlPoint);
            this.ValgteKPunktTabel.AllowedDropTypes.Add((int)UniLockObjectType.TimeTable);
            this.ValgteKPunktTabel.RowSearchEnabled = RowSearchType.Continuous;
            this.ValgteKPunktTabel.RowSearchColumn = 1;
        }

        private void TextBoxPersonerNoegler31Enter(object sender, EventArgs e)
        {
            // Selects the whole PIN on entry, so typing replaces it.
            tbPinCode.SelectAll();
        }

        private void OnLicenseButtonClick(object sender, EventArgs e)
        {
            ShowObjectWindow(UniLockObjectType.License);
        }

        private void ValgbareKPunkter_DragDrop(object sender, DragEventArgs e)
        {
            /**
             * Dropping grid items here is the same as a click to the 'Remove selected access point' button
             **/
            this.OnDragDrop(e);

            // Only drags that carry a grid drag item act as a remove. Other drag data only gets
            // the base handling.
            if (e.Data.GetDataPresent(typeof(ULXceedDragItemType)))
            {
                RemoveKPunktRettighedClick(sender, e);
            }
        }

        private void ValgteKPunktTabel_DragDrop(object sender, DragEventArgs e)
        {
            // Drops without a grid drag item are ignored.
            ULXceedDragItemType itemDragged = e.Data.GetData(typeof(ULXceedDragItemType)) as ULXceedDragItemType;
            if (itemDragged == null)
            {
                return;
            }

            switch (itemDragged.DropType)
            {
                case (int)UniLockObjectType.ControlPoint:
                    // A control-point drop is handed to MoveSelectedControlPoint.
                    MoveSelectedControlPoint();
                    break;

                case (int)UniLockObjectType.TimeTable:
                    try
                    {
                        //  Get the screen translated coordinates for the dragdrop event
                        Point dropLocation = new Point(e.X, e.Y);
                        //  Then return to control coordinates
                        Point cc = ValgteKPunktTabel.PointToClient(dropLocation);

                        //  Then we actually have to see which cell, the drop took place at
                        Xceed.Grid.VisualGridElement rowAtDrop = ValgteKPunktTabel.GetVisualGridElementAtPoint(cc);
                        // Nothing under the pointer means no change to selection or time tables.
                        if (rowAtDrop == null)
                        {
                            return;
                        }

                        //  Remove current selections
                        ValgteKPunktTabel.ClearSelection();

                        // Only a data cell selects a row. A drop on another element, such as a
                        // header, leaves the selection cleared before MoveSelectedTimetable runs.
                        Xceed.Grid.DataCell dataCell = rowAtDrop as Xceed.Grid.DataCell;
                        if (dataCell != null)
                        {
                            dataCell.ParentRow.IsSelected = true;
                        }

                        //  Then move the timetable to the selected cell, if any
                        MoveSelectedTimetable();
                    }
                    //   Catches the "When trying to access a selected item while there is no row or cell selected"
                    catch (Exception)
                    {
                    }
                    break;
            }
        }

        private void ValgteKPunktTabel_DragOver(object sender, DragEventArgs eventArgs)
        {
            // During a time-table drag the row under the pointer is selected and made current, so
            // the user sees which row the drop will affect.
            ULXceedDragItemType itemDragged = eventArgs.Data.GetData(typeof(ULXceedDragItemType)) as ULXceedDragItemType;
            if (itemDragged == null)
            {
                return;
            }

            switch (itemDragged.DropType)
            {
                case (int)UniLockObjectType.TimeTable:
                    try
                    {
                        //  Get the screen translated coordinates for the dragdrop event
                        Point dropLocation = new Point(eventArgs.X, eventArgs.Y);
                        //  Then return to control coordinates
                        Point cc = ValgteKPunktTabel.PointToClient(dropLocation);

                        //  Then we actually have to see which cell, the drop took place at
                        Xceed.Grid.VisualGridElement visualGridElement = ValgteKPunktTabel.GetVisualGridElementAtPoint(cc);
                        Xceed.Grid.DataCell dataCell = visualGridElement as Xceed.Grid.DataCell;
                        Xceed.Grid.CellRow cell = dataCell == null ? null : dataCell.ParentRow;

                        // Off any data row the selection is cleared, so no row looks like a
                        // target.
                        if (cell == null)
                        {
                            ValgteKPunktTabel.ClearSelection();
                        }
                        else if (cell.IsSelected == false || ValgteKPunktTabel.CurrentRow != cell)
                        {
                            //  Remove current selections
                            ValgteKPunktTabel.ClearSelection();

                            cell.IsSelected = true;
                            ValgteKPunktTabel.CurrentRow = cell;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors while hit-testing are only traced, and the drag goes on.
                        SyvotoTrace.Tracer.TraceWarning("ObjectPersons::ValgteKPunktTabel_DragOver  Exception  {0}", ex.ToString());
                    }
                    break;
            }
        }

        protected override void OnPrintObject(object sender, EventArgs e)
        {
            // Opens the person print dialog with the edited person preselected.
            new FrmObjectPrintPersons { InitialSelectedPerson = m_EditPerson, ShowInTaskbar = false }.ShowDialog();
        }

        private void ObjectPersons_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribes so language changes no longer call into the closed form, then disposes
            // the reader timer.
            Editor.LanguageChanged -= Editor_LanguageChanged;

            //  dispose cardReaderTiming object
            m_CardReaderTiming.Dispose();
        }

        private void ObjectListAll_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Alt with P writes the edited person to the trace.
            if (e.Control && e.Alt && (e.KeyData & Keys.P) == Keys.P)
            {
                //  debug - print person data
                SyvotoTrace.Tracer.TraceInformation("ObjectPersons::ObjectListAll_KeyDown  Person info: {0}", m_EditPerson);
            }
        }

        #region update Door grid
        private void tabControl_Person1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the access-rights and doors tabs are refreshed when they are selected.
            switch (SelectedTab)
            {
                case TabPagePerson.AccessRights:
                    ShowAccessRights();
                    break;

                case TabPagePerson.Doors:
                    ShowDoors();
                    break;
            }
        }

        /// <summary>
        /// return tab selected as enum value
        /// </summary>
        private TabPagePerson SelectedTab
        {
            get
            {
                // Maps the tab index to its page. Any index outside 0–4, -1 included, is reported
                // as Note.
                switch (tabControl_Person1.SelectedIndex)
                {
                    case 0:
                        return TabPagePerson.MasterData;
                    case 1:
                        return TabPagePerson.Keys;
                    case 2:
                        return TabPagePerson.ValidityPeriods;
                    case 3:
                        return TabPagePerson.AccessRights;
                    case 4:
                        return TabPagePerson.Doors;
                    default:
                        return TabPagePerson.Note;
                }
            }
        }
        #endregion

        public void Dispose()
        {
        }

        private void UiOnGroupsSelectionUpdated(object sender, EventArgs e)
        {
            // A change of chosen groups changes inherited rights, so effective rights are
            // recomputed and the dirty state is checked again.
            CalculateEffektiveAdgangsRettigheder();
            OnDirtyCheck(null, EventArgs.Empty);
        }

    }
}
