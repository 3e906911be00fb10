/*
 * Combines the shared object and general manipulator contracts and adds a Deleted event whose
 * handlers receive a UniLockDBResult and a long value.
 */
using System;
using System.ServiceModel;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation
{
    public interface IULObjectManipulatorServer : IULObjectManipulator, IGeneralObjectManipulator
    {
        /// <summary>
        /// Occurs when [deleted].
        /// </summary>
        event Action<UniLockDBResult, long> Deleted;
    }
}
