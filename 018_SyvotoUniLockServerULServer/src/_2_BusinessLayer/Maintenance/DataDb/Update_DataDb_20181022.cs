/*
 * Passes KPunkter and the column name Guid to the inherited AddGuidUniqueIdentifierToTable helper.
 */
using System;

using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20181022 : DataDbUpdate
    {
        public override void Execute()
        {
            AddGuidUniqueIdentifierToTable("KPunkter", "Guid");
        }
    }
}
