/*
 * Loads video camera data for the business layer: either one camera by OID, or, for each
 * controlpoint known to the poller objects, the OIDs of its linked cameras. Each public method
 * wraps a private loader that calls the data layer, builds persistence details and raises a
 * DataManipulationException on a bad result. The public catch blocks turn that exception, or any
 * other exception, into the UniLockDBResult they return, so failures reach the caller as a result
 * rather than as an exception.
 */
namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    using System;
    using System.Collections.Generic;

    using SharedLibrary.Diagnostics;
    using SharedLibrary.Tracing;

    using Common.CommonClassLib.DataManipulation;
    using Common.Types;
    using Common.Types.DataContracts.DAO;
    using Common.Types.DataContracts.Enums;
    using Common.Types.LiveDataTypes.ControlPoint;

    using Exceptions;
    using Factory;


    public class VideoCameraManipulator
        : DataManipulatorBase,
        IVideoCameraManipulator
    {
        public VideoCameraManipulator(IBusinessLayerFactory bizLayerFactory)
            : base(bizLayerFactory)
        {
        }

        public UniLockDBResult Load(long videoCameraOid, out dbVideoCamera videoCamera, bool loadVideoAssociations)
        {
            var result = UniLockDBResult.OK;
            // The out value starts as null. If the read fails, the caller gets whatever the data
            // layer assigned before the error was raised, so check the result before using the
            // camera.
            videoCamera = null;

            try
            {
                LoadVideoCamera(out videoCamera, videoCameraOid, loadVideoAssociations);
            }
            catch (DataManipulationException ex)
            {
                result = ex.Result;
                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("DataManipulationException  {0}", false, 2, ex.ToString()));
            }
            catch (Exception ex)
            {
                // An unexpected exception becomes a BusinessLogicError read result tagged with the
                // requested OID. A DataManipulationException, by contrast, supplies its own
                // result.
                result = PersistFactories.UniLockDbResult.Get(
                    ex,
                    UniLockDBResultEnums.BusinessLogicError,
                    Common.CommonClassLib.PersistenceInfo.PersistenceAction.Read,
                    PersistFactories.ObjectInfo.Get(videoCameraOid),
                    FunctionFailSeverity.Critical);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        public UniLockDBResult LoadControlpointAssociations(
            out SortedList<long, List<long>> controlpointCameraAssociations)
        {
            var result = UniLockDBResult.OK;
            // The list is created before the loop, so a failure part-way returns the entries
            // collected so far together with the error result.
            controlpointCameraAssociations = new SortedList<long, List<long>>();

            try
            {
                // Only controlpoints in PollerObjects are queried. An OID already in the list is
                // skipped, so for a repeated controlpoint the first camera list stands. A
                // controlpoint with no cameras gets no entry: for example, controlpoints 5 and 7,
                // where only 7 links cameras 11 and 12, yield {7: [11, 12]}.
                foreach (LDControlPoint controlpoint in this.PollerObjects.Controlpoints)
                {
                    if (!controlpointCameraAssociations.ContainsKey(controlpoint.OID))
                    {
                        List<long> videoCameraOids;
                        LoadVideoCameraControlpointLinks(out videoCameraOids, controlpoint.OID);

                        if (videoCameraOids.Count > 0)
                        {
                            controlpointCameraAssociations.Add(controlpoint.OID, videoCameraOids);
                        }
                    }
                }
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
                    PersistFactories.ObjectInfo.Get(UniLockObjectType.VideoCameraControlpointLink),
                    FunctionFailSeverity.Critical);

                SyvotoTrace.Tracer.TraceError(DebugInfo.GetMethodInfo("Exception  {0}", false, 2, ex.ToString()));
            }

            return result;
        }

        private void LoadVideoCamera(out dbVideoCamera videoCameraFromDb, long videoCameraOid, bool loadVideoAssociations)
        {
            var result = this.DataLayer.LoadVideoCamera(videoCameraOid, out videoCameraFromDb, loadVideoAssociations);

            var persistInfo = PersistFactories.PersistInfo.Get(
                result,
                Common.CommonClassLib.PersistenceInfo.PersistenceAction.Read,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.VideoCamera),
                PersistFactories.MessageInfo.Get(
                    "LoadVideoCamera  videoCameraOid={0}  loadVideoAssociations={1}",
                    videoCameraOid,
                    loadVideoAssociations));

            // Only an OK result passes here. Any other result, including an empty one, is raised
            // as a DataManipulationException, and the public Load returns that exception's result.
            DataManipulationException.ThrowConditional(!result.IsOk, persistInfo, FunctionFailSeverity.Critical);
        }

        private void LoadVideoCameraControlpointLinks(out List<long> videoCameraOids, long controlpointOid)
        {
            var result = this.DataLayer.LoadVideoCameraControlpointLinks(
                controlpointOid,
                out videoCameraOids,
                VideoObjectLink.Undefined);

            var persistInfo = PersistFactories.PersistInfo.Get(
                result,
                Common.CommonClassLib.PersistenceInfo.PersistenceAction.Read,
                PersistFactories.ObjectInfo.Get(UniLockObjectType.VideoCameraControlpointLink),
                PersistFactories.MessageInfo.Get(
                    "LoadVideoCameraControlpointLinks  controlpointOid={0}",
                    controlpointOid));

            // Unlike the single-camera load, this accepts an empty result, so a controlpoint
            // without linked cameras does not abort the whole scan; the caller's Count check then
            // leaves it out.
            DataManipulationException.ThrowConditional(!result.IsOkOrEmptyResult, persistInfo, FunctionFailSeverity.Critical);
        }
    }
}
