/*
 * Inserts or renames a person in the shared model and notifies clients. A person OID not yet in
 * PersonDictionary is created with its OID and Guid, counted into the person overview, and
 * reported with NEW. An existing person keeps its entry and is reported with UPDATE. The name is
 * copied from the database record on both paths.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    using System;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
    using Syvoto.UniLock.Common.Types.DataContracts.DAO;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

    internal class UpdatePersonWorkItem : IWorkItem
    {
        private readonly dbPerson m_Person;
        private readonly IServerToClientMessageHandler m_ServerToClientMessageHandler;

        public UpdatePersonWorkItem(dbPerson person, IServerToClientMessageHandler serverToClientMessageHandler)
        {
            this.m_ServerToClientMessageHandler = serverToClientMessageHandler
                                                  ?? throw new ArgumentNullException(nameof(serverToClientMessageHandler));
            // Both arguments are required; a null value throws here rather than during processing.
            this.m_Person = person ?? throw new ArgumentNullException(nameof(person));
        }

        /// <summary>
        ///     Updates underline <see cref="m_Person" /> model.
        /// </summary>
        /// <param name="model">The model.</param>
        public void ProcessModelChange(ModelContainer model)
        {
            if (model == null) throw new ArgumentNullException(nameof(model));
            if (model.AreaConfigurations == null) throw new ArgumentNullException(nameof(model.AreaConfigurations));

            // by default that's update event
            var changedEvent = ObjectChangedEvent.UPDATE;
            if (!model.PersonDictionary.TryGetValue(this.m_Person.OID, out var person))
            {
                person = new LDAreaMonitoringPerson
                {
                    OID = this.m_Person.OID,
                    Guid = this.m_Person.Guid
                };
                changedEvent = ObjectChangedEvent.NEW;

                model.PersonDictionary.Add(person.OID, person);

                // Only the insert path changes the total, so the overview is resent only then, and
                // before the person message; for example, 3 persons before gives 4 after.
                model.PersonOverview.TotalPersonsInArea = model.PersonDictionary.Count;
                this.m_ServerToClientMessageHandler
                    ?.SendAreaViewChangedMessage(model.PersonOverview, ObjectChangedEvent.UPDATE);
            }

            // Name is the only field refreshed for an existing person; Guid is set only when the
            // entry is created.
            person.Name = this.m_Person.ObjectName;
            this.m_ServerToClientMessageHandler?.SendPersonInAreaChangedMessage(person.Clone(), changedEvent);
        }
    }
}
