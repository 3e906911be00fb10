using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation.Validators
{
	/// <summary>
	/// Validálja a timetable-t és a hozzá tartozó dbException-öket.
	/// </summary>
	public class TimetableValidator : IObjectValidator<Timetable>
	{
		/// <summary>
		/// The validator builds its own persistence factories in the constructor, so it has no
		/// injected dependencies.
		/// </summary>
		private readonly IPersistenceFactories m_PersistFactories;

		/// <summary>
		/// Az osztályon belüli helyi tesztekhez egy , a helyi tesztek neveit tartalmazó enum.
		/// </summary>
		private enum ExceptionTest
		{
			Function = 0,
			Shared = 1,
			PeriodNumber = 2,
			PeriodLimit = 3
		}

		/// <summary>
		/// Helyi tesztek eredményét tartalmazó dictionary. Az osztály elején újra létrejön, hogy több Validate() hívásnál ne maradjon el reset.
		/// </summary>
		private Dictionary<ExceptionTest, List<int>> m_ExceptionTests;

		public TimetableValidator()
		{
			m_PersistFactories = new PersistenceFactories(false);
		}

        /// <summary>
        /// Visszatérési értékek:
        /// OK = If the validation is successfull and the original timetable does not contain any exception with higher priority than 8.
        /// TimePeriodExcess = If the original timetable contains more than 16 time period.
        /// ExceptionExcess = If the original timetable contains more than 8 timetable exceptions.
        /// ExceptionPriority = If the original timetable exception/s has wrong priority.
        /// ExceptionFunction = If the original timetable exception/s has no proper function.
        /// ExceptionShared = If the original timetable exception/s shared flag is wrong.
        /// ExceptionPeriodNumber = If the original timetable exception/s has wrong number of period/s.
        /// ExceptionPeriodLimit = If the original timetable exception/s has misplaced period limits.
        /// </summary>
        /// <param name="timetable">Validálandó időszabály.</param>
        /// <returns>Eredmény.</returns>
        public UniLockDBResult Validate(Timetable timetable, PersistenceAction action, FunctionFailSeverity severity)
		{
			// A new dictionary per call keeps failed-check results from one Validate() call from
			// leaking into the next, because the instance can be reused.
			m_ExceptionTests = new Dictionary<ExceptionTest, List<int>>();

			// The limit of 16 time periods is checked before any exception, so a timetable over
			// both limits reports only TimePeriodExcess.
			if (timetable.TimePeriods.Count > 16)
			{
				return m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.TimePeriodExcess, action, new List<IPersistenceObjectInfo>
				{
					m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimeModel, GrammarNouns.SingularInstrumental, GrammarArticle.Indefinite),
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimePeriod, GrammarNouns.Plural, GrammarArticle.Indefinite)
				}, severity, new object[] { 16 });
			}

			// Exceptions are validated only after the period count passes.
			return ValidateExceptions(timetable.TimetableExceptions, action, severity);
		}

		/// <summary>
		/// Kiválasztott exceptions-öket ellenőrzi., visszatérési értékek:
		/// OK, 
		/// ExceptionExcess, 
		/// ExceptionPriority, 
		/// ExceptionFunction, 
		/// ExceptionShared, 
		/// ExceptionPeriodNumber, 
		/// ExceptionPeriodLimit
		/// </summary>
		/// <param name="timetableExceptions">Validálandó exception-ök listája.</param>
		/// <param name="severity">A hiba súlyossága, milyen akciót indítson el..</param>
		/// <returns>Eredmény.</returns>
		private UniLockDBResult ValidateExceptions(List<TimetableException> timetableExceptions, PersistenceAction action, FunctionFailSeverity severity)
		{
			// More than 8 exceptions fails at once, before any single exception is inspected, so
			// no per-exception failures get recorded.
			if (timetableExceptions.Count > 8)
			{
				return m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.TimetableExceptionExcess, action, new List<IPersistenceObjectInfo>
				{
					m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimeModel, GrammarNouns.SingularInstrumental, GrammarArticle.Indefinite),
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableException, GrammarNouns.Plural, GrammarArticle.Indefinite)
				}, severity, new object[] { 8 });
			}

			foreach (TimetableException exception in timetableExceptions)
			{
				UniLockDBResult result;
				// Only a priority outside 1..8 returns early here; the other per-exception checks
				// record their failures and return OK, so the loop always finishes unless a
				// priority is bad.
				if (!(result = ValidateException(exception, action, severity)).IsOk)
				{
					return result;
				}
			}

			// The recorded failures are reported in a fixed order: function, shared, period
			// number, period limit. Only the first failing category is returned, and it lists
			// every priority that failed it.
			List<int> priorities;
			if (GetFailedExceptionTest(ExceptionTest.Function, out priorities))
			{
				return m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.WrongExceptionFunction, action, new List<IPersistenceObjectInfo>
				{
					m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimeModel, GrammarNouns.SingularInstrumental, GrammarArticle.Indefinite),
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableException, GrammarNouns.Plural, GrammarArticle.No),
                    m_PersistFactories.ObjectInfo.Get(UnilockResources.FUNCTIONS)
				}, severity, new object[] { priorities });
			}

			if (GetFailedExceptionTest(ExceptionTest.Shared, out priorities))
			{
				return m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.WrongSharedFlag, action, new List<IPersistenceObjectInfo>
				{
					m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimeModel, GrammarNouns.SingularInstrumental, GrammarArticle.Indefinite),
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableException, GrammarNouns.Plural, GrammarArticle.No),
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.dbSharedException, GrammarNouns.SingularInstrumental, GrammarArticle.Indefinite)
				}, severity, new object[] { priorities });
			}

			if (GetFailedExceptionTest(ExceptionTest.PeriodNumber, out priorities))
			{
				return m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.WrongExceptionPeriodNumber, action, new List<IPersistenceObjectInfo>
				{
					m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimeModel, GrammarNouns.SingularInstrumental, GrammarArticle.Indefinite),
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableException, GrammarNouns.Plural, GrammarArticle.No),
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableException, GrammarNouns.SingularInstrumental, GrammarArticle.Indefinite),
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.ExceptionPeriod, GrammarNouns.Plural, GrammarArticle.Indefinite)
				}, severity, new object[] { priorities, 1, 4 });
			}

			if (GetFailedExceptionTest(ExceptionTest.PeriodLimit, out priorities))
			{
				return m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.WrongPeriodLimit, action, new List<IPersistenceObjectInfo>
				{
					m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimeModel, GrammarNouns.SingularInstrumental, GrammarArticle.Indefinite),
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableException, GrammarNouns.Plural, GrammarArticle.No),
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.ExceptionPeriod, GrammarNouns.Plural, GrammarArticle.Indefinite),
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.ExceptionPeriod, GrammarNouns.SingularInstrumental, GrammarArticle.Indefinite),
				}, severity, new object[] { priorities });
			}

			return UniLockDBResult.OK;
		}

		/// <summary>
		/// Kiválasztott exception-t ellenőrzi., visszatérési értékek:
		/// OK, 
		/// ExceptionPriority, 
		/// ExceptionFunction, 
		/// ExceptionShared, 
		/// ExceptionPeriodNumber, 
		/// ExceptionPeriodLimit
		/// </summary>
		/// <param name="timetableException">Validálandó exception.</param>
		/// <param name="severity">A hiba súlyossága, milyen akciót indítson el.</param>
		/// <returns>Eredmény.</returns>
		private UniLockDBResult ValidateException(TimetableException timetableException, PersistenceAction action, FunctionFailSeverity severity)
		{
			// Priority is checked even for inactive exceptions, so an inactive exception with
			// priority 0 or 9 still fails the whole timetable.
			if (timetableException.Priority < 1 || timetableException.Priority > 8)
			{
				return m_PersistFactories.UniLockDbResult.Get(UniLockDBResultEnums.WrongExceptionPriority, action, new List<IPersistenceObjectInfo>
				{
					m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimeModel, GrammarNouns.SingularInstrumental, GrammarArticle.Indefinite),
                    m_PersistFactories.ObjectInfo.Get(UniLockObjectType.TimetableException, GrammarNouns.Plural, GrammarArticle.Indefinite),
                    m_PersistFactories.ObjectInfo.Get(UnilockResources.PRIORITY)
				}, severity, new object[] { 1, 8 });
			}

			// Inactive exceptions skip the function, shared and period checks.
			if (!timetableException.Active)
			{
				return UniLockDBResult.OK;
			}

			if (!(timetableException.Function is ExceptionFunctionTimetable))
			{
				AddFailedExceptionTest(ExceptionTest.Function, timetableException.Priority);
			}

			// A shared exception must point to a shared period by a positive PeriodOid; its own
			// container is not inspected.
			if (timetableException.IsShared)
			{
				if (timetableException.PeriodOid <= 0)
				{
					AddFailedExceptionTest(ExceptionTest.Shared, timetableException.Priority);
				}
			}
			else
			{
				// A non-shared exception needs between 1 and 4 periods of its own; for example, an
				// empty container or one with 5 periods fails.
				if (timetableException.ExceptionContainer.Elements.Count < 1 || timetableException.ExceptionContainer.Elements.Count > 4)
				{
					AddFailedExceptionTest(ExceptionTest.PeriodNumber, timetableException.Priority);
				}

				foreach (dbException exceptionPeriod in timetableException.ExceptionContainer.Elements)
				{
					// Begin must be strictly before end, so a zero-length period also fails.
					if (exceptionPeriod.PeriodBegin >= exceptionPeriod.PeriodEnd)
					{
						AddFailedExceptionTest(ExceptionTest.PeriodLimit, timetableException.Priority);
					}
				}
			}

			return UniLockDBResult.OK;
		}

		/// <summary>
		/// Rekordot tesz a kiválosztott helyi ellenőrzéshez.
		/// </summary>
		/// <param name="test">A helyi ellenőrzés.</param>
		/// <param name="exceptionPriority">Az exception prioritása.</param>
		private void AddFailedExceptionTest(ExceptionTest test, int exceptionPriority)
		{
			if (!m_ExceptionTests.ContainsKey(test))
			{
				m_ExceptionTests.Add(test, new List<int>());
			}

			// Each priority is listed at most once per check, even if several periods of the same
			// exception fail; for example, two bad periods in priority 3 give [3].
			if (!m_ExceptionTests[test].Contains(exceptionPriority))
			{
				m_ExceptionTests[test].Add(exceptionPriority);
			}
		}

		/// <summary>
		/// Összegzi a kiválasztott helyi ellenőrzés eredményeit. Sikerességet jelez, és a helytelenül kitöltött exception-ök prioritását visszaadja.
		/// </summary>
		/// <param name="test">Helyi ellenőrzés.</param>
		/// <param name="exceptionPriorities">Helytelenül kitöltött exception-ök prioritásai.</param>
		/// <returns>Történt-e hiba.</returns>
		private bool GetFailedExceptionTest(ExceptionTest test, out List<int> exceptionPriorities)
		{
			// The stored list is returned itself, not a copy. A check that never failed yields an
			// empty list and false.
			exceptionPriorities = m_ExceptionTests.ContainsKey(test)
				? m_ExceptionTests[test]
				: new List<int>();

			return exceptionPriorities.Any();
		}
	}
}
