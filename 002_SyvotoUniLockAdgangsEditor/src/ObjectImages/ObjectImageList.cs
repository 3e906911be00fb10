/*
 * Maps each access-control object type to a small icon and returns a fixed fallback icon for any
 * type that has no entry. Default hands out a prefilled instance; Add, Remove and GetImage then
 * edit or read that one dictionary, so an icon added for a type replaces the built-in one and a
 * removed type falls back to the unknown icon.
 */
using System.Collections.Generic;
using System.Drawing;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.AdgangsEditor.ObjectImages
{
    public class ObjectImageList : IObjectImageList
    {
        /// <summary>
        /// Holds the very dictionary passed to the constructor, so later changes the caller makes
        /// to that dictionary show up in lookups here too.
        /// </summary>
        private readonly Dictionary<UniLockObjectType, Image> m_ImageList;

        /// <summary>
        /// Builds a new instance with a new dictionary on every get, so adding or removing icons on
        /// one Default result never changes the next one; several output and group types
        /// deliberately share the same control point output image.
        /// </summary>
        public static ObjectImageList Default
        {
            get
            {
                return new ObjectImageList(new Dictionary<UniLockObjectType, Image>()
                    {
                        { UniLockObjectType.ExitDevice, Properties.Resources.IMG153_Exit_Door_1_16_n_p_16x16 },
                        { UniLockObjectType.TimeControlledSystemCard, Properties.Resources.IMG153_User_3_16_n_p_16x16 },
                        { UniLockObjectType.AreaGroup, Properties.Resources.IMG153_User_Group_1_16_n_p_16x16 },
                        { UniLockObjectType.ControlsTimetable, Properties.Resources.IMG153_Clock_16_n_p_16x16 },
                        { UniLockObjectType.RelayGroup, Properties.Resources.Clock_with_lock5_16_n_p },
                        { UniLockObjectType.Bell, Properties.Resources.Bell4_16_n_p },
                        { UniLockObjectType.Gateway, Properties.Resources.IMG153_Home_3_16_n_p_16x16 },
                        { UniLockObjectType.Camera, Properties.Resources.Security_Camera_icon16 },
                        { UniLockObjectType.ControlPointInput, Properties.Resources.ControlpointInput16x16 },
                        { UniLockObjectType.ControlPointOutput, Properties.Resources.ControlpointOutput16x16 },
                        { UniLockObjectType.ControlDayPeriod, Properties.Resources.TimetableExceptionperiod16x16_2 },
                        { UniLockObjectType.ControlPointGroupOutput, Properties.Resources.ControlpointOutput16x16 },
                        { UniLockObjectType.ControlPointGroupInput, Properties.Resources.ControlpointOutput16x16 },
                        { UniLockObjectType.AreaEventGroup, Properties.Resources.Area_Icon_02_16x16 },
                        { UniLockObjectType.TimetableExceptionPeriod, Properties.Resources.Date_and_Time_16_h_p8 },
                        { UniLockObjectType.Operator, Properties.Resources.IMG153_Operatorgroup_16x16 },
                        { UniLockObjectType.LiftGroupEx, Properties.Resources.Hat_16_n_p },
                    });
            }
        }

        public ObjectImageList()
            : this(new Dictionary<UniLockObjectType, Image>())
        {
        }

        public ObjectImageList(Dictionary<UniLockObjectType, Image> imageList)
        {
            m_ImageList = imageList;
        }

        /// <summary>
        /// Uses the indexer rather than Dictionary.Add, so adding a type that already has an icon
        /// replaces it instead of throwing.
        /// </summary>
        public void Add(UniLockObjectType objectType, Image image)
        {
            m_ImageList[objectType] = image;
        }

        /// <summary>
        /// Returns false when the type had no entry; afterwards GetImage gives the unknown icon for
        /// that type.
        /// </summary>
        public bool Remove(UniLockObjectType objectType)
        {
            return m_ImageList.Remove(objectType);
        }

        /// <summary>
        /// A type with no entry yields the unknown icon instead of throwing, but a null image
        /// stored through Add is returned as null.
        /// </summary>
        public Image GetImage(UniLockObjectType objectType)
        {
            return m_ImageList.ContainsKey(objectType) ? 
                m_ImageList[objectType] : 
                GetImageUnknown();
        }

        /// <summary>
        /// Returns the fallback icon used by GetImage.
        /// </summary>
        public Image GetImageUnknown()
        {
            return Properties.Resources.IMG153_Help_Lifesaver_16_n_p8_16x16;
        }
    }
}
