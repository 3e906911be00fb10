/*
 * Manages the MDI child windows of a workspace's main form. It opens or reactivates object forms
 * and child forms through resolver delegates that BindMethodInvocations stores statically, and it
 * closes children one at a time or in bulk. It restores and persists window bounds through the
 * ULServiceClient data service. LayoutForms reads the saved active-window list, sizes the main
 * form and reopens each saved child through ShowObjectForm, while StoreLayout writes the z-ordered
 * child list and the main form bounds back. Per-window layout goes through LoadWindowLayout and
 * SaveWindowLayout, which act on Workspace.CurrentForm and share m_ExistingPosition.
 * BindMethodInvocations must run before any method that resolves types, because the delegates
 * start out null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Rectangle = System.Drawing.Rectangle;
using SystemException = System.Exception;
using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;
using Syvoto.UniLock.Common.CommonClassLib.WindowControl;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.OperatorRights;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.Win32.API;
using Syvoto.SharedLibrary.Winforms;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    /// <summary>
    /// Generic over TObjectTypeInfo, the object-kind value that the resolver delegates produce from
    /// OIDs, window numbers and forms. The static fields exist once per closed generic type, so
    /// every manager with the same type argument shares the same resolvers and the same
    /// layout-complete flag.
    /// </summary>
    public class ULWindowManager<TObjectTypeInfo> : IWindowManager<TObjectTypeInfo>
    {
        /// <summary>
        /// Frame sizes of a child window. CalculateChildFormDefaultBounds subtracts them so that a
        /// child's outer size fits within the default main form size.
        /// </summary>
        private const int WinFormBorderSize = 8;
        private const int WinFormHeaderHeight = 22;

        /// <summary>
        /// CalculateMainFormDefaultBounds centres a 1280x1024 main form inside the primary monitor,
        /// less these margins. The larger bottom margin keeps space free below the form.
        /// </summary>
        private const int DefaultMainFormWidth = 1280;
        private const int DefaultMainFormHeight = 1024;
        private const int DefaultMainFormMarginLeft = 5;
        private const int DefaultMainFormMarginRight = 5;
        private const int DefaultMainFormMarginTop = 5;
        private const int DefaultMainFormMarginBottom = 45;

        /// <summary>
        /// Fallback child size used by SetWindowLayout when the current form has no MinimumSize,
        /// plus the margins taken off the main form's client area when placing children.
        /// </summary>
        private const int DefaultChildFormWidth = 600;
        private const int DefaultChildFormHeight = 400;
        private const int DefaultChildFormMarginLeft = 5;
        private const int DefaultChildFormMarginRight = 21;
        private const int DefaultChildFormMarginTop = 5;
        private const int DefaultChildFormMarginBottom = 71;

        /// <summary>
        /// Shares of a child's width and height that ManagedChildFormBounds lets lie outside the
        /// main form before it moves the child back into the default position.
        /// </summary>
        private const int PercentAllowedToBeHiddenOfXArea = 80;
        private const int PercentAllowedToBeHiddenOfYArea = 50;

        /// <summary>
        /// Resolver delegates that BindMethodInvocations sets. Calling a resolving method before
        /// that invokes a null delegate and throws NullReferenceException.
        /// </summary>
        private static ResolveChildType _childResolveMethod;
        private static ResolveObjectType<TObjectTypeInfo> _childFormResolveIdMethod;
        private static ResolveObjectTypeInfoFromOID<TObjectTypeInfo> _resolveObjectKindInfoFromOIDMethod;
        private static ResolveObjectTypeInfoFromWindowsNumber<TObjectTypeInfo> _resolveObjectTypeInfoFromWindowsNumberMethod;
        private static ResolveObjectTypeInfoFromForm<TObjectTypeInfo> _childResolveObjectTypeFromWindow;
        /// <summary>
        /// Set to true at the end of LayoutForms and never cleared here. Because it is static, it
        /// reports completion for every instance sharing the type argument.
        /// </summary>
        private static bool _layoutComplete;

        /// <summary>
        /// Last bounds the current form had in Normal state, refreshed by SetCurrentFormPosition
        /// and OnResizeEnd. SaveWindowLayout stores it when the form is minimized or maximized, so
        /// the saved size is the restorable one.
        /// </summary>
        private Rectangle m_ExistingPosition;
        /// <summary>
        /// Cache behind SessionConfiguration, reloaded when the session's active group membership
        /// changes.
        /// </summary>
        private OperatorSessionConfiguration m_SessionConfiguration;

        public ULWindowManager(IWindowController<TObjectTypeInfo> workspace)
        {
            Workspace = workspace;
        }

        public dbSessionInfo SessionInfo => OperatorSession.SessionInfo;

        public OperatorSessionConfiguration SessionConfiguration
        {
            get
            {
                // Reloads when nothing is cached or when the cached configuration belongs to
                // another membership than the one now active. Switching operator group therefore
                // yields fresh configuration on the next read.
                if (m_SessionConfiguration == null || m_SessionConfiguration.OperatorGroupMembershipGuid != OperatorSession.CurrentSession.ActiveMembershipGuid)
                {
                    // The out argument replaces the cache field directly. ProgramNumber is then
                    // overwritten on every reload, not only on the first.
                    ULServiceClient.UniqueInstance.Data.LoadOperatorSessionConfiguration(SessionInfo, out m_SessionConfiguration);
                    m_SessionConfiguration.ProgramNumber = 125;
                }

                return m_SessionConfiguration;
            }
        }

        public IWindowController<TObjectTypeInfo> Workspace { get; }

        public bool LayoutComplete => _layoutComplete;

        /// <summary>
        /// Replaces all five static resolvers at once. ShowObjectForm, ShowChildForm, LayoutForms
        /// and GetObjectTypeForWindow depend on them, so call this during startup before any of
        /// those.
        /// </summary>
        public static void BindMethodInvocations(ResolveChildType resolveChildTypeMethod, 
            ResolveObjectType<TObjectTypeInfo> resolveObjectTypeMethod, 
            ResolveObjectTypeInfoFromOID<TObjectTypeInfo> resolveObjectInfoFromOIDMethod,
            ResolveObjectTypeInfoFromWindowsNumber<TObjectTypeInfo> resolveObjectTypeInfoFromWindowsNumberMethod,
            ResolveObjectTypeInfoFromForm<TObjectTypeInfo> resolveObjectTypeFromWindow)
        {
            _childResolveMethod = resolveChildTypeMethod;
            _childFormResolveIdMethod = resolveObjectTypeMethod;
            _resolveObjectKindInfoFromOIDMethod = resolveObjectInfoFromOIDMethod;
            _resolveObjectTypeInfoFromWindowsNumberMethod = resolveObjectTypeInfoFromWindowsNumberMethod;
            _childResolveObjectTypeFromWindow = resolveObjectTypeFromWindow;
        }

        /// <summary>
        /// Loops until MdiChildren is empty; stops when a child's close is cancelled and it stays
        /// at index 0.
        /// </summary>
        public void CloseAllChildForms()
        {
            while (Workspace.MainForm.MdiChildren.Any())
            {
                var childForm = Workspace.MainForm.MdiChildren[0];
                CloseForm(childForm);
                if (Workspace.MainForm.MdiChildren.Contains(childForm))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Excluded forms and forms whose close is cancelled stay in MdiChildren, so the index only
        /// advances past them; a closed form
        /// drops out of the array and the same index then points at the next child.
        /// </summary>
        public void CloseAllChildForms(params IULForm[] exclusionList)
        {
            byte i = 0;

            // If a form refuses to close (for example a FormClosing handler cancels), MdiChildren
            // keeps the same length and the index moves past that form.
            while (Workspace.MainForm.MdiChildren.Length > i)
            {
                var childForm = Workspace.MainForm.MdiChildren[i];
                if (childForm is IULForm ulForm && IsFormExcluded(ulForm, exclusionList))
                {
                    i++;
                }
                else
                {
                    CloseForm(childForm);
                    if (Workspace.MainForm.MdiChildren.Contains(childForm))
                    {
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Always closes MdiChildren[0]. A form that closes drops out of the array, and the loop
        /// ends when the array is empty.
        /// </summary>
        public void ForceCloseAllChildForms()
        {
            while (Workspace.MainForm.MdiChildren.Any())
            {
                ForceCloseForm(Workspace.MainForm.MdiChildren[0]);
            }
        }

        public void ForceCloseAllChildForms(params IULForm[] exclusionList)
        {
            byte i = 0;

            while (Workspace.MainForm.MdiChildren.Length > i)
            {
                var childForm = Workspace.MainForm.MdiChildren[i];
                // Children that are not IULForm can never match the window-number exclusion list.
                // They are closed with the ordinary CloseForm rather than ForceCloseForm.
                if (childForm is IULForm ulForm)
                {
                    if (IsFormExcluded(ulForm, exclusionList))
                    {
                        i++;
                    }
                    else
                    {
                        ForceCloseForm(childForm);
                    }
                }
                else
                {
                    CloseForm(childForm);
                }
            }
        }

        /// <summary>
        /// Exclusion here is by exact runtime type. A form whose class derives from a listed type
        /// is still force-closed.
        /// </summary>
        public void ForceCloseAllChildForms(params Type[] exclusionList)
        {
            byte i = 0;

            while (Workspace.MainForm.MdiChildren.Length > i)
            {
                var childForm = Workspace.MainForm.MdiChildren[i];
                if (IsFormExcluded(childForm, exclusionList))
                {
                    i++;
                    continue;
                }

                ForceCloseForm(childForm);
            }
        }
        
        /// <summary>
        /// Counts a form as excluded when the form is null, when the list is null (so a null list
        /// keeps every form open), or when exactly one entry equals the form's exact type. The list
        /// must not name a type twice, because SingleOrDefault throws InvalidOperationException
        /// when more than one entry matches.
        /// </summary>
        private static bool IsFormExcluded(Form form, IEnumerable<Type> exclusionList)
        {
            return form == null || exclusionList == null || exclusionList.SingleOrDefault(f => f == form.GetType()) != null;
        }

        /// <summary>
        /// Matches on WindowNumber rather than on the instance. Listing one form therefore also
        /// excludes every other open form with the same window number, such as further instances of
        /// a multi-instance form. As with the type overload, a null list excludes everything, and
        /// two list entries with the same number make SingleOrDefault throw.
        /// </summary>
        private static bool IsFormExcluded(IULForm form, IEnumerable<IULForm> exclusionList)
        {
            return form == null || exclusionList == null || exclusionList.SingleOrDefault(f => f.WindowNumber == form.WindowNumber) != null;
        }
        
        /// <summary>
        /// Forms implementing IPositionedForm get their own ForceClose. All other forms fall back
        /// to a normal Close, which their closing handlers may still cancel.
        /// </summary>
        private static void ForceCloseForm(Form form)
        {
            if (form is IPositionedForm positionedForm)
            {
                positionedForm.ForceClose();
            }
            else
            {
                CloseForm(form);
            }
        }

        /// <summary>
        /// Close can throw InvalidOperationException, for example when called from a thread other
        /// than the form's. In that case the call is retried through Invoke on the form's own
        /// thread, and any failure of the retry is swallowed. Callers can only tell a failed close
        /// by the form still being in MdiChildren, which is what the CloseAllChildForms loops
        /// check.
        /// </summary>
        private static void CloseForm(Form form)
        {
            try
            {
                form.Close();
            }
            catch (System.InvalidOperationException)
            {
                try
                {
                    form.Invoke((MethodInvoker)form.Close);
                }
                catch
                {
                    // ignored
                }
            }
        }

        /// <summary>
        /// Applies the computed default main form bounds and ignores any saved layout.
        /// </summary>
        public void ResizeMainFormForSetup()
        {
            SetMainFormBounds(CalculateMainFormDefaultBounds());
        }

        /// <summary>
        /// Applies saved bounds and sub-layout to Workspace.CurrentForm. The finally block falls
        /// back to SetWindowLayout defaults whenever the system is not ready, no settings were
        /// found, or anything threw. If settings load but contain no bounds, only the sub-layout is
        /// applied and no defaults are used, so the form keeps its current position.
        /// </summary>
        public void LoadWindowLayout(int windowNumber, long? instanceId = null)
        {
            bool useDefaults = true;

            try
            {
                if (ULServiceClient.UniqueInstance.IsSystemReady())
                {
                    if (LoadOperatorSettings(out OperatorSettings operatorSettings, (short)windowNumber, instanceId))
                    {
                        var bounds = operatorSettings?.LoadFormBounds();
                        if (bounds.HasValue)
                        {
                            SetCurrentFormPosition(bounds.Value);
                        }

                        SetCurrentFormSubPositions(operatorSettings);
                        // Cleared only after settings were found and applied. Every earlier exit,
                        // including an exception, leaves the default layout to the finally block.
                        useDefaults = false;
                    }
                }
            }
            catch (SystemException ex)
            {
                SyvotoTrace.Tracer.TraceCritical("ULWindowManager::LoadWindowLayout  Exception  {0}  windowNumber: {1}  instanceId: {2}", ex.ToString(), windowNumber, instanceId.HasValue ? instanceId.Value.ToString() : "null");
            }
            finally
            {
                if (useDefaults)
                {
                    SetWindowLayout();
                }
            }
        }

        /// <summary>
        /// Saves the current form's layout under windowNumber. Nothing is saved unless system data
        /// is ready, the service client is not disposed, its Data is present and the session is
        /// valid. Exceptions are traced and not rethrown.
        /// </summary>
        public void SaveWindowLayout(int windowNumber)
        {
            try
            {
                if (ULServiceClient.UniqueInstance.SystemStatus.IsSystemDataReady())
                {
                    long? instanceId = null;

                    // Multi-instance forms are keyed by their ObjectOID as well, so each open
                    // object keeps its own saved layout. Other forms are saved with a null
                    // instance id.
                    if (Workspace.CurrentForm is IMultiInstanceForm form)
                    {
                        instanceId = form.ObjectOID;
                    }

                    OperatorSettings operatorSettings = new OperatorSettings
                    {
                        WindowNumber = windowNumber,
                        InstanceId = instanceId
                    };

                    // In Normal state the live bounds and state are stored. Otherwise
                    // m_ExistingPosition is stored with state Normal, so a reload never restores a
                    // minimized or maximized window size as its normal bounds.
                    if (Workspace.CurrentForm.WindowState == FormWindowState.Normal)
                    {
                        var bounds = new Rectangle(Workspace.CurrentForm.Bounds.Location, Workspace.CurrentForm.Bounds.Size);

                        operatorSettings.SaveFormBounds(bounds);
                        operatorSettings.SetLongValue("Form", "FormWindowState", (long)Workspace.CurrentForm.WindowState);
                    }
                    else
                    {
                        var bounds = m_ExistingPosition;

                        operatorSettings.SaveFormBounds(bounds);
                        operatorSettings.SetLongValue("Form", "FormWindowState", (long)FormWindowState.Normal);
                    }

                    (Workspace.CurrentForm as ILayoutForm)?.GetOperatorSettings(operatorSettings);

                    if (ULServiceClient.UniqueInstance.IsDisposed() == false)
                    {
                        if (ULServiceClient.UniqueInstance.Data != null)
                        {
                            if (OperatorSession.CurrentSession.ValidSession)
                            {
                                ULServiceClient.UniqueInstance.Data.SaveOperatorSettings(operatorSettings, SessionInfo);
                            }
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                SyvotoTrace.Tracer.TraceError("ULWindowManager::SaveWindowLayout  Exception  {0}  windowNumber: {1}", ex.ToString(), windowNumber);
            }
        }

        /// <summary>
        /// Places the current child form at its default position. The main form itself is left
        /// untouched. The requested size is the form's MinimumSize, with 600 or 400 used in place
        /// of a zero dimension, before CalculateChildFormDefaultBounds clamps it and applies the
        /// alignment.
        /// </summary>
        public void SetWindowLayout(HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left, VerticalAlignment verticalAlignment = VerticalAlignment.Top)
        {
            try
            {
                if (Workspace.CurrentForm != Workspace.MainForm)
                {
                    var minimumWidth = Workspace.CurrentForm.MinimumSize.Width > 0 ? Workspace.CurrentForm.MinimumSize.Width : DefaultChildFormWidth;
                    var minimumHeight = Workspace.CurrentForm.MinimumSize.Height > 0 ? Workspace.CurrentForm.MinimumSize.Height : DefaultChildFormHeight;
                    if (Workspace.CurrentForm is IULForm ulForm)
                    {
                        // For these window numbers the form's current size replaces the minimum
                        // size as the requested size.
                        if (ulForm.WindowNumber == 311 || ulForm.WindowNumber == 46 || ulForm.WindowNumber == (int)UniLockObjectType.LogFileViewer || ulForm.WindowNumber == (int)UniLockObjectType.DatabaseImport)
                        {
                            minimumWidth = Workspace.CurrentForm.Width;
                            minimumHeight = Workspace.CurrentForm.Height;
                        }
                    }

                    SetCurrentFormPosition(CalculateChildFormDefaultBounds(horizontalAlignment, verticalAlignment, minimumWidth, minimumHeight));
                }
            }
            catch (SystemException ex)
            {
                SyvotoTrace.Tracer.TraceError("ULWindowManager::SetWindowLayout  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Single-instance lookup: the first MDI child of exactly the resolved form type is reused
        /// and only re-tabbed, re-bounded and activated. Otherwise a new form is created, which can
        /// come back null when the type is not an IPositionedForm or the operator lacks access.
        /// Exceptions are traced and rethrown to the caller.
        /// </summary>
        public Form ShowObjectForm(TObjectTypeInfo objectKind, ObjectViewKind viewKind = ObjectViewKind.ObjectList, int selectedTabPage = 0, bool isSubWindow = false)
        {
            try
            {
                Type childFormType = GetObjectFormType(objectKind, viewKind);

                Form result = FindChildForm(childFormType);

                if (result == null)
                {
                    result = CreateAndInitNewObjectFormForm(objectKind, viewKind, selectedTabPage);
                }
                else
                {
                    // With isSubWindow set, the existing form is not activated, so the calling
                    // window keeps focus.
                    ManageExistingForm(result, selectedTabPage: selectedTabPage, isSubWindow: isSubWindow);
                }

                return result;
            }
            catch (SystemException ex)
            {
                SyvotoTrace.Tracer.TraceError("ULWindowManager::ShowObjectForm  Exception  {0}  objectKind: {1}  viewKind: {2}", ex.ToString(), objectKind, viewKind);
                throw;
            }
        }

        /// <summary>
        /// Resolves the object kind from the OID and then its form type. Multi-instance forms are
        /// matched on both type and OID, so two objects of one kind open in two windows, while
        /// other forms are reused by type alone. Returns null when no form type resolves. JumpOID
        /// is set on list controllers whether the form is new or reused, so an already open list
        /// also moves to the object.
        /// </summary>
        public Form ShowObjectForm(long objectOID, ObjectViewKind viewKind = ObjectViewKind.ObjectList, int selectedTabPage = 0)
        {
            try
            {
                Form result = null;

                TObjectTypeInfo objectKind = _resolveObjectKindInfoFromOIDMethod(objectOID);
                Type childFormType = GetObjectFormType(objectKind, viewKind);

                if (childFormType != null)
                {
                    result = typeof(IMultiInstanceForm).IsAssignableFrom(childFormType) ? FindMultiInstanceForm(childFormType, objectOID) : FindChildForm(childFormType);

                    if (result == null)
                    {
                        result = CreateAndInitNewObjectFormForm(objectKind, viewKind, selectedTabPage, objectOID);
                    }
                    else
                    {
                        ManageExistingForm(result, selectedTabPage);
                    }

                    if (result is IObjectListController listController)
                    {
                        listController.JumpOID = objectOID;
                    }
                }
                return result;
            }
            catch (SystemException ex)
            {
                SyvotoTrace.Tracer.TraceError("ULWindowManager::ShowObjectForm  Exception  {0}  objectOID: {1}  viewKind: {2}  selectedTabPage: {3}", ex.ToString(), objectOID, viewKind, selectedTabPage);
                throw;
            }
        }

        /// <summary>
        /// Returns null when creation gave no form or InitNewObjectForm refused access. A null form
        /// from creation also ends as null, because InitNewObjectForm still returns true in that
        /// case.
        /// </summary>
        private Form CreateAndInitNewObjectFormForm(TObjectTypeInfo objectKind, ObjectViewKind viewKind, int selectedTabPage, long objectId = 0)
        {
            var childForm = CreateNewObjectForm(objectKind, viewKind);
            if (InitNewObjectForm(objectKind, selectedTabPage, childForm, objectId) == false)
            {
                childForm = null;
            }

            return childForm;
        }

        /// <summary>
        /// Exceptions from the service are traced and swallowed. The result is simply whether the
        /// service produced a settings object.
        /// </summary>
        private bool LoadOperatorSettings(out OperatorSettings operatorSettings, int windowNumber, long? instanceId = null)
        {
            operatorSettings = null;

            try
            {
                ULServiceClient.UniqueInstance.Data.LoadOperatorSettings(windowNumber, instanceId, SessionInfo, out operatorSettings);
            }
            catch (SystemException ex)
            {
                SyvotoTrace.Tracer.TraceErrorWithMethodInfo(ex.ToString());
            }

            return operatorSettings != null;
        }

        /// <summary>
        /// Only types with a public parameterless constructor are accepted; anything else throws
        /// before construction. Exceptions thrown by the constructor, which Invoke wraps in
        /// TargetInvocationException, and a failed cast to Form are traced as warnings and return
        /// null.
        /// </summary>
        public Form CreateClientFormFromType(Type clientFormType)
        {
            Form result = null;
            var ctor = clientFormType.GetConstructor(Type.EmptyTypes);
            if (ctor == null || ctor.GetParameters().Length != 0)
            {
                throw new SystemException("ULWindowManager::CreateClientFormFromType does not support Forms that require parameters on constructor level");
            }

            try
            {
                result = (Form)ctor.Invoke(null);
            }
            catch (SystemException ex)
            {
                SyvotoTrace.Tracer.TraceWarning("ULWindowManager::CreateClientFormFromType  Exception  {0}  clientFormType: {1}", ex.ToString(), clientFormType);
            }

            return result;
        }

        /// <summary>
        /// Refreshes an already open form. It selects the tab unless the index is negative and
        /// re-checks its bounds against the main form. It activates the form unless it is a
        /// sub-window, then lifts it out of the minimized state.
        /// </summary>
        private void ManageExistingForm(Form objectForm, int selectedTabPage = 0, bool isSubWindow = false)
        {
            TabControl tabControl = GetTabControl(objectForm.Controls);
            if (tabControl != null && selectedTabPage >= 0)
            {
                tabControl.SelectTab(selectedTabPage);
            }

            objectForm.Bounds = ManagedChildFormBounds(objectForm);

            if (!isSubWindow)
            {
                objectForm.Activate();
            }

            if (objectForm.WindowState == FormWindowState.Minimized)
            {
                objectForm.WindowState = FormWindowState.Normal;
            }
        }

        public TObjectTypeInfo GetObjectTypeForWindow(Form anyForm)
        {
            return _childResolveObjectTypeFromWindow(anyForm);
        }
        
        /// <summary>
        /// Depth-first search for the first TabControl not named tabControl_Base1. A control found
        /// below a container named tabControl_Base1 is also dropped and the search moves on to
        /// later siblings. For example, tabControl_Base1 &gt; TabPage &gt; tabX: the TabPage level
        /// returns tabX, but the tabControl_Base1 level discards it, so tabs nested in that control
        /// are never chosen.
        /// </summary>
        private static TabControl GetTabControl(Control.ControlCollection controlCollection)
        {
            foreach (Control control in controlCollection)
            {
                if (control is TabControl tabControl)
                {
                    if (tabControl.Name != "tabControl_Base1")
                    {
                        return tabControl;
                    }
                }

                if (control.Controls.Count > 0)
                {
                    var retValue = GetTabControl(control.Controls);
                    if (retValue != null)
                    {
                        if (control.Name != "tabControl_Base1")
                        {
                            return retValue;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Shows a child form looked up by ChildFormKind. An open form of that type is activated
        /// and restored from minimized. Otherwise a new one is created, made an MDI child of the
        /// main form and shown. Returns null when the resolver gives no type or construction
        /// failed.
        /// </summary>
        public Form ShowChildForm(ChildFormKind formKind)
        {
            var result = FindChildForm(formKind);
            if (result == null)
            {
                result = CreateNewChildForm(formKind);
                if (result != null)
                {
                    result.MdiParent = Workspace.MainForm;
                    result.Show();
                }
            }
            else
            {
                result.Activate();
                if (result.WindowState == FormWindowState.Minimized)
                {
                    result.WindowState = FormWindowState.Normal;
                }
            }

            return result;
        }

        private static Type GetChildFormType(ChildFormKind formKind)
        {
            return _childResolveMethod(formKind);
        }
        
        private static Type GetObjectFormType(TObjectTypeInfo objectKind, ObjectViewKind viewKind)
        {
            return _childFormResolveIdMethod(objectKind, viewKind);
        }

        /// <summary>
        /// Restores the whole workspace from the saved active-window list. The main form gets
        /// default bounds unless the saved entry for window number 300 has bounds, and the finally
        /// block applies them even after an exception. Each remaining saved window is then reopened
        /// in list order, and its failures are traced and skipped. The layout-complete flag is set
        /// at the end in every case where no exception escapes.
        /// </summary>
        public void LayoutForms()
        {
            List<ActiveWindow> windowList = null;

            Rectangle mainFormBounds = CalculateMainFormDefaultBounds();
            try
            {
                windowList = GetActiveWindowList();

                // SaveChildFormPositions writes the main form as window number 300. It is removed
                // here so that the child loop below does not try to reopen it as an object form.
                var mainFormWindow = windowList.FirstOrDefault(aw => aw.WindowNumber == 300);
                if (mainFormWindow != null)
                {
                    windowList.Remove(mainFormWindow);
                    if (LoadOperatorSettings(out OperatorSettings operatorSettings, mainFormWindow.WindowNumber))
                    {
                        var bounds = operatorSettings?.LoadFormBounds();
                        if (bounds.HasValue)
                        {
                            mainFormBounds = bounds.Value;
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                SyvotoTrace.Tracer.TraceWarning("ULWindowManager::LayoutForms  Exception  {0}", ex.ToString());
            }
            finally
            {
                SetMainFormBounds(mainFormBounds);
            }



            if (windowList != null)
            {
                if (windowList.Any())
                {
                    // Saved windows with number 125 and the log file viewer are not reopened.
                    foreach (var childForm in windowList.Where(cw => (cw.WindowNumber != 125 && cw.WindowNumber != (int)UniLockObjectType.LogFileViewer)))
                    {
                        try
                        {
                            var objectKind = _resolveObjectTypeInfoFromWindowsNumberMethod(childForm.WindowNumber);
                            var childFormType = GetObjectFormType(objectKind, ObjectViewKind.ObjectList);

                            // The form type is resolved for the ObjectList view only to decide how
                            // to reopen. Multi-instance forms reopen their saved object as
                            // SingleObject through the stored InstanceId; all others reopen as an
                            // object list of that kind.
                            if (typeof(IMultiInstanceForm).IsAssignableFrom(childFormType))
                            {
                                ShowObjectForm(childForm.InstanceId, ObjectViewKind.SingleObject);
                            }
                            else
                            {
                                ShowObjectForm(objectKind);
                            }
                        }
                        catch (SystemException ex)
                        {
                            SyvotoTrace.Tracer.TraceWarning("ULWindowManager::LayoutForms  Exception  {0}", ex.ToString());
                        }
                    }
                }
            }

            _layoutComplete = true;
        }

        /// <summary>
        /// Writes the child window list before the main form bounds. Each part traces its own
        /// exceptions, so a failure in the first does not stop the second.
        /// </summary>
        public void StoreLayout()
        {
            SaveChildFormPositions();
            SaveWorkspacePosition();
        }

        /// <summary>
        /// Shows the form modally, owned by the main form and centred on the screen, and returns
        /// the dialog result once it closes.
        /// </summary>
        public DialogResult ShowChildFormWithResult(Form childForm)
        {
            childForm.ShowInTaskbar = false;
            childForm.StartPosition = FormStartPosition.CenterScreen;
            return childForm.ShowDialog(Workspace.MainForm);
        }

        /// <summary>
        /// Only attaches and configures the form. Showing it is left to the caller, and nothing
        /// about it is persisted.
        /// </summary>
        public void CreateNonPersistedMDIChild(Form childForm)
        {
            childForm.MdiParent = Workspace.MainForm;
            childForm.ShowInTaskbar = false;
            childForm.StartPosition = FormStartPosition.CenterScreen;
        }

        public void ShowNonPersistedChild<TForm>(bool showModel)
        {
            ShowNonPersistedChild<TForm>(showModel, false);
        }

        /// <summary>
        /// Reuses an open MDI child of type TForm or builds a new one with its parameterless
        /// constructor. With no such constructor nothing is shown. SingleOrDefault throws when two
        /// open children are of that type. The modal path returns after ShowDialog. Otherwise an
        /// already visible form only receives focus and a hidden one is shown.
        /// </summary>
        public void ShowNonPersistedChild<TForm>(bool showModel, bool showTopMost)
        {
            Form form = null;
            var existingForm = Workspace.MainForm.MdiChildren.OfType<TForm>().SingleOrDefault();
            if (existingForm != null)
            {
                form = existingForm as Form;
            }
            else
            {
                var ctor = typeof(TForm).GetConstructor(Type.EmptyTypes);
                if (ctor != null)
                {
                    form = (Form)ctor.Invoke(null);
                }
            }

            if (form != null)
            {
                form.TopMost = showTopMost;
                if (showModel)
                {
                    form.ShowInTaskbar = false;
                    form.BringToFront();
                    form.ShowDialog(Workspace.MainForm);
                    return;
                }

                CreateNonPersistedMDIChild(form);
                if (form.Visible)
                {
                    form.Select();
                    form.Focus();
                    return;
                }

                form.Show();
            }
        }

        /// <summary>
        /// Centres the default size inside the monitor less margins and shrinks it when the monitor
        /// is smaller. For 1920x1080 the working area is 1910x1030, which gives left
        /// (1910-1280)/2+5 = 320, top (1030-1024)/2+5 = 8 and size 1280x1024. For 1024x768 it gives
        /// left 5, top 5 and size 1014x718.
        /// </summary>
        private Rectangle CalculateMainFormDefaultBounds()
        {
            int workingWidth = SystemInformation.PrimaryMonitorSize.Width - DefaultMainFormMarginLeft - DefaultMainFormMarginRight;
            int workingHeight = SystemInformation.PrimaryMonitorSize.Height - DefaultMainFormMarginTop - DefaultMainFormMarginBottom;

            int leftPosition= Math.Max(0, workingWidth - DefaultMainFormWidth) / 2 + DefaultMainFormMarginLeft;
            int topPosition = Math.Max(0, workingHeight - DefaultMainFormHeight) / 2 + DefaultMainFormMarginTop;
            int width = Math.Min(DefaultMainFormWidth, workingWidth);
            int height = Math.Min(DefaultMainFormHeight, workingHeight);

            return new Rectangle(leftPosition, topPosition, width, height);
        }

        /// <summary>
        /// Clamps the requested size to both the main form's client area less margins and a fixed
        /// cap taken from the default main size (width 1280-5-21-16 = 1238, height 1024-5-71-22-16
        /// = 910), then offsets by alignment. Left and Top use only the margins. For a 1200x800
        /// client, a 600x400 form and Center/Center: totalWidth 1174, left 5+(1174-600)/2 = 292,
        /// totalHeight 724, top 5+(724-400)/2 = 167.
        /// </summary>
        private Rectangle CalculateChildFormDefaultBounds(HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment, int formWidth, int formHeight)
        {
            int totalWidth = Workspace.MainForm.ClientSize.Width - DefaultChildFormMarginLeft - DefaultChildFormMarginRight;
            int width = Math.Min(DefaultMainFormWidth - DefaultChildFormMarginLeft - DefaultChildFormMarginRight - 2 * WinFormBorderSize, Math.Min(formWidth, totalWidth));
            int leftPosition = DefaultChildFormMarginLeft;
            switch (horizontalAlignment)
            {
                case HorizontalAlignment.Right:
                    leftPosition += totalWidth - width;
                    break;
                case HorizontalAlignment.Center:
                    leftPosition += (totalWidth - width) / 2;
                    break;
            }

            int totalHeight = Workspace.MainForm.ClientSize.Height - DefaultChildFormMarginTop - DefaultChildFormMarginBottom;
            int height = Math.Min(DefaultMainFormHeight - DefaultChildFormMarginTop - DefaultChildFormMarginBottom - WinFormHeaderHeight - 2 * WinFormBorderSize, Math.Min(formHeight, totalHeight));
            int topPosition = DefaultChildFormMarginTop;
            switch (verticalAlignment)
            {
                case VerticalAlignment.Center:
                    topPosition += (totalHeight - height) / 2;
                    break;
                case VerticalAlignment.Bottom:
                    topPosition += totalHeight - height;
                    break;
            }

            return new Rectangle(leftPosition, topPosition, width, height);
        }

        /// <summary>
        /// Layout is suspended so that the location and size change land as one update before child
        /// layout runs again.
        /// </summary>
        private void SetMainFormBounds(Rectangle bounds)
        {
            Workspace.MainForm.SuspendLayout();
            Workspace.MainForm.Bounds = bounds;
            Workspace.MainForm.ResumeLayout();
        }

        /// <summary>
        /// Sizable forms take the full rectangle, while fixed-border forms are only moved and keep
        /// their own size. The resulting bounds, possibly adjusted by the form's size limits, seed
        /// m_ExistingPosition, and OnResizeEnd keeps it current from then on.
        /// </summary>
        private void SetCurrentFormPosition(Rectangle position)
        {
            if (Workspace.CurrentForm.FormBorderStyle == FormBorderStyle.Sizable || Workspace.CurrentForm.FormBorderStyle == FormBorderStyle.SizableToolWindow)
            {
                Workspace.CurrentForm.Bounds = position;
            }
            else
            {
                Workspace.CurrentForm.Location = new Point(position.X, position.Y);
            }

            m_ExistingPosition = Workspace.CurrentForm.Bounds;
            Workspace.CurrentForm.ResizeEnd += OnResizeEnd;
        }

        /// <summary>
        /// Hands the saved settings to layout-aware forms so that they restore their inner layout.
        /// Other forms ignore them.
        /// </summary>
        private void SetCurrentFormSubPositions(OperatorSettings operatorSettings)
        {
            if (Workspace.CurrentForm is ILayoutForm layoutForm)
            {
                layoutForm.SetOperatorSettings(operatorSettings);
            }
        }

        /// <summary>
        /// Checks rights only when the operator module is on and the session is not an admin
        /// session. Without access to the form's SubObjectType it shows a message and returns false
        /// before the form is attached or shown. Otherwise it attaches the form to the main form,
        /// tags it with its object kind, selects the tab, fits its bounds, assigns the OID for
        /// multi-instance forms and shows it.
        /// </summary>
        private bool InitNewObjectForm(TObjectTypeInfo objectKind, int selectedTabPage, Form childForm, long objectOID)
        {
            if (childForm != null)
            {
                if (OperatorModule.IsEnabled && !OperatorSession.IsAdminSession)
                {
                    if (childForm is IOperatorRights operatorRightsClientLogic)
                    {
                        if (!OperatorSession.CurrentSession.Permissions.HasAccessToObject(operatorRightsClientLogic.SubObjectType))
                        {
                            UMessageBox.Show("Du har ikke operatør rettighed til dette.", owner: null);
                            return false;
                        }
                    }
                }

                childForm.MdiParent = Workspace.MainForm;
                // The Tag keeps the object kind the form was opened for.
                childForm.Tag = objectKind;

                TabControl tabControl = GetTabControl(childForm.Controls);
                if (tabControl != null && selectedTabPage >= 0) //always select tab if user instructed to (-1 is the value for not selecting)
                {
                    tabControl.SelectTab(selectedTabPage);
                }

                childForm.Bounds = ManagedChildFormBounds(childForm);

                if (childForm is IMultiInstanceForm form)
                {
                    form.ObjectOID = objectOID;
                }

                childForm.Show();
            }
            else
            {
                UMessageBox.Show("Kan ikke åbne vinduet");
            }

            return true;
        }

        /// <summary>
        /// Matches the exact form type together with the object OID, so each object of a
        /// multi-instance kind maps to at most one reused window.
        /// </summary>
        private Form FindMultiInstanceForm(Type childFormType, long objectOID)
        {
            return (Form)Workspace.MainForm.MdiChildren.OfType<IMultiInstanceForm>().FirstOrDefault(f => f.GetType() == childFormType && f.ObjectOID == objectOID);
        }

        /// <summary>
        /// Compares exact runtime types, so subclasses do not match. A null type matches no form,
        /// because GetType never returns null.
        /// </summary>
        private Form FindChildForm(Type childFormType)
        {
            return Workspace.MainForm.MdiChildren.FirstOrDefault(f => f.GetType() == childFormType);
        }

        private Form FindChildForm(ChildFormKind formKind)
        {
            var childFormType = GetChildFormType(formKind);
            return FindChildForm(childFormType);
        }

        /// <summary>
        /// Records the open children in z-order. GW_HWNDLAST yields the lowest sibling and
        /// GW_HWNDPREV each next higher one, so the list runs bottom to top and stops at the first
        /// handle that is not a Form. The main form entry goes first. LayoutForms reopens in that
        /// same order, so the window saved topmost is opened last and ends up on top.
        /// </summary>
        private void SaveChildFormPositions()
        {
            try
            {
                if (ULServiceClient.UniqueInstance.SystemStatus.IsSystemDataReady())
                {
                    var windows = new List<Form>();

                    if (Workspace.MainForm.MdiChildren.Any())
                    {
                        IntPtr currentChild = Win32Window.GetWindow(Workspace.MainForm.MdiChildren[0].Handle, Win32Window.GetWindow_Cmd.GW_HWNDLAST);
                        while (currentChild != IntPtr.Zero)
                        {
                            var childForm = Control.FromHandle(currentChild) as Form;
                            if (childForm != null)
                            {
                                windows.Add(childForm);
                                currentChild = Win32Window.GetWindow(childForm.Handle, Win32Window.GetWindow_Cmd.GW_HWNDPREV);
                            }
                            else
                            {
                                currentChild = IntPtr.Zero;
                            }
                        }
                    }

                    var windowList = new List<ActiveWindow>();

                    ActiveWindow activeWindow = new ActiveWindow
                    {
                        WindowNumber = 300
                    };
                    windowList.Add(activeWindow);

                    foreach (var form in windows)
                    {
                        try
                        {
                            ActiveWindow activeChildWindow = new ActiveWindow();

                            // Children that are not IULForm are still saved, but with whatever
                            // default window number ActiveWindow carries.
                            if (form is IULForm ulForm)
                            {
                                activeChildWindow.WindowNumber = ulForm.WindowNumber;
                            }

                            if (form is IMultiInstanceForm multiForm)
                            {
                                activeChildWindow.InstanceId = multiForm.ObjectOID;
                            }

                            windowList.Add(activeChildWindow);
                        }
                        catch (SystemException ex)
                        {
                            SyvotoTrace.Tracer.TraceWarning(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
                        }
                    }

                    // Skipped silently when the service client has no Data.
                    ULServiceClient.UniqueInstance.Data?.SaveActiveWindows(SessionInfo, windowList);
                }
            }
            catch (SystemException ex)
            {
                SyvotoTrace.Tracer.TraceWarning("ULWindowManager::SaveChildFormPositions  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Saves the main form as window number 300. When minimized it stores RestoreBounds with
        /// state Normal, so the next start does not come up minimized. Normal and maximized forms
        /// store their current bounds together with their actual state.
        /// </summary>
        private void SaveWorkspacePosition()
        {
            try
            {
                if (ULServiceClient.UniqueInstance.SystemStatus.IsSystemDataReady())
                {
                    var mainForm = Workspace.MainForm;
                    OperatorSettings operatorSettings = new OperatorSettings
                    {
                        WindowNumber = 300
                    };

                    if (mainForm.WindowState == FormWindowState.Minimized)
                    {
                        var bounds = new Rectangle(mainForm.RestoreBounds.Location, mainForm.RestoreBounds.Size);

                        operatorSettings.SaveFormBounds(bounds);
                        operatorSettings.SetLongValue("Form", "FormWindowState", (long)FormWindowState.Normal);
                    }
                    else
                    {
                        var bounds = new Rectangle(mainForm.Bounds.Location, mainForm.Bounds.Size);

                        operatorSettings.SaveFormBounds(bounds);
                        operatorSettings.SetLongValue("Form", "FormWindowState", (long)mainForm.WindowState);
                    }

                    ULServiceClient.UniqueInstance.Data.SaveOperatorSettings(operatorSettings, SessionInfo);
                }
            }
            catch (SystemException ex)
            {
                SyvotoTrace.Tracer.TraceWarning("ULWindowManager::SaveWorkspacePosition  Exception  {0}", ex.ToString());
            }
        }

        /// <summary>
        /// Returns the empty list created up front when the system is not ready. Exceptions are
        /// traced and not rethrown. The service's out argument may replace the list, and
        /// LayoutForms checks for null before using it.
        /// </summary>
        private List<ActiveWindow> GetActiveWindowList()
        {
            List<ActiveWindow> result = new List<ActiveWindow>();
            try
            {
                if (ULServiceClient.UniqueInstance.IsSystemReady())
                {
                    ULServiceClient.UniqueInstance.Data.LoadActiveWindows(SessionInfo, out result);
                }
            }
            catch (SystemException ex)
            {
                SyvotoTrace.Tracer.TraceWarning("ULWindowManager::GetActiveWindowList  Exception  {0}", ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Only form types implementing IPositionedForm are constructed. Any other type, and a null
        /// type (for which IsAssignableFrom is false), yields null.
        /// </summary>
        private Form CreateNewObjectForm(TObjectTypeInfo objectKind, ObjectViewKind viewKind)
        {
            Type childFormType = GetObjectFormType(objectKind, viewKind);
            if (typeof(IPositionedForm).IsAssignableFrom(childFormType))
            {
                return CreateClientFormFromType(childFormType);
            }

            return null;
        }

        /// <summary>
        /// A kind that resolves to no type yields null instead of an exception from
        /// CreateClientFormFromType.
        /// </summary>
        private Form CreateNewChildForm(ChildFormKind formKind)
        {
            var childFormType = GetChildFormType(formKind);
            return childFormType == null ? null : CreateClientFormFromType(childFormType);
        }
        
        /// <summary>
        /// Records the bounds of Workspace.CurrentForm at the time of the event rather than those
        /// of the sender.
        /// </summary>
        private void OnResizeEnd(object sender, EventArgs e)
        {
            m_ExistingPosition = Workspace.CurrentForm.Bounds;
        }

        /// <summary>
        /// Keeps a child's current bounds unless too much of it lies off the main form's outer
        /// size, in which case it returns the top-left default bounds at the same requested size.
        /// For a 600x400 child in a 1280x1024 main form the limits are 480 and 200. At X 900 the
        /// hidden width is 600-(1280-900) = 220 and the form stays. At X 1200 the hidden width is
        /// 520, which is at least 480, so the form is moved.
        /// </summary>
        private Rectangle ManagedChildFormBounds(Form childForm)
        {
            //Allowed to be hidden of the X pane = 80%
            var maxAreaXOffset = (PercentAllowedToBeHiddenOfXArea * childForm.Width) / 100;
            //Allowed to be hidden of the Y pane = 50%
            var maxAreaYOffset = (PercentAllowedToBeHiddenOfYArea * childForm.Height) / 100;
            //Check if the form includes an X coordinate that is less than 0 (less than screen/form viewing area)
            int xAreaOffset;
            int yAreaOffset;

            // A negative coordinate counts the part hanging off the left or top edge. Otherwise
            // the overhang past the right or bottom edge is measured, which is negative when the
            // form fits entirely.
            if (childForm.Location.X < 0)
            {
                xAreaOffset = Math.Abs(childForm.Location.X);
            }
            else
            {
                xAreaOffset = childForm.Width - (Workspace.MainForm.Size.Width - childForm.Location.X);
            }

            if (childForm.Location.Y < 0)
            {
                yAreaOffset = Math.Abs(childForm.Location.Y);
            }
            else
            {
                yAreaOffset = childForm.Height - (Workspace.MainForm.Size.Height - childForm.Location.Y);
            }

            // Reaching the limit exactly already triggers the reset, because the comparison is
            // inclusive.
            if (maxAreaXOffset <= xAreaOffset || maxAreaYOffset <= yAreaOffset)
            {
                //Form exceeds the max allowed offset - move the form to the top left corner.
                return CalculateChildFormDefaultBounds(HorizontalAlignment.Left, VerticalAlignment.Top, childForm.Width, childForm.Height);
            }

            return childForm.Bounds;
        }
    }
}
