/*
 * Watches the poller engine's input reports and switches tasks on and off as their conditions
 * change. Each report is stored per control point under a lock. Then each enabled task that tests
 * that point is evaluated against all stored inputs, and only a change from the task's recorded
 * active state runs its actions and records the new state. Start hooks the engine, and Stop or a
 * new Start unhooks it and forgets the stored inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects.ResultData;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Poller.Communication.Engine;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Triggers
{
    /// <summary>
    /// Runs the enabled tasks: each task's conditions (control point inputs, joined in key order by
    /// their And/Or operator) are checked against the inputs the poller reports; when they turn
    /// true the task starts and its actions run (a period is added to a shared exception period,
    /// marked with the task), when they turn false again the task stops and its open periods end.
    /// </summary>
    public class TriggerHandler : ITrigger
    {
        /// <summary>The end of a period that lasts until its task stops (SQL datetime's last day).</summary>
        private static readonly DateTime OpenPeriodEnd = new DateTime(9999, 12, 31);

        private readonly IPollerFactory m_PollerFactory;
        private readonly ITaskManipulator m_TaskManipulator;
        private readonly IDatabaseFactory m_DatabaseFactory;
        /// <summary>
        /// Serializes whole report handling as well as m_Inputs, so two reports cannot switch the
        /// same task at the same time.
        /// </summary>
        private readonly object m_Lock = new object();
        /// <summary>
        /// Latest report per control point oid; a newer report for the same point replaces the
        /// older one.
        /// </summary>
        private readonly Dictionary<long, ResultDataIOEvent> m_Inputs = new Dictionary<long, ResultDataIOEvent>();
        private IPollerEngine m_Engine;

        public TriggerHandler(IPollerFactory pollerFactory, ITaskManipulator taskManipulator, IDatabaseFactory databaseFactory)
        {
            m_PollerFactory = pollerFactory;
            m_TaskManipulator = taskManipulator;
            m_DatabaseFactory = databaseFactory;
        }

        public void Start()
        {
            // Stopping first unhooks any earlier engine, so a second Start does not handle each
            // report twice.
            Stop();
            m_Engine = m_PollerFactory.GetPollerEngine();
            if (m_Engine != null)
                m_Engine.IOResultUpdated += OnIOResultUpdated;
        }

        public void Stop()
        {
            if (m_Engine != null)
                m_Engine.IOResultUpdated -= OnIOResultUpdated;
            m_Engine = null;
            // After this, conditions on points not reported since count as not met.
            lock (m_Lock)
                m_Inputs.Clear();
        }

        private void OnIOResultUpdated(ResultDataIOEvent ioEvent)
        {
            try
            {
                lock (m_Lock)
                {
                    m_Inputs[ioEvent.ControlPointOid] = ioEvent;

                    // Tasks are reloaded on each report, so task edits count from the next input
                    // change; if loading fails, the input stays stored anyway.
                    if (!m_TaskManipulator.LoadAll(out List<DomTask> tasks).IsOkOrEmptyResult || tasks == null)
                        return;

                    foreach (DomTask task in tasks.Where(t => t.Enabled && UsesControlPoint(t, ioEvent.ControlPointOid)))
                    {
                        bool conditionsMet = ConditionsMet(task, m_Inputs);
                        // Only a change acts: conditions now true while IsActive is false starts
                        // the task, while true and already active does nothing.
                        if (conditionsMet == m_TaskManipulator.IsActive(task.OID))
                            continue;

                        RunActions(task, conditionsMet);
                        m_TaskManipulator.Update(task.OID, conditionsMet);
                    }
                }
            }
            catch (Exception exception)
            {
                SyvotoTrace.Tracer.TraceError("TriggerHandler::OnIOResultUpdated - Exception {0}", exception);
            }
        }

        private static bool UsesControlPoint(DomTask task, long controlPointOid)
            => task.Conditions.Values.OfType<DomTaskConditionControlPointInput>().Any(c => c.ControlPointId == controlPointOid);

        /// <summary>
        /// The conditions in key order; each after the first joins the result so far by its own
        /// operator (And when it has none). An input not yet reported counts as not met.
        /// </summary>
        internal static bool ConditionsMet(DomTask task, IReadOnlyDictionary<long, ResultDataIOEvent> inputs)
        {
            // Null means no condition has been seen yet, so the first one sets the result rather
            // than being joined to it; a task with no conditions gives false.
            bool? result = null;
            foreach (var pair in task.Conditions.OrderBy(c => c.Key))
            {
                // Other condition types never count as met. Example: a High condition on an input
                // that the latest report shows high gives true; a Low condition on the same input
                // gives false.
                bool met = pair.Value is DomTaskConditionControlPointInput input
                           && inputs.TryGetValue(input.ControlPointId, out var ioEvent)
                           && ioEvent.InputIsHigh(input.Input) == (input.Condition == InputActivationLevel.High);

                // Strictly left to right, with no precedence. Example: keys 1, 2, 3 met as false,
                // Or true, And false: false or true is true, then true and false gives false.
                result = result == null
                    ? met
                    : pair.Value.Operator == TaskConditionLogicOperator.Or ? result.Value || met : result.Value && met;
            }

            return result ?? false;
        }

        private void RunActions(DomTask task, bool start)
        {
            IDataManipulationHandler dataManipulation = m_DatabaseFactory.GetDataManipulationFactory();
            var sessionInfo = new dbSessionInfo(SystemOperator.Instance, BuiltInOperatorGroup.Instance, null, SoftwareNumber.ULServer);

            foreach (var action in task.Actions.OfType<DomTaskActionSharedExceptionPeriod>().Where(a => a.Action != TaskSharedExceptionPeriodActionType.None))
            {
                UniLockDBResult result = dataManipulation.SharedExceptionPeriod.Load(out dbSharedExceptionPeriod exceptionPeriod, action.SharedExceptionPeriodId);
                if (!result.IsOk || exceptionPeriod == null)
                {
                    SyvotoTrace.Tracer.TraceWarning("TriggerHandler::RunActions - task {0}: shared exception period {1} not loaded", task.OID, action.SharedExceptionPeriodId);
                    continue;
                }

                DateTime now = DateTime.Now;
                if (start)
                {
                    // The task oid on the period is how a later stop finds it again; until then
                    // the period runs to OpenPeriodEnd.
                    exceptionPeriod.ExceptionContainer.AddSorted(new dbException(now, OpenPeriodEnd, task.ObjectName) { TaskOid = task.OID });
                }
                else
                {
                    // Only this task's periods still running now are ended; other tasks' periods
                    // and ones already ended stay as they are.
                    foreach (dbException exception in exceptionPeriod.ExceptionContainer.Elements.Where(e => e.TaskOid == task.OID && e.PeriodEnd > now))
                        exception.PeriodEnd = now;
                }

                // The period is saved per action, so one failed save does not stop the other
                // actions.
                result = dataManipulation.SharedExceptionPeriod.Save(exceptionPeriod, sessionInfo);
                if (!result.IsOk)
                    SyvotoTrace.Tracer.TraceWarning("TriggerHandler::RunActions - task {0}: shared exception period {1} not saved", task.OID, action.SharedExceptionPeriodId);
            }
        }
    }
}
