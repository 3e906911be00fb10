/*
 * Work item that removes one control point OID from the model's local DAS-to-area map, so later
 * DAS handling for areas no longer finds it.
 */
using System;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    class DeleteControlPointWorkItem : IWorkItem
    {
        private readonly long m_OID;

        public DeleteControlPointWorkItem(long oid)
        {
            m_OID = oid;
        }

        public void ProcessModelChange(ModelContainer model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }
            model.LocalDASAreaDictionary.Remove(m_OID);
        }
    }
}
