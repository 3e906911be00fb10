using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels
{
    /// <summary>
    /// A child setup panel, should only be used from a parent setup panel. (Has a reference to a
    /// frmSyvoto->this.ViewDirty).
    /// </summary>
    public class ChildSetupPanel : SetupPanelBase
    {
        /// <summary>
        /// Created only by the parameterless constructor; the host constructor leaves it null,
        /// which Dispose allows for.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// A child setup panel, should only be used from a parent setup panel. (Has a reference to a
        /// frmSyvoto->this.ViewDirty).
        /// </summary>
        public ChildSetupPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A child setup panel, should only be used from a parent setup panel. (Has a reference to a
        /// frmSyvoto->this.ViewDirty) with values.
        /// </summary>
        public ChildSetupPanel(UIBase host, UniLockObjectType objectType, SetupValues setupValues = null) :
            base(host, objectType, setupValues)
        {
        }

        /// <summary>
        /// Not serialized by the designer; the owner must assign it after construction, as nothing
        /// in this class sets it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        /// <summary>
        /// ViewDirty The property reference pointer default value must be set to Host (this) by the
        /// ChildSetupPanel. Default is a "null" reference (forgot to do this when instance is made)
        /// </summary>
        public IViewDirty ViewDirty { get; set; }

        /// <summary>
        /// If a ViewDirty property is not set, a default value of 'true' is returned.
        /// </summary>
        /// <returns></returns>
        protected bool IsViewDirty()
        {
            // An unset ViewDirty is logged and counted as dirty, so missing wiring errs towards
            // reporting unsaved changes.
            if (ViewDirty != null)
                return ViewDirty.IsDirty;
            SyvotoTrace.Tracer.TraceError("ChildSetupPanel::IsViewDirty  ViewDirty property not initialized !!");
            return true;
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
            this.components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
