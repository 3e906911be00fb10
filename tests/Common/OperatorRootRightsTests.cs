using System;
using System.Reflection;
using Syvoto.UniLock.Common.CommonClassLib.Operators;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Xunit;

namespace UniLock.Tests.Common
{
    /// <summary>
    /// OperatorRights.HasAccessToObject for the objects that sit directly under the application root of the rights
    /// template, for a regular (not administrator) operator.
    /// </summary>
    public class OperatorRootRightsTests
    {
        /// <summary>Full template rights open the service logs and the document exchange server.</summary>
        [Theory]
        [InlineData(UniLockObjectType.UnilockFeatureServiceLogs)]
        [InlineData(UniLockObjectType.UnilockFeatureDocumentXchangeServer)]
        public void FullTemplateRightsOpenTheObject(UniLockObjectType objectType)
        {
            var rights = (OperatorRights)Activator.CreateInstance(typeof(OperatorRights), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { OperatorRights.CreateTemplateRights(AccessRight.FullRight) }, null);
            PropertyInfo current = typeof(OperatorSession).GetProperty("CurrentSession");
            object before = current.GetValue(null);
            current.SetValue(null, Activator.CreateInstance(typeof(OperatorLogin), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { new DomOperator { OID = 7, ObjectName = "Jens" }, new DomOperatorGroup { GroupType = OperatorGroupType.Regular } }, null));
            try
            {
                Assert.False(OperatorSession.IsAdminSession);
                Assert.True(rights.HasAccessToObject(objectType));
            }
            finally
            {
                current.SetValue(null, before);
            }
        }
    }
}
