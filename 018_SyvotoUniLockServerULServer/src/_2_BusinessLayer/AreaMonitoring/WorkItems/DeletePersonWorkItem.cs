/*
 * Removes a person, identified by OID, from the model and notifies clients in this order: the
 * person deletion, then an UPDATE for each configured area the person was related to, then the
 * person overview with the new total. An unknown OID leaves the model untouched and sends nothing.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    using System;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

    internal class DeletePersonWorkItem : IWorkItem
    {
        private readonly long m_OID;
        private readonly IServerToClientMessageHandler m_ServerToClientMessageHandler;

        public DeletePersonWorkItem(long oid, IServerToClientMessageHandler serverToClientMessageHandler)
        {
            this.m_ServerToClientMessageHandler = serverToClientMessageHandler;
            this.m_OID = oid;
        }

        public void ProcessModelChange(ModelContainer model)
        {
            if (model == null) throw new ArgumentNullException(nameof(model));
            if (model.AreaConfigurations == null) throw new ArgumentNullException(nameof(model.AreaConfigurations));

            if (model.PersonDictionary.TryGetValue(this.m_OID, out var person))
            {
                _ = model.PersonDictionary.Remove(this.m_OID);

                // The total is recomputed from the dictionary count rather than decremented, so it
                // matches the dictionary after the removal; for example, 4 entries before gives 3
                // after.
                model.PersonOverview.TotalPersonsInArea = model.PersonDictionary.Count;
                this.m_ServerToClientMessageHandler
                    ?.SendPersonInAreaChangedMessage(person.Clone(), ObjectChangedEvent.DELETE);

                // The relations are read from the person object taken before removal. Relations
                // whose area OID is no longer in AreaConfigurations are skipped without a message.
                foreach (var areaRelation in person.AreaRelations)
                {
                    if (!model.AreaConfigurations.TryGetValue(areaRelation.Value.AreaOID, out var area))
                        continue;

                    this.m_ServerToClientMessageHandler
                        ?.SendAreaViewChangedMessage(model.GetAreaOverview(area), ObjectChangedEvent.UPDATE);
                }

                this.m_ServerToClientMessageHandler
                    ?.SendAreaViewChangedMessage(model.PersonOverview, ObjectChangedEvent.UPDATE);
            }
        }
    }
}
