/*
 * Contract for the workspace around the main form. It tracks the current form and stores and
 * restores the workspace layout. It creates window managers for a given form or for the whole
 * workspace, and counts or finds open child forms by type.
 */
using System;
using System.Windows.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
  public interface IWindowController<TObjectTypeInfo>    
  {
    Form MainForm { get; }
    Form CurrentForm { get; set; }

    void InitializeWorkspaceLayout();
    void StoreWorkspaceLayout();

    IWindowManager<TObjectTypeInfo> CreateWindowManager(
        Form form);

    IWindowManager<TObjectTypeInfo> CreateWindowManagerForWorkspace();

    int OpenChildFormCount { get; }
    int GetOpenChildFormCount<TFormType>();
    Form FindForm<TFormType>() where TFormType : class;
    Form FindForm(Type type);

    ULControlManager<TObjectTypeInfo> ControlManager { get; }
  }
}
