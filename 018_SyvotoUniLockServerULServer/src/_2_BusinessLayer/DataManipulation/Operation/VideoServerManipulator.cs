/*
 * Saves and loads video servers together with their cameras. Save first checks that the name and
 * server address are not used by another server. Inside one transaction it then writes the server,
 * replaces all its camera rows and logs an operator action; clients are told of the change only
 * after the transaction completes. Load reads the server and then its cameras, rebuilds each
 * camera's controlpoint dictionary from the live poller objects and orders the cameras by
 * manufacturer ID. Failures come back as a UniLockDBResult: a DataManipulationException supplies
 * its own result, and any other exception becomes a critical BusinessLogicError.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Transactions;

    using SharedLibrary.Diagnostics;
    using SharedLibrary.Formatting;
    using SharedLibrary.Tracing;

    using Common.CommonClassLib.DataManipulation;
    using Common.PollerCommunication.ClientMessaging;
    using Common.Types;
    using Common.Types.DataContracts.DAO;
    using Common.Types.DataContracts.Enums;
    using Common.Types.LiveDataTypes.ControlPoint;
    using Common.Types.LiveDataTypes.Locality;

    using Exceptions;
    using Factory;


    public class VideoServerManipulator
        : DataManipulatorBase,
        IVideoServerManipulator
    {
        public VideoServerManipulator(IBusinessLayerFactory bizLayerFactory)
            : base(bizLayerFactory)
        {
        }

        public UniLockDBResult Save(out long videoServerOid, dbVideoServer videoServer, dbSessionInfo sessionInfo, bool saveToLog, bool showLog)
        {
            var result = UniLockDBResult.OK;
            videoServerOid = 0;

            try
            {
                var videoServerToSave = videoServer;
                // Captured before anything is written, so the log entry and the client message
                // choose created or edited from the state on entry.
                var isNewObject = videoServerToSave.IsNewObject();

                // Both uniqueness checks run before the transaction opens, so a clash stops the
                // save before any row is touched.
                this.DataLayerWrapped.VerifyUniqueNameComplied(
                    UniLockObjectType.VideoServer,
                    videoServerToSave.OID,
                    videoServerToSave.ObjectName,
                    Common.CommonClassLib.PersistenceInfo.PersistenceAction.Create);

                VerifyUniqueServerAddressComplied(videoServerToSave);

                using (TransactionScope tranScope = this.TransactionScopeFactory.Get())
                {
                    videoServerOid = this.DataLayerWrapped.SaveBaseTypeDomObject(videoServerToSave, UniLockObjectType.VideoServer, true);
                    // All stored cameras for this server are deleted and the ones in CamerasInUse
                    // are written again, so a camera left out of the list is removed from the
                    // database.
                    this.DataLayerWrapped.DeleteBaseTypeObjects(UniLockObjectType.VideoCamera, "VideoServerOID", videoServerToSave.OID);

                    // Store cameras in db one by one
                    foreach (dbVideoCamera videoCamera in videoServer.CamerasInUse)
                    {
                        SaveVideoCamera(videoCamera, videoServerToSave.OID);
                    }

                    var operatorAction =
                        new dbOperatorAction(
                            isNewObject
                                ? PollingLogNumber.VideoServerCreated
                                : PollingLogNumber.VideoServerEdited,
                            videoServerToSave.OID,
                            videoServerToSave.ObjectName);
                    this.DataManipulation.OperatorActionInternal.SaveLogInternal(operatorAction, sessionInfo, true, true);

                    // Without Complete, disposing the scope rolls back the server row, the camera
                    // rows and the log entry together. Any exception thrown above skips this call.
                    tranScope.Complete();
                }

                // Sent after the scope is disposed, so clients hear of the change only once the
                // transaction has completed. A failed save sends nothing.
                this.ServerToClientMessageHandler.SendObjectChangedMessage(
                    videoServerToSave.OID,
                    isNewObject
                        ? ObjectChangedEvent.Created
                        : ObjectChangedEvent.Edited);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.BusinessLogicError,
                    Common.CommonClassLib.PersistenceInfo.PersistenceAction.Create,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.VideoServer),
                    FunctionFailSeverity.Critical);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        public UniLockDBResult Load(long videoServerOid, out dbVideoServer videoServer)
        {
            var result = UniLockDBResult.OK;
            videoServer = null;

            try
            {
                LoadVideoServer(videoServerOid, out videoServer);

                IEnumerable<dbVideoCamera> camerasInUse;
                // If the camera load fails, the caller still receives the server object already
                // loaded, without CamerasInUse set, together with the error result.
                LoadVideoCamerasInUse(out camerasInUse, videoServer.OID);

                videoServer.CamerasInUse = camerasInUse;
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                result = PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.BusinessLogicError,
                    Common.CommonClassLib.PersistenceInfo.PersistenceAction.Read,
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.VideoServer),
                    FunctionFailSeverity.Critical);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        private void VerifyUniqueServerAddressComplied(dbVideoServer videoServer)
        {
            List<dbVideoServer> existingObjectList;

            // Finds every other server (OID differs) whose ServerAddress contains, as a substring,
            // the address text that FormatIP.GetIP returns. Single quotes in that text are doubled
            // so they stay inside the quoted LIKE pattern.
            this.DataLayerWrapped.LoadBaseTypeDomObjects(
                out existingObjectList,
                UniLockObjectType.VideoServer,
                $@"OID<>{videoServer.OID} AND ServerAddress LIKE '%{FormatIP.GetIP(videoServer.ServerAddress, false)?.Replace("'", "''")}%'");

            var persistInfo = PersistFactories.PersistInfo.Get(
                UniLockDBResultEnums.ObjectAlreadyExists,
                Common.CommonClassLib.PersistenceInfo.PersistenceAction.Create,
                PersistFactories.ObjectInfo.Get(videoServer),
                PersistFactories.MessageInfo.Get(
                    "VerifyUniqueServerAddressComplied  videoServer.OID={0}  videoServer.ServerAddress={1}",
                    videoServer.OID,
                    videoServer.ServerAddress),
                videoServer.ServerAddress);

            // Any match raises ObjectAlreadyExists carrying the conflicting address. The
            // persistence info is built up front even when nothing matches.
            DataManipulationException.ThrowConditional(existingObjectList.Any(), persistInfo, FunctionFailSeverity.Critical);
        }

        private void LoadVideoServer(long videoServerOid, out dbVideoServer videoServer)
        {
            this.DataLayerWrapped.LoadBaseTypeDomObject(out videoServer, UniLockObjectType.VideoServer, videoServerOid);
        }

        private void LoadVideoCamerasInUse(out IEnumerable<dbVideoCamera> camerasInUse, long videoServerOid)
        {
            List<dbVideoCamera> existingVideoCameras;
            LoadVideoCameras(out existingVideoCameras, videoServerOid);

            ProcessVideoCameras(out camerasInUse, existingVideoCameras);
        }

        private void ProcessVideoCameras(out IEnumerable<dbVideoCamera> camerasInUse, List<dbVideoCamera> existingVideoCameras)
        {
            var result = new SortedList<string, dbVideoCamera>();

            foreach (dbVideoCamera videoCamera in existingVideoCameras)
            {
                // Each camera's controlpoint dictionary is rebuilt. Every key is looked up through
                // PollerObjectsFinder; a hit is stored under the found controlpoint's OID with its
                // current name, and a key with no match is dropped.
                var videoControlpoints = new dbOIDDictionary();

                foreach (var controlpointName in videoCamera.VideoControlpoints.Elements)
                {
                    ILocality locality;
                    LDControlPoint controlpoint;

                    if (this.PollerObjectsFinder.GetControlUnitAndLocality(controlpointName.Key, out controlpoint, out locality))
                    {
                        videoControlpoints.Elements[controlpoint.OID] = controlpoint.Name;
                    }
                }

                videoCamera.VideoControlpoints = videoControlpoints;

                // Cameras are keyed by ManufacturerID, so the output is ordered by that ID. When
                // two cameras share an ID, the later one replaces the earlier. A null
                // ManufacturerID makes SortedList throw, which Load reports as a
                // BusinessLogicError.
                result[videoCamera.ManufacturerID] = videoCamera;
            }

            camerasInUse = result.Values;
        }

        private void SaveVideoCamera(dbVideoCamera videoCamera, long videoServerOid)
        {
            var result = this.DataLayer.SaveVideoCamera(videoServerOid, videoCamera);

            var persistInfo = PersistFactories.PersistInfo.Get(
                result,
                Common.CommonClassLib.PersistenceInfo.PersistenceAction.Create,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.VideoCamera),
                PersistFactories.MessageInfo.Get("SaveVideoCamera  videoServerOid={0}", videoServerOid));

            // Any non-OK result aborts the save through an exception, which leaves the enclosing
            // transaction uncompleted.
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Critical);
        }

        private void LoadVideoCameras(out List<dbVideoCamera> videoCameras, long videoServerOid)
        {
            var result = this.DataLayer.LoadVideoCameras(videoServerOid, out videoCameras);

            var persistInfo = PersistFactories.PersistInfo.Get(
                result,
                Common.CommonClassLib.PersistenceInfo.PersistenceAction.Read,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.VideoCamera),
                PersistFactories.MessageInfo.Get("LoadVideoCameras  videoServerOid={0}", videoServerOid));

            // An empty result is accepted, so a server without cameras does not make Load fail at
            // this step.
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo, FunctionFailSeverity.Critical);
        }
    }
}
