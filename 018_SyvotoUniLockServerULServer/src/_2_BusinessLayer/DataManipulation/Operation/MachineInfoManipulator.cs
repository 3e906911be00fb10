/*
 * Saves and loads the machine info record through the data layer inherited from
 * DataManipulatorBase, for a chosen database type or the Online one by default. Each public method
 * calls a private helper that talks to the data layer and throws a DataManipulationException when
 * the data layer reports a non-OK result. The public method catches it and returns its Result, so
 * callers only see a UniLockDBResult. Any other exception is traced and mapped to an
 * ExecuteNonQueryFailed result.
 */
using System;
using System.Transactions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
	public class MachineInfoManipulator : DataManipulatorBase, IMachineInfoManipulator
	{
		public MachineInfoManipulator(IBusinessLayerFactory bizLayerFactory)
			: base(bizLayerFactory)
		{ }

		/// <summary>
		/// Returns OK unless SaveMachineInfo throws; otherwise the exception's own Result, or a
		/// mapped failure, is returned.
		/// </summary>
		public UniLockDBResult Save(dbMachineInfo machineInfo, DatabaseType dbType)
		{
			UniLockDBResult taskDbResult = UniLockDBResult.OK;
			try
			{
				SaveMachineInfo(machineInfo, dbType);
			}
			catch (DataManipulationException dataMEx)
			{
				taskDbResult = dataMEx.Result;
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dataMEx.ToString()));
			}
			catch (Exception taskEx)
			{
				taskDbResult = PersistFactories.UniLockDbResult.Get(taskEx, UniLockDBResultEnums.ExecuteNonQueryFailed, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.MachineInfo));
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", taskEx.ToString()));
			}

			return taskDbResult;
		}

		public UniLockDBResult Load(out dbMachineInfo machineInfo, DatabaseType dbType)
		{
			UniLockDBResult taskDbResult = UniLockDBResult.OK;
			// Assigned before the try so the out parameter is set on every path; a successful load
			// overwrites it.
			machineInfo = new dbMachineInfo();

			try
			{
				LoadMachineInfo(out machineInfo, dbType);
			}
			catch (DataManipulationException dataMEx)
			{
				taskDbResult = dataMEx.Result;
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dataMEx.ToString()));
			}
			catch (Exception taskEx)
			{
				taskDbResult = PersistFactories.UniLockDbResult.Get(taskEx, UniLockDBResultEnums.ExecuteNonQueryFailed, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.MachineInfo));
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", taskEx.ToString()));
			}

			return taskDbResult;
		}

		/// <summary>
		/// Convenience overload that reads from the Online database.
		/// </summary>
		public UniLockDBResult Load(out dbMachineInfo machineInfo)
		{
			return Load(out machineInfo, DatabaseType.Online);
		}

		private void SaveMachineInfo(dbMachineInfo machineInfo, DatabaseType dbType)
		{
			// The save runs in a Serializable transaction. Throwing before Complete leaves the
			// scope uncompleted, so a failed save is rolled back.
			using (TransactionScope ts = TransactionScopeFactory.Get(System.Transactions.IsolationLevel.Serializable))
			{
				UniLockDBResult actionTaskResult = DataLayer.SaveMachineInfo(machineInfo, dbType);
				var persistInfo = PersistFactories.PersistInfo.Get(actionTaskResult, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Create, PersistFactories.ObjectInfo.Get(UniLockObjectType.MachineInfo), PersistFactories.MessageInfo.Get("SaveMachineInfo"));
				// Throws only when the data layer result is not OK; persistInfo carries that
				// result, the Create action and the object type into the exception.
				DataManipulationException.ThrowConditional(!actionTaskResult.IsOk, persistInfo, FunctionFailSeverity.Normal);
				ts.Complete();
			}
		}

		private void LoadMachineInfo(out dbMachineInfo machineInfo, DatabaseType dbType)
		{
			// No transaction is opened for the read. A non-OK result becomes a
			// DataManipulationException that Load catches.
			UniLockDBResult loadTaskResult = DataLayer.LoadMachineInfo(out machineInfo, dbType);
			var persistInfo = PersistFactories.PersistInfo.Get(loadTaskResult, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.MachineInfo), PersistFactories.MessageInfo.Get("LoadMachineInfo"));
			DataManipulationException.ThrowConditional(!loadTaskResult.IsOk, persistInfo, FunctionFailSeverity.Normal);
		}
	}
}
