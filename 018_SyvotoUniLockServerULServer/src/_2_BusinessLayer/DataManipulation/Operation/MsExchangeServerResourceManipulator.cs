/*
 * Keeps Microsoft Exchange resources, stored as data-exchange external resources, in step with
 * names and resources coming from the Exchange integration. One Save finds an existing resource by
 * GUID, renames it and rewrites it by deleting and re-saving it in a transaction. The other builds
 * a record from an imported resource and saves it. Both send clients an ObjectUpdated message only
 * after the transaction has completed, and return DataManipulationException failures as a
 * UniLockDBResult.
 */
using System;
using System.Transactions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Sql;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Import.MicrosoftExchangeIntegration;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
	public class MsExchangeServerResourceManipulator : DataManipulatorBase, IMsExchangeServerResourceManipulator
	{
		public MsExchangeServerResourceManipulator(IBusinessLayerFactory bizLayerFactory)
			: base(bizLayerFactory)
		{  }

		/// <summary>
		/// Renames the resource whose GUID column equals guid. The lookup runs before the
		/// transaction opens, so a failed lookup throws before anything is written.
		/// </summary>
		public UniLockDBResult Save(string name, string guid)
		{
			UniLockDBResult taskDbResult = UniLockDBResult.OK;
			try
			{
				dbDataExchangeExternalResource msExchangeSrvResource;
				this.LoadMsExchangeServerResource(out msExchangeSrvResource, guid);
				msExchangeSrvResource.ObjectName = name;

				using (TransactionScope ts = TransactionScopeFactory.Get())
				{
					// The old row is deleted and the renamed object is saved again under the same
					// OID in one scope, so either both steps commit or neither does.
					DataLayerWrapped.DeleteBaseTypeIdObject(msExchangeSrvResource.OID);
					DataLayerWrapped.SaveBaseTypeObject(msExchangeSrvResource);
					ts.Complete();
				}

				// Sent after the using block ends, so clients hear of the rename only once it is
				// committed.
				ServerToClientMessageHandler.SendObjectChangedMessage(msExchangeSrvResource.OID, ObjectChangedEvent.ObjectUpdated);
			}
			catch (DataManipulationException dataMEx)
			{
				taskDbResult = dataMEx.Result;
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dataMEx.ToString()));
			}
			catch (Exception taskEx)
			{
				// Any other exception becomes an ExecuteNonQueryFailed result tagged with the GUID
				// that was looked up.
				taskDbResult = PersistFactories.UniLockDbResult.Get(taskEx, UniLockDBResultEnums.ExecuteNonQueryFailed, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Create, PersistFactories.ObjectInfo.Get(UniLockObjectType.MicrosoftExchangeResource, guid));
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", taskEx.ToString()));
			}

			return taskDbResult;
		}

		/// <summary>
		/// Builds a record from the imported resource by copying its Oid, ResourceId and Name, then
		/// saves it as a MicrosoftExchangeResource.
		/// </summary>
		public UniLockDBResult Save(ImportMsExchangeServerResource exchangeResource)
		{
			UniLockDBResult taskDbResult = UniLockDBResult.OK;
			try
			{
				using (TransactionScope ts = TransactionScopeFactory.Get())
				{
					dbDataExchangeExternalResource msExchangeSrvResource = new dbDataExchangeExternalResource();
					msExchangeSrvResource.OID = exchangeResource.Oid;
					msExchangeSrvResource.ResourceId = exchangeResource.ResourceId;
					msExchangeSrvResource.ObjectName = exchangeResource.Name;

					DataLayerWrapped.SaveBaseTypeDomObject(msExchangeSrvResource, UniLockObjectType.MicrosoftExchangeResource);
					ts.Complete();
				}

				// Clients are notified with the imported Oid, the same OID the saved record was
				// given.
				ServerToClientMessageHandler.SendObjectChangedMessage(exchangeResource.Oid, ObjectChangedEvent.ObjectUpdated);
			}
			catch (DataManipulationException dataMEx)
			{
				taskDbResult = dataMEx.Result;
				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", dataMEx.ToString()));
			}

			return taskDbResult;
		}

		/// <summary>
		/// Queries the Online database for resources whose GUID equals guid and returns the first
		/// match. A non-OK load throws a DataManipulationException, which the calling Save turns
		/// into its result.
		/// </summary>
		private void LoadMsExchangeServerResource(out dbDataExchangeExternalResource msExchangeSrvResource, string guid)
		{
            var sqlCondStr = SqlCompareCondition.Equals("GUID", guid);
            UniLockDBResult loadTaskResult = DataLayerWrapped.LoadBaseTypeObjects<dbDataExchangeExternalResource>(out var msExchangeSrvResources, DatabaseType.Online, UniLockObjectType.MicrosoftExchangeResource, sqlCondStr.ToString());

			var persistInfo = PersistFactories.PersistInfo.Get(loadTaskResult, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(UniLockObjectType.MicrosoftExchangeResource, guid),
							PersistFactories.MessageInfo.Get("LoadMicrosoftExchangeResource  guid={0}", guid));
			DataManipulationException.ThrowConditional(!loadTaskResult.IsOk, persistInfo, FunctionFailSeverity.Normal);
			msExchangeSrvResource = msExchangeSrvResources[0];
		}
	}
}
