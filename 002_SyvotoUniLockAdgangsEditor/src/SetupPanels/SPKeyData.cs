using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.AdgangsEditor.Controls;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    public partial class SPKeyData : SetupPanelBase
    {
        /*
         #####   #####    ####     ##    #####   #   ####     ##    #####   
        #        #    #  #    #   #  #     #     #  #    #   #  #     #     
         #####   #    #  #    #  #    #    #     #  #       #    #    #     
             #   #####   #    #  ######    #     #  #  ###  ######    #     
        #    #   #   #   #    #  #    #    #     #  #    #  #    #    #     
         ####    #    #   ####   #    #    #     #   ####   #    #    #     
        */

        public SPKeyData (UIBase host)
            : base (host, UniLockObjectType.SetupPageKeyAndPincode)
        {
            InitializeComponent () ;
        }

        /*
        #    #   ####   ######  #    #    ##    #    #   ####    ####   
        ##  ##  #    #  #       #    #   #  #   ##   #  #       #    #  
        # ## #  #       #####   #    #  #    #  # #  #   ####   #       
        #    #  #  ###  #       # ## #  ######  #  # #       #  #  ###  
        #    #  #    #  #       ##  ##  #    #  #   ##  #    #  #    #  
        #    #   ####   ######  #    #  #    #  #    #   ####    ####   
        */

        #region Methods to override

        public override void Activating (bool active)
        {
        }

        public override void Enabling (bool enable = true)
        {
        }

        public override UniLockDBResult Populate ()
        {
            UniLockDBResult retVal ;
            try {
                // The result can be OK while m_IndstillingsOmgivelse is still null, so the check
                // boxes are filled only when it is set. Persist relies on this object having been
                // loaded.
                retVal = ULServiceClient.UniqueInstance.Data.LoadEnvironmentSetup (out m_IndstillingsOmgivelse) ;
                if (retVal.IsOk) {
                    // IsPopulating makes DirtyCheck a no-op, so filling the controls and running
                    // the handlers below never marks the page as changed.
                    IsPopulating = true ;
                    if (m_IndstillingsOmgivelse != null) {
                        checkBox_Setup_Noegledata1.Populate (m_IndstillingsOmgivelse.BrugAlleCifreTilBeregningAfNoeglekode) ;
                        checkBox_Setup_Noegledata2.Populate (m_IndstillingsOmgivelse.HidePinCodeFromOperator) ;
                        // The stored hide setting is kept apart from the check box, so Persist can
                        // tell a switch from shown to hidden and ask for confirmation only then.
                        m_HidePinCode = m_IndstillingsOmgivelse.HidePinCodeFromOperator ;
                        checkBox_Setup_Noegledata3.Populate (m_IndstillingsOmgivelse.UniquePinCodes) ;
                        checkBox_Setup_Noegledata4.Populate (m_IndstillingsOmgivelse.IndividualPinOnLevel0And1) ;
                    }
                    // Vælg antallet af cifre for systemgenererede PIN-koder.
                    SetRadiobuttonSelectionForPinLength () ;
                    // Følgefunktioner efter initialisering af indstillinger.
                    UiOnChangePinHiding (sender: checkBox_Setup_Noegledata2, e: null) ;
                    // The handlers are called directly to set the enabled states for the loaded
                    // values. They cast sender to CheckBox, so a check box must be passed; e is
                    // not read.
                    UiOnChangeUniquePinSetting (sender: checkBox_Setup_Noegledata3, e: null) ;
                    IsPopulating = false ;
                    // This runs once after IsPopulating is cleared and measures the controls
                    // against the values just loaded.
                    DirtyCheck () ;
                }
            }
            catch {
                retVal = UniLockDBResult.Error ;
            }
            return retVal ;
        }

        public override UniLockDBResult Persist ()
        {
            // None is returned when nothing is dirty and nothing is saved.
            UniLockDBResult retVal = UniLockDBResult.None ;
            try {
                if (IsDirty) {
                    m_IndstillingsOmgivelse.BrugAlleCifreTilBeregningAfNoeglekode = checkBox_Setup_Noegledata1.Checked ;
                    bool okToSave ;
                    // Skift fra ikke-skjul til skjul.
                    if (checkBox_Setup_Noegledata2.Checked && m_HidePinCode != checkBox_Setup_Noegledata2.Checked) {
                        m_IndstillingsOmgivelse.HidePinCodeFromOperator = checkBox_Setup_Noegledata2.Checked = (DialogResult.Yes == UMessageBox.Show (
                            text: AdgangsEditorResources.Setup_HidePinCodeEnabled,
                            caption: "",
                            buttons: MessageBoxButtons.YesNo,
                            icon: MessageBoxIcon.Warning
                        )) ;
                    }
                    else {
                        m_IndstillingsOmgivelse.HidePinCodeFromOperator = checkBox_Setup_Noegledata2.Checked ;
                    }

                    // The radio buttons map to 3, 4 and 5 digits, the same mapping as
                    // SetRadiobuttonSelectionForPinLength. If none is checked, the loaded digit
                    // count is kept.
                    if (radioButton_Setup_Noegledata1.Checked) {
                        m_IndstillingsOmgivelse.NumberOfPinCodeDigits = 3 ;
                    }
                    else if (radioButton_Setup_Noegledata2.Checked) {
                        m_IndstillingsOmgivelse.NumberOfPinCodeDigits = 4 ;
                    }
                    else if (radioButton_Setup_Noegledata3.Checked) {
                        m_IndstillingsOmgivelse.NumberOfPinCodeDigits = 5 ;
                    }
                    // OBS OBS Slet inkorrekte PIN-koder.
                    okToSave = true ;
                    Dictionary<long, string> conflictList ;
                    // The conflict check runs only when unique PIN codes are being switched on:
                    // the box is ticked and differs from the bool in its Tag. A Tag that is not a
                    // bool makes the cast throw, and Persist then returns Error.
                    if (checkBox_Setup_Noegledata3.Checked && checkBox_Setup_Noegledata3.Checked != (bool)checkBox_Setup_Noegledata3.Tag && !ULServiceClient.UniqueInstance.Data.CanMakePINCodesUnique (out conflictList)) {
                        StringBuilder sb = new StringBuilder () ;
                        sb.AppendFormat ("Der er {0} personer med PIN-koder der ikke er entydige.", conflictList.Count) ;
                        sb.AppendLine () ;
                        sb.AppendLine ("Disse personers PIN-koder vil blive slettet:") ;
                        sb.AppendLine () ;
                        // At most 10 names are listed, so the byte counter never gets past 10.
                        // Example: 25 conflicts list 10 names, then "Med flere", and both
                        // sentences give 25.
                        byte c = 0 ;
                        foreach (string name in conflictList.Values) {
                            sb.AppendLine (name) ;
                            c++ ;
                            if (c >= 10) break ;
                        }
                        // This holds only when the list was cut off at 10 names.
                        if (c < conflictList.Count) {
                            sb.AppendLine ("Med flere..........") ;
                        }
                        sb.AppendLine () ;
                        sb.AppendFormat ("Må disse {0} personers PIN-koder blive slettet?", conflictList.Count) ;

                        DialogResult dialog = UMessageBox.Show (
                            text: sb.ToString (),
                            caption: "",
                            buttons: MessageBoxButtons.YesNo,
                            icon: MessageBoxIcon.Question
                        ) ;
                        // Ja:  Person's PIN-kode slettes når ikke entydig værdi kan genskabes.
                        if (dialog == DialogResult.Yes) {
                            // okToSave stays true, so the setup is still saved below and the save
                            // result replaces this one.
                            retVal = ULServiceClient.UniqueInstance.Data.ResetAllPINCodes (conflictList) ;
                        }
                        else if (dialog != DialogResult.None) {
                            checkBox_Setup_Noegledata3.Checked = false ;
                            checkBox_Setup_Noegledata4.Checked = (bool)checkBox_Setup_Noegledata4.Tag ;
                            okToSave = false ;
                            retVal = UniLockDBResult.UserAborted ;
                        }
                    }
                    // This is written after the dialog, so a refused switch leaves the reverted
                    // values in the object even though nothing is saved.
                    m_IndstillingsOmgivelse.UniquePinCodes = checkBox_Setup_Noegledata3.Checked ;
                    m_IndstillingsOmgivelse.IndividualPinOnLevel0And1 = checkBox_Setup_Noegledata4.Checked ;
                    if (okToSave) {
                        long lOID ;
                        retVal = ULServiceClient.UniqueInstance.Data.SaveEnvironmentSetup (out lOID, m_IndstillingsOmgivelse, SessionInfo, true, true) ;
                        // The object takes the OID returned by the save.
                        m_IndstillingsOmgivelse.OID = lOID ;
                    }
                }
            }
            catch {
                retVal = UniLockDBResult.Error ;
            }
            return retVal ;
        }

        public override void Closing ()
        {
        }

        #endregion Methods to override

        /*
        ######  #    #  ######  #    #  #####    ####   
        #       #    #  #       ##   #    #     #       
        #####   #    #  #####   # #  #    #      ####   
        #       # ## #  #       #  # #    #          #  
        #       ##  ##  #       #   ##    #     #    #  
        #        ##  ##  ######  #    #    #      ####   
        */

        #region Public methods

        public override void ObjectHasChanged (ObjectChangedEvent changeType, UniLockObjectType objectType, long objectOid, string objectName)
        {
            // Reloading when the setup changes elsewhere happens only while there are no unsaved
            // edits, so pending changes are not overwritten.
            if (objectType == UniLockObjectType.EnvironmentSetup  && !IsDirty) {
                Populate () ;
            }
        }

        #endregion Public methods

        /*
        #####   #####   #  #    #   ##    ##### 
        #    #  #    #  #  #    #  #  #     #   
        #    #  #    #  #  #    # #    #    #   
        #####   #####   #  #    # ######    #   
        #       #   #   #   #  #  #    #    #   
        #       #    #  #    ##   #    #    #   
        */

        #region Private / Protected methods

        /// <summary>
        /// Verificer om noget er ændret i komponenterne.
        /// </summary>
        protected override void DirtyCheck ()
        {
            if (!IsPopulating) {
                IsDirty = false ;   // Forceret ændring. Ellers kan ændringen ikke blive Clean.
                IsDirty |= checkBox_Setup_Noegledata1.IsDirty () ;
                IsDirty |= checkBox_Setup_Noegledata2.IsDirty () ;
                IsDirty |= checkBox_Setup_Noegledata3.IsDirty () ;
                IsDirty |= checkBox_Setup_Noegledata4.IsDirty () ;
                IsDirty |= radioButton_Setup_Noegledata1.IsDirty () ;
                IsDirty |= radioButton_Setup_Noegledata2.IsDirty () ;
                IsDirty |= radioButton_Setup_Noegledata3.IsDirty () ;
                // The base check runs only after the flag has been rebuilt from all seven
                // controls.
                base.DirtyCheck () ;
            }
        }

        private void UiOnChangePinDigitsUsage (object sender, EventArgs e)
        {
            DirtyCheck () ;
        }

        // Funktioner der gøres utilgængelig når "nøglepinkoder" skjules for operatør.
        private void UiOnChangePinHiding (object sender, EventArgs e)
        {
            // A ticked box means PIN codes are hidden. While hidden, the PIN length cannot be
            // chosen.
            bool enable = ((CheckBox)sender).Checked ;
            label_Setup_Noegledata1.Enabled = !enable ;
            radioButton_Setup_Noegledata1.Enabled = !enable ;
            radioButton_Setup_Noegledata2.Enabled = !enable ;
            radioButton_Setup_Noegledata3.Enabled = !enable ;
            DirtyCheck () ;
        }

        private void UiOnChangePinLength (object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button losing the check and for the one gaining
            // it. Reacting only to the checked one runs the check once per switch.
            if (!((RadioButton)sender).Checked) return ;
            DirtyCheck () ;
        }

        private void UiOnChangeUniquePinSetting (object sender, EventArgs e)
        {
            // Individual PINs on levels 0 and 1 can be changed only while unique PIN codes are on.
            checkBox_Setup_Noegledata4.Enabled = ((CheckBox)sender).Checked ;
            DirtyCheck () ;
        }

        // Generisk funktion for dirty-check.
        private void UiDoDirtyCheck (object sender, EventArgs e)
        {
            DirtyCheck () ;
        }

        private void SetRadiobuttonSelectionForPinLength ()
        {
            if(m_IndstillingsOmgivelse != null) {
                // A stored count outside 3–5 leaves all three unchecked, and Persist then keeps
                // that count.
                radioButton_Setup_Noegledata1.Populate (m_IndstillingsOmgivelse.NumberOfPinCodeDigits == 3) ;
                radioButton_Setup_Noegledata2.Populate (m_IndstillingsOmgivelse.NumberOfPinCodeDigits == 4) ;
                radioButton_Setup_Noegledata3.Populate (m_IndstillingsOmgivelse.NumberOfPinCodeDigits == 5) ;
            }
        }

        #endregion Private / Protected methods

        /*
        #    #   ####   #    #  ######  #####    ####    ####   
        #    #  #    #  ##   #  #       #    #  #       #       
        #    #  #    #  # #  #  #####   #    #   ####    ####   
        #    #  #    #  #  # #  #       #####        #       #  
        #    #  #    #  #   ##  #       #   #   #    #  #    #  
         ####    ####   #    #  ######  #    #   ####    ####   
        */

        #region Members

        private dbIndstillingsOmgivelse m_IndstillingsOmgivelse ;
        private bool m_HidePinCode ;

        #endregion Members

    }  // SPKeyData - Public class
}  // Syvoto.UniLock.AdgangsEditor.SetupPanels
