/*
 * Saves person master field names and loads them for one culture through an injected repository.
 * Save writes the names, records an operator action log entry in the same transaction and then
 * tells all clients that every PersonMasterFieldNaming object changed. Repository failures come
 * back as results rather than exceptions and are rebuilt with the action and object type.
 * Exceptions are traced and mapped to results, so callers only ever get a UniLockDBResult.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation.Repositories.PersonMasterFieldNaming;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
	public class PersonMasterFieldNamingManipulator : DataManipulatorBase, IPersonMasterFieldNamingManipulator
	{
		private readonly IPersonMasterFieldNamingRepository m_Repository;

		public PersonMasterFieldNamingManipulator(IBusinessLayerFactory bizLayerFactory, IPersonMasterFieldNamingRepository repository) :
			base(bizLayerFactory)
		{
			// A null repository fails at construction instead of on first use.
			m_Repository = repository ?? throw new ArgumentNullException(nameof(repository));
		}

		/// <summary>
		/// saveToLog and showLog go straight to the operator action log call.
		/// </summary>
		public UniLockDBResult Save(List<DomPersonMasterFieldNaming> fieldNames, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
		{
			UniLockDBResult taskDbResult;
			try
			{
				using (TransactionScope ts = TransactionScopeFactory.Get())
				{
					// A failed repository save returns from inside the using block. The scope is
					// disposed without Complete, so nothing commits, no log entry is kept and no
					// clients are notified.
					if (!(taskDbResult = this.SaveMasterFieldNaming(fieldNames)).IsOk)
					{
						return taskDbResult;
					}

					// The log entry is written in the same transaction as the names, so it is
					// rolled back with them if Complete is never reached.
					DataManipulation.OperatorActionInternal.SaveLogInternal(new dbOperatorAction(PollingLogNumber.PersonMasterFieldNamingUpdated, UniLockObjectType.PersonMasterFieldNaming), sessionInfo, saveToLog, showLog);

					ts.Complete();
				}

				// Sent only after the transaction has committed, and covers all field naming
				// objects rather than single OIDs.
				ServerToClientMessageHandler.SendAllObjectsChangedMessage(UniLockObjectType.PersonMasterFieldNaming, ObjectChangedEvent.ObjectUpdated);
			}
			catch (DataManipulationException dataMEx)
			{
				taskDbResult = dataMEx.Result;
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dataMEx.ToString()));
			}
			catch (Exception taskEx)
			{
				taskDbResult = PersistFactories.UniLockDbResult.Get(taskEx, UniLockDBResultEnums.ExecuteNonQueryFailed, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Create, PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonMasterFieldNaming));
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", taskEx.ToString()));
			}

			return taskDbResult;
		}

		public UniLockDBResult Load(out DomPersonMasterFieldNamingCollection fieldNames, FieldNameCulture culture)
		{
			// Assigned up front so the out parameter is set on every path, including the catch
			// branches.
			fieldNames = new DomPersonMasterFieldNamingCollection();
			UniLockDBResult taskDbResult;
			try
			{
				taskDbResult = this.LoadMasterFieldNaming(out fieldNames, culture);
			}
			catch (DataManipulationException dataMEx)
			{
				taskDbResult = dataMEx.Result;
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dataMEx.ToString()));
			}
			catch (Exception taskEx)
			{
				taskDbResult = PersistFactories.UniLockDbResult.Get(taskEx, UniLockDBResultEnums.ExecuteNonQueryFailed, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonMasterFieldNaming));
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", taskEx.ToString()));
			}

			return taskDbResult;
		}

		/// <summary>
		/// Passes the repository result through when it is OK; otherwise rebuilds it from its
		/// Result code with the Create action and the PersonMasterFieldNaming object type.
		/// </summary>
		private UniLockDBResult SaveMasterFieldNaming(List<DomPersonMasterFieldNaming> fieldNames)
		{
			UniLockDBResult actionTaskResult = this.m_Repository.Save(fieldNames);
			if (!actionTaskResult.IsOk)
			{
				return PersistFactories.UniLockDbResult.Get(actionTaskResult.Result, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Create, PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonMasterFieldNaming));
			}

			return actionTaskResult;
		}

		/// <summary>
		/// Works like SaveMasterFieldNaming but with the Load action; fieldNames holds whatever the
		/// repository assigned, even on failure.
		/// </summary>
		private UniLockDBResult LoadMasterFieldNaming(out DomPersonMasterFieldNamingCollection fieldNames, FieldNameCulture culture)
		{
			UniLockDBResult actionTaskResult = this.m_Repository.Load(out fieldNames, culture);
			if (!actionTaskResult.IsOk)
			{
				return PersistFactories.UniLockDbResult.Get(actionTaskResult.Result, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.PersonMasterFieldNaming));
			}

			return actionTaskResult;
		}
	}
}
