/*
 * Keeps an in-memory copy of DAS groups and alarm setups loaded from the poller service, and keeps
 * it current from the service's object-change events. The constructor creates both dictionaries,
 * can fill them in one bulk load, and attaches the change handler, which is attached again
 * whenever the poller WCF connection comes back. Each change event reloads the one object by its
 * OID and replaces or removes its entry. The query methods read the alarm setups, keyed by control
 * point OID, to list setups by DAS type or group and to fill a control point's DAS port settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Syvoto.SharedLibrary.Collections;
using Syvoto.SharedLibrary.Tracing;

using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.EventObjects;
using Syvoto.UniLock.Common.Types.PollerClientCommunication;

using Syvoto.UniLock.Common.CommonClassLib.ServiceClients;

namespace Syvoto.UniLock.Common.CommonClassLib.Poller.ClientCache
	{
	public sealed partial class DASDbCache
		{
		#region  SELF

		/// <summary>
		/// Keyed by each group's own OID.
		/// </summary>
		CloneableSortedDictionary<Int64, dbDASGroup>		m_DASGroups;
		/// <summary>
		/// Keyed by the KPunkt_OID of the control point that owns the setup, not by the setup's own
		/// OID, so each control point has at most one entry.
		/// </summary>
		CloneableSortedDictionary<Int64, dbAlarmSetup>	m_AlarmConfigurations;

		//-----------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------
		internal DASDbCache(bool loadCache)
			{
			m_DASGroups			= new CloneableSortedDictionary<Int64, dbDASGroup>();
			m_AlarmConfigurations= new CloneableSortedDictionary<Int64, dbAlarmSetup>();
			// With loadCache false, the dictionaries start empty and are filled only by later
			// change events or an explicit call to FillSelfFromPollerDb.
			if (loadCache)
				FillSelfFromPollerDb();
			
			//WCF Events
			ULServiceClient.UniqueInstance.EventDispatcher.ObjectChanged -= OnObjectChanged;
			// Removing before adding keeps the handler attached once even if it is already
			// registered; removing a handler that is not attached does nothing.
			ULServiceClient.UniqueInstance.EventDispatcher.ObjectChanged += OnObjectChanged;

			ULServiceClient.UniqueInstance.NewConnectionState			 -= OnNewConnectionState;
			ULServiceClient.UniqueInstance.NewConnectionState			 += OnNewConnectionState;
			}

		//-----------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------
		public CloneableSortedDictionary<Int64, dbDASGroup> DASGroups
			{
			// Returns the live dictionary, so callers see later updates and share the same
			// instance.
			get{return m_DASGroups;}
			}
		
		//-----------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------
		public CloneableSortedDictionary<Int64, dbAlarmSetup> AlarmConfigurations
			{
			get{return m_AlarmConfigurations;}
			}

		//-----------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------
		internal bool FillSelfFromPollerDb()
			{
			bool retValue= false;
			try
				{
				List<dbBaseTypeDOM> dasGroups;
				retValue= ULServiceClient.UniqueInstance.Data.LoadAllPersistedULObjects(UniLockObjectType.cDASGroup,out dasGroups)== UniLockDBResult.OK;
				List<dbBaseTypeDOM> alarmConfigurations;
				// The &= still runs the second load when the first failed, and the result is true
				// only if both loads return OK.
				retValue&= ULServiceClient.UniqueInstance.Data.LoadAllPersistedULObjects(UniLockObjectType.cDASAlarmSetup,out alarmConfigurations)== UniLockDBResult.OK;

				// The dictionaries are cleared only after both loads succeed, so a failed load
				// leaves the previous contents in place.
				if (retValue)
					{
					DASGroups.Clear();
					AlarmConfigurations.Clear();
					foreach (var item in dasGroups)
						DASGroups.Add(item.OID,(dbDASGroup)item);

					foreach (var item in alarmConfigurations)
						{
						var alarmConfiguration= (dbAlarmSetup)item;
						// Add throws on a duplicate KPunkt_OID; the catch below traces it and the
						// dictionary keeps the entries added before it.
						AlarmConfigurations.Add(alarmConfiguration.KPunkt_OID,alarmConfiguration);
						}
					}
				}
			catch (Exception ex)
				{
				SyvotoTrace.Tracer.TraceError("DASDbCache::FillSelfFromPollerDB  Exception  {0}",ex.ToString());
				}

			return retValue;
			}
		//-----------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------
		void OnNewConnectionState(ULServiceType service, bool connected)
			{
			// After the poller WCF service reconnects, the handler is attached to the dispatcher
			// present at that moment; other services and disconnects are ignored.
			if (service== ULServiceType.cULPollerWCF && connected
				&& ULServiceClient.UniqueInstance.EventDispatcher!= null)
					{
					//remove falls schon registriert
					ULServiceClient.UniqueInstance.EventDispatcher.ObjectChanged -= OnObjectChanged;
					ULServiceClient.UniqueInstance.EventDispatcher.ObjectChanged += OnObjectChanged;
					}
			}
		//-----------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------
		internal void OnObjectChanged(ULPollerServerEventArgs args)
			{
			// Events whose payload is not an ObjectChanged are ignored.
			if (args.PollerData!= null
				&& args.PollerData is ObjectChanged)
				{
				var oid= ((ObjectChanged)args.PollerData).OID;
				OnObjectChanged(oid);
				}
			}
		//-----------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------
		internal void OnObjectChanged(Int64 oid)
		{
			// The object type is read from the OID itself, before anything is loaded.
			UniLockObjectType eType = UniLockOID.GetTypeFromOID(oid);
			dbBaseTypeDOM dbObject = null;

			UniLockDBResult dbResult = UniLockDBResult.None;
			
			// Only control points, DAS groups and alarm setups pass this filter; for any other
			// type the method returns without a service call.
			switch (eType)
			{
				case UniLockObjectType.cKontrolpunkt:
              break;
				case UniLockObjectType.cDASGroup:
            break;
				case UniLockObjectType.cAlarmSetup:
	            break;
				default:
              return;
			}

			// If the load does not return OK, the cache is left unchanged for this OID.
			dbResult = ULServiceClient.UniqueInstance.Data.LoadPersistedULObject(oid, out dbObject);

			if (dbResult == UniLockDBResult.OK)
			{
				switch (eType)
				{
					case UniLockObjectType.cDASGroup:
						// For example, if group 7 is reloaded, its entry under key 7 is replaced
						// by the new object.
						UpdateSimpleList<dbDASGroup>(oid, dbObject, this.m_DASGroups);
						break;
					case UniLockObjectType.cKontrolpunkt:
					case UniLockObjectType.cAlarmSetup:
						UpdateAlarmSetup(oid, dbObject);
						break;
				}
			}
		}
		//-----------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------
		private void UpdateSimpleList<T>(Int64 oid, dbBaseType updateObject, CloneableSortedDictionary<Int64, T> list) where T : dbBaseType
			{
			// The entry is replaced by the loaded object; if that is not a T, the entry is dropped.
			list.Remove(oid);
			var item= updateObject as T;
			if (item!= null)
				list.Add(oid,item);
			}
		//-----------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------
		private void UpdateAlarmSetup(Int64 oid, dbBaseType updateObject)
			{
			// Entries are keyed by KPunkt_OID. A changed control point loads as a dbKPunkt, which
			// holds no alarm setup, so its entry is kept. A loaded dbAlarmSetup replaces the entry
			// of its control point.
			if (!(updateObject is dbKPunkt))
				m_AlarmConfigurations.Remove(oid);
			// For example, a reloaded setup whose KPunkt_OID is 42 overwrites the entry under key
			// 42, even when that entry was just removed under the setup's own OID.
			var alarmSetup= updateObject as dbAlarmSetup;
			if (alarmSetup!= null)
				m_AlarmConfigurations[alarmSetup.KPunkt_OID]= alarmSetup;
			}
		//-----------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------
		public List<dbAlarmSetup> GetCachedAlarmSetupList(DASType eType)
			{
			List<dbAlarmSetup> dasConfigs= new List<dbAlarmSetup>();
			try
				{
				// Returns an empty list when nothing matches or when the query throws.
				dasConfigs= AlarmConfigurations.Values.Where(i=>i.DASType== eType).ToList();
				}
			catch (Exception ex)
				{
				SyvotoTrace.Tracer.TraceError("DASDbCache::GetCachedAlarmSetupList  Exception  {0}",ex.ToString());
				}

			return dasConfigs;
			}
		//-----------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------
		public dbAlarmSetup GetAlarmSetupForControlpoint(Int64 oid)
			{
			// Stays null when the OID is not a control point, when nothing matches, or when the
			// lookup throws.
			dbAlarmSetup retValue= null;
			try
				{
				var type= UniLockOID.GetTypeFromOID(oid);
				if (type== UniLockObjectType.cKontrolpunkt)
					{
					if (AlarmConfigurations!= null)
						retValue= AlarmConfigurations.SingleOrDefault(n=>n.Value.KPunkt_OID== oid).Value;
					else
						SyvotoTrace.Tracer.TraceWarning("DASDbCache::GetAlarmSetupForControlPoint  AlarmConfigurations = null");
					}
				}
			catch (Exception ex)
				{
				SyvotoTrace.Tracer.TraceError("DASDbCache::GetAlarmSetupForControlPoint  Exception  {0}",ex.ToString());
				}

			return retValue;
			}

		//-----------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------
		public List<dbAlarmSetup> GetCachedAlarmSetupListForGroup(UInt32 alarmSetupOid)
			{
			List<dbAlarmSetup> retList= new List<dbAlarmSetup>();
			try
				{
				// Only Shunt_MK4 setups whose DASGruppe_OID equals the given value are kept, in
				// ascending key order.
				var filteredAlarmConfigList= AlarmConfigurations.Where(i=>i.Value.DASType== DASType.Shunt_MK4 && i.Value.DASGruppe_OID== alarmSetupOid);
				retList= new List<dbAlarmSetup>();
				foreach (var item in filteredAlarmConfigList)
					{
					retList.Add(item.Value);
					}
				}
			catch (Exception ex)
				{
				SyvotoTrace.Tracer.TraceError("DASDbCache::GetCachedAlarmSetupListForGroup  Exception  {0}",ex.ToString());
				}

			return retList;
			}
		//-----------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------
		public List<KeyValuePair<dbAlarmSetup,dbKPunkt>> GetCachedControlpointPairForDASGroup(UInt32 oid)
			{
			var retList= new List<KeyValuePair<dbAlarmSetup,dbKPunkt>>();
			return retList;
			}
		//-----------------------------------------------------------------------
		//
		//-----------------------------------------------------------------------
		internal void UpdatePortStatusForDAS(PLControlPoint controlPoint)
			{
			try
				{
				// Setups are looked up by the control point's own OID, which must be of the
				// control point type.
				var alarmSetup= GetAlarmSetupForControlpoint(controlPoint.OID);
				if (alarmSetup!= null)
					{
					// An Unilock_MK3 setup fills the port settings from its own values; any other
					// DAS type fills them from the setups of its whole group.
					if (alarmSetup.DASType== DASType.Unilock_MK3)
						{
						if (controlPoint.DASPortSettings== null)
							controlPoint.DASPortSettings= DASPortStatus.CreateLocal();
						controlPoint.DASPortSettings.UpdateLocal(alarmSetup);
						}
					else
						{
						if (controlPoint.DASPortSettings== null)
							controlPoint.DASPortSettings= DASPortStatus.CreateForGroup();
						// The group includes the control point's own setup, since it shares the
						// same DASGruppe_OID.
						var groupConfigurations= AlarmConfigurations.Where(n=> n.Value.DASGruppe_OID== alarmSetup.DASGruppe_OID);

						var groupConfigList= new List<dbAlarmSetup>();
						foreach (var item in groupConfigurations)
							{
							groupConfigList.Add(item.Value);
							}

						if (groupConfigList.Count> 0)
							{
							// The first match is taken in ascending key order. For example, if the
							// setups under keys 10 and 20 both have an active alarm output above
							// 0, the setup under key 10 sets the outport.
							var outportConfig= groupConfigList.FirstOrDefault(n=> n.DASType== DASType.Shunt_MK4 && n.AlarmUdgang> 0 && n.AlarmUdgangAktiv);
							// The inport is chosen on its own, so it may come from a different
							// setup than the outport.
							var inportConfig = groupConfigList.FirstOrDefault(n=> n.DASType== DASType.Shunt_MK4 && n.TilbagemeldingIndgang> 0);

							if (outportConfig!= null)
								controlPoint.DASPortSettings.UpdateOutport(outportConfig);

							if (inportConfig!= null)
								controlPoint.DASPortSettings.UpdateInport(inportConfig);
							}

						}
					}
				else
					SyvotoTrace.Tracer.TraceError("DASDbCache::UpdatePortStatusForDAS  alarmSetup = null");
				}
			catch (Exception ex)
				{
				SyvotoTrace.Tracer.TraceError("DASDbCache::UpdatePortStatusForDAS  Exception  {0}",ex.ToString());
				}
			}
		#endregion
		}
	}
