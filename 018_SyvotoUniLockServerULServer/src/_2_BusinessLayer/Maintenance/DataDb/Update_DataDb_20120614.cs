/*
 * Creates four ID card tables: IDCard, IDCardGraphics, IDCardPicture and IDCardText. It then drops
 * IDKortElement and IDKortSetup. Execute runs four private builders. Each builder fills a list of
 * ColumnSetup entries and hands it, with the DatabaseType inherited from DataDbUpdate, to
 * SchemaManipulator.CreateTable. The builders share no state besides that inherited DatabaseType,
 * so their order among themselves does not matter. All of them run before the two drops.
 */
using System;
using System.Collections.Generic;
using Syvoto.UniLock.Common.CommonClassLib.Db.SchemaManipulation;

namespace Syvoto.UniLock.Server.ULServer._2_BusinessLayer.Maintenance.DataDb
{
    class Update_DataDb_20120614 : DataDbUpdate
    {
        /// <summary>
        /// Runs in a fixed order: the four create steps first, then the two drops. An exception
        /// thrown by any create call leaves Execute before the drops, so the old tables stay in
        /// place.
        /// </summary>
        public override void Execute()
        {
            CreateIdCardTable();
            CreateIdCardGraphicsTable();
            CreateIdCardPictureTable();
            CreateIdCardTextTable();
            // The drops run only after every new table has been created. They take just a table
            // name, and this method copies no data from the old tables into the new ones.
            SchemaManipulator.DropTable(this.DatabaseType, "IDKortElement");
            SchemaManipulator.DropTable(this.DatabaseType, "IDKortSetup");
        }

        /// <summary>
        /// Builds IDCard, the only one of the four tables given a primary key.
        /// </summary>
        private void CreateIdCardTable()
        {
            // OID is the one column passed false as the third ColumnSetup argument. Every other
            // column passes true, and all columns pass false and two nulls for the remaining
            // arguments.
            List<ColumnSetup> columns = new List<ColumnSetup>
            {
                new ColumnSetup("OID",ULDataType.Int,false, false,null,null),
                new ColumnSetup("Navn", ULDataType.NVarChar(50),true, false,null, null),
                new ColumnSetup("Oprettet", ULDataType.DateTime, true, false, null, null),
                new ColumnSetup("Aendret", ULDataType.DateTime, true, false, null, null),
                new ColumnSetup("Orientation", ULDataType.Int, true, false, null, null),
                new ColumnSetup("PrintBackReverse", ULDataType.Bit, true, false, null, null),
                new ColumnSetup("UseBack", ULDataType.Int, true, false, null, null),
            };

            // The key name comes from PrimaryKeySetup.GetDefaultName for "IDCard", and the key
            // covers the single column OID.
            PrimaryKeySetup pk = new PrimaryKeySetup(PrimaryKeySetup.GetDefaultName("IDCard"),"OID");
            SchemaManipulator.CreateTable(DatabaseType, "IDCard", columns, pk);

        }

        /// <summary>
        /// Builds IDCardGraphics. Its placement columns (Back, Layer, Transparency, Active,
        /// ObjXPos, ObjYPos, ObjWidth, ObjHeight) recur with the same types in the picture and text
        /// tables.
        /// </summary>
        private void CreateIdCardGraphicsTable()
        {
            List<ColumnSetup> columns = new List<ColumnSetup>
            {
                new ColumnSetup("OID",ULDataType.Int,false, false,null,null),
                new ColumnSetup("Name",ULDataType.NVarChar(50), true, false, null, null),
                new ColumnSetup("GradientColor1",ULDataType.Int, true, false, null, null),
                new ColumnSetup("GradientColor2",ULDataType.Int, true, false, null, null),
                new ColumnSetup("UseGradientColor",ULDataType.Bit, true, false, null, null),
                new ColumnSetup("Shape",ULDataType.Int, true, false, null, null),
                new ColumnSetup("Back",ULDataType.Bit, true, false, null, null),
                new ColumnSetup("Layer",ULDataType.Int,true, false, null, null),
                new ColumnSetup("Transparency",ULDataType.Int,true, false, null, null),
                new ColumnSetup("Active",ULDataType.Bit,true, false, null, null),
                new ColumnSetup("ObjXPos",ULDataType.Int,true, false, null, null),
                new ColumnSetup("ObjYPos",ULDataType.Int,true, false, null, null),
                new ColumnSetup("ObjWidth",ULDataType.Int,true, false, null, null),
                new ColumnSetup("ObjHeight",ULDataType.Int,true, false, null, null)
            };

            // Called without a PrimaryKeySetup, unlike IDCard, so no key is declared on OID for
            // this table.
            SchemaManipulator.CreateTable(DatabaseType, "IDCardGraphics", columns);
        }

        /// <summary>
        /// Builds IDCardPicture, which adds PicturePath (up to 250 characters), FromFile and Field
        /// to Name, Shape and the shared placement columns.
        /// </summary>
        private void CreateIdCardPictureTable()
        {
            List<ColumnSetup> columns = new List<ColumnSetup>
            {
                new ColumnSetup("OID",ULDataType.Int,false, false,null,null),
                new ColumnSetup("Name",ULDataType.NVarChar(50), true, false,null,null),
                new ColumnSetup("PicturePath", ULDataType.NVarChar(250), true, false,null,null),
                new ColumnSetup("FromFile", ULDataType.Bit, true, false,null,null),
                new ColumnSetup("Field", ULDataType.Int,true, false,null,null),
                new ColumnSetup("Shape", ULDataType.Int, true, false,null,null),
                new ColumnSetup("Back", ULDataType.Bit, true, false,null,null),
                new ColumnSetup("Layer",ULDataType.Int,true, false,null,null),
                new ColumnSetup("Transparency",ULDataType.Int,true, false,null,null),
                new ColumnSetup("Active",ULDataType.Bit, true, false,null,null),
                new ColumnSetup("ObjXPos",ULDataType.Int,true, false,null,null),
                new ColumnSetup("ObjYPos",ULDataType.Int,true, false,null,null),
                new ColumnSetup("ObjWidth",ULDataType.Int,true, false,null,null),
                new ColumnSetup("ObjHeight",ULDataType.Int,true, false,null,null)
            };

            // Like the graphics table, this one is created with no primary key.
            SchemaManipulator.CreateTable(DatabaseType, "IDCardPicture", columns);
        }

        /// <summary>
        /// Builds IDCardText, which holds the text with its font, colour, style, size and both
        /// alignments next to the shared placement columns. Unlike the other two element tables, it
        /// has no Shape column.
        /// </summary>
        private void CreateIdCardTextTable()
        {
            // TextField allows up to 4000 characters, the longest fixed length in this update,
            // while TextFont stays at 50.
            List<ColumnSetup> columns = new List<ColumnSetup>
            {
                new ColumnSetup("OID",ULDataType.Int,false, false,null,null),
                new ColumnSetup("Name", ULDataType.NVarChar(50), true, false, null, null),
                new ColumnSetup("TextField", ULDataType.NVarChar(4000), true, false, null, null),
                new ColumnSetup("TextFont", ULDataType.NVarChar(50), true, false, null, null),
                new ColumnSetup("TextColor", ULDataType.Int, true, false, null, null),
                new ColumnSetup("TextStyle", ULDataType.Int,true, false, null, null),
                new ColumnSetup("TextFontSize", ULDataType.Int, true, false, null, null),
                new ColumnSetup("TextAlignVertical", ULDataType.Int, true, false, null, null),
                new ColumnSetup("TextAlignHorizontal", ULDataType.Int,true, false, null, null),
                new ColumnSetup("Back", ULDataType.Bit, true, false, null, null),
                new ColumnSetup("Layer", ULDataType.Int, true, false, null, null),
                new ColumnSetup("Transparency",ULDataType.Int,true, false, null, null),
                new ColumnSetup("Active", ULDataType.Bit, true, false, null, null),
                new ColumnSetup("ObjXPos", ULDataType.Int, true, false, null, null),
                new ColumnSetup("ObjYPos", ULDataType.Int, true, false, null, null),
                new ColumnSetup("ObjWidth", ULDataType.Int, true, false, null, null),
                new ColumnSetup("ObjHeight", ULDataType.Int, true, false, null, null)
            };

            // No primary key is passed, matching the graphics and picture tables.
            SchemaManipulator.CreateTable(DatabaseType, "IDCardText", columns);
        }
    }
}
