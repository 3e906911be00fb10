using System;
using WebAPITestClient.HelperClasses.ViewSpecific;

namespace WebAPITestClient.Models
{
    /// <summary>
    /// Reference to an object of the service: its id, name and type.
    /// </summary>
    public class ObjectReference
    {
        public Guid? Guid { get; set; }
        public string Name { get; set; }
        public WebAPIUniLockObjectType? ObjectType { get; set; }
    }

    /// <summary>
    /// The last area event of a person.
    /// </summary>
    public class LastEvent
    {
        public DateTime Time { get; set; }
        public WebAPIAreaEventCategory Category { get; set; }
        public WebAPIAreaEventType Type { get; set; }
        public ObjectReference Cause { get; set; }
        public ObjectReference Person { get; set; }
        public ObjectReference Area { get; set; }
        public DateTime? StayExpirationTime { get; set; }
        public bool Passback { get; set; }
    }

    /// <summary>
    /// A person's state in one area.
    /// </summary>
    public class AreaPersonState
    {
        public ObjectReference Area { get; set; }
        public LastEvent State { get; set; }
    }

    /// <summary>
    /// The summary of an area: id, name, type, head count and last event.
    /// </summary>
    public class OperationAreaSummary
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public WebAPIAreaType AreaType { get; set; }
        public int PersonsInAreaCount { get; set; }
        public LastEvent LastEvent { get; set; }
    }

    /// <summary>
    /// An area with the persons in it; the view updates it in place when the hub pushes changes.
    /// </summary>
    public class OperationArea : Observable
    {
        private OperationAreaSummary m_Area;
        public OperationAreaSummary Area
        {
            get => m_Area;
            set => SetProperty(ref m_Area, value);
        }

        private PersonAreaRelation[] m_PersonsInArea;
        public PersonAreaRelation[] PersonsInArea
        {
            get => m_PersonsInArea;
            set => SetProperty(ref m_PersonsInArea, value);
        }
    }

    /// <summary>
    /// A person in an area with the person's last event and states in all areas.
    /// </summary>
    public class PersonAreaRelation : Observable
    {
        private ObjectReference m_Person;
        public ObjectReference Person
        {
            get => m_Person;
            set => SetProperty(ref m_Person, value);
        }

        private LastEvent m_LastEvent;
        public LastEvent LastEvent
        {
            get => m_LastEvent;
            set => SetProperty(ref m_LastEvent, value);
        }

        private AreaPersonState[] m_AreaStates;
        public AreaPersonState[] AreaStates
        {
            get => m_AreaStates;
            set => SetProperty(ref m_AreaStates, value);
        }
    }

    /// <summary>
    /// Pushed by the area hub when an area is created, updated or deleted.
    /// </summary>
    public class OperationAreaChanged
    {
        public WebAPIObjectChangedType ObjectChangedType { get; set; }
        public OperationAreaSummary Area { get; set; }
    }

    /// <summary>
    /// Pushed by the area hub when a person's area states change.
    /// </summary>
    public class OperationAreaPersonChanged
    {
        public WebAPIObjectChangedType ObjectChangedType { get; set; }
        public ObjectReference Person { get; set; }
        public AreaPersonState[] AreaStates { get; set; }
    }

    /// <summary>
    /// Pushed by the setup hub when an object changes.
    /// </summary>
    public class SetupEvent : ISetupEvent
    {
        public string TimeOfDay { get; set; }
        public Guid Id { get; set; }
        public string EventType { get; set; }
        public string ObjectType { get; set; }
    }
}
