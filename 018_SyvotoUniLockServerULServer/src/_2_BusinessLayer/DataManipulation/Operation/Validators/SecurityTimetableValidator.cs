/*
 * Checks a SecurityTimetable before a persistence action and returns either UniLockDBResult.OK or
 * a single failure result built through the persistence factories. Hard limits return at once: at
 * most 32 security levels, at most 8 exceptions, and each exception priority between 1 and 8. The
 * other per-exception checks do not stop the scan. Each one records the failing exception's
 * priority in m_ExceptionTests, and after all exceptions are seen, the first failing check in the
 * fixed order Function, Shared, PeriodNumber, PeriodLimit is reported with every priority that
 * failed it. m_ExceptionTests is instance state that Validate resets at the start of each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using UnilockCommonResources = Syvoto.UniLock.Common.UnilockCommonResources;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.Validators
{
    public class SecurityTimetableValidator : IObjectValidator<SecurityTimetable>
    {
        /// <summary>
        /// Supplies the result and object-info factories used to build every failure result.
        /// </summary>
        private readonly IPersistenceFactories m_PersistFactories;
        /// <summary>
        /// Maps each failed soft check to the distinct priorities of the exceptions that failed it.
        /// It is rebuilt on every Validate call.
        /// </summary>
        private Dictionary<ExceptionTest, List<int>> m_ExceptionTests;

        public SecurityTimetableValidator()
        {
            m_PersistFactories = new PersistenceFactories(false);
        }

        public UniLockDBResult Validate(SecurityTimetable securityTimetable,
            PersistenceInfo.PersistenceAction action,
            FunctionFailSeverity severity)
        {
            // The map is cleared here, so ValidateExceptions must only be reached through
            // Validate.
            m_ExceptionTests = new Dictionary<ExceptionTest, List<int>>();

            // Exactly 32 levels is allowed. The 32 passed at the end is the limit shown in the
            // failure result.
            if (securityTimetable.SecurityLevels.Count > 32)
            {
                return m_PersistFactories.UniLockDbResult.Get(
                    UniLockDBResultEnums.ultimetable_invalid_nrOfSecurityLevelsValue,
                    action,
                    new List<PersistenceInfo.IPersistenceObjectInfo>() {
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Timetable, GrammarNouns.Instance,GrammarArticle.Undefined),
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableSecurityLevel, GrammarNouns.Plural, GrammarArticle.Undefined) },
                    severity,
                    32);
            }

            return ValidateExceptions(securityTimetable.SecurityTimetableExceptions, action, severity);
        }

        private UniLockDBResult ValidateExceptions(List<TimetableException> securityTimetableExceptions,
            PersistenceInfo.PersistenceAction action,
            FunctionFailSeverity severity)
        {
            // Exactly 8 exceptions is allowed, which matches the 1–8 priority range checked per
            // exception.
            if (securityTimetableExceptions.Count > 8)
            {
                return m_PersistFactories.UniLockDbResult.Get(
                    UniLockDBResultEnums.ultimetable_invalid_nrOfExceptionValue,
                    action,
                    new List<PersistenceInfo.IPersistenceObjectInfo>() {
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Timetable, GrammarNouns.Instance,GrammarArticle.Undefined),
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableException, GrammarNouns.Plural,GrammarArticle.Undefined) },
                    severity, 8);
            }

            // Only a priority out of range makes ValidateException return a failure. The other
            // checks return OK and only record into m_ExceptionTests, so this loop finishes unless
            // a priority is bad.
            foreach (TimetableException exception in securityTimetableExceptions)
            {
                UniLockDBResult result;
                if (!(result = this.ValidateException(exception, action, severity)).IsOk)
                {
                    return result;
                }
            }

            List<int> exceptionPriorities;
            // Only the first failing category is returned. For example, if the priority-3
            // exception has the wrong function type and the priority-5 one has no periods, the
            // result is the Function failure listing [3], and the period problem is not reported.
            if (this.GetFailedExceptionTest(ExceptionTest.Function, out exceptionPriorities))
            {
                return m_PersistFactories.UniLockDbResult.Get(
                    UniLockDBResultEnums.ultimetable_invalid_noFunctionInException,
                    action,
                    new List<PersistenceInfo.IPersistenceObjectInfo>() {
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Timetable, GrammarNouns.Instance, GrammarArticle.Undefined),
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableException, GrammarNouns.Plural, GrammarArticle.Definite),
                        m_PersistFactories.ObjectInfo.Get(UnilockCommonResources.UnilockResources.FUNCTIONS)},
                    severity, exceptionPriorities);
            }

            if (this.GetFailedExceptionTest(ExceptionTest.Shared, out exceptionPriorities))
            {
                return m_PersistFactories.UniLockDbResult.Get(
                    UniLockDBResultEnums.ultimetable_invalid_noSharedExceptionInReal,
                    action,
                    new List<PersistenceInfo.IPersistenceObjectInfo>() {
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Timetable, GrammarNouns.Instance, GrammarArticle.Undefined),
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableException, GrammarNouns.Plural, GrammarArticle.Undefined),
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Reality, GrammarNouns.Instance, GrammarArticle.Undefined)},
                    severity, exceptionPriorities);
            }

            if (this.GetFailedExceptionTest(ExceptionTest.PeriodNumber, out exceptionPriorities))
            {
                // The trailing 1 and 4 are the allowed range for the number of time periods,
                // matching the count check in ValidateException.
                return m_PersistFactories.UniLockDbResult.Get(
                    UniLockDBResultEnums.invalid_period_nrOfTimePeriodValue,
                    action,
                    new List<PersistenceInfo.IPersistenceObjectInfo>() {
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Timetable, GrammarNouns.Instance,GrammarArticle.Undefined),
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableException, GrammarNouns.Plural,GrammarArticle.Definite),
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableException, GrammarNouns.Instance,GrammarArticle.Undefined),
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Period, GrammarNouns.Plural,GrammarArticle.Undefined) },
                    severity, exceptionPriorities, 1, 4);
            }

            if (this.GetFailedExceptionTest(ExceptionTest.PeriodLimit, out exceptionPriorities))
            {
                return m_PersistFactories.UniLockDbResult.Get(
                    UniLockDBResultEnums.invalid_period_endsEarlierThanItStarts,
                    action,
                    new List<PersistenceInfo.IPersistenceObjectInfo>() {
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Timetable, GrammarNouns.Instance,GrammarArticle.Undefined),
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableException, GrammarNouns.Plural,GrammarArticle.Definite),
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Period, GrammarNouns.Plural,GrammarArticle.Undefined),
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Period, GrammarNouns.Instance, GrammarArticle.Undefined) },
                    severity, exceptionPriorities);
            }

            return UniLockDBResult.OK;
        }

        private UniLockDBResult ValidateException(TimetableException securityTimetableException,
            PersistenceInfo.PersistenceAction action,
            FunctionFailSeverity severity)
        {
            // The priority is checked before the Active flag, so inactive exceptions must also
            // have a priority from 1 to 8.
            const int MIN_PRIORITY = 1;
            const int MAX_PRIORITY = 8;
            if (securityTimetableException.Priority < MIN_PRIORITY || securityTimetableException.Priority > MAX_PRIORITY)
            {
                return m_PersistFactories.UniLockDbResult.Get(
                    UniLockDBResultEnums.utGeneralLimitoutOfRangeValue,
                    action,
                    new List<PersistenceInfo.IPersistenceObjectInfo>() {
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.Timetable, GrammarNouns.Instance,GrammarArticle.Undefined),
                        m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableException, GrammarNouns.Plural,GrammarArticle.Undefined),
                        m_PersistFactories.ObjectInfo.Get(UnilockCommonResources.UnilockResources.PRIORITY)},
                    severity, MIN_PRIORITY, MAX_PRIORITY);
            }

            // Inactive exceptions skip all recorded checks.
            if (!securityTimetableException.Active)
            {
                return UniLockDBResult.OK;
            }

            // The is test is also false when Function is null, so a missing function is recorded
            // as a Function failure.
            if (!(securityTimetableException.Function is ExceptionFunctionSecurityTimetable))
            {
                this.AddFailedExceptionTest(ExceptionTest.Function, securityTimetableException.Priority);
            }

            if (securityTimetableException.IsShared)
            {
                // A shared exception must refer to a period by a positive PeriodOid. Its own
                // container is not checked.
                if (securityTimetableException.PeriodOid <= 0)
                {
                    this.AddFailedExceptionTest(ExceptionTest.Shared, securityTimetableException.Priority);
                }
            }
            else
            {
                // A non-shared exception must hold between 1 and 4 time periods inclusive.
                if (securityTimetableException.ExceptionContainer.Elements.Count < 1 ||
                    securityTimetableException.ExceptionContainer.Elements.Count > 4)
                {
                    this.AddFailedExceptionTest(ExceptionTest.PeriodNumber, securityTimetableException.Priority);
                }

                foreach (dbException timePeriod in securityTimetableException.ExceptionContainer.Elements)
                {
                    // Equal begin and end also fail. For example, a period from 10:00 to 10:00 is
                    // recorded as a PeriodLimit failure.
                    if (timePeriod.PeriodBegin >= timePeriod.PeriodEnd)
                    {
                        this.AddFailedExceptionTest(ExceptionTest.PeriodLimit, securityTimetableException.Priority);
                    }
                }
            }

            return UniLockDBResult.OK;
        }

        private void AddFailedExceptionTest(ExceptionTest test, int exceptionPriority)
        {
            // Creates the list the first time a check fails.
            if (!this.m_ExceptionTests.ContainsKey(test))
            {
                this.m_ExceptionTests.Add(test, new List<int>());
            }

            // Duplicate priorities are skipped, so a priority appears once even if several of its
            // periods fail.
            if (!this.m_ExceptionTests[test].Contains(exceptionPriority))
            {
                this.m_ExceptionTests[test].Add(exceptionPriority);
            }
        }

        private bool GetFailedExceptionTest(ExceptionTest test, out List<int> exceptionPriorities)
        {
            // A check that never failed gets a new empty list, and the map is left unchanged.
            exceptionPriorities = this.m_ExceptionTests.ContainsKey(test) ? this.m_ExceptionTests[test] : new List<int>();
            return exceptionPriorities.Any();
        }

        /// <summary>
        /// The order of these values does not set the reporting order. ValidateExceptions tests
        /// them in its own fixed sequence.
        /// </summary>
        private enum ExceptionTest
        {
            Function,
            Shared,
            PeriodNumber,
            PeriodLimit,
        }


    }
}
