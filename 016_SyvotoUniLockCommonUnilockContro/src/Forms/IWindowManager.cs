/*
 * Contract for managing the windows of a workspace. It loads and saves layouts by window number,
 * and opens object forms by object kind or by OID. It opens child forms by ChildFormKind or type,
 * and closes child forms with or without forcing, optionally sparing listed forms or types.
 */
using System;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
  public interface IWindowManager<TObjectTypeInfo>
  {
    bool LayoutComplete { get; }
    IWindowController<TObjectTypeInfo> Workspace { get; }

    void LoadWindowLayout(int windowNumber, long? instanceId = null);
    void SaveWindowLayout(int windowNumber);

    /// <summary>
    /// Object forms default to the ObjectList view and tab page 0; only this overload, which takes
    /// the object kind, accepts isSubWindow.
    /// </summary>
    Form ShowObjectForm(
        TObjectTypeInfo objectKind,
        ObjectViewKind viewKind = ObjectViewKind.ObjectList,
        int selectedTabPage = 0,
        bool isSubWindow = false);

    Form ShowObjectForm(
        long objectOID,
        ObjectViewKind viewKind = ObjectViewKind.ObjectList,
        int selectedTabPage = 0);

    Form ShowChildForm(
        ChildFormKind formKind);
    Form CreateClientFormFromType(
        Type clientFormType);

    TObjectTypeInfo GetObjectTypeForWindow(
        Form anyForm);
    void CreateNonPersistedMDIChild(
        Form childForm);
    void ShowNonPersistedChild<TForm>(
        bool showModel);
    void ShowNonPersistedChild<TForm>(
        bool showModel,
        bool showTopMost);
    DialogResult ShowChildFormWithResult(
        Form childForm);
  
    void ForceCloseAllChildForms();
    /// <summary>
    /// Both exclusion overloads use params, so a call with no arguments binds to the parameterless
    /// overload above.
    /// </summary>
    void ForceCloseAllChildForms(params IULForm[] exclusionList);
    void ForceCloseAllChildForms(params Type[] exclusionList);

    void CloseAllChildForms();
    void CloseAllChildForms(
        params IULForm[] exclusionList);

    void ResizeMainFormForSetup();

    void SetWindowLayout(
        HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
        System.Windows.Forms.VisualStyles.VerticalAlignment verticalAlignment
            = System.Windows.Forms.VisualStyles.VerticalAlignment.Top);
  }   
}
