/*
 * Holds one row of the area overview grid as plain settable properties. The only computed values
 * are the fixed icon for opening the area and the text for the latest passage, which
 * LatestAreaEventDescription gets by mapping LatestAreaEventType through ConvertEventType to a
 * resource string.
 */
using System;
using System.Drawing;
using Syvoto.UniLock.AdgangsEditor.Properties;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.AdgangsEditor.Area.ViewModel
{
    /// <summary>
    /// One area in the area overview grid: its name, how many persons are in it and the latest
    /// passage. The grid binds to the properties by name.
    /// </summary>
    public class AreaOverviewViewModel
    {
        public LDAreaSummary SourceObject { get; set; }

        public long? OID { get; set; }

        public LDAreaTypeEnum AreaType { get; set; }

        public string Name { get; set; }

        public int TotalPersonsInArea { get; set; }

        public string LatestAreaEventPersonName { get; set; }

        public string LatestAreaEventControlPointName { get; set; }

        public LDAreaRelationEventTypeEnum LatestAreaEventType { get; set; }

        public DateTime? LatestAreaEventTime { get; set; }

        /// <summary>
        /// The icon that opens the area.
        /// </summary>
        public Image AreaImage
        {
            get { return Resources.ViewArea_Icon_16x16; }
        }

        public string LatestAreaEventDescription
        {
            // Recomputed on every read, so the grid always shows the text for whatever
            // LatestAreaEventType holds at that moment; nothing is cached.
            get { return ConvertEventType(LatestAreaEventType); }
        }

        private static string ConvertEventType(LDAreaRelationEventTypeEnum eventType)
        {
            // Every listed enum value maps to its own resource string, so changing a text means
            // changing the resource, not this switch.
            switch (eventType)
            {
                // Undefined has its own resource, separate from the fallback used for unlisted
                // values.
                case LDAreaRelationEventTypeEnum.Undefined:
                    return AdgangsEditorResources.AreaOverview_ConvertEventType_;
                case LDAreaRelationEventTypeEnum.Arrived:
                    return AdgangsEditorResources.AreaOverview_ConvertEventType_Ankom;
                case LDAreaRelationEventTypeEnum.Left:
                    return AdgangsEditorResources.AreaOverview_ConvertEventType_Forlod;
                case LDAreaRelationEventTypeEnum.DASArmed:
                    return AdgangsEditorResources.AreaOverview_ConvertEventType_DAS_tilkoblet;
                case LDAreaRelationEventTypeEnum.StayTimeExpired:
                    return AdgangsEditorResources.AreaOverview_ConvertEventType_Opholdstid_udløbet;
                // Any other value, such as a number cast to the enum that has no named member,
                // gets the unknown-event text instead of throwing.
                default:
                    return AdgangsEditorResources.AreaOverview_ConvertEventType_Ukendt;
            }
        }
    }
}
