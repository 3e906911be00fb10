/*
 * Builds SQL fragments from database objects. An insert gives "(col,...) VALUES (v,...)" and an
 * update gives "col=v,...". Column names are written into the builder first, and then
 * AddColumnObject appends each value. The value flagged first wraps everything already in the
 * builder in parentheses and appends ") VALUES (", and the value flagged last closes with ")".
 * Values are written as SQL literals by their runtime type, except byte arrays from the generic
 * paths, which become "@Key" parameter names that the command must supply.
 */
using System;
using System.Collections.Generic;

namespace Syvoto.UniLock.Common.Types.SqlGeneration
{

    public class SqlCommandGenerator
    {
        /// <summary>
        /// Returnerer en string hvor et insert update object med OID'er er udskrevet og formateret til SQL
        /// </summary>
        public static string CreateSqlCommandInsert(DataContracts.Enums.UniLockObjectType objectType,
            DataContracts.DAO.dbBaseType databaseObject)
        {
            
            System.Text.StringBuilder SQLInsert = new System.Text.StringBuilder();

            if (databaseObject != null)
            {
                // The two alarm setup types use fixed column strings. The AddColumnObject calls
                // that follow must match those columns one for one and in order.
                switch (objectType)
                {
                    case DataContracts.Enums.UniLockObjectType.AlarmSetup:
                        DataContracts.DAO.dbAlarmSetup dbAlarmSetup = databaseObject as DataContracts.DAO.dbAlarmSetup;
                        SQLInsert.Append(
                             "OID,Navn,Oprettet,Aendret,ArbejdstidTidstabel_OID,FrakobleAlarmVedArbejdstidStart,Koebetid,BagstopperTidstabel_OID,AlarmTilbagemeldingBruges,PreAlarmVedManuelTilkobling,PreAlarmTid,PreAlarmLydTid,PreAlarmPauseTid,TidsforskudtTilkoblingBruges,AlarmTilkoblingsStjernetal,ForsinketTilkobling,DisarmByKeyAndPin,DisarmByMasterKeysOnly");
                        // This writes OID (flagged first, which adds the parentheses), name,
                        // created time and updated time, which match the first four columns.
                        AddCreateBaseObjects(ref SQLInsert, dbAlarmSetup);


                        AddColumnObject(ref SQLInsert, dbAlarmSetup.ArbejdsTidstabel_OID);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup.FrakobleVedArbejdstidStart);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup.Koebetid);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup.BagstopperTidstabel_OID);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup.TilbagemeldingAktiv);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup.PrealarmManuelTilkobling);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup.PreAlarmTid);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup.PrealarmOntid);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup.PrealarmOfftid);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup.TidsforskudtTilkoblingTilladt);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup.StjernetalManuelTilkobling);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup.ForsinketTilkobling);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup.DisarmByKeyAndPin);
                        // The last value is flagged so the value list is closed with ")".
                        AddColumnObject(ref SQLInsert, dbAlarmSetup.DisarmByMasterKeysOnly, false, true);

                        break;

                    case DataContracts.Enums.UniLockObjectType.KPunktAlarmSetup:
                        DataContracts.DAO.dbAlarmSetup dbAlarmSetup_KPunkt = databaseObject as DataContracts.DAO.dbAlarmSetup;

                        SQLInsert.Append(
                            "KPunkt_OID,UdlaeserFunktion,TilbagemeldingIndgangAktiv,TilbagemeldingIndgang,AlarmUdgangAktiv,AlarmUdgang,PreAlarmUdgangAktiv,PreAlarmUdgang,ForsinketOplaasningAktiv,ForsinketOplaasning,StjernetalTotalAktiv,StjernetalTotal,DASType,DASGruppe_OID,GulLysdiode,DisarmByKeyAndPin,DisarmByMasterKeysOnly");
                        // This type has no base columns, so its first value carries the first
                        // flag.
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.KPunkt_OID, true);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.UdlaeserFunktion);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.TilbagemeldingIndgangAktiv);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.TilbagemeldingIndgang);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.AlarmUdgangAktiv);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.AlarmUdgang);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.PreAlarmUdgangAktiv);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.PreAlarmUdgang);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.ForsinketOplaasningAktiv);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.ForsinketOplaasningstid);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.StjernetalTotalTilkoblingAktiv);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.StjernetalTotalTilkobling);
                        // The cast to byte makes DASType take the plain numeric branch instead of
                        // the enum branch.
                        AddColumnObject(ref SQLInsert, (byte)dbAlarmSetup_KPunkt.DASType);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.DASGruppe_OID);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.GulLysdiodeStatus);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.DisarmByKeyAndPin);
                        AddColumnObject(ref SQLInsert, dbAlarmSetup_KPunkt.DisarmByMasterKeysOnly, false, true);
                        break;

                    default:
                        // The generic path takes columns from m_ColumnNameObjects. Both loops
                        // enumerate the same collection, so names and values line up. For {A:1,
                        // B:"x"}, "A,B," is trimmed to "A,B", then 1 turns it into "(A,B) VALUES
                        // (1,", and 'x' with the last flag closes it as "(A,B) VALUES (1,'x')". A
                        // single column is both first and last.
                        if (databaseObject.m_ColumnNameObjects.Count > 0)
                        {
                            foreach (KeyValuePair<string, object> databaseField in databaseObject.m_ColumnNameObjects)
                            {
                                SQLInsert.Append(databaseField.Key);
                                SQLInsert.Append(",");
                            }

                            // Remove last ","
                            SQLInsert.Remove(SQLInsert.Length - 1, 1);

                            int index = 0;
                            foreach (KeyValuePair<string, object> databaseField in databaseObject.m_ColumnNameObjects)
                            {
                                bool first = false;
                                bool last = false;
                                if (index == 0)
                                    first = true;

                                if (index == databaseObject.m_ColumnNameObjects.Count - 1)
                                    last = true;

                                AddColumnObject(ref SQLInsert, databaseField, first, last);

                                index++;
                            }
                        }
                        break;
                }
            }

            // A null database object, or an empty column collection in the generic path, gives an
            // empty string.
            return SQLInsert.ToString();
        }


        /// <summary>
        /// Returnerer en string hvor et update object med OID'er er udskrevet og formateret til SQL
        /// </summary>
        public static string CreateSqlCommandUpdate(DataContracts.Enums.UniLockObjectType objectType,
            DataContracts.DAO.dbBaseType databaseObject)
        {
            // Each field gives "Key=" followed by its value and a comma, and the final comma is
            // then removed. For example, {A:1, B:"x"} gives "A=1,B='x'", and a byte array gives
            // "A=@A". No first or last flag is passed, so no parentheses are added.
            System.Text.StringBuilder SQLInsert = new System.Text.StringBuilder();

            if (databaseObject.m_ColumnNameObjects.Count > 0)
            {
                foreach (KeyValuePair<string, object> databaseField in databaseObject.m_ColumnNameObjects)
                {
                    SQLInsert.Append(databaseField.Key + "=");

                    AddColumnObject(ref SQLInsert, databaseField);
                }

                // Remove last ","
                SQLInsert.Remove(SQLInsert.Length - 1, 1);
            }

            return SQLInsert.ToString();
        }



        public static void AddCreateBaseObjects(ref System.Text.StringBuilder str, DataContracts.DAO.dbBaseTypeDOM databaseObject)
        {
            AddColumnObject(ref str, databaseObject.OID, true);
            AddColumnObject(ref str, databaseObject.ObjectName);
            AddColumnObject(ref str, databaseObject.CreatedTime);
            AddColumnObject(ref str, databaseObject.UpdatedTime);
        }


        public static void AddColumnObject(ref System.Text.StringBuilder str, KeyValuePair<string, object> databaseField, bool first = false, bool last = false)
        {
            if (databaseField.Value is byte[])
            {
                if (first)
                {
                    str.Insert(0, '(');
                    str.Append(") VALUES (");
                }

                str.AppendFormat("@{0}", databaseField.Key);

                if (last)
                    str.Append(")");
                else
                    str.Append(",");

                return;
            }

            AddColumnObject(ref str, databaseField.Value, first, last);
        }

        public static void AddColumnObject(ref System.Text.StringBuilder str, object databaseField, bool first = false, bool last = false)
        {
            if (first)
            {
                str.Insert(0, '(');
                str.Append(") VALUES (");
            }

            // A null value is written as the SQL keyword null, without quotes.
            if (databaseField == null)
            {
                str.Append("null");
            }
            else if (databaseField is System.Enum)
            {
                // Enums are written as their integer value. If Convert.ToInt32 throws, the code
                // tries unboxing the value as a byte. If that also fails, no value is written, but
                // the separator below is still appended.
                try
                {
                    str.AppendFormat("{0}", Convert.ToInt32(databaseField));
                }
                catch (Exception)
                {
                    try
                    {
                        str.AppendFormat("{0}", (byte)databaseField);
                    }
                    catch (InvalidCastException)
                    {
                        // do nothing
                    }
                }
            }
            else if (databaseField is bool)
            {
                // A bool is written quoted as 'True' or 'False'.
                bool bool_locked = (bool)databaseField;
                str.Append(string.Format("'{0}'", bool_locked));
            }
            else if (databaseField is string)
            {
                string strDatabaseField = (string)databaseField;
                // Embedded single quotes are doubled, so it's becomes 'it''s'.
                str.Append("'" + strDatabaseField.Replace("'", "''") + "'");
            }
            else if (databaseField is DateTime)
            {
                DateTime date_databaseField = (DateTime)databaseField;
                str.Append(SharedLibrary.Sql.SqlFormatting.NormalizeDateTimeToSqlString(date_databaseField));
            }
            else if (databaseField is System.Drawing.Color)
            {
                var color = (System.Drawing.Color)databaseField;
                // A Color is written as its signed ARGB integer.
                str.Append(string.Format("{0}", color.ToArgb()));
            }
            else if (databaseField is uint?)
            {
                // A boxed uint also matches this test. It is cast to int, so in an unchecked
                // context 4294967295 is written as -1.
                var uintN = (uint?)databaseField;
                str.Append((int)uintN.Value);
            }
            else if (databaseField is ushort)
            {
                str.AppendFormat("{0}", Convert.ToUInt16(databaseField));
            }
            else
            {
                // The invariant culture keeps number formats independent of the machine culture,
                // so 1.5 is written with a dot.
                str.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0}", databaseField);
            }

            // Every value ends with either "," or, when it is the last one, ")".
            if (last)
                str.Append(")");
            else
                str.Append(",");

        }

    }
}
