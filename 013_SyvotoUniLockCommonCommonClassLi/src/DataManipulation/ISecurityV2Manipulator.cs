/*
 * Contract for DomainSecurityV2 settings: save, load by OID or load all, and
 * DeleteUnusedSecurityOids, which takes the set of OIDs still in use.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;

namespace Syvoto.UniLock.Common.CommonClassLib.DataManipulation
{
  public interface ISecurityV2Manipulator
  {
    UniLockDBResult Save(DomainSecurityV2 securityV2);
    UniLockDBResult Load(long oid, out DomainSecurityV2 security);
    UniLockDBResult LoadAll(out List<DomainSecurityV2> securitySettings);
    UniLockDBResult DeleteUnusedSecurityOids(HashSet<long> securityUsedOids);
  }
}
