using System.Collections.Generic;
using Syvoto.UniLock.Common.Types.DataExchange.Export.DriverSetup;
using Syvoto.UniLock.Common.Types.DataExchange.Export.Filter;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverEngine;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.ExportTask.Objects;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataExchange.Export.Module.DriverSpecificFormat.Nox
{
    /// <summary>
    /// Contains the data creater for Nox XLS.
    /// </summary>
    public class ExportDataCreaterNox : ExportDataCreater
    {
        #region Member Variables

        private readonly ExportFilters m_Filters;
        private readonly List<ExportDriverSetupNoxOperatorProfile> m_OperatorProfiles;
        private readonly NoxProfileIdByPersonGroupOidList m_ProfileIdByPersonGroupOids;
        private readonly bool m_InvertKeyCode;
        private readonly bool m_NullMostSignificantBit;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// Initializes the formatter.
        /// </summary>
        /// <param name="filters">The filters.</param>
        /// <param name="operatorProfiles">A list of operator profiles.</param>
        /// <param name="profileIdByPersonGroupOids">The object to lookup the priority of a person group oid.</param>
        /// <param name="invertKeyCode">Mifare tag data need to be inverted.</param>
        /// <param name="nullMostSignificantBit">Null bit 31 Mifare tag data.</param>
        public ExportDataCreaterNox(ExportFilters filters, List<ExportDriverSetupNoxOperatorProfile> operatorProfiles, NoxProfileIdByPersonGroupOidList profileIdByPersonGroupOids, bool invertKeyCode, bool nullMostSignificantBit)
        {
            m_Filters                = filters;
            m_OperatorProfiles       = operatorProfiles;
            m_ProfileIdByPersonGroupOids = profileIdByPersonGroupOids;
            m_InvertKeyCode          = invertKeyCode;
            m_NullMostSignificantBit = nullMostSignificantBit;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Generates the list of export person data.
        /// </summary>
        /// <param name="tasks">The tasks.</param>
        public override IEnumerable<IDriverSpecificFormat> GenerateData(ITaskQueue tasks)
        {
            // One counter numbers the rows across both kinds, so the first person follows the last
            // operator profile; for example, two profiles take 1 and 2 and the first person takes
            // 3.
            var index = 0;

            // Operator profiles must be yielded before the queue is drained so that they always
            // come first and get the lowest numbers.
            foreach (ExportDriverSetupNoxOperatorProfile driverSetupProfile in m_OperatorProfiles)
            {
                yield return new DriverSpecificFormatNox(++index, driverSetupProfile);
            }

            while (tasks.Count > 0)
            {
                var task = tasks.Dequeue() as ExportTaskPerson;

                // Non-person tasks are dropped without consuming a number, so the numbering stays
                // contiguous.
                if (task != null)
                {
                    yield return new DriverSpecificFormatNox(++index, task, m_Filters, m_ProfileIdByPersonGroupOids, m_InvertKeyCode, m_NullMostSignificantBit);
                }
            }
        }

        #endregion
    }
}
