using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Salto
{
    /// <summary>
    /// Contains the data creater for Salto DCS XML.
    /// </summary>
    public class ExportDataCreaterSalto : ExportDataCreater
    {
        #region Member Variables

        private readonly ExportFilters m_Filters;
        private readonly MasterDataField m_UserId;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// Initializes the formatter.
        /// </summary>
        /// <param name="filters">The filters.</param>
        /// <param name="userId">The User Id, as MasterDataField object.</param>
        public ExportDataCreaterSalto(ExportFilters filters, MasterDataField userId)
        {
            m_Filters = filters;
            m_UserId  = userId;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Generates the list of export person data.
        /// </summary>
        /// <param name="tasks">The tasks.</param>
        public override IEnumerable<IDriverSpecificFormat> GenerateData(ITaskQueue tasks)
        {
            // The queue is drained as the sequence is enumerated, so a second enumeration yields
            // nothing, and each element is built only when the consumer asks for it.
            while (tasks.Count > 0)
            {
                // Tasks that are not ExportTaskPerson are dequeued and dropped without a row, so
                // the output can hold fewer rows than the queue held tasks.
                var task = tasks.Dequeue() as ExportTaskPerson;
                if (task != null)
                {
                    yield return new DriverSpecificFormatSalto(task, m_Filters, m_UserId);
                }
            }
        }

        #endregion
    }
}
