/*
 * Moves web API settings from GeneralElement rows into a dedicated WebAPISetup table. The table is
 * created if missing. Then, only when GeneralElement exists and WebAPISetup holds no rows, the
 * rows of GeneralElementType 11 to 16 are loaded. Each type present is mapped to one WebAPISetup
 * column, and a single INSERT is built from the values found. The old rows are deleted only after
 * a reload finds a row in WebAPISetup, so they are removed only once the new table holds data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Maintenance;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    internal class Update_DataDb_20190604 : DataDbUpdate
    {
        public override void Execute()
        {
            {
                // Columns left out of the later INSERT take these defaults, for example Port 9251
                // and a new Guid from NEWID(). Guid is also the primary key.
                if (!SchemaManipulator.ExistingTable(DatabaseType, "WebAPISetup"))
                {
                    var columnSetups = new List<ColumnSetup>()
                    {
                        new ColumnSetup("Guid", ULDataType.UniqueIdentifier, defaultValue: "NEWID()"),
                        new ColumnSetup("StartServer", ULDataType.Bit, defaultValue: "0"),
                        new ColumnSetup("Port", ULDataType.Int, defaultValue: "9251"),
                        new ColumnSetup("CertificateName", ULDataType.NVarCharMax, true),
                        new ColumnSetup("CertificateThumbprint", ULDataType.NVarCharMax, true),
                        new ColumnSetup("LogRequest", ULDataType.Bit, defaultValue: "1"),
                        new ColumnSetup("LogRollingPeriod", ULDataType.Int, defaultValue: "30"),
                        new ColumnSetup("DemoRoundEndsUTC", ULDataType.DateTime, true),
                        new ColumnSetup("DemoRoundsSpent", ULDataType.Int, defaultValue: "0"),
                        new ColumnSetup("ManualShutdown", ULDataType.Bit, defaultValue: "0"),
                    };
                    var pkProtocolSetupElement = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("WebAPISetup"), "Guid");
                    SchemaManipulator.CreateTable(DatabaseType, "WebAPISetup", columnSetups, pkProtocolSetupElement);
                }

                string table = "GeneralElement";
                string condition = "GeneralElementType in (11,12,13,14,15,16)";
                IRawBaseTypeObjects bts;
                RawDataLayerWrapped.LoadBaseTypeObjects(out bts, 0, DatabaseType, "WebAPISetup");
                if (SchemaManipulator.ExistingTable(DatabaseType, table))
                {
                    // A null load and an empty load both count as no rows. An existing row means
                    // the move has already happened, so nothing is copied a second time.
                    if (bts?.Any() != true)
                    {
                        IRawBaseTypeObjects bts2;
                        RawDataLayerWrapped.LoadBaseTypeObjects(out bts2, 0, DatabaseType, table, condition);
                        // Rows are keyed by their type as text. ToDictionary throws when two rows
                        // share a type or when a type is null.
                        var dicWebApiSetup = bts2?.ToDictionary(x => x["GeneralElementType"]?.ToString()) ?? new Dictionary<string, IRawBaseTypeObject>();

                        if (dicWebApiSetup.Any())
                        {
                            // Only the types actually present add a column, so the INSERT names
                            // just those. For example, type 11 with NumberValue 8080 and type 12
                            // with BoolValue True give INSERT INTO WebAPISetup (Port, StartServer)
                            // Values ('8080', 'True').
                            List<(string Column, object Value)> columnValues = new List<(string Column, object Value)>()
                            {
                            };
                            if (dicWebApiSetup.ContainsKey("11"))
                            {
                                columnValues.Add(("Port", dicWebApiSetup["11"]["NumberValue"]));
                            }
                            if (dicWebApiSetup.ContainsKey("12"))
                            {
                                columnValues.Add(("StartServer", dicWebApiSetup["12"]["BoolValue"]));
                            }
                            if (dicWebApiSetup.ContainsKey("13"))
                            {
                                columnValues.Add(("CertificateName", dicWebApiSetup["13"]["TextValue"]));
                            }
                            if (dicWebApiSetup.ContainsKey("14"))
                            {
                                columnValues.Add(("CertificateThumbprint", dicWebApiSetup["14"]["TextValue"]));
                            }
                            if (dicWebApiSetup.ContainsKey("15"))
                            {
                                columnValues.Add(("LogRequest", dicWebApiSetup["15"]["BoolValue"]));
                            }
                            if (dicWebApiSetup.ContainsKey("16"))
                            {
                                columnValues.Add(("LogRollingPeriod", dicWebApiSetup["16"]["NumberValue"]));
                            }

                            // Every value is quoted as text with its single quotes doubled, which
                            // leaves type conversion to the database. A null value becomes an
                            // empty quoted literal.
                            string queryInsert = $"INSERT INTO WebAPISetup ({String.Join(", ", columnValues.Select(x => x.Column))}) Values ({String.Join(", ", columnValues.Select(x => $"'{x.Value?.ToString().Replace("'", "''")}'"))})";
                            SchemaManipulator.ExecuteNonQuery(DatabaseType, queryInsert);

                            IRawBaseTypeObject bt;
                            RawDataLayerWrapped.LoadBaseTypeObject(out bt, 0, DatabaseType, "WebAPISetup");
                            if (bt.Any())
                            {
                                // The delete uses the same condition as the load, so exactly the
                                // rows of types 11 to 16 are removed.
                                string queryDelete = $"delete from {table} where {condition}";
                                SchemaManipulator.ExecuteNonQuery(DatabaseType, queryDelete);
                            }
                        }
                    }
                }
            }
        }
    }
}
