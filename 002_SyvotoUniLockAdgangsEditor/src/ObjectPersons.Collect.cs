/*
 * Copies what the user entered in the person editor's controls into the person's edit fields:
 * master data, keys, PIN, validity periods, group memberships, direct door rights and note. It
 * also handles the editor's picture, PIN, key-code and door/timetable events. CollectValues runs
 * the Collect steps in a fixed order and stops at the first result that CollectValue.IsOk rejects,
 * showing that result's message. Dirty tracking combines the base check with the group selection
 * view, the four key containers and the picture filename. Moving doors or timetables between grids
 * recalculates effective rights and rechecks dirty state.
 */
using Syvoto.SharedLibrary.Imaging;
using Syvoto.UniLock.AdgangsEditor.Controls.ObjectSelector.Sortable;
using Syvoto.UniLock.AdgangsEditor.Controls.TimePeriods;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.EventArguments;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataCells.Value;
using Syvoto.UniLock.Common.UnilockControls.XceedGrid.DataRows.Value;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Xceed.Grid;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class ObjectPersons : ObjectBase
    {
        /// <summary>
        /// Trims trailing whitespace from each master data field and writes the trimmed text back
        /// to both the textbox and m_EditPersonMasterData, so the screen shows exactly what will be
        /// stored. It always returns the result whose numeric value is 0.
        /// </summary>
        private CollectValue.CollectResult CollectMasterData()
        {
            Int32 collectResult = 0;

            // Stamdata til person
            m_EditPersonMasterData[MasterDataFieldNumber.FirstName] = tbFirstName_Data1.Text = tbFirstName_Data1.Text.TrimEnd();
            m_EditPersonMasterData[MasterDataFieldNumber.LastName] = tbLastname_Data2.Text = tbLastname_Data2.Text.TrimEnd();
            m_EditPersonMasterData[MasterDataFieldNumber.Stamdata3] = textBox_Personer_Stamdata3.Text = textBox_Personer_Stamdata3.Text.TrimEnd();
            m_EditPersonMasterData[MasterDataFieldNumber.Stamdata4] = textBox_Personer_Stamdata4.Text = textBox_Personer_Stamdata4.Text.TrimEnd();
            m_EditPersonMasterData[MasterDataFieldNumber.Stamdata5] = textBox_Personer_Stamdata5.Text = textBox_Personer_Stamdata5.Text.TrimEnd();
            m_EditPersonMasterData[MasterDataFieldNumber.Stamdata6] = textBox_Personer_Stamdata6.Text = textBox_Personer_Stamdata6.Text.TrimEnd();
            m_EditPersonMasterData[MasterDataFieldNumber.Stamdata7] = textBox_Personer_Stamdata7.Text = textBox_Personer_Stamdata7.Text.TrimEnd();
            m_EditPersonMasterData[MasterDataFieldNumber.Stamdata8] = textBox_Personer_Stamdata8.Text = textBox_Personer_Stamdata8.Text.TrimEnd();
            m_EditPersonMasterData[MasterDataFieldNumber.Stamdata9] = textBox_Personer_Stamdata9.Text = textBox_Personer_Stamdata9.Text.TrimEnd();
            m_EditPersonMasterData[MasterDataFieldNumber.Stamdata10] = textBox_Personer_Stamdata10.Text = textBox_Personer_Stamdata10.Text.TrimEnd();
            m_EditPersonMasterData[MasterDataFieldNumber.Stamdata11] = textBox_Personer_Stamdata11.Text = textBox_Personer_Stamdata11.Text.TrimEnd();
            m_EditPersonMasterData[MasterDataFieldNumber.Stamdata12] = textBox_Personer_Stamdata12.Text = textBox_Personer_Stamdata12.Text.TrimEnd();
            m_EditPersonMasterData[MasterDataFieldNumber.Stamdata13] = textBox_Personer_Stamdata13.Text = textBox_Personer_Stamdata13.Text.TrimEnd();
            // m_PictureFilename must not be null here, since TrimEnd is called on it; the delete
            // handler resets it to an empty string rather than null.
            m_EditPersonMasterData[MasterDataFieldNumber.PictureFilename] = m_PictureFilename = m_PictureFilename.TrimEnd();

            return (CollectValue.CollectResult)collectResult;
        }

        /// <summary>
        /// Copies the object name as typed; unlike the master data fields, it is not trimmed.
        /// </summary>
        private CollectValue.CollectResult CollectPerson()
        {
            Int32 collectResult = 0;

            if (tbObjectName.Text != null)
            {
                m_EditPerson.ObjectName = tbObjectName.Text;
            }

            return (CollectValue.CollectResult) collectResult;
        }

        /// <summary>
        /// Rebuilds the key list from the four key containers and numbers the keys 0 to 3 by
        /// container position. It then reads the PIN code, whose parse result is the only source of
        /// a non-Ok return.
        /// </summary>
        private CollectValue.CollectResult CollectKeys()
        {
            CollectValue.CollectResult collectResult = CollectValue.CollectResult.Ok;

            // Cleared first, so collecting twice replaces the four keys instead of appending
            // another four.
            m_EditPersonKeys.Clear();
            dbNoegle Key1 = this.keyContainerNormal.GetKeyObject();
            Key1.NoegleNummer = 0;
            m_EditPersonKeys.Add(Key1);
            Key1 = this.keyContainer2.GetKeyObject();
            Key1.NoegleNummer = 1;
            m_EditPersonKeys.Add(Key1);
            Key1 = this.keyContainer3.GetKeyObject();
            Key1.NoegleNummer = 2;
            m_EditPersonKeys.Add(Key1);
            Key1 = this.keyContainer4.GetKeyObject();
            Key1.NoegleNummer = 3;
            m_EditPersonKeys.Add(Key1);

            // Empty text leaves the PIN at 0 with an Ok result. Text that is not a number or
            // overflows Int32, such as "99999999999", gives PersonPinOutsideBounds and, because
            // TryParse zeroes its out value on failure, PINKode 0.
            Int32 pinCodeAsInt = 0;
            if (!string.IsNullOrEmpty(tbPinCode.Text) && !Int32.TryParse(tbPinCode.Text, out pinCodeAsInt))
            {
                collectResult = CollectValue.CollectResult.PersonPinOutsideBounds;
            }
            m_EditPerson.PINKode = pinCodeAsInt;

            // The PIN is active only when the checkbox is ticked and the value is non-zero, so a
            // ticked box with an empty field stays inactive.
            m_EditPerson.PINKodeAktiv = cbPinCode.Checked && pinCodeAsInt != 0;

            return collectResult;
        }

        private CollectValue.CollectResult CollectValidityPeriods()
        {
            m_EditValidityPeriods.Clear();

            (ultpValidityPeriods.View as ValidityPeriodsView).PeriodsContainer.EnsureValidPeriods();

            // The periods container is told to ensure valid periods before it is read. The list is
            // then replaced entirely and sorted by FromDateTime, earliest first.
            m_EditValidityPeriods = (from p in (ultpValidityPeriods.View as ValidityPeriodsView).PeriodsContainer.Elements
                                     orderby p.FromDateTime
                                     select p).ToList();

            m_EditPerson.GyldighedsStyring = m_ValidityCheckPeriod.Checked ? ValidityValues.PinCode : ValidityValues.None;

            return CollectValue.CollectResult.Ok;
        }

        /// <summary>
        /// When m_AccessRightsDirty is set, this returns Ok and leaves m_EditGroupAccessRights
        /// unchanged. Otherwise it rebuilds the memberships from the selection view: Persist yields
        /// a map from a UInt32 priority to a (group OID, group name) pair.
        /// </summary>
        private CollectValue.CollectResult CollectGroupAccessRights()
        {
            if (m_AccessRightsDirty)
            {
                return CollectValue.CollectResult.Ok;
            }

            Dictionary<UInt32, Tuple<Int64, String>> objects;
            m_GroupsSelectionView.Persist(out objects);

            List<PersonGroupMembership> newAccessRights = new List<PersonGroupMembership>();
            foreach (KeyValuePair<UInt32, Tuple<Int64, String>> selectedGroup in objects)
            {
                // An existing membership for the same group OID is reused, so its other fields
                // survive; only groups that have none get a new object.
                PersonGroupMembership groupAccessRight = m_EditGroupAccessRights.FirstOrDefault(g => g.GroupOid == selectedGroup.Value.Item1);
                if (groupAccessRight == default(PersonGroupMembership))
                {
                    groupAccessRight = new PersonGroupMembership()
                                       {
                                           PersonOid = m_EditPerson.OID,
                                           GroupOid = selectedGroup.Value.Item1,
                                           GroupName = selectedGroup.Value.Item2,
                                       };

                    // The GUID is filled only if the group is found in m_AllGroups; otherwise
                    // GroupGuid keeps its default.
                    dbPersonGruppe group = m_AllGroups.FirstOrDefault(g => g.OID == selectedGroup.Value.Item1);
                    if (group != null)
                    {
                        groupAccessRight.GroupGuid = group.Guid;
                    }
                }

                // The selection map's key becomes the priority. For example, map keys 2 and 1 give
                // two memberships, and the sort below puts the one with priority 1 first.
                groupAccessRight.Priority = (Int32)selectedGroup.Key;
                newAccessRights.Add(groupAccessRight);
            }

            // Groups no longer selected are dropped, because the list is rebuilt from the
            // selection alone.
            m_EditGroupAccessRights = newAccessRights.OrderBy(cg => cg.Priority).ToList();

            return CollectValue.CollectResult.Ok;
        }

        /// <summary>
        /// Skipped like the group rights when m_AccessRightsDirty is set. Otherwise it rebuilds the
        /// direct rights from every row of the selected door grid, not only the highlighted ones.
        /// </summary>
        private CollectValue.CollectResult CollectDirectAccessRights()
        {
            if (m_AccessRightsDirty)
            {
                return CollectValue.CollectResult.Ok;
            }

            this.m_EditDirectAccessRights.Clear();
            foreach (CellRow row in this.ValgteKPunktTabel.DataRows)
            {
                // Column 1's tag must hold the control point OID and column 3's tag the timetable
                // OID as Int64; MoveSelectedTimetable writes the latter. A null or differently
                // typed tag makes the cast throw.
                dbPersonDirectAccessRight accessRight = new dbPersonDirectAccessRight
                                                        {
                                                            ControlPointOid = (Int64)row.Cells[1].Tag,
                                                            TimeTableOid = (Int64)row.Cells[3].Tag
                                                        };

                this.m_EditDirectAccessRights.Add(accessRight);
            }
            return CollectValue.CollectResult.Ok;
        }

        private CollectValue.CollectResult CollectNote()
        {
            Int32 collectResult = 0;
            m_EditPerson.Note = m_NoteTextbox.Text;
            return (CollectValue.CollectResult)collectResult;
        }

        /// <summary>
        /// Collection order matters: keys, periods and rights are gathered only after master data
        /// and name succeed. It returns true only when the final result is exactly Ok.
        /// </summary>
        private Boolean CollectValues()
        {
            CollectValue.CollectResult collectResult = CollectMasterData();

            if (CollectValue.IsOk(collectResult))
            {
                collectResult = CollectPerson();
            }

            if (CollectValue.IsOk(collectResult))
            {
                collectResult = CollectKeys();
            }

            if (CollectValue.IsOk(collectResult))
            {
                collectResult = CollectValidityPeriods();
            }

            if (CollectValue.IsOk(collectResult))
            {
                collectResult = CollectGroupAccessRights();
            }

            if (CollectValue.IsOk(collectResult))
            {
                collectResult = CollectDirectAccessRights();
            }

            if (CollectValue.IsOk(collectResult))
            {
                collectResult = CollectNote();
            }

            if (!CollectValue.IsOk(collectResult))
            {
                CollectValue.ShowCollectMessage(collectResult);
            }

            return collectResult == CollectValue.CollectResult.Ok;
        }

        /// <summary>
        /// The add button reads Add or Change and the delete button is enabled according to
        /// imagePresent. When EnvironmentSetup.UseStamdataPicture is set, both buttons are disabled
        /// instead, overriding the first part.
        /// </summary>
        private void AdjustMasterDataImageControls(Boolean imagePresent)
        {
            if (!imagePresent)
            {
                this.buttonStamdataAddImage.Text = UnilockResources.PersonPicture_Add;
                this.buttonStamdataDeleteImage.Enabled = false;
            }
            else
            {
                this.buttonStamdataAddImage.Text = UnilockResources.PersonPicture_Change;
                this.buttonStamdataDeleteImage.Enabled = true;
            }

            if (EnvironmentSetup.UseStamdataPicture)
            {
                this.buttonStamdataDeleteImage.Enabled = false;
                this.buttonStamdataAddImage.Enabled = false;
            }
            else
            {
                this.buttonStamdataAddImage.Enabled = true;
            }
        }

        /// <summary>
        /// Ignored while m_Populating is set, so filling the controls does not mark the person
        /// dirty. The checks below only OR into IsDirty, so any one source is enough and none of
        /// them clears it.
        /// </summary>
        protected override void OnDirtyCheck(Object sender, EventArgs e)
        {
            if (m_Populating)
            {
                return;
            }

            base.OnDirtyCheck(sender, e);

            this.IsDirty |= this.m_GroupsSelectionView.IsDirty;

            this.IsDirty |= AreKeysDirty();

            // The picture name comparison ignores case, so "A.JPG" against an initial "a.jpg" does
            // not count as a change.
            this.IsDirty |= !string.Equals(m_PictureFilename, m_InitialPictureFileName, StringComparison.CurrentCultureIgnoreCase);

            if (this.IsDirty)
            {
                AdjustPersistenceButtons();
            }
        }

        /// <summary>
        /// Uses |= rather than ||, so all four key containers are asked even after one reports a
        /// change.
        /// </summary>
        private Boolean AreKeysDirty()
        {
            Boolean isDirty = false;
            isDirty |= this.keyContainerNormal.IsObjectDirty();
            isDirty |= this.keyContainer2.IsObjectDirty();
            isDirty |= this.keyContainer3.IsObjectDirty();
            isDirty |= this.keyContainer4.IsObjectDirty();
            return isDirty;
        }

        protected override void SetTabControlStatus()
        {
            SetTabControlStatus(tabControl_Person1);
        }

        /// <summary>
        /// Lets the user pick a control point, then takes a single key code from its log or from a
        /// waiting dialog. It passes that code on as eight hex digits.
        /// </summary>
        private void LoadKeyCodeFromControlPointClicked(Object sender, EventArgs e)
        {
            KeycodeFromKPunkt kkpunkt = new KeycodeFromKPunkt();

            if (kkpunkt.ShowDialog() == DialogResult.OK)
            {
                string kpunktName = kkpunkt.KPunktName;
                Int64 kpunktOid = kkpunkt.KPunktOID;

                List<UInt32> keyCodes;
                // Asks the service for key codes, passing the dialog's LastLogNumber and the
                // chosen control point OID.
                ULServiceClient.UniqueInstance.Data.GetKeyDataFromLog(out keyCodes, kkpunkt.LastLogNumber, kpunktOid);

                // When the log holds no codes, the waiting dialog is shown. Abort gives a warning,
                // any other non-OK result returns silently, and OK supplies the dialog's codes.
                if (keyCodes.Count == 0)
                {
                    WaitForKeycodeDlg wfk = new WaitForKeycodeDlg()
                                            {
                                                m_KPunktOID = kpunktOid,
                                                KPunktName = kpunktName,
                                                LastLogNumber = kkpunkt.LastLogNumber
                                            };

                    DialogResult result = wfk.ShowDialog();
                    if (result == DialogResult.Abort)
                    {
                        string message = string.Format(AdgangsEditorResources.ObjectPerson_NoKeyInControlPoint, kpunktName);
                        this.ShowMessageBox(message, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                        return;
                    }

                    if (result != DialogResult.OK)
                    {
                        return;
                    }
                    else
                    {
                        keyCodes = wfk.m_KeyCodes;
                    }
                }

                // Counts distinct codes and stops at the second one. Repeated reads of one key,
                // such as [0x1A, 0x1A], are accepted; [0x1A, 0x2B] is rejected, and an empty list
                // also ends in the warning.
                HashSet<UInt32> keySet = new HashSet<UInt32>();
                foreach (UInt32 keyCode in keyCodes)
                {
                    keySet.Add(keyCode);
                    if (keySet.Count > 1)
                    {
                        break;
                    }
                }

                if (keySet.Count == 1)
                {
                    // Formats the code as eight upper-case hex digits with leading zeros, so 26
                    // becomes "0000001A". KeydataReceived then works from
                    // m_ExternalKeyDataReceived.
                    string strKeyCode = string.Format("{0:X8}", keySet.First());
                    m_ExternalKeyDataReceived = new StringBuilder(strKeyCode);
                    KeydataReceived();
                }
                else
                {
                    string message = string.Format(AdgangsEditorResources.ObjectPerson_OnlyOneKeyInControlpoint, kpunktName);
                    this.ShowMessageBox(message, UnilockResources.Global_UniLockNetTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
                }
            }
        }

        private void OnDeleteImageButtonClick(Object sender, EventArgs e)
        {
            // Any picture-loading thread still referenced is aborted and discarded before the
            // image is cleared.
            if (m_LoadPictureThread != null)
            {
                m_LoadPictureThread.Abort();
                m_LoadPictureThread = null;
                AdjustMasterDataImageControls(true);
            }

            // The filename must be emptied before OnDirtyCheck, which compares it with the initial
            // filename to decide whether removing the picture is a change.
            SetPersonImage(null);
            m_PictureFilename = string.Empty;
            OnDirtyCheck(sender, e);
            AdjustMasterDataImageControls(false);
        }

        protected override void OnAdd(Object sender, EventArgs e)
        {
            // Base handling runs first; afterwards the tabs are enabled and the cursor is placed
            // in the first-name box, ready for a new person.
            base.OnAdd(sender, e);
            this.SetTabControlStatus(this.tabControl_Person1, true);
            this.tbFirstName_Data1.Focus();
            this.tbFirstName_Data1.SelectAll();
        }

        protected override void OnAddEqual(Object sender, EventArgs e)
        {
            base.OnAddEqual(sender, e);
            this.tbFirstName_Data1.Focus();
            this.tbFirstName_Data1.SelectAll();
        }

        private void OnAddImageButtonClick(Object sender, EventArgs e)
        {
            // The image is loaded from the service only when the dialog returned a new filename.
            // IsOkOrEmptyResult lets an empty result through to the conversion as well.
            if (GetNewImage())
            {
                byte[] bytes;
                if (ULServiceClient.UniqueInstance.Data.LoadPicture(out bytes, false, m_PictureFilename).IsOkOrEmptyResult)
                {
                    this.SetPersonImage(ImageConversion.ByteArrayToImage(bytes));
                }
            }

            // The dirty check and the button update run only when the navigation control holds
            // objects, and they run even if the dialog was cancelled.
            if (NumberOfObjects(this.m_FocusedNavigationCtrl) > 0)
            {
                OnDirtyCheck(sender, e);
                AdjustMasterDataImageControls(true);
            }
        }

        /// <summary>
        /// Opens the picture dialog at its last position, folder width and size; the size is
        /// restored only when both dimensions are positive. It returns true only when the user
        /// pressed OK with a non-empty path, which then replaces m_PictureFilename.
        /// </summary>
        private Boolean GetNewImage()
        {
            Boolean getNewImage = false;
            ViewPictures viewPictures = new ViewPictures(ULServiceClient.UniqueInstance.Data);
            viewPictures.InitialFilename = m_PictureFilename;
            viewPictures.Position = new Point(this.m_SelectPictureDialogPosition.X, this.m_SelectPictureDialogPosition.Y);
            viewPictures.FolderWidth = m_SelectPictureFolderWidth;

            if (m_SelectPictureDialogSize.Width > 0 && m_SelectPictureDialogSize.Height > 0)
            {
                viewPictures.Size = new Size(m_SelectPictureDialogSize.Width, m_SelectPictureDialogSize.Height);
            }

            if (viewPictures.ShowDialog(this) == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(viewPictures.FileAndPathname))
                {
                    m_PictureFilename = viewPictures.FileAndPathname;
                    getNewImage = true;
                }
            }

            // The dialog geometry is saved whatever the result, so the next opening reuses the
            // position and size the user left.
            m_SelectPictureDialogPosition = viewPictures.Location;
            m_SelectPictureDialogSize = viewPictures.Size;
            m_SelectPictureFolderWidth = viewPictures.FolderWidth;
            return getNewImage;
        }

        /// <summary>
        /// Shows the full text as a tooltip only when the rendered text is wider than the box;
        /// otherwise null is set, which removes any earlier tooltip.
        /// </summary>
        private void SetToolTip(Object sender)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                string toolTipText = null;
                Size messageSize = TextRenderer.MeasureText(tb.Text, tb.Font);
                if (messageSize.Width > tb.Width)
                {
                    toolTipText = tb.Text;
                }

                this.toolTipPersons.SetToolTip(tb, toolTipText);
            }
        }

        /// <summary>
        /// Fills the PIN box with a random code sized by EnvironmentSetup.NumberOfPinCodeDigits.
        /// Because NextSecureRandom excludes its upper bound, 3 digits give 100 to 998, 5 give
        /// 10000 to 65534, and any other setting gives 1000 to 9998.
        /// </summary>
        private void ButtonNoegler1Click(Object sender, EventArgs e)
        {
            if (EnvironmentSetup.NumberOfPinCodeDigits == 3)
            {
                tbPinCode.Text = NextSecureRandom(100, 999).ToString();
            }
            else if (EnvironmentSetup.NumberOfPinCodeDigits == 5)
            {
                tbPinCode.Text = NextSecureRandom(10000, 65535).ToString();
            }
            else
            {
                tbPinCode.Text = NextSecureRandom(1000, 9999).ToString();
            }
        }

        /// <summary>
        /// Draws four bytes from the cryptographic generator, reads them as a UInt32 and reduces
        /// them modulo (max - min), so the result lies in [min, max). For example, min 1000 and max
        /// 9999 give a remainder of 0 to 8998 and a result of 1000 to 9998. maxValue must be
        /// greater than minValue.
        /// </summary>
        private static Int32 NextSecureRandom(Int32 minValue, Int32 maxValue)
        {
            byte[] buffer = new byte[4];
            using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(buffer);
            }

            UInt32 randomValue = BitConverter.ToUInt32(buffer, 0);
            return minValue + (Int32)(randomValue % (UInt32)(maxValue - minValue));
        }

        /// <summary>
        /// Every character must be a digit; an empty box passes. The error is always attached to
        /// tbPinCode whatever the sender, and cancelling keeps the focus in the box.
        /// </summary>
        private void TextBoxNoegler20Validating(Object sender, CancelEventArgs e)
        {
            Boolean isValid = true;
            String test = ((TextBox)sender).Text;
            Int32 length = test.Length;
            for (Int32 index = 0; index < length; index++)
            {
                isValid &= Char.IsDigit(test[index]);
            }

            if (!isValid)
            {
                this.errorProvider.SetError(this.tbPinCode, AdgangsEditorResources.ObjectPerson_ValidationTrace1);
                e.Cancel = true;
            }
        }

        private void TextBoxNoegler20Validated(Object sender, EventArgs e)
        {
            // Clears every error on the provider, not only the PIN error.
            this.errorProvider.Clear();
        }

        private void ValidityActiveCheckedChanged(Object sender, EventArgs e)
        {
            // Changes made while populating are ignored; otherwise the period controls are enabled
            // or disabled before the current validity is recalculated.
            if (this.m_Populating)
            {
                return;
            }

            SetValidityPeriodControlsEnabled();
            SetCurrentValidity();
        }

        private void UiOnValidityPeriodsRefreshed(Object sender, PeriodsStatusEventArgs e)
        {
            SetCurrentValidity();
        }

        private void UiOnValidityPeriodsUpdated(Object sender, EventArgs e)
        {
            // A change to the periods only triggers the dirty check; the periods themselves are
            // collected later in CollectValidityPeriods.
            OnDirtyCheck(null, EventArgs.Empty);
        }

        private void AdjustSelectUnselectDirectRightsButtons()
        {
            // The buttons and count labels are updated only when the operator may edit a person's
            // door rights; without that right they keep their current state. Each count label is
            // hidden when nothing is selected.
            if (OperatorSession.CurrentSession.Permissions.CompliesWithAccessRight(UniLockObjectType.PersonAdgang, UniLockObjectType.PersonKPunkt, AccessRight.Edit))
            {
                this.m_AdgangButtonAddKPunkt.Enabled = this.ValgbareKPunkter.RowsSelected > 0;
                this.lblAddDoorCount.Visible = this.ValgbareKPunkter.RowsSelected > 0;
                this.lblAddDoorCount.Text = this.ValgbareKPunkter.RowsSelected.ToString();

                this.m_AdgangButtonRemoveKPunkt.Enabled = this.ValgteKPunktTabel.RowsSelected > 0;
                this.lblRemoveDoorCount.Visible = this.ValgteKPunktTabel.RowsSelected > 0;
                this.lblRemoveDoorCount.Text = this.ValgteKPunktTabel.RowsSelected.ToString();
            }
        }

        /// <summary>
        /// Reads a group's control point rights through a per-group cache. On a miss it asks the
        /// service and turns a null list into an empty one. The list is cached only on OK, so after
        /// a failure the next call asks the service again, while the caller still receives the list
        /// and the error result.
        /// </summary>
        private UniLockDBResult LoadAccessRights(Int64 groupOid, out List<dbGroupControlPointAccessRight> accessRights)
        {
            UniLockDBResult result = UniLockDBResult.OK;
            if (!m_EditCachedGroupAccessRights.TryGetValue(groupOid, out accessRights))
            {
                result = ULServiceClient.UniqueInstance.Data.LoadPersistedULAdgangsrettighederForGroup(groupOid, out accessRights);
                if (accessRights == null)
                {
                    accessRights = new List<dbGroupControlPointAccessRight>();
                }
                if (result == UniLockDBResult.OK)
                {
                    m_EditCachedGroupAccessRights[groupOid] = accessRights;
                }
            }
            return result;
        }

        /// <summary>
        /// Assigns the chosen timetable to every highlighted row in the selected door grid. If no
        /// timetable is selected, the first one is selected automatically.
        /// </summary>
        private void MoveSelectedTimetable()
        {
            if (this.ValgbareTidstabeller.RowsSelected == 0 && this.ValgbareTidstabeller.NumberOfRows > 0)
            {
                this.ValgbareTidstabeller.DataRows[0].IsSelected = true;
            }

            if (this.ValgbareTidstabeller.RowsSelected == 0)
            {
                return;
            }

            DataRow selectedTimeTable = this.ValgbareTidstabeller.SelectedRows[0] as DataRow;
            if (selectedTimeTable == null)
            {
                return;
            }
          
            foreach (DataRow valgtKPunktRow in this.ValgteKPunktTabel.SelectedRows)
            {
                CellRow cr = valgtKPunktRow;
                // The timetable tag goes into both columns 2 and 3 and its display value into
                // column 3; CollectDirectAccessRights later reads the timetable OID from column
                // 3's tag.
                cr.Cells[2].Tag = selectedTimeTable.Cells[1].Tag;
                cr.Cells[3].Tag = selectedTimeTable.Cells[1].Tag;
                cr.Cells[3].Value = selectedTimeTable.Cells[1].Value;
            }

            CalculateEffektiveAdgangsRettigheder();

            OnDirtyCheck(null, EventArgs.Empty);
        }

        /// <summary>
        /// Moves the highlighted selectable doors into the selected grid, each paired with the
        /// chosen timetable. Afterwards it recalculates effective rights, rechecks dirty state and
        /// refreshes the counts.
        /// </summary>
        private void MoveSelectedControlPoint()
        {
            if (ValgbareKPunkter.RowsSelected == 0)
            {
                return;
            }

            // If no timetable is selected, the first one is selected automatically; without any
            // timetable no door is added.
            if (ValgbareTidstabeller.RowsSelected == 0 && ValgbareTidstabeller.NumberOfRows > 0)
            {
                ValgbareTidstabeller.DataRows[0].IsSelected = true;
            }

            if (ValgbareTidstabeller.RowsSelected == 0)
            {
                return;
            }

            // Door rows get the control point image and the timetable cell gets the
            // timetable-control-point image, both looked up by object type in the base image list.
            Int32 doorImageIndex = ImageIndexFromType(UniLockObjectType.KPunkt);
            Int32 doorAndGroupImageIndex = ImageIndexFromType(UniLockObjectType.TidstabelKPunkt);

            Image doorImage = ImageListBase.Images[doorImageIndex];
            Image doorAndTimeImage = ImageListBase.Images[doorAndGroupImageIndex];

            List<DataRow> newRows = new List<DataRow>();
            DataRow selectedTimeTable = this.ValgbareTidstabeller.SelectedRows[0] as DataRow;

            if (selectedTimeTable == null)
            {
                return;
            }

            foreach (DataRow valgbarKPunktRow in this.ValgbareKPunkter.SelectedRows)
            {
                // Each new row carries the door's tag, image and name, and the timetable's tag,
                // image and name, copied from column 1 of the source rows.
                DataRow newRow = ValgteKPunktTabel.CreateAndAddRow(new DataRowValues(
                                                                                     new DataCellValues(valgbarKPunktRow.Cells[1].Tag, doorImage, valgbarKPunktRow.Cells[1].Value),
                                                                                     new DataCellValues(selectedTimeTable.Cells[1].Tag, doorAndTimeImage, selectedTimeTable.Cells[1].Value)));
                newRows.Add(newRow);
            }

            // Only the newly added rows stay selected, so a following timetable change applies to
            // exactly these doors.
            ValgteKPunktTabel.ClearSelection();
            foreach (DataRow newRow in newRows)
            {
                newRow.IsSelected = true;
            }

            // The moved doors leave the selectable grid, so the same door cannot be added twice.
            ValgbareKPunkter.RemoveSelectedRows();

            CalculateEffektiveAdgangsRettigheder();

            OnDirtyCheck(null, EventArgs.Empty);
            ShowNumberOfDoorsAndTimeTables();
        }

        /// <summary>
        /// The add-door button has no logic of its own; MoveSelectedControlPoint does all the work.
        /// </summary>
        private void AddKPunktRettighedClick(Object sender, EventArgs eventArgs)
        {
            MoveSelectedControlPoint();
        }
    }
}
