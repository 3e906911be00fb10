/*
 * For every row loaded from Operatoerer, saves an OperatoerRettigheder row that holds that
 * operator's OID together with ObjectType 300, UnderObjektType 69 and Rettighed 4.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;
using Syvoto.UniLock.Common.CommonClassLib.Db;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
  internal class Update_DataDb_20180316 : DataDbUpdate
  {
    public override void Execute()
    {
      IRawBaseTypeObjects operatoerObjects;
      RawDataLayerWrapped.LoadBaseTypeObjects(out operatoerObjects, 30, DatabaseType, "Operatoerer");

      List<string> schema;
      RawDataLayerWrapped.GetSchema(out schema, DatabaseType, "OperatoerRettigheder");
      foreach (var op in operatoerObjects)
      {
        RawBaseTypeObject rettigheder = new RawBaseTypeObject(30, schema)
        {
          ["Operatoer_OID"] = op["OID"],
          ["ObjectType"] = 300,
          ["UnderObjektType"] = 69,
          ["Rettighed"] = 4,
        };
        // The condition repeats the four saved values, with the operator's OID formatted into the
        // text, and is passed to SaveBaseTypeObject alongside the row.
        string condition = string.Format("Operatoer_OID = {0} AND ObjectType = 300 AND UnderObjektType=69 AND Rettighed = 4", op["OID"]);
        RawDataLayerWrapped.SaveBaseTypeObject(rettigheder, DatabaseType, "OperatoerRettigheder", condition);
      }
    }
  }
}
