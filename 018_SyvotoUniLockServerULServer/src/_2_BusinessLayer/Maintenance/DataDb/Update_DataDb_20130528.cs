/*
 * Adds the video tables in dependency order: VideoServer, then VideoCamera referring to it, then
 * VideoCameraControlpointLinks joining cameras to rows in KPunkter. Each CreateTable call needs
 * the tables its foreign keys point at to exist already, so the three steps cannot be reordered.
 * KPunkter must already be present with an OID column. The columns, pk and fk locals are
 * reassigned between steps, and each list is rebuilt before the next call.
 */
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;
using Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20130528 : DataDbUpdate
    {
        public override void Execute()
        {
            // Only OID and VideoManufacturer pass false as the third ColumnSetup argument here.
            // Note is created directly as NVarCharMax.
            List<ColumnSetup> columns = new List<ColumnSetup>
            {
                new ColumnSetup("OID", ULDataType.Int, false, false, null, null),
                new ColumnSetup("Navn", ULDataType.NVarChar(50), true, false, null, null),
                new ColumnSetup("Oprettet", ULDataType.DateTime, true, false, null, null),
                new ColumnSetup("Aendret", ULDataType.DateTime, true, false, null, null),
                new ColumnSetup("Username", ULDataType.NVarChar(50), true, false, null, null),
                new ColumnSetup("Password", ULDataType.NVarChar(50), true, false, null, null),
                new ColumnSetup("ServerAddress", ULDataType.NVarChar(100), true, false, null, null),
                new ColumnSetup("ServerPort", ULDataType.Int, true, false, null, null),
                new ColumnSetup("AuthenticateType", ULDataType.Int, true, false, null, null),
                new ColumnSetup("VideoManufacturer", ULDataType.Int, false, false, null, null),
                new ColumnSetup("Note", ULDataType.NVarCharMax, true, false, null, null)
            };


            PrimaryKeySetup pk = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("VideoServer"), "OID");
            SchemaManipulator.CreateTable(DatabaseType, "VideoServer", columns, pk);

            
            // Among the camera columns, OID, VideoServerOID, VideoManufacturer, OriginalName and
            // ManufacturerID pass false as the third argument; UnilockName alone passes true.
            columns = new List<ColumnSetup>
            {
                new ColumnSetup("OID", ULDataType.Int, false, false, null, null),
                new ColumnSetup("VideoServerOID", ULDataType.Int, false, false, null, null),
                new ColumnSetup("VideoManufacturer", ULDataType.Int, false, false, null, null),
                new ColumnSetup("OriginalName", ULDataType.NVarChar(100), false, false, null, null),
                new ColumnSetup("UnilockName", ULDataType.NVarChar(100), true, false, null, null),
                new ColumnSetup("ManufacturerID", ULDataType.NVarChar(100), false, false, null, null)
            };


            pk = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("VideoCamera"), "OID");
            // Each camera row points to its server through VideoServerOID and VideoServer.OID,
            // with Cascade passed for both foreign-key actions.
            ForeignKeySetup fk = new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade, "FK_VideoCamera", "VideoServerOID", "VideoServer", "OID");
            SchemaManipulator.CreateTable(DatabaseType, "VideoCamera", columns, pk, fk);



            // A link table whose two columns together form the key, so one camera can be linked to
            // many control points and one control point to many cameras.
            columns = new List<ColumnSetup>
            {
                new ColumnSetup("VideoCameraOID", ULDataType.Int, false, false, null, null),
                new ColumnSetup("ControlpointOID", ULDataType.Int, false, false, null, null)
            };

            // For example, rows (3, 7) and (3, 8) link camera 3 to two control points, while
            // inserting (3, 7) a second time breaks the key.
            pk = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("VideoCameraControlpointLinks"), new List<string>() { "VideoCameraOID", "ControlpointOID" });
            // Two foreign keys go to the list overload of CreateTable: one to VideoCamera.OID and
            // one to KPunkter.OID. Each has Cascade passed for both actions.
            List<ForeignKeySetup> fks = new List<ForeignKeySetup>()
            {
                new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade, "FK_VideoCameraControlpointLinksVideoCamera", "VideoCameraOID", "VideoCamera", "OID"),
                new ForeignKeySetup(ULForeignKeyAction.Cascade, ULForeignKeyAction.Cascade, "FK_VideoCameraControlpointLinksKPunkter", "ControlpointOID", "KPunkter", "OID")
            };


            SchemaManipulator.CreateTable(DatabaseType, "VideoCameraControlpointLinks", columns, pk, fks);

        }
    }
}
