/*
 * Checks where GatewayManipulator.SaveSecurityV2 stores a locality's access code for each parent
 * type. The manipulator gets only a security manipulator that records every saved record into a
 * shared list. The private overload is found by its parameter types and invoked with a gateway, a
 * connector and a record copied from an access code. For each parent type exactly one record must
 * be saved, carrying the code and the OID of the gateway or the connector.
 */
using System.Collections.Generic;
using System.Reflection;
using Syvoto.UniLock.Common.CommonClassLib.DataManipulation;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.DataManipulation.Operation;
using Xunit;

namespace UniLock.Tests.Server
{
    /// <summary>
    /// GatewayManipulator.Save copies the access code's ParentType onto the security record and then saves it under
    /// the locality or its connection (SaveSecurityV2).
    /// </summary>
    public class LocalityAccessCodeTests
    {
        [Fact]
        public void TheAccessCodeOfALocalityIsSavedUnderTheLocalityOrItsConnection()
        {
            var saved = new List<DomainSecurityV2>();
            var manipulator = new GatewayManipulator(null, null, null, new Security(saved), null);
            // The parameter types pin down this overload of the private SaveSecurityV2.
            var saveSecurity = typeof(GatewayManipulator).GetMethod("SaveSecurityV2", BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(Gateway), typeof(GatewayConnector), typeof(DomainSecurityV2) }, null);
            var gateway = new Gateway { OID = UniLockOID.GetBaseOID(UniLockObjectType.Lokalitet) + 7 };
            // Both OIDs add 7, but to different base OIDs, so the gateway and connector OIDs
            // differ and the assertion can tell them apart.
            var connector = new GatewayConnector { OID = UniLockOID.GetBaseOID(UniLockObjectType.LokalitetsForbindelse) + 7 };

            // The editor's locality window (CV72 over IP, CV17 modem) and the Web API's gateway mapper set these.
            foreach (var (parentType, parentOid) in new[] { (UniLockObjectType.CV72, gateway.OID), (UniLockObjectType.CV72Setup, gateway.OID), (UniLockObjectType.ModemConfigV16, connector.OID) })
            {
                var code = new DomainEncryptionAccessCode { ParentType = parentType, AccessCode = "4711" };
                // Cleared per parent type, so Assert.Single sees only this save.
                saved.Clear();
                saveSecurity.Invoke(manipulator, new object[] { gateway, connector, new DomainSecurityV2 { ParentType = code.ParentType, AccessCode = code.AccessCode } });

                // CV72 and CV72Setup expect the gateway's OID, and ModemConfigV16 expects the
                // connector's.
                Assert.Equal((parentOid, "4711"), (Assert.Single(saved).OID, saved[0].AccessCode));
            }
        }

        /// <summary>
        /// Records each saved record; Load reports NotFound and LoadAll hands back the recorded
        /// list.
        /// </summary>
        private class Security : ISecurityV2Manipulator
        {
            private readonly List<DomainSecurityV2> m_Saved;
            public Security(List<DomainSecurityV2> saved) { m_Saved = saved; }
            public UniLockDBResult Save(DomainSecurityV2 securityV2) { m_Saved.Add(securityV2); return UniLockDBResult.OK; }
            public UniLockDBResult Load(long oid, out DomainSecurityV2 security) { security = null; return UniLockDBResult.NotFound; }
            public UniLockDBResult LoadAll(out List<DomainSecurityV2> securitySettings) { securitySettings = m_Saved; return UniLockDBResult.OK; }
            public UniLockDBResult DeleteUnusedSecurityOids(HashSet<long> securityUsedOids) => UniLockDBResult.OK;
        }
    }
}
