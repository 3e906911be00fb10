using System.Windows.Forms;
using Syvoto.UniLock.AdgangsEditor.Controls;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.SetupPanels {
    /// <summary>
    /// The base contract for every setup panel view: populate, persist, dirty tracking and closing.
    /// </summary>
    public interface ISetupPanel : IJumpToObject, IViewPopulate, ISetupPanelPopulateReadOnly, IViewClosing, ISetupPanelDirty {
        /// <summary>
        /// The object type this panel edits; ObjectHasChanged compares against it.
        /// </summary>
        UniLockObjectType ObjectType { get; }
        bool IsLocked { get; }
        /// <summary>
        /// Called when the SPV is shown or hidden (activated).
        /// </summary>
        /// <param name="active"></param>
        void Activating(bool active);

        /// <summary>
        /// Called when the SPV controls are enabled - essentially for handling authorization.
        /// <example>If rights are insufficient, only update is possible and no db editing.</example>
        /// </summary>
        /// <param name="enable"></param>
        void Enabling(bool enable);

        /// <summary>
        /// Called when loads the widget to its data from database (and create initial widget state)
        /// </summary>
        /// <returns></returns>
        UniLockDBResult Populate();

        /// <summary>
        /// Called when the user edits a dataset and prepares this for persist.
        /// </summary>
        /// <returns></returns>
        UniLockDBResult Persist();

        /// <summary>
        /// Clears dirty flags, etc.
        /// </summary>
        void ClearFlags();

        /// <summary>
        /// Shows a user message in the Message Bar.
        /// </summary>
        DialogResult ShowUserMessage();

        /// <summary>
        /// Called when the subject panel changes its object.
        /// If objectType is SPV specific, then object changes are in ignored, it is up to the SPV implementation to act on this.
        /// </summary>
        /// <param name="changeType">type of change</param>
        /// <param name="objectType">type of object</param>
        /// <param name="objectOid">object id</param>
        /// <param name="objectName">object name</param>
        void ObjectHasChanged(ObjectChangedEvent changeType, UniLockObjectType objectType, long objectOid, string objectName);
    }
}
