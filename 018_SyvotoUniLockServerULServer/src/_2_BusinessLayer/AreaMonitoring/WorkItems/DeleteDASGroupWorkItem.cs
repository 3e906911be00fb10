/*
 * Work item that removes one DAS group from the model's group-DAS-to-area map. After that,
 * PostProcessing in AreaEventWorkItemBase and GetDASArea in ProcessDASArmedLogEntryWorkItem no
 * longer link any member of the group to an area. Unlike the area event work items, it sends no
 * messages, logs nothing and does no post-processing.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Model;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Threads;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.PollerCommunication.Communication.LogEntryFactory;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.Helpers;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.AreaMonitoring.WorkItems
{
    class DeleteDASGroupWorkItem : IWorkItem
    {
        private readonly long m_OID;

        public DeleteDASGroupWorkItem(long oid)
        {
            this.m_OID = oid;
        }

        public void ProcessModelChange(ModelContainer model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }
            // m_OID is a DAS group OID, the same kind of key as DASGruppeOID on group control
            // points.
            model.GroupDasAreaDictionary.Remove(m_OID);
        }
    }
}
