/*
 * Loads and saves locality connection records and switches their polling on or off. The Load
 * methods wrap the data layer and turn exceptions into result values instead of throwing.
 * SavePollingState runs in one transaction scope: it loads the record, sets its polling flag,
 * saves it and adds an activity log entry. Only after that scope completes does it push the new
 * state to the poller objects and send it to clients. The internal save methods store a record and
 * then pass converted copies to the object updater, so the poller's objects follow each save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Factory;
using static Syvoto.SharedLibrary.Tracing.SyvotoTrace;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;
#pragma warning disable 1591

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
	public class LocalityConnectionManipulator : DataManipulatorBase, ILocalityConnectionManipulator, ILocalityConnectionManipulatorInternal
	{
		public LocalityConnectionManipulator(IBusinessLayerFactory bizLayerFactory) : base(bizLayerFactory) { }

		/// <summary>
		/// On failure the out value stays default and the returned result carries the error. A
		/// DataManipulationException supplies its own result; any other exception becomes a
		/// GeneralError Load result tagged with the oid.
		/// </summary>
		public UniLockDBResult Load(out dbLokalitetsForbindelse localityConnection, long oid)
		{
			localityConnection = default(dbLokalitetsForbindelse);
			try
			{
				return DataLayer.LoadLokalitetsForbindelse(out localityConnection, oid);
			}
			catch (DataManipulationException e)
			{
				Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", e.ToString()));
				return e.Result;
			}
			catch (Exception e)
			{
				Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", e.ToString()));
				return PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.GeneralError, PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(oid));
			}
		}

		/// <summary>
		/// Error handling matches the oid overload. Since no oid is known here, the object info is
		/// text built from the type and port: port 3 gives text ending in ", Port: 3".
		/// </summary>
		public UniLockDBResult Load(out dbLokalitetsForbindelse localityConnection, LocalityConnectionType connectionType, byte portNumber)
		{
			localityConnection = default(dbLokalitetsForbindelse);
			try
			{
				return DataLayer.LoadLokalitetsForbindelse(out localityConnection, connectionType, portNumber);
			}
			catch (DataManipulationException e)
			{
				Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", e.ToString()));
				return e.Result;
			}
			catch (Exception e)
			{
				Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", e.ToString()));
				return PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.GeneralError, PersistenceInfo.PersistenceAction.Load, PersistFactories.ObjectInfo.Get(connectionType + ", Port: " + portNumber));
			}
		}

		public UniLockDBResult LoadAll(out List<dbLokalitetsForbindelse> allLocalityConnections)
		{
			// The list starts empty, so callers get a non-null list even when the load result is
			// not OK or empty.
			allLocalityConnections = new List<dbLokalitetsForbindelse>();
			List<dbBaseType> locConn;
			var res = DataLayer.LoadAllBaseTypeObjects(out locConn, DatabaseType.Operator, UniLockObjectType.LokalitetsForbindelse);

			if (res.IsOkOrEmptyResult)
				allLocalityConnections = locConn.Cast<dbLokalitetsForbindelse>().ToList();

			return res;
		}

		#region IOperation

		public UniLockDBResult SavePollingState(bool pollingState, long localityConnectionOid, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
		{
			var res = UniLockDBResult.OK;

			try
			{
				// The record save and the log entry belong to one scope. If anything throws before
				// Complete, the scope is disposed uncompleted and neither change is committed.
				using (var transaction = TransactionScopeFactory.Get())
				{
					#region Handle locality connection data

					SavePollingState_exe(pollingState, localityConnectionOid);

					#endregion

					#region LogEntry

					// The log number follows the new state, activated or deactivated. The name
					// comes from the poller's live data and is empty when none is found.
					var logEntryData = new dbLogEntry(pollingState
							? PollingLogNumber.LocalityConnectionPollActivated
							: PollingLogNumber.LocalityConnectionPollDeactivated, sessionInfo)
					{
						ObjectOID = localityConnectionOid,
						ObjectName = GetConnectionName(localityConnectionOid),
						OperatorLogObjectType = (long)UniLockObjectType.LokalitetsForbindelse
					};
					BizLayerFactory.GetActivityLogFactory().GetActivityLogHandler().AddLog(logEntryData);

					#endregion

					transaction.Complete();
				}

				// This runs only after the scope has completed, so the poller and clients are not
				// told of a change that was not committed. An exception from here on is still
				// caught below and returned as an error, even though the stored change is already
				// committed.
				PollerObjectsUpdater.SetLocalityConnectionPollingState(localityConnectionOid, pollingState);

				ServerToClientMessageHandler.SendLocalityConnectionStatus(localityConnectionOid, pollingState);
			}
			catch (DataManipulationException e)
			{
				Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", e.ToString()));
				res = e.Result;
			}
			catch (Exception e)
			{
				Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", e.ToString()));
				res = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.GeneralError, PersistenceInfo.PersistenceAction.Update, PersistFactories.ObjectInfo.Get(localityConnectionOid));
			}

			return res;
		}

		public UniLockDBResult LoadPollingState(out bool pollingState, long localityConnectionOid)
		{
			// The state is read from the in-memory poller objects, not from the database, so the
			// result is always OK.
			pollingState = PollerObjects.GetTimePolledLocalityConnectionPolling(localityConnectionOid);

			return UniLockDBResult.OK;
		}

		/// <summary>
		/// For internal use in the operator role. (Primarily in ScriptExecution.)
		/// </summary>
		/// <param name="connection">Will update the passed connection object!</param>
		/// <param name="modemSetup">Will update the passed modem setup object!</param>
		/// <param name="security">Will update the passed security object!</param>
		public long SaveInternal(dbLokalitetsForbindelse connection, dbModemOpsaetning modemSetup, dbSecurityV2 security)
		{
			// The record is saved first, then the updater receives domain copies. A null
			// modemSetup or security reaches the updater as null.
			var res = DataLayerWrapped.SaveLocalityConnection(connection);
			ObjectUpdaterHandler.LocalityConnection.Update(ToGatewayConnector(connection), ToModemSetup(modemSetup), ToSecurityV2(security));

			return res;
		}

		/// <summary>
		/// For internal use in the operator role. (Primarily in PollerObjectsUpdater.)
		/// </summary>
		/// <param name="connection">Will update the passed connection object!</param>
		public long SaveInternal(dbLokalitetsForbindelse connection)
		{
			// Only the connection is passed on, without modem setup or security.
			var res = DataLayerWrapped.SaveLocalityConnection(connection);
			ObjectUpdaterHandler.LocalityConnection.Update(ToGatewayConnector(connection));

			return res;
		}

		/// <summary>
		/// For internal use in the operator role. (Primarily in PollerObjectsUpdater.)
		/// </summary>
		public void LoadInternal(long oid, out dbLokalitetsForbindelse localityConnection)
		{
			DataLayerWrapped.LoadLocalityConnection(oid, out localityConnection);
		}

		#endregion

		#region Private helpers

		/// <summary>
		/// The poller's object updater takes the domain objects; these copy the stored values over (null stays null).
		/// </summary>
		static GatewayConnector ToGatewayConnector(dbLokalitetsForbindelse connection)
		{
			if (connection == null)
				return null;

			return new GatewayConnector
			{
				OID = connection.OID,
				ConnectionMethod = connection.ConnectionMethod,
				PortNumber = connection.PortNumber,
				ModemSetupOid = connection.ModemOpsaetning_OID,
				PollingActive = connection.PollingActive,
				PollingMethod = connection.PollingMetode
			};
		}

		static ModemSetup ToModemSetup(dbModemOpsaetning modemSetup)
		{
			if (modemSetup == null)
				return null;

			return new ModemSetup
			{
				OID = modemSetup.OID,
				InitializationString = modemSetup.InitialiseringsStreng,
				Editable = modemSetup.Editerbar,
				Hostname = modemSetup.Hostname,
				IPPort = modemSetup.IPPort
			};
		}

		static DomainSecurityV2 ToSecurityV2(dbSecurityV2 security)
		{
			if (security == null)
				return null;

			// When EncryptionKey has text, it is parsed as a hex string.
			var securityV2 = new DomainSecurityV2 { OID = security.OID, NetID = security.NetID, AccessCode = security.AccessCode };
			// A cleared record has no key; the new object's empty key is kept then.
			if (!string.IsNullOrEmpty(security.EncryptionKey))
				securityV2.SetEncryptionFromHexString(security.EncryptionKey);
			return securityV2;
		}
		
		void SavePollingState_exe(bool pollingState, long localityConnectionOid)
		{
			dbLokalitetsForbindelse connData;
			// If the load leaves connData null, the next assignment throws. SavePollingState then
			// returns that as a GeneralError Update result.
			LoadInternal(localityConnectionOid, out connData);

			connData.PollingActive = pollingState;

			SaveInternal(connData);
		}

		string GetConnectionName(long localityConnectionOid)
		{
			var res = string.Empty;

			Common.Types.LiveDataTypes.Connection.LiveData.ILocalityConnectionLiveData connLD;
			// Returns an empty name when the poller has no live data for this oid.
			if (PollerFactory.GetPollerObjectsFinder().GetLocalityConnectionLiveData(localityConnectionOid, out connLD))
			{
				res = connLD.Name;
			}

			return res;
		}
		#endregion
	}
}
