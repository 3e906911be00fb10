/*
 * Contract for reading video cameras: load one by OID, with loadVideoAssociations choosing whether
 * associations are included, and load a sorted map from control point ids to lists of camera ids.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
  public interface IVideoCameraManipulator
  {
    UniLockDBResult Load(long videoCameraOid, out dbVideoCamera videoCamera, bool loadVideoAssociations);
    UniLockDBResult LoadControlpointAssociations(out SortedList<long, List<long>> controlpointCameraAssociations);
  }
}
