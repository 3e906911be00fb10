/*
 * Ties a main form to a control manager and a window manager. The main form lives in a static
 * field that GetActiveWorkspace(Form) sets once, and every instance reads it, including those made
 * by the parameterless GetActiveWorkspace. Call GetActiveWorkspace(mainForm) first, then
 * InitializeWorkspaceLayout, and StoreWorkspaceLayout later. CurrentForm must be set, directly or
 * through CreateWindowManager, before it is read.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Syvoto.UniLock.Common.UnilockControls.Forms;

namespace Syvoto.UniLock.Common.UnilockControls.Forms
{
    public class ULWorkspace<TObjectTypeInfo> : IWindowController<TObjectTypeInfo>, IControlUtility<TObjectTypeInfo>
    {
        private readonly ULControlManager<TObjectTypeInfo> m_ControlManager;
        /// <summary>
        /// A static field in a generic class is separate for each TObjectTypeInfo, so each closed
        /// type has its own main form.
        /// </summary>
        private static Form _mainForm;
        private Form m_CurrentForm;
        private readonly ULWindowManager<TObjectTypeInfo> m_WindowManager;

        protected ULWorkspace()
        {
            // Both managers receive this workspace while it is still being constructed.
            m_ControlManager = new ULControlManager<TObjectTypeInfo>(this);
            m_WindowManager = new ULWindowManager<TObjectTypeInfo>(this);
        }

        public Form MainForm {
            get { return _mainForm; }
        }

        public Form CurrentForm
        {
            get
            {
                if (m_CurrentForm == null)
                {
                    // Throws until CurrentForm has been assigned or CreateWindowManager has run.
                    throw new Exception("Unable to use the workspace. The UI part must be set manually!");
                }

                return m_CurrentForm;
            }
            set { m_CurrentForm = value; }
        }

        public int OpenChildFormCount {
            // Throws NullReferenceException if GetActiveWorkspace(Form) has not set the main form
            // yet.
            get { return MainForm.MdiChildren.Length; }
        }

        public void InitializeWorkspaceLayout() {            
            // CreateWindowManager also makes the main form the current form before the layout is
            // loaded.
            CreateWindowManager(MainForm)
                .LoadWindowLayout(125);
            m_WindowManager.LayoutForms();
        }

        public void StoreWorkspaceLayout() {
            m_WindowManager.StoreLayout();
        }

        public Form FindForm(Type type) {
            // Returns the first open form whose type is exactly the given type. Subclasses do not
            // match. Returns null when there is none.
            foreach (Form item in Application.OpenForms) {
                if (item.GetType() == type) return item;
            }
            return null;
        }

        public Form FindForm<TFormType>() where TFormType : class {
            return FindForm(typeof (TFormType));
        }

        public ULControlManager<TObjectTypeInfo> ControlManager
        {
            get { return m_ControlManager; }
        }

        public int GetOpenChildFormCount<TFormType>()    {            
            return MainForm.MdiChildren.OfType<TFormType>().Count();
        }

        public static ULWorkspace<TObjectTypeInfo> GetActiveWorkspace()
        {
            return new ULWorkspace<TObjectTypeInfo>();
        }

        public static ULWorkspace<TObjectTypeInfo> GetActiveWorkspace(Form mainForm) {
            // Only the first call per TObjectTypeInfo may set the main form. Any later call
            // throws.
            if (_mainForm == null) {
                lock (typeof(ULWorkspace<TObjectTypeInfo>)) {
                    _mainForm = mainForm;
                }
            }
            else {
                throw new Exception("ULWorkspace::GetActiveWorkspace. It is not allowed to call this method when the active workspace is allready initialized!");
            }

            // Each call returns a new workspace with its own managers. Only the main form is
            // shared.
            return new ULWorkspace<TObjectTypeInfo>();
        }

        public IWindowManager<TObjectTypeInfo> CreateWindowManager(Form form)
        {
            // As a side effect, sets CurrentForm. The same window manager is returned whichever
            // form is passed.
            m_CurrentForm = form;
            return m_WindowManager;
        }

        public IWindowManager<TObjectTypeInfo> CreateWindowManagerForWorkspace()
        {
            return m_WindowManager;
        }
    }
}
