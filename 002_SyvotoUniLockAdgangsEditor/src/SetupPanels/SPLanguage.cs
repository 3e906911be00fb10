/*
 * Shows and saves the program's display language as a pair of Danish/English radio buttons.
 * Populate asks the data service for the stored language, keyed by machine name or operator id. It
 * maps the returned tag to one of the two buttons, then runs DirtyCheck. Both buttons feed
 * CheckedChanged into OnDataChanged. Persist only acts when the page is dirty, and then hands the
 * chosen culture tag to the open Editor form. A Language change notice reloads the page only when
 * no edits are pending.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    /// <summary>
    /// The program language of this PC (or of the logged-in operator when the operator module is
    /// on): Danish or English. Saving applies it through the editor, as its language menu does.
    /// </summary>
    public class SPLanguage : SetupPanelBase
    {
        /// <summary>
        /// These are the culture tags passed to Editor.SelectLanguage: English whenever rbEnglish
        /// is checked, Danish otherwise.
        /// </summary>
        private const string LANGUAGE_DANISH = "da-DK";
        private const string LANGUAGE_ENGLISH = "en-US";

        private System.ComponentModel.IContainer components;
        private GroupBox gbLanguage;
        private PictureBox pbDanish;
        private PictureBox pbEnglish;
        private RadioButton rbDanish;
        private RadioButton rbEnglish;
        private Label laDescription;

        public SPLanguage(UIBase host)
            : base(host, UniLockObjectType.SetupPageLanguage)
        {
            InitializeComponent();
        }

        public override void Enabling(bool enable = true)
        {
            rbDanish.Enabled = rbEnglish.Enabled = enable;
        }

        /// <summary>
        /// Loads the saved language with the same key the editor uses at login; with none saved the
        /// language now in use is shown.
        /// </summary>
        public override UniLockDBResult Populate()
        {
            UniLockDBResult result;
            try
            {
                // An operator id of 0 means the operator module is off, so IsPc is set and the PC
                // entry is used. Otherwise the logged-in operator's OID selects the entry.
                var oid = OperatorModule.IsEnabled ? OperatorSession.SessionInfo.OperatorOID : 0;
                var language = new DomLanguage
                {
                    IsPc = oid == 0,
                    PcName = Environment.MachineName,
                    OperatorId = oid,
                    IetfLanguageTag = System.Threading.Thread.CurrentThread.CurrentUICulture.Name
                };
                result = ULServiceClient.UniqueInstance.Data.LoadLanguage(ref language);
                // An empty result is accepted alongside OK and normalised to OK, so a PC or
                // operator with nothing stored loads without error.
                if (result.IsOkOrEmptyResult)
                {
                    // DirtyCheck skips its work while IsPopulating is set, so setting the buttons
                    // here is not counted as a user edit.
                    IsPopulating = true;
                    // Every tag whose GetFieldNameCulture result is not FieldShowCultureDK checks
                    // English. Only the Danish field culture checks Danish.
                    bool english = language.IetfLanguageTag.GetFieldNameCulture() != FieldNameCulture.FieldShowCultureDK;
                    rbEnglish.Populate(english);
                    rbDanish.Populate(!english);
                    IsPopulating = false;
                    result = UniLockDBResult.OK;
                }
                // This runs after IsPopulating is cleared, so the dirty flag is recomputed against
                // the freshly loaded state. It also runs when the load returned a failure result.
                DirtyCheck();
            }
            catch (Exception ex)
            {
                // IsPopulating is cleared here too, so an exception thrown while the buttons were
                // being set does not leave later edits untracked.
                IsPopulating = false;
                SyvotoTrace.Tracer.TraceError("SPLanguage::Populate  Exception  {0}", ex.ToString());
                result = UniLockDBResult.Error;
            }
            return result;
        }

        /// <summary>
        /// The editor saves the choice and switches the running program to it.
        /// </summary>
        public override UniLockDBResult Persist()
        {
            // The result starts as None, so a page with no changes returns None rather than OK.
            UniLockDBResult result = UniLockDBResult.None;
            try
            {
                if (IsDirty)
                {
                    // Saving depends on the Editor form being open in the workspace. Without it
                    // the choice is not applied and Error is returned.
                    var editor = WindowManager.Workspace.FindForm<Editor>() as Editor;
                    if (editor != null)
                    {
                        editor.SelectLanguage(rbEnglish.Checked ? LANGUAGE_ENGLISH : LANGUAGE_DANISH);
                        result = UniLockDBResult.OK;
                    }
                    else
                    {
                        result = UniLockDBResult.Error;
                    }
                }
            }
            catch (Exception ex)
            {
                SyvotoTrace.Tracer.TraceError("SPLanguage::Persist  Exception  {0}", ex.ToString());
                result = UniLockDBResult.Error;
            }
            return result;
        }

        public override void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long objectOid, string objectName)
        {
            // The page reloads on language notices only when it is not dirty, so an unsaved choice
            // is not overwritten by the stored one.
            if (objectType == UniLockObjectType.Language && !IsDirty)
            {
                Populate();
            }
        }

        protected override void DirtyCheck()
        {
            if (!IsPopulating)
            {
                // Only rbEnglish is compared: with two exclusive buttons, its state alone decides
                // the choice.
                IsDirty = rbEnglish.IsDirty();
                base.DirtyCheck();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbLanguage = new GroupBox();
            this.pbDanish = new PictureBox();
            this.pbEnglish = new PictureBox();
            this.rbDanish = new RadioButton();
            this.rbEnglish = new RadioButton();
            this.laDescription = new Label();
            this.gbLanguage.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbLanguage
            // 
            this.gbLanguage.Controls.Add(this.laDescription);
            this.gbLanguage.Controls.Add(this.pbDanish);
            this.gbLanguage.Controls.Add(this.rbDanish);
            this.gbLanguage.Controls.Add(this.pbEnglish);
            this.gbLanguage.Controls.Add(this.rbEnglish);
            this.gbLanguage.Location = new Point(17, 35);
            this.gbLanguage.Name = "gbLanguage";
            this.gbLanguage.Size = new Size(500, 160);
            this.gbLanguage.TabIndex = 0;
            this.gbLanguage.TabStop = false;
            this.gbLanguage.Text = "Sprog";
            // 
            // laDescription
            // 
            this.laDescription.Location = new Point(10, 25);
            this.laDescription.Name = "laDescription";
            this.laDescription.Size = new Size(480, 40);
            this.laDescription.Text = "Vælg det sprog programmet skal vises på. Valget gemmes for denne PC, eller for operatøren når operatørstyring er slået til.";
            // 
            // pbDanish / rbDanish
            // 
            this.pbDanish.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.flag_denmark_16x16;
            this.pbDanish.Location = new Point(14, 75);
            this.pbDanish.Size = new Size(16, 16);
            this.pbDanish.TabStop = false;
            this.rbDanish.AutoSize = true;
            this.rbDanish.Location = new Point(38, 74);
            this.rbDanish.Name = "rbDanish";
            this.rbDanish.TabIndex = 1;
            this.rbDanish.Text = "Dansk";
            this.rbDanish.CheckedChanged += new EventHandler(this.OnDataChanged);
            // 
            // pbEnglish / rbEnglish
            // 
            this.pbEnglish.Image = global::Syvoto.UniLock.AdgangsEditor.Properties.Resources.flag_united_kingdom_16x16;
            this.pbEnglish.Location = new Point(14, 105);
            this.pbEnglish.Size = new Size(16, 16);
            this.pbEnglish.TabStop = false;
            this.rbEnglish.AutoSize = true;
            this.rbEnglish.Location = new Point(38, 104);
            this.rbEnglish.Name = "rbEnglish";
            this.rbEnglish.TabIndex = 2;
            this.rbEnglish.Text = "English";
            this.rbEnglish.CheckedChanged += new EventHandler(this.OnDataChanged);
            // 
            // SPLanguage
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbLanguage);
            this.Name = "SPLanguage";
            this.Size = new Size(531, 215);
            this.gbLanguage.ResumeLayout(false);
            this.gbLanguage.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
