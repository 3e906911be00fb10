/*
 * Serves as the base form for editor windows that apply operator permissions themselves and that
 * show object type icons or jump to objects. The constructor fills ImageListBase in a fixed order,
 * and ImageIndexFromType and TypeFromImageIndex translate between object types and positions in
 * that list. The jump helpers hand off to a PageChanger or the WindowManager to open object forms.
 * OnLoad subscribes OnFormLoaded to FormLoaded and OnClosed unsubscribes it, so permissions reach
 * any form that raises the event after loading.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using Syvoto.UniLock.Common.UnilockControls.OperatorRights;

namespace Syvoto.UniLock.AdgangsEditor
{
    /// <summary>
    /// Base-klasse for forms der selv håndterer operator-rettigheder
    /// </summary>
    public class OperatorRightsBase : _UIBaseWithMinimumSize
    {
        public OperatorRightsBase()
        {
            InitializeImageListBase();
        }

        /// <summary>
        /// Eventet trigges når formen har loadet, og sender en reference til formen med, så der fx. kan sættes rettigheder
        /// </summary>
        public virtual event Action<IOperatorRights> FormLoaded
        {
            // The base accessors keep no handlers, so the subscription made in OnLoad has an
            // effect only when a derived class overrides the event and stores and raises it.
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// Image-liste med ikoner der kan anvendes til formene.
        /// Der er forskellige ikoner til forskellige objecttyper.
        /// </summary>
        public ImageList ImageListBase { get; private set; }

        /// <summary>
        /// Hopper til den valgte række fra et databinding grid
        /// </summary>
        public long JumpToSelectedObject(Control selectorControl, int columnNumber, UniLockObjectType objectType)
        {
            // A new PageChanger is created for each call and only borrows this form's
            // WindowManager; the returned long comes straight from PageChanger.
            var pageChanger = new PageChanger(WindowManager);
            
            return pageChanger.JumpToSelectedObject(selectorControl, columnNumber, objectType);
        }

        public long JumpToSelectedObject(Control selectorControl, UniLockObjectType objectType, int selectTabPage = 0)
        {
            var pageChanger = new PageChanger(WindowManager);

            return pageChanger.JumpToSelectedObject(selectorControl, objectType, selectTabPage);
        }

        protected void JumpToSelectedObject(UniLockObjectType objectType, long oid)
        {
            // When a concrete type is given but oid carries no type of its own, a new object of
            // that type is opened; otherwise the object is opened by its oid and the objectType
            // argument plays no part.
            if (objectType != UniLockObjectType.Undefined && UniLockOID.GetTypeFromOID(oid) == UniLockObjectType.Undefined)
            {
                WindowManager.ShowObjectForm(objectType, ObjectViewKind.New);
            }
            else
            {
                WindowManager.ShowObjectForm(oid, ObjectViewKind.New);
            }
        }

        protected int ImageIndexFromType(UniLockObjectType objectType)
        {
            // -1 is returned for any type without a case below, such as Undefined or None.
            int index = -1;

            try
            {
                // Each value must match the position at which InitializeImageListBase adds the
                // image, so reordering the Add calls changes the icon shown for every type from
                // that point on.
                switch (objectType)
                {
                    case UniLockObjectType.Building:
                        index = 0;
                        break;
                    case UniLockObjectType.Door:
                        index = 1;
                        break;
                    case UniLockObjectType.DoorGroup:
                        index = 2;
                        break;
                    case UniLockObjectType.TimeTable:
                        index = 3;
                        break;
                    case UniLockObjectType.TimeTablePeriod:
                        index = 4;
                        break;
                    case UniLockObjectType.Alarm:
                        index = 5;
                        break;
                    case UniLockObjectType.Permission:
                        index = 6;
                        break;
                    case UniLockObjectType.RunCommand:
                        index = 7;
                        break;
                    case UniLockObjectType.MainController:
                        index = 8;
                        break;
                    // MasterDoorController, DoorController and SystemCTF all map to image 9, so
                    // that image cannot tell them apart when mapped back.
                    case UniLockObjectType.MasterDoorController:
                        index = 9;
                        break;
                    case UniLockObjectType.DoorController:
                    case UniLockObjectType.SystemCTF:
                        index = 9;
                        break;
                    case UniLockObjectType.Macro:
                        index = 11;
                        break;
                    case UniLockObjectType.CouplingExternalInputAction:
                        index = 10;
                        break;
                    case UniLockObjectType.CouplingExternalOutputAction:
                        index = 12;
                        break;
                    case UniLockObjectType.Coupling:
                        index = 13;
                        break;
                    case UniLockObjectType.Event:
                        index = 14;
                        break;
                }
            }
            catch (Exception)
            {
            }
            return index;
        }

        /// <summary>The object type shown with an image of ImageListBase (the reverse of ImageIndexFromType); None when no type has that image.</summary>
        protected UniLockObjectType TypeFromImageIndex(int imageIndex)
        {
            // Enum.GetValues returns the values sorted by numeric value, so for a shared index
            // such as 9 the lowest-valued type that maps to it is returned.
            foreach (UniLockObjectType objectType in Enum.GetValues(typeof(UniLockObjectType)))
            {
                // The non-negative check keeps -1, the result for unmapped types, from matching
                // any of them, so a negative index always yields None.
                if (imageIndex >= 0 && ImageIndexFromType(objectType) == imageIndex)
                    return objectType;
            }

            return UniLockObjectType.None;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Subscribing on load rather than in the constructor ties the handler to the form's
            // lifetime, and OnClosed removes the same handler.
            this.FormLoaded += OnFormLoaded;
            base.OnLoad(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            this.FormLoaded -= OnFormLoaded;
            base.OnClosed(e);
        }

        /// <summary>
        /// Initialisering af en imageliste med de ikoner som anvendes i forbindelse med en
        /// jump i gridet.
        /// </summary>
        private void InitializeImageListBase()
        {
            // Image positions 0 to 14 are set by the order of the Add calls below, which
            // ImageIndexFromType depends on.
            ImageListBase = new ImageList();

            ImageListBase.Images.Add(Resources.IMG153_Exit_Door_1_16_n_p_16x16);
            ImageListBase.Images.Add(Resources.IMG153_User_3_16_n_p_16x16);
            ImageListBase.Images.Add(Resources.IMG153_User_Group_1_16_n_p_16x16);
            ImageListBase.Images.Add(Resources.IMG153_Clock_16_n_p_16x16);
            ImageListBase.Images.Add(Resources.Clock_with_lock5_16_n_p);
            ImageListBase.Images.Add(Resources.Bell4_16_n_p);
            ImageListBase.Images.Add(Resources.Home_3_16_n_p);
            ImageListBase.Images.Add(Resources.Security_Camera_icon16);
            ImageListBase.Images.Add(Resources.ControlpointInput16x16);
            ImageListBase.Images.Add(Resources.ControlpointOutput16x16);
            ImageListBase.Images.Add(Resources.TimetableExceptionperiod16x16_2);
            ImageListBase.Images.Add(Resources.Database_Check_In_16_n_p);
            ImageListBase.Images.Add(Resources.Database_Check_Out_16_n_p);
            ImageListBase.Images.Add(Resources.Area_Icon_02_16x16);
            ImageListBase.Images.Add(Resources.Hat_16_n_p);
        }

        private void OnFormLoaded(IOperatorRights rightForm)
        {
            // The rights are looked up for every loaded form but applied only in an operator
            // session while the operator module is enabled; an admin session or a disabled module
            // leaves the form untouched.
            AccessRight rights = OperatorSession.CurrentSession.Permissions.GetForObject(rightForm.ObjectType, rightForm.SubObjectType);

            if (OperatorModule.IsEnabled && !OperatorSession.IsAdminSession)
            {
                rightForm.SetOperatorRights(rights);
            }
        }
    }
}
