/*
 * Removes one area, identified by its OID, from the shared ModelContainer and tells clients what
 * follows from that. If the OID is unknown, the model is left unchanged and no message is sent.
 * Otherwise clients receive the deleted area, a refreshed outside-area view, and an UPDATE for
 * each person whose relations referenced the area.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    using System;
    using System.Linq;
    using Syvoto.SharedLibrary.TypeExtensions;
    using Syvoto.UniLock.Common.PollerCommunication.ClientMessaging;
    using Syvoto.UniLock.Common.Types.DataContracts.Enums;
    using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

    internal class DeleteAreaWorkItem : IWorkItem
    {
        private readonly long m_OID;
        private readonly IServerToClientMessageHandler m_ServerToClientMessageHandler;

        public DeleteAreaWorkItem(long oid, IServerToClientMessageHandler serverToClientMessageHandler)
        {
            this.m_ServerToClientMessageHandler = serverToClientMessageHandler;
            this.m_OID = oid;
        }

        public void ProcessModelChange(ModelContainer model)
        {
            if (model == null) throw new ArgumentNullException(nameof(model));
            if (model.AreaConfigurations == null) throw new ArgumentNullException(nameof(model.AreaConfigurations));

            // Both the area messages and the person cleanup depend on the area existing, so a
            // second delete for the same OID does nothing.
            if (model.AreaConfigurations.TryGetValue(this.m_OID, out var area))
            {
                _ = model.AreaConfigurations.Remove(this.m_OID);
                // The overview is built from the area object fetched before removal, because the
                // dictionary no longer holds it.
                this.m_ServerToClientMessageHandler?.SendAreaViewChangedMessage(model.GetAreaOverview(area), ObjectChangedEvent.DELETE);
                this.m_ServerToClientMessageHandler?.SendAreaViewChangedMessage(model.GetAreaOverview(model.OutsideAreaView), ObjectChangedEvent.UPDATE);

                // Only the relation keyed by this OID is dropped; the persons themselves stay in
                // PersonDictionary.
                foreach (var person in model.PersonDictionary.Values.Where(p => p.AreaRelations.ContainsKey(this.m_OID)))
                {
                    _ = person.AreaRelations.Remove(this.m_OID);

                    this.m_ServerToClientMessageHandler?.SendPersonInAreaChangedMessage(person.Clone(), ObjectChangedEvent.UPDATE);
                }
            }
        }
    }
}
