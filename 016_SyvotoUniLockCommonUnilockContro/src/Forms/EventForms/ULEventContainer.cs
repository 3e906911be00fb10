/*
 * Keeps a sorted, optionally capacity-limited set of events keyed by ULEventKey, and mirrors their
 * display records into a BindingSource. Each entry pairs the info object from ULEventFactory,
 * which is what gets bound, with the original event, which ToList returns. The constructor builds
 * the calendar-period and security-level item lists before adding the initial events, because
 * NewEventInfo looks up display texts in them. Every change rebuilds the bound list from the
 * sorted values, so row positions follow key order and match IndexOf and Select.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Common.UnilockControls.Forms.ComboBoxUtil;

namespace Syvoto.UniLock.Common.UnilockControls.Forms.EventForms
{
    /// <summary>
    /// T must be ULLevelEvent or ULTimeEvent, since ULEventFactory throws ArgumentException for any
    /// other type.
    /// </summary>
    public class ULEventContainer<T>
    {
        /// <summary>
        /// Zero means no limit, because EventContainerFull only checks when capacity is above zero.
        /// </summary>
        private readonly byte m_Capacity;
        /// <summary>
        /// Sorted by the default comparer of ULEventKey. The value's Key is the info object shown
        /// in the binding, and its Value is the original event.
        /// </summary>
        private readonly SortedList<ULEventKey, KeyValuePair<object, T>> m_Events;
        private readonly BindingSource m_BindingSource;
        private readonly List<ComboBoxItemOid> m_CalendarPeriods;
        private readonly List<ComboBoxItemOid> m_SecurityLevels;

        public ULEventContainer(List<SpecialDayCalendarPeriodType> periodTypes, List<T> events, byte capacity)
        {
            m_Events = new SortedList<ULEventKey, KeyValuePair<object, T>>();
            m_BindingSource = new BindingSource
            {
                DataSource = new BindingList<object>()
            };

            m_Capacity = capacity;
            // ToDictionary throws on a duplicate PeriodType. Each dict[...] below throws
            // KeyNotFoundException if periodTypes lacks that weekday or special group, so the
            // caller must supply all of them.
            var dict = periodTypes.ToDictionary(periodType => periodType.PeriodType, periodType => periodType.ObjectName);            
            // The list order is the order the periods appear in a combo box, with the three group
            // entries first.
            m_CalendarPeriods = new List<ComboBoxItemOid> 
            {
                // Multiple Element
                CreateElement(CalendarPeriodTypes.CALENDER_PERIOD_TYPE_EVERYDAY, UnilockResources.CALENDER_PERIOD_TYPE_EVERYDAY_TEXT),
                CreateElement(CalendarPeriodTypes.CALENDER_PERIOD_TYPE_WEEKDAY, UnilockResources.CALENDER_PERIOD_TYPE_WEEKDAY_TEXT),
                CreateElement(CalendarPeriodTypes.CALENDER_PERIOD_TYPE_ALLDAY, UnilockResources.CALENDER_PERIOD_TYPE_ALLDAY_TEXT),

                CreateElement((uint) CalendarPeriodType.Monday, dict[CalendarPeriodType.Monday]),
                CreateElement((uint) CalendarPeriodType.Tuesday, dict[CalendarPeriodType.Tuesday]),
                CreateElement((uint) CalendarPeriodType.Wednesday, dict[CalendarPeriodType.Wednesday]),
                CreateElement((uint) CalendarPeriodType.Thursday, dict[CalendarPeriodType.Thursday]),
                CreateElement((uint) CalendarPeriodType.Friday, dict[CalendarPeriodType.Friday]),
                CreateElement((uint) CalendarPeriodType.Saturday, dict[CalendarPeriodType.Saturday]),
                CreateElement((uint) CalendarPeriodType.Sunday, dict[CalendarPeriodType.Sunday]),
                // Special Elements
                CreateElement((uint) CalendarPeriodType.SpecialDayEventGroup01, dict[CalendarPeriodType.SpecialDayEventGroup01]),
                CreateElement((uint) CalendarPeriodType.SpecialDayEventGroup02, dict[CalendarPeriodType.SpecialDayEventGroup02]),
                CreateElement((uint) CalendarPeriodType.SpecialDayEventGroup03, dict[CalendarPeriodType.SpecialDayEventGroup03]),
                CreateElement((uint) CalendarPeriodType.SpecialDayEventGroup04, dict[CalendarPeriodType.SpecialDayEventGroup04]),
                CreateElement((uint) CalendarPeriodType.SpecialDayEventGroup05, dict[CalendarPeriodType.SpecialDayEventGroup05]),
                CreateElement((uint) CalendarPeriodType.SpecialDayEventGroup06, dict[CalendarPeriodType.SpecialDayEventGroup06])
            };

            m_SecurityLevels = new List<ComboBoxItemOid>
            {
                CreateElement((uint) SecurityLevelType.ALARM, ULLevelEventDescription.GetCombinedText(SecurityLevelType.ALARM)),
                CreateElement((uint) SecurityLevelType.HCS_ACTIVE_LOCKDOWN, ULLevelEventDescription.GetCombinedText(SecurityLevelType.HCS_ACTIVE_LOCKDOWN)),
                CreateElement((uint) SecurityLevelType.HCS1_NOT_USED_X50, ULLevelEventDescription.GetCombinedText(SecurityLevelType.HCS1_NOT_USED_X50)),
                CreateElement((uint) SecurityLevelType.HCS3_NOT_USED_X49, ULLevelEventDescription.GetCombinedText(SecurityLevelType.HCS3_NOT_USED_X49)),
                CreateElement((uint) SecurityLevelType.HCS1_NOT_USED_X48, ULLevelEventDescription.GetCombinedText(SecurityLevelType.HCS1_NOT_USED_X48)),
                CreateElement((uint) SecurityLevelType.CODELESS, ULLevelEventDescription.GetCombinedText(SecurityLevelType.CODELESS)),
                CreateElement((uint) SecurityLevelType.HCS3_NOT_USED_X21, ULLevelEventDescription.GetCombinedText(SecurityLevelType.HCS3_NOT_USED_X21)),
                CreateElement((uint) SecurityLevelType.HCS1_NOT_USED_X20, ULLevelEventDescription.GetCombinedText(SecurityLevelType.HCS1_NOT_USED_X20)),
                CreateElement((uint) SecurityLevelType.HCS_MASTER_NOT_USED, ULLevelEventDescription.GetCombinedText(SecurityLevelType.HCS_MASTER_NOT_USED)),
                CreateElement((uint) SecurityLevelType.HCS_SERVICE_NOT_USED, ULLevelEventDescription.GetCombinedText(SecurityLevelType.HCS_SERVICE_NOT_USED)),
                CreateElement((uint) SecurityLevelType.HCS_SERVICE_C600REMOTE_NOT_USED, ULLevelEventDescription.GetCombinedText(SecurityLevelType.HCS_SERVICE_C600REMOTE_NOT_USED)),
                CreateElement((uint) SecurityLevelType.HCS_INACTIVE_LOCKDOWN, ULLevelEventDescription.GetCombinedText(SecurityLevelType.HCS_INACTIVE_LOCKDOWN)),
                CreateElement((uint) SecurityLevelType.OPEN, ULLevelEventDescription.GetCombinedText(SecurityLevelType.OPEN))
            };           
            
            // Stops at the first event refused for capacity, and the rest are dropped. No handler
            // can be attached yet during construction, so CapacityExceeded goes unseen here.
            // Duplicates return true and do not stop the loop.
            foreach (var ulEvent in events) {
                if (Add(ulEvent) == false) {
                    return;
                }
            }
        }

        /// <summary>
        /// Raised with the capacity when Add refuses a new event because the container is full.
        /// </summary>
        public event Action<Byte> CapacityExceeded;

        public List<ComboBoxItemOid> CalendarPeriods
        {
            get { return m_CalendarPeriods; }
        }

        public List<ComboBoxItemOid> SecurityLevels
        {
            get { return m_SecurityLevels; }
        }

        public BindingSource DataSource
        {
            get { return m_BindingSource; }
        }

        /// <summary>
        /// Returns a lazy query in the order of m_CalendarPeriods. Each item's Data is cast to
        /// CalendarPeriodType before the Contains test. A null argument gives an empty list.
        /// </summary>
        public IEnumerable<ComboBoxItemOid> GetSpecifiedCalendarPeriods(IEnumerable<CalendarPeriodType> calendarPeriodTypes) {
            if (calendarPeriodTypes != null) {
                return m_CalendarPeriods.Where(cp => calendarPeriodTypes.Contains((CalendarPeriodType) cp.Data));
            }
            return new List<ComboBoxItemOid>();
        }

        /// <summary>
        /// An event whose key is already stored is ignored, not replaced, and Add still returns
        /// true. Only a full container makes it return false. For example, two level events that
        /// both start Monday at 08:00 produce the same key, so the second is dropped.
        /// </summary>
        public bool Add(T ulEvent)
        {
            var sucess = true;
            var key = ULEventFactory<T>.NewEventKey(ulEvent);            

            if (m_Events.ContainsKey(key) == false)
            {                
                // Capacity is checked only for new keys, so re-adding a known event never raises
                // CapacityExceeded.
                if (EventContainerFull())
                {
                    sucess = false;
                    if(CapacityExceeded != null)
                    {
                        CapacityExceeded(m_Capacity);
                    }                    
                }
                else
                {             
                    // Throws ArgumentException when the event's day or security level is missing
                    // from the lists. In that case nothing is stored.
                    var value = ULEventFactory<T>.NewEventInfo(ulEvent, m_CalendarPeriods, m_SecurityLevels);
                    m_Events.Add(key, new KeyValuePair<object, T>(value, ulEvent));
                    UpdateDataSource();
                }                
            }

            return sucess;
        }

        /// <summary>
        /// Any object that is not a ULEventKey, null included, is ignored.
        /// </summary>
        public void Remove(object key) {
            var eventKey = key as ULEventKey;
            if(eventKey != null) {
                Remove(eventKey);
            }
        }

        public void Remove(ULEventKey key)
        {          
            if(m_Events.ContainsKey(key))
            {
                m_Events.Remove(key);
                UpdateDataSource();
            }            
        }

        /// <summary>
        /// The key is rebuilt from the event's day and start time. Any stored event with the same
        /// start is removed, even if it is a different instance.
        /// </summary>
        public void Remove(T ulEvent)
        {
            var key = ULEventFactory<T>.NewEventKey(ulEvent);
            Remove(key);
        }

        public int IndexOf(T ulEvent)
        {           
            // Returns -1 when absent. Otherwise the index is in key order, which is also the row
            // order in the binding list.
            return m_Events.Keys.IndexOf(ULEventFactory<T>.NewEventKey(ulEvent));
        }

        /// <summary>
        /// Moving Position moves the current item of controls bound to DataSource. An out-of-range
        /// index changes nothing and returns false.
        /// </summary>
        public bool Select(int index)
        {
            if(0 <= index && index < m_Events.Count)
            {
                this.m_BindingSource.Position = index;
                return true;
            }

            return false;
        }

        public List<T> ToList()
        {
            // The events come back in key order, not in the order they were added.
            return m_Events.Values.Select(kvp => kvp.Value).ToList();
        }

        private ComboBoxItemOid CreateElement(uint key, string value) {            
            return new ComboBoxItemOid(key, value);
        }

        /// <summary>
        /// Builds a new BindingList from the info objects in key order and replaces the source's
        /// DataSource. Bound controls therefore reload the whole list after every Add or Remove.
        /// </summary>
        private void UpdateDataSource()
        {            
            var events = m_Events.Values.Select(kvp => kvp.Key).ToList();
            var datasource = new BindingList<object>(events);            
            m_BindingSource.DataSource = datasource;            
        }

        private bool EventContainerFull()
        {
            // With capacity 3, the container is full once 3 events are stored. With capacity 0, it
            // is never full.
            if(0 < m_Capacity && m_Capacity <= m_Events.Count)
            {
                return true;
            }

            return false;
        }
    }
}
