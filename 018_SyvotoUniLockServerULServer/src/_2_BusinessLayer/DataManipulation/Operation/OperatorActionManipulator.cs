/*
 * Records an operator action as an activity log entry. SaveLog wraps SaveLogInternal and turns any
 * thrown exception into a traced UniLockDBResult, while SaveLogInternal lets a
 * DataManipulationException propagate to callers that want it. The internal path first substitutes
 * a default session when none is given, then validates the action, builds a dbLogEntry with a
 * resolved object name and the objects' Guids, and passes it to ActivityLogHandler.AddLog. The
 * overloads without objects pass null for both original and updated object.
 */
using System;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataContracts.Logs;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using Syvoto.UniLock.Common.UnilockCommonResources;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Exceptions;
using Syvoto.SharedLibrary.Diagnostics;
using Syvoto.SharedLibrary.Tracing;
using PersistenceInfo = Syvoto.UniLock.Common.CommonClassLib.PersistenceInfo;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public class OperatorActionManipulator : DataManipulatorBase, IOperatorActionManipulator, IOperatorActionManipulatorInternal
    {
		public OperatorActionManipulator(Factory.IBusinessLayerFactory bizLayerFactory) : base(bizLayerFactory)
		{
        }

        #region Public Interface

        /// <summary>
        /// Failures inside SaveLogInternal never escape as exceptions: a DataManipulationException
        /// yields its own Result, and any other exception yields an Error result for an Edit on a
        /// Log object.
        /// </summary>
        public UniLockDBResult SaveLog(dbOperatorAction operatorAction, LDBaseType originalObject,
            LDBaseType updatedObject, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            var result = UniLockDBResult.OK;
            try
            {
				SaveLogInternal(operatorAction, originalObject, updatedObject, sessionInfo, saveToLog, showLog);
            }
            catch (DataManipulationException dataManipulationException)
            {
                result = dataManipulationException.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, dataManipulationException.ToString()));
            }
            catch (Exception e)
            {
                result = PersistFactories.UniLockDbResult.Get(e, UniLockDBResultEnums.Error,
					PersistenceInfo.PersistenceAction.Edit, PersistFactories.ObjectInfo.Get(Common.Types.DataContracts.Enums.UniLockObjectType.Log));

				SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, e.ToString()));
            }
            return result;
        }

        public UniLockDBResult SaveLog(dbOperatorAction operatorAction, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            return SaveLog(operatorAction, null, null, sessionInfo, saveToLog, showLog);
        }

		#endregion

		#region IOperatorActionManipulatorInternal Interface
        public void SaveLogInternal(dbOperatorAction operatorAction, LDBaseType originalObject,
	        LDBaseType updatedObject, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
		{
			// This must run before CreateLogEntry, because it may replace sessionInfo and clear
			// both flags that are then copied onto the entry.
			ValidateSessionInfo(ref sessionInfo, ref saveToLog, ref showLog);
			ValidateOperatorAction(operatorAction);

            CreateLogEntry(out var dbLogEntry, operatorAction, originalObject, updatedObject, sessionInfo, saveToLog, showLog);


            // A failed AddLog becomes a DataManipulationException for an Edit on a Log object,
            // which the public SaveLog converts back into its Result.
            if (!ActivityLogHandler.AddLog(dbLogEntry).IsOk)
			{
				DataManipulationException.Throw(PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error, PersistenceInfo.PersistenceAction.Edit,
					PersistFactories.ObjectInfo.Get(Common.Types.DataContracts.Enums.UniLockObjectType.Log), PersistFactories.MessageInfo.Get(nameof(SaveLogInternal))));
			}
		}

        public void SaveLogInternal(dbOperatorAction operatorAction, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
	        SaveLogInternal(operatorAction, null, null, sessionInfo, saveToLog, showLog);
        }

        #endregion

		#region Internal

        private void ValidateSessionInfo(ref dbSessionInfo sessionInfo, ref bool saveToLog, ref bool showLog)
		{
			// With no session, a default one with an empty operator and group is used so the entry
			// can still be built, but saveToLog and showLog are both forced to false.
			if (sessionInfo == null)
			{
                // Backup DEFAULT session info
                sessionInfo = new dbSessionInfo(new DomOperator(), new DomOperatorGroup(), null, SoftwareNumber.MainUnit);

				saveToLog = showLog = false;
			}
		}

		private void ValidateOperatorAction(dbOperatorAction operatorAction)
		{
			DataLayerWrapped.ValidateBaseTypeObjectNull(operatorAction);

			// An action is rejected only when it identifies nothing at all; any one of a known
			// type, a non-zero OID or a non-empty name is enough to pass, so type Unknown, OID 0
			// and name "Door" is accepted.
			bool isError = operatorAction.ObjectType == UniLockObjectType.Unknown &&
			               operatorAction.ObjectOID == 0 && string.IsNullOrEmpty(operatorAction.ObjectName);

			Exceptions.IPersistenceInfo persistInfo = PersistFactories.PersistInfo.Get(UniLockDBResultEnums.Error, Common.CommonClassLib.PersistenceInfo.PersistenceAction.Unknown,
				PersistFactories.MessageInfo.Get(UnilockResources.DATA_MANIPULATION_ERROR_INVALID_OPERATOR_ACTION), PersistFactories.MessageInfo.Get($"{nameof(ValidateOperatorAction)}  OperatorAction invalid"));

			// persistInfo is built on every call, but the exception is raised only when isError is
			// true.
			DataManipulationException.ThrowConditional(isError, persistInfo, FunctionFailSeverity.NonSevere);
		}

		private void CreateLogEntry(out dbLogEntry logEntry, dbOperatorAction operatorAction, LDBaseType originalObject,
			LDBaseType updatedObject, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
		{
			GetObjectName(out string objectName, operatorAction);

			logEntry = new dbLogEntry(operatorAction, sessionInfo, objectName);

            // The Guid property is read by reflection, so any LDBaseType subclass works; a null
            // object, a missing property or Guid.Empty leaves this Guid unset on the entry.
            var antiEntryGuid = originalObject?.GetType().GetProperty("Guid")?.GetValue(originalObject);
            if (antiEntryGuid != null)
            {
                if (Guid.Empty != (Guid)antiEntryGuid)
                {
                    logEntry.SetGuidValue(ElementGuidValues.AntiEntry, (Guid)antiEntryGuid,
                        operatorAction.ObjectType);
                }
            }
            
            var entryGuid = updatedObject?.GetType().GetProperty("Guid")?.GetValue(updatedObject);
            if (entryGuid != null)
            {
                if (Guid.Empty != (Guid)entryGuid)
                {
                    logEntry.SetGuidValue(ElementGuidValues.AntiEntry, (Guid)entryGuid,
                        operatorAction.ObjectType);
                }
            }

            logEntry.SaveLog = saveToLog;
			logEntry.ShowLog = showLog;
			// Both objects are stored on the entry as passed, including null from the shorter
			// overloads.
			logEntry.OriginalObject = originalObject;
			logEntry.UpdatedObject = updatedObject;
		}

		private void GetObjectName(out string name, dbOperatorAction operatorAction)
		{
			// A non-empty name on the action takes precedence; otherwise the name is looked up by
			// the action's OID.
			if (!string.IsNullOrEmpty(operatorAction.ObjectName))
			{
				name = operatorAction.ObjectName;
				return;
			}

			BizLayerFactory.GetBusinessLayerManager().DataManipulation.GeneralObject.GetName(out name, operatorAction.ObjectOID);

			// Only Operator OIDs fall back to the UNKNOWN resource text; for other types an empty
			// or null name from the lookup is kept as is.
			if (string.IsNullOrEmpty(name) && UniLockOID.GetTypeFromOID(operatorAction.ObjectOID) == UniLockObjectType.Operator)
			{
				name = UnilockResources.UNKNOWN;
			}
		}

		#endregion
	}
}
