/*
 * Maps the row a data reader is currently positioned on into a new typed database object, chosen
 * by an object-type value through one large switch. Each case creates its object and, for most
 * named objects, passes the shared OID, Navn, Oprettet and Aendret column names to
 * PopulateBasePart. It then asks TryGetColumnOrdinal for every further column and reads a column
 * only when it is found, so a result set may carry any subset of the columns. The method never
 * advances the reader, so the caller must already have moved it onto a row. The object comes back
 * through the out parameter, or null for types without a mapping.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Reflection;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation;
using Syvoto.UniLock.Common.Types.DataContracts;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataRepositoryMssql : DataRepositoryMssqlBase, IDataRepository, IDataRepositoryBase
    {
        #region CreateObjectFromRow
        /// <summary>
        /// Fills databaseObject from the current row of reader according to objectType. A column
        /// that TryGetColumnOrdinal does not find leaves the matching property as the freshly
        /// constructed object has it. A column that is found is read with a getter tied to one
        /// expected storage type, for example GetInt16 for ProgramVersion, GetByte for StatusNumber
        /// and GetInt32 for most OID columns. Changing a column's SQL type in a query or table
        /// therefore needs the matching getter in this method changed too.
        /// </summary>
        private void CreateObjectFromRow(out dbBaseType databaseObject, DbDataReader reader, UniLockObjectType objectType)
        {
            // Assigned before anything else so that every path leaving the switch without building
            // an object still returns null. This covers Unknown, UntypedRowWithLargestTime,
            // ExternalResource and the default branch. C# also requires an out parameter to be
            // assigned before the method returns, and this line satisfies that for all of those
            // branches at once.
            databaseObject = null;

            // Used to lock on var
            lock (reader)
            {
                // One scratch slot shared by every TryGetColumnOrdinal call below; each lookup
                // overwrites it, so its value only means something inside the if that follows the
                // lookup that set it. The surrounding lock on reader lasts for the whole mapping.
                // It only serializes against other code that also locks this same reader object,
                // and it is held while every column of the row is read.
                int ordinal;

                // Database objects
                switch (objectType)
                {
                    // Unknown builds nothing: databaseObject keeps the null set at the top and,
                    // unlike the default branch, no error is traced.
                    case UniLockObjectType.Unknown:
                        break;
                    case UniLockObjectType.PollerMessage:
                        {
                            // Poller message rows have no base part; every field comes from its
                            // own column. MessageType is stored as an int and cast straight to
                            // PollerMessageType with no range check, so a number that names no
                            // member still becomes that enum value. The OID columns are read as
                            // signed 32-bit values and reinterpreted as uint: 7 stays 7, while in
                            // an unchecked context -1 would become 4294967295.
                            var dbPollerMessage = new dbPollerMessage();

                            if (TryGetColumnOrdinal(reader, "MessageType", out ordinal))
                            {
                                dbPollerMessage.Type = (PollerMessageType)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjectOID", out ordinal))
                            {
                                dbPollerMessage.ObjectOID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjectName", out ordinal))
                            {
                                dbPollerMessage.ObjectName = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LocalityOID", out ordinal))
                            {
                                dbPollerMessage.LocalityOID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "KPunktOID", out ordinal))
                            {
                                // The column is named KPunktOID but its value lands in
                                // ControlPointOID, so search by column name when tracing this
                                // value back to a query.
                                dbPollerMessage.ControlPointOID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "SecondOID", out ordinal))
                            {
                                dbPollerMessage.SecondOID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "KeyCode", out ordinal))
                            {
                                // KeyCode is read with GetInt64 while the OID columns of this row
                                // use GetInt32, so the property keeps a full signed 64-bit value
                                // and the query must return this column in a 64-bit form.
                                dbPollerMessage.KeyCode = reader.GetInt64(ordinal);
                            }
                            databaseObject = dbPollerMessage;
                        }
                        break;
                    case UniLockObjectType.MachineInfo:
                        {
                            // Machine info rows carry the program and database revision data.
                            // ProgramVersion is read as a signed 16-bit value and reinterpreted as
                            // ushort: a stored 12 stays 12, while -1 would read back as 65535 in
                            // an unchecked context. Both revision columns are plain DateTime reads
                            // with no conversion.
                            var dbMachineInfo = new dbMachineInfo();

                            if (TryGetColumnOrdinal(reader, "ProgramVersion", out ordinal))
                            {
                                dbMachineInfo.ProgramVersion = (ushort)reader.GetInt16(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ProgramRevision", out ordinal))
                            {
                                dbMachineInfo.ProgramRevision = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DatabaseRevision", out ordinal))
                            {
                                dbMachineInfo.DatabaseRevision = reader.GetDateTime(ordinal);
                            }
                            databaseObject = dbMachineInfo;
                        }
                        break;
                    case UniLockObjectType.PollerStatus:
                        {
                            // Column names in this case come from dbPollerStatus.GetColumnName,
                            // keyed by its ColumnType enum, instead of string literals. Renaming
                            // one of these columns therefore only needs that lookup changed, not
                            // this method. The AdgangsRettighed and Exception cases use the same
                            // pattern with their own types.
                            var pollerStatus = new dbPollerStatus();

                            // Get the column number for the columns of interest
                            if (TryGetColumnOrdinal(reader, dbPollerStatus.GetColumnName(dbPollerStatus.ColumnType.LastStartedMachineName), out ordinal))
                            {
                                pollerStatus.LastStartedMachineName = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, dbPollerStatus.GetColumnName(dbPollerStatus.ColumnType.CurrentMachineName), out ordinal))
                            {
                                pollerStatus.CurrentMachineName = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, dbPollerStatus.GetColumnName(dbPollerStatus.ColumnType.StatusNumber), out ordinal))
                            {
                                // StatusNumber is a single byte cast to PollerStatusEnum without
                                // an IsDefined check, so a stored 200 would become an enum value
                                // with no member name rather than being rejected or replaced.
                                pollerStatus.StatusNumber = (PollerStatusEnum)reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, dbPollerStatus.GetColumnName(dbPollerStatus.ColumnType.PollingActive), out ordinal))
                            {
                                // PollingActive and UserPollingActive are read from separate
                                // columns and kept as two independent flags; this method does not
                                // combine them.
                                pollerStatus.PollingActive = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, dbPollerStatus.GetColumnName(dbPollerStatus.ColumnType.UserPollingActive), out ordinal))
                            {
                                pollerStatus.UserPollingActive = reader.GetBoolean(ordinal);
                            }

                            databaseObject = pollerStatus;
                        }
                        break;
                    case UniLockObjectType.KPunktList:
                        {
                            // Builds a dbListe pairing a control point with its gateway. The row's
                            // own OID becomes ControlPointOID and Gateway_OID becomes GatewayOID.
                            // Both are assigned straight from GetInt32 without the uint cast used
                            // for most OID properties in this method.
                            var dbkontrolPunktListe = new dbListe();

                            // Get the column number for the columns of interest
                            if (TryGetColumnOrdinal(reader, "OID", out ordinal))
                            {
                                dbkontrolPunktListe.ControlPointOID = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Gateway_OID", out ordinal))
                            {
                                dbkontrolPunktListe.GatewayOID = reader.GetInt32(ordinal);
                            }

                            databaseObject = dbkontrolPunktListe;
                        }
                        break;
                    case UniLockObjectType.AfdelingList:
                        {
                            // Link rows between an object and a department: Objekt_OID fills
                            // ObjectOid and Afdeling_OID fills DepartmentOid, both read as int and
                            // reinterpreted as uint.
                            var dbAfdelingsListe = new dbAfdelingsListe();

                            // Get the column number for the columns of interest
                            if (TryGetColumnOrdinal(reader, "Objekt_OID", out ordinal))
                            {
                                dbAfdelingsListe.ObjectOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Afdeling_OID", out ordinal))
                            {
                                dbAfdelingsListe.DepartmentOid = (uint)reader.GetInt32(ordinal);
                            }

                            databaseObject = dbAfdelingsListe;
                        }
                        break;
                    case UniLockObjectType.Persongruppe:
                        {
                            var dbPersongruppe = new dbPersonGruppe();

                            // The same four column names, OID, Navn, Oprettet and Aendret, are
                            // passed in every PopulateBasePart call in this method. Types that do
                            // not use the helper, such as IDCard, VideoServer and
                            // DataExchangeExternalResource, read those same columns themselves
                            // into OID, ObjectName, CreatedTime and UpdatedTime. A query feeding
                            // any of these cases must use those exact column names for the shared
                            // fields to be filled.
                            PopulateBasePart(dbPersongruppe, reader, "OID", "Navn", "Oprettet", "Aendret");

                            // Since dbPersongruppe inherits dbBaseTypeDOMNote, need to cast so the "Note" is actually used.
                            if (TryGetColumnOrdinal(reader, "GruppeType", out ordinal))
                            {
                                // GruppeType is read as a single byte and kept as a plain number,
                                // with no enum cast in this method.
                                dbPersongruppe.GruppeType = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Note", out ordinal))
                            {
                                dbPersongruppe.Note = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Guid", out ordinal))
                            {
                                // Guid columns are read with GetGuid, so the query has to return
                                // them as uniqueidentifier values; the same reads appear in the
                                // Person, KPunkt, DasGroup, SpecialdagListe and Arealplan cases.
                                dbPersongruppe.Guid = reader.GetGuid(ordinal);
                            }

                            databaseObject = dbPersongruppe;
                        }
                        break;
                    case UniLockObjectType.Person:
                        {
                            // Person rows: after the base part come the PIN, validity, card
                            // design, note, creator and Guid columns, each optional and each read
                            // with its own typed getter.
                            var dbPerson = new dbPerson();

                            PopulateBasePart(dbPerson, reader, "OID", "Navn", "Oprettet", "Aendret");

                            // Get the column number for the columns of interest
                            if (TryGetColumnOrdinal(reader, "PINKode", out ordinal))
                            {
                                // PINKode is kept as an int, so a code stored with leading zeros
                                // such as 0042 arrives here as 42, and the number of digits is not
                                // carried by this value.
                                dbPerson.PINKode = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PINKodeAktiv", out ordinal))
                            {
                                dbPerson.PINKodeAktiv = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "GyldighedsStyring", out ordinal))
                            {
                                var value = reader.GetInt32(ordinal);
                                // GyldighedsStyring is the one Person column that is validated. A
                                // stored value that names a ValidityValues member is cast; an
                                // unnamed one such as 99 falls back to ValidityValues.None instead
                                // of carrying an unnamed value. IsDefined is given a boxed Int32,
                                // which works only while ValidityValues keeps int as its
                                // underlying type; with another underlying type Enum.IsDefined
                                // throws ArgumentException.
                                if (Enum.IsDefined(typeof(ValidityValues), value))
                                {
                                    dbPerson.GyldighedsStyring = (ValidityValues)value;
                                }
                                else
                                {
                                    dbPerson.GyldighedsStyring = ValidityValues.None;
                                }
                            }
                            if (TryGetColumnOrdinal(reader, "Kortdesign_OID", out ordinal))
                            {
                                dbPerson.Kortdesign_OID = (uint)reader.GetInt32(ordinal);
                            }
                            // Since dbPerson inherits dbBaseTypeDOMNote, need to cast so the "Note" is actually used.
                            if (TryGetColumnOrdinal(reader, "Note", out ordinal))
                            {
                                dbPerson.Note = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ProgramCreator", out ordinal))
                            {
                                // ProgramCreator is cast from int with no IsDefined check, unlike
                                // GyldighedsStyring above, so any stored number passes through
                                // unchanged even if no member carries it.
                                dbPerson.ProgramCreator = (ProgramCreator)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "OperatorCreator", out ordinal))
                            {
                                // OperatorCreator is read as a 64-bit value and kept signed,
                                // unlike the uint OID properties of this row.
                                dbPerson.OperatorCreator = reader.GetInt64(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Guid", out ordinal))
                            {
                                dbPerson.Guid = reader.GetGuid(ordinal);
                            }

                            databaseObject = dbPerson;

                        }
                        break;
                    case UniLockObjectType.Noegle:
                        {
                            // Key rows build a dbNoegle on top of the base part. NoegleEjer_OID
                            // links the key to its owner as a uint. Several column names differ
                            // slightly from the property they fill, so check both when renaming.
                            var dbNoegle = new dbNoegle();

                            PopulateBasePart(dbNoegle, reader, "OID", "Navn", "Oprettet", "Aendret");

                            // Get the column number for the columns of interest
                            if (TryGetColumnOrdinal(reader, "Aktiv", out ordinal))
                            {
                                dbNoegle.Aktiv = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "NoegleEjer_OID", out ordinal))
                            {
                                dbNoegle.NoegleEjer_OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "NoegleText", out ordinal))
                            {
                                // The column is spelled NoegleText while the property is
                                // NoegleTekst; renaming either side breaks this mapping silently,
                                // because a missing column only leaves the property as
                                // constructed.
                                dbNoegle.NoegleTekst = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "NoegleType", out ordinal))
                            {
                                // NoegleType is one byte cast to KeyCalculationType without a
                                // range check, so the enum's numbering must match what the table
                                // stores.
                                dbNoegle.NoegleType = (KeyCalculationType)reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "NoegleData", out ordinal))
                            {
                                dbNoegle.NoegleData = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "NoegleKode", out ordinal))
                            {
                                // NoegleKode is read as a 64-bit value while NoegleNummer below is
                                // a 32-bit int, so the two columns need different storage widths
                                // in the query.
                                dbNoegle.NoegleKode = reader.GetInt64(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "NoegleNummer", out ordinal))
                            {
                                dbNoegle.NoegleNummer = reader.GetInt32(ordinal);
                            }

                            databaseObject = dbNoegle;

                        }
                        break;
                    case UniLockObjectType.Stamdata:
                        {
                            // Master data rows have no base part. One row holds one field of one
                            // person, identified by Person_OID plus the byte FieldNumber cast to
                            // MasterDataFieldNumber, and the FieldValue column is copied to
                            // FieldText. Each call therefore yields a single field, not a whole
                            // person's record.
                            var dbStamdata = new dbStamdata();

                            // PrimaryObject
                            if (TryGetColumnOrdinal(reader, "Person_OID", out ordinal))
                            {
                                dbStamdata.Person_OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "FieldNumber", out ordinal))
                            {
                                dbStamdata.FieldNumber = (MasterDataFieldNumber)reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "FieldValue", out ordinal))
                            {
                                dbStamdata.FieldText = reader.GetString(ordinal);
                            }

                            databaseObject = dbStamdata;
                        }
                        break;
                    case UniLockObjectType.GyldighedsPeriode:
                        {
                            // Creates the dbGyldighedsPeriode
                            var dbGyldighedsperiode = new dbGyldighedsPeriode();

                            // Tabel_OID fills TableOid. The period bounds use the
                            // GetSafeSQLDateTime extension rather than GetDateTime. The end bound
                            // passes an extra true argument that the start bound does not, so the
                            // helper is asked to treat the two ends differently; keep that
                            // argument when editing the end-bound read.
                            if (TryGetColumnOrdinal(reader, "Tabel_OID", out ordinal))
                            {
                                dbGyldighedsperiode.TableOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "FraDatoTid", out ordinal))
                            {
                                dbGyldighedsperiode.FromDateTime = reader.GetSafeSQLDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TilDatoTid", out ordinal))
                            {
                                dbGyldighedsperiode.ToDateTime = reader.GetSafeSQLDateTime(ordinal, true);
                            }
                            if (TryGetColumnOrdinal(reader, "Description", out ordinal))
                            {
                                dbGyldighedsperiode.Description = reader.GetString(ordinal);
                            }

                            databaseObject = dbGyldighedsperiode;
                        }
                        break;
                    case UniLockObjectType.KPunkt:
                        {
                            // Control point rows carry the widest column set in this method. Every
                            // column is optional and read only when present. Only
                            // SikkerhedsniveauTidstabel_OID is tested with IsDBNull before
                            // reading; the other columns are read as they come.
                            var dbKPunkt = new dbKPunkt();

                            PopulateBasePart(dbKPunkt, reader, "OID", "Navn", "Oprettet", "Aendret");
                            if (TryGetColumnOrdinal(reader, "IDNummer", out ordinal))
                            {
                                dbKPunkt.IDNummer = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "AntalNoeglerReserveret", out ordinal))
                            {
                                // AntalNoeglerReserveret, FaellesPIN and DefaultSikkerhedsNiveau
                                // are kept as plain signed ints, not uint, unlike the OID columns
                                // of this row.
                                dbKPunkt.AntalNoeglerReserveret = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PollingAktiv", out ordinal))
                            {
                                dbKPunkt.PollingAktiv = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "FaellesPIN", out ordinal))
                            {
                                dbKPunkt.FaellesPIN = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "FaellesPINAktiv", out ordinal))
                            {
                                dbKPunkt.FaellesPINAktiv = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PINUnderstoettet", out ordinal))
                            {
                                dbKPunkt.PINUnderstoettet = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LogOpsaetning_OID", out ordinal))
                            {
                                // LogOpsaetning_OID links the control point to a log setup row;
                                // like the other OID columns here it is read as int and
                                // reinterpreted as uint.
                                dbKPunkt.LogOpsaetning_OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TidsstyretSikkerhedsNiveauAktiv", out ordinal))
                            {
                                dbKPunkt.TidsstyretSikkerhedsNiveauAktiv = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DefaultSikkerhedsNiveau", out ordinal))
                            {
                                dbKPunkt.DefaultSikkerhedsNiveau = reader.GetInt32(ordinal);
                            }
                            // This is the one KPunkt column tested with IsDBNull, so a NULL time
                            // table id leaves SikkerhedsNiveauTidstabel_OID as constructed. The
                            // value is read as Int64 and narrowed to uint, which keeps the low 32
                            // bits in an unchecked context: a stored 5 stays 5.
                            if (TryGetColumnOrdinal(reader, "SikkerhedsniveauTidstabel_OID", out ordinal) && !reader.IsDBNull(ordinal))
                            {
                                dbKPunkt.SikkerhedsNiveauTidstabel_OID = (uint)reader.GetInt64(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "SpecialdagsKalender_OID", out ordinal))
                            {
                                dbKPunkt.SpecialdagsKalender_OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DoerOplaasningsTid", out ordinal))
                            {
                                dbKPunkt.DoerOplaasningsTid = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DoerSpaerretHvisAlarmTilkoblet", out ordinal))
                            {
                                dbKPunkt.DoerSpaerretHvisAlarmTilkoblet = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "OverfaldskodeAktiv", out ordinal))
                            {
                                dbKPunkt.OverfaldskodeAktiv = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "OverfaldsUdgangAktiv", out ordinal))
                            {
                                dbKPunkt.OverfaldsUdgangAktiv = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "OverfaldsUdgang", out ordinal))
                            {
                                // OverfaldsUdgang is a single byte holding an output number, so it
                                // ranges from 0 to 255.
                                dbKPunkt.OverfaldsUdgang = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "OvervaagningAktiv", out ordinal))
                            {
                                dbKPunkt.OvervaagningAktiv = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "OvervaagningsTidstabel_OID", out ordinal))
                            {
                                dbKPunkt.OvervaagningsTidstabel_OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "OvervaagningsOpmaerksomhedssignalForsinkelse", out ordinal))
                            {
                                // The two delay columns are kept as signed ints; this method does
                                // not fix their time unit.
                                dbKPunkt.OvervaagningsOpmaerksomhedssignalForsinkelse = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "OvervaagningsAlarmsignalForsinkelse", out ordinal))
                            {
                                dbKPunkt.OvervaagningsAlarmsignalForsinkelse = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LS10_Revision", out ordinal))
                            {
                                // LS10_Revision goes through GetSafeSQLDateTime like the validity
                                // period start, not through GetDateTime.
                                dbKPunkt.LS10Revision = reader.GetSafeSQLDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LS10_SoftwareNr", out ordinal))
                            {
                                // The software number and both version columns are int columns
                                // narrowed to ushort. In an unchecked context 70000 would keep
                                // only its low 16 bits and become 4464, while values up to 65535
                                // pass unchanged.
                                dbKPunkt.LS10SoftwareNr = (ushort)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LS10_Version", out ordinal))
                            {
                                dbKPunkt.LS10Version = (ushort)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LS10_PALVersion", out ordinal))
                            {
                                dbKPunkt.LS10PalVersion = (ushort)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Note", out ordinal))
                            {
                                dbKPunkt.Note = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ForcedSecurityLevelEnabled", out ordinal))
                            {
                                // ForcedSecurityLevelEnabled is a flag on the control point
                                // itself; the per-setup details are mapped separately by the
                                // ForcedSecurityLevelSetup case further down.
                                dbKPunkt.ForcedSecurityLevelEnabled = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Guid", out ordinal))
                            {
                                dbKPunkt.Guid = reader.GetGuid(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Gateway_OID", out ordinal))
                            {
                                // Gateway_OID fills LocalityOID here, the same gateway column that
                                // the KPunktList case maps to GatewayOID, and it is assigned
                                // without a uint cast.
                                dbKPunkt.LocalityOID = reader.GetInt32(ordinal);
                            }

                            databaseObject = dbKPunkt;

                        }
                        break;
                    case UniLockObjectType.IndgangsOpsaetning:
                        {
                            // Input setup rows are built as dbInputOpsaetning on top of the base
                            // part. KPunkt_OID ties the input to its control point and the byte
                            // Indgang is the input number on it, so one control point can own up
                            // to 256 input rows here.
                            var dbIndgangsOpsaetning = new dbInputOpsaetning();

                            PopulateBasePart(dbIndgangsOpsaetning, reader, "OID", "Navn", "Oprettet", "Aendret");

                            // Get the column number for the columns of interest
                            if (TryGetColumnOrdinal(reader, "KPunkt_OID", out ordinal))
                            {
                                dbIndgangsOpsaetning.KPunkt_OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Indgang", out ordinal))
                            {
                                dbIndgangsOpsaetning.Indgang = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "GaarHoejBeskrivelse", out ordinal))
                            {
                                // Two descriptions, one for going high and one for going low, are
                                // read from separate columns, together with a separate logging
                                // flag for each edge further down.
                                dbIndgangsOpsaetning.GaarHoejBeskrivelse = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "GaarLavBeskrivelse", out ordinal))
                            {
                                dbIndgangsOpsaetning.GaarLavBeskrivelse = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LogTidstabel_OID", out ordinal))
                            {
                                // LogTidstabel_OID is read as int and reinterpreted as uint, like
                                // the other OID links in this case.
                                dbIndgangsOpsaetning.LogTidstabel_OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LoggesNaarGaarLav", out ordinal))
                            {
                                dbIndgangsOpsaetning.LoggesNaarGaarLav = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LoggesNaarGaarHoej", out ordinal))
                            {
                                dbIndgangsOpsaetning.LoggesNaarGaarHoej = reader.GetBoolean(ordinal);
                            }

                            databaseObject = dbIndgangsOpsaetning;

                        }
                        break;
                    case UniLockObjectType.UdgangsOpsaetning:
                        {
                            // Output setup rows mirror the input case with dbOutputOpsaetning:
                            // KPunkt_OID and the byte Udgang locate the output, and the high and
                            // low descriptions come from BeskrivelseHoej and BeskrivelseLav.
                            var dbUdgangsOpsaetning = new dbOutputOpsaetning();

                            PopulateBasePart(dbUdgangsOpsaetning, reader, "OID", "Navn", "Oprettet", "Aendret");

                            // Get the column number for the columns of interest
                            if (TryGetColumnOrdinal(reader, "KPunkt_OID", out ordinal))
                            {
                                dbUdgangsOpsaetning.KPunkt_OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Udgang", out ordinal))
                            {
                                dbUdgangsOpsaetning.Udgang = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "BeskrivelseHoej", out ordinal))
                            {
                                dbUdgangsOpsaetning.BeskrivelseHoej = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "BeskrivelseLav", out ordinal))
                            {
                                dbUdgangsOpsaetning.BeskrivelseLav = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "UdgangsStyring", out ordinal))
                            {
                                // UdgangsStyring is cast from int to UdgangsStyringsType without
                                // an IsDefined check, so an unknown stored number keeps its value.
                                dbUdgangsOpsaetning.UdgangsStyring = (UdgangsStyringsType)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TidsstyringsTidstabel_OID", out ordinal))
                            {
                                dbUdgangsOpsaetning.TidsstyringsTidstabel_OID = (uint)reader.GetInt32(ordinal);
                            }

                            databaseObject = dbUdgangsOpsaetning;

                        }
                        break;
                    case UniLockObjectType.LogOpsaetning:
                        {
                            // Creates the dbLogOpsaetning
                            var dbLogOpsaetning = new dbLogOpsaetning();

                            // Log setup rows have only the base part plus LogHaendelser.
                            PopulateBasePart(dbLogOpsaetning, reader, "OID", "Navn", "Oprettet", "Aendret");
                            if (TryGetColumnOrdinal(reader, "LogHaendelser", out ordinal))
                            {
                                // LogHaendelser is kept as a plain int rather than an enum, and
                                // this method does not interpret its bits or value.
                                dbLogOpsaetning.LogHaendelser = reader.GetInt32(ordinal);
                            }

                            databaseObject = dbLogOpsaetning;

                        }
                        break;
                    case UniLockObjectType.Forholdsordre:
                        {
                            // Creates the dbForholdsordre
                            var dbForholdsordre = new dbForholdsordre();

                            // Forholdsordre rows need nothing beyond the base part and the Note
                            // column.
                            PopulateBasePart(dbForholdsordre, reader, "OID", "Navn", "Oprettet", "Aendret");
                            // Since dbForholdsordre inherits dbBaseTypeDOMNote, need to cast so the "Note" is actually used.
                            if (TryGetColumnOrdinal(reader, "Note", out ordinal))
                            {
                                dbForholdsordre.Note = reader.GetString(ordinal);
                            }

                            databaseObject = dbForholdsordre;

                        }
                        break;
                    case UniLockObjectType.AlarmOpsaetning:
                        {
                            // Creates the dbAlarmSetup
                            var dbAlarmSetup = new dbAlarmSetup();

                            // Alarm setup rows for the whole setup. Column and property names
                            // often differ here: ArbejdstidTidstabel_OID feeds
                            // ArbejdsTidstabel_OID, AlarmTilbagemeldingBruges feeds
                            // TilbagemeldingAktiv, and PreAlarmLydTid and PreAlarmPauseTid feed
                            // PrealarmOntid and PrealarmOfftid. Search by column name when tracing
                            // a value.
                            PopulateBasePart(dbAlarmSetup, reader, "OID", "Navn", "Oprettet", "Aendret");
                            if (TryGetColumnOrdinal(reader, "ArbejdstidTidstabel_OID", out ordinal))
                            {
                                dbAlarmSetup.ArbejdsTidstabel_OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "FrakobleAlarmVedArbejdstidStart", out ordinal))
                            {
                                dbAlarmSetup.FrakobleVedArbejdstidStart = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Koebetid", out ordinal))
                            {
                                // Koebetid and the other time columns of this case are read as
                                // Int16 and reinterpreted as ushort: 30 stays 30, while a stored
                                // -1 would become 65535 in an unchecked context.
                                dbAlarmSetup.Koebetid = (ushort)reader.GetInt16(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "BagstopperTidstabel_OID", out ordinal))
                            {
                                dbAlarmSetup.BagstopperTidstabel_OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "AlarmTilbagemeldingBruges", out ordinal))
                            {
                                dbAlarmSetup.TilbagemeldingAktiv = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PreAlarmVedManuelTilkobling", out ordinal))
                            {
                                dbAlarmSetup.PrealarmManuelTilkobling = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PreAlarmTid", out ordinal))
                            {
                                dbAlarmSetup.PreAlarmTid = (ushort)reader.GetInt16(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PreAlarmLydTid", out ordinal))
                            {
                                dbAlarmSetup.PrealarmOntid = (ushort)reader.GetInt16(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PreAlarmPauseTid", out ordinal))
                            {
                                dbAlarmSetup.PrealarmOfftid = (ushort)reader.GetInt16(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TidsforskudtTilkoblingBruges", out ordinal))
                            {
                                dbAlarmSetup.TidsforskudtTilkoblingTilladt = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "AlarmTilkoblingsStjernetal", out ordinal))
                            {
                                // AlarmTilkoblingsStjernetal fills StjernetalManuelTilkobling as
                                // one byte, so it ranges from 0 to 255.
                                dbAlarmSetup.StjernetalManuelTilkobling = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ForsinketTilkobling", out ordinal))
                            {
                                dbAlarmSetup.ForsinketTilkobling = (ushort)reader.GetInt16(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DisarmByKeyAndPin", out ordinal))
                            {
                                // DisarmByKeyAndPin and DisarmByMasterKeysOnly are read in both
                                // this case and AlarmSetupKPunkt, into the same dbAlarmSetup
                                // properties, so either kind of row can set them.
                                dbAlarmSetup.DisarmByKeyAndPin = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DisarmByMasterKeysOnly", out ordinal))
                            {
                                dbAlarmSetup.DisarmByMasterKeysOnly = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Area_OID", out ordinal))
                            {
                                // Area_OID links this alarm setup to an area row of the kind
                                // mapped by the Arealplan case.
                                dbAlarmSetup.Area_OID = (uint)reader.GetInt32(ordinal);
                            }

                            databaseObject = dbAlarmSetup;

                        }
                        break;
                    case UniLockObjectType.AlarmSetupKPunkt:
                        {
                            // Creates the dbAlarmSetup
                            var dbAlarmSetup = new dbAlarmSetup();

                            // PrimaryObject
                            if (TryGetColumnOrdinal(reader, "KPunkt_OID", out ordinal))
                            {
                                // Per-control-point alarm rows reuse dbAlarmSetup but fill a
                                // different set of its properties, and none go through
                                // PopulateBasePart. An object from this case therefore gets no
                                // OID, name or timestamps from this method, and the properties
                                // that AlarmOpsaetning sets stay as constructed.
                                dbAlarmSetup.KPunkt_OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "UdlaeserFunktion", out ordinal))
                            {
                                dbAlarmSetup.UdlaeserFunktion = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TilbagemeldingIndgangAktiv", out ordinal))
                            {
                                dbAlarmSetup.TilbagemeldingIndgangAktiv = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TilbagemeldingIndgang", out ordinal))
                            {
                                dbAlarmSetup.TilbagemeldingIndgang = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "AlarmUdgangAktiv", out ordinal))
                            {
                                dbAlarmSetup.AlarmUdgangAktiv = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "AlarmUdgang", out ordinal))
                            {
                                // Each output or input number in this case is paired with an Aktiv
                                // flag in its own column; the number is a byte, so outputs and
                                // inputs range from 0 to 255.
                                dbAlarmSetup.AlarmUdgang = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PreAlarmUdgangAktiv", out ordinal))
                            {
                                dbAlarmSetup.PreAlarmUdgangAktiv = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PreAlarmUdgang", out ordinal))
                            {
                                dbAlarmSetup.PreAlarmUdgang = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ForsinketOplaasningAktiv", out ordinal))
                            {
                                dbAlarmSetup.ForsinketOplaasningAktiv = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ForsinketOplaasning", out ordinal))
                            {
                                // The column ForsinketOplaasning fills ForsinketOplaasningstid as
                                // a single byte.
                                dbAlarmSetup.ForsinketOplaasningstid = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "StjernetalTotalAktiv", out ordinal))
                            {
                                dbAlarmSetup.StjernetalTotalTilkoblingAktiv = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "StjernetalTotal", out ordinal))
                            {
                                dbAlarmSetup.StjernetalTotalTilkobling = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DASType", out ordinal))
                            {
                                // DASType is a byte cast to DASType without a range check, and
                                // DASGruppe_OID links to a row of the kind mapped by the DasGroup
                                // case.
                                dbAlarmSetup.DASType = (DASType)reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DASGruppe_OID", out ordinal))
                            {
                                dbAlarmSetup.DASGruppe_OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "GulLysdiode", out ordinal))
                            {
                                // The column GulLysdiode fills GulLysdiodeStatus as a byte.
                                dbAlarmSetup.GulLysdiodeStatus = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DisarmByKeyAndPin", out ordinal))
                            {
                                dbAlarmSetup.DisarmByKeyAndPin = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DisarmByMasterKeysOnly", out ordinal))
                            {
                                dbAlarmSetup.DisarmByMasterKeysOnly = reader.GetBoolean(ordinal);
                            }

                            databaseObject = dbAlarmSetup;

                        }
                        break;
                    case UniLockObjectType.ControlPointScreenAlarmsSetup:
                        {
                            // One row per control point and trigger: ControlPointOid is
                            // reinterpreted as uint, TriggerNumber is cast from int to
                            // ScreenAlarmTrigger without a range check, and Enabled is its flag.
                            var dbControlpointScreenAlarm = new dbControlPointScreenAlarm();

                            if (TryGetColumnOrdinal(reader, "ControlPointOid", out ordinal))
                            {
                                dbControlpointScreenAlarm.ControlPointOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TriggerNumber", out ordinal))
                            {
                                dbControlpointScreenAlarm.TriggerNumber = (ScreenAlarmTrigger)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Enabled", out ordinal))
                            {
                                dbControlpointScreenAlarm.Enabled = reader.GetBoolean(ordinal);
                            }

                            databaseObject = dbControlpointScreenAlarm;
                        }
                        break;
                    case UniLockObjectType.DasGroup:
                        {
                            // Creates the dasgruppe
                            var dasgruppe = new dbDASGroup();

                            // DAS groups use the base part. OverDAS_OID is copied to OverDasOid
                            // and Alarmsetup_OID to AlarmSetupOID, both int columns reinterpreted
                            // as uint.
                            PopulateBasePart(dasgruppe, reader, "OID", "Navn", "Oprettet", "Aendret");
                            if (TryGetColumnOrdinal(reader, "Alarmsetup_OID", out ordinal))
                            {
                                dasgruppe.AlarmSetupOID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "OverDAS_OID", out ordinal))
                            {
                                dasgruppe.OverDasOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Note", out ordinal))
                            {
                                dasgruppe.Note = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Guid", out ordinal))
                            {
                                dasgruppe.Guid = reader.GetGuid(ordinal);
                            }

                            databaseObject = dasgruppe;
                        }
                        break;
                    case UniLockObjectType.PrealarmNummer:
                        {
                            // Creates the dbPrealarmNummer
                            var dbPrealarmNummer = new dbLokalitetsNummer();

                            if (TryGetColumnOrdinal(reader, "LokalitetID", out ordinal))
                            {
                                dbPrealarmNummer.LokalitetOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Slags", out ordinal))
                            {
                                // Slags is a byte cast back to the same object-type enum this
                                // method switches on, so byte n becomes the member whose value is
                                // n; the stored numbers must follow that enum's numbering.
                                dbPrealarmNummer.Slags = (UniLockObjectType)reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjektNummer", out ordinal))
                            {
                                // ObjektNummer is kept as a byte while ObjektID is the uint OID,
                                // so the row carries both a small number and an id for the object.
                                dbPrealarmNummer.ObjektNummer = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjektID", out ordinal))
                            {
                                dbPrealarmNummer.ObjektOid = (uint)reader.GetInt32(ordinal);
                            }

                            databaseObject = dbPrealarmNummer;

                        }
                        break;
                    case UniLockObjectType.SpecialdagListe:
                        {
                            // Creates the dbSpecialdagListe
                            var dbSpecialdagListe = new dbSharedExceptionPeriod(50);

                            PopulateBasePart(dbSpecialdagListe, reader, "OID", "Navn", "Oprettet", "Aendret");
                            // Since dbSpecialdagListe inherits dbBaseTypeDOMNote, need to cast so the "Note" is actually used.
                            if (TryGetColumnOrdinal(reader, "Note", out ordinal))
                            {
                                dbSpecialdagListe.Note = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Guid", out ordinal))
                            {
                                dbSpecialdagListe.Guid = reader.GetGuid(ordinal);
                            }

                            databaseObject = dbSpecialdagListe;
                        }
                        break;
                    case UniLockObjectType.LS10_2Program:
                        {
                            // The LS10_2Program case builds a dbProgramModul; the base part is
                            // followed only by Beskrivelse, which fills Description.
                            var dbLS10_2Program = new dbProgramModul();

                            PopulateBasePart(dbLS10_2Program, reader, "OID", "Navn", "Oprettet", "Aendret");
                            if (TryGetColumnOrdinal(reader, "Beskrivelse", out ordinal))
                            {
                                dbLS10_2Program.Description = reader.GetString(ordinal);
                            }

                            databaseObject = dbLS10_2Program;
                        }
                        break;
                    case UniLockObjectType.EnvironmentSetup:
                        {
                            // Environment settings map column names onto differently named
                            // properties, for example SkjulPINKoderForOperatoer to
                            // HidePinCodeFromOperator and HentNoegleKodeFraKPunkt_OID to
                            // GetKeyCodeFromControlPointOid.
                            var dbEnvironmentSetup = new dbIndstillingsOmgivelse();
                            PopulateBasePart(dbEnvironmentSetup, reader, "OID", "Navn", "Oprettet", "Aendret");

                            if (TryGetColumnOrdinal(reader, "SkjulPINKoderForOperatoer", out ordinal))
                            {
                                dbEnvironmentSetup.HidePinCodeFromOperator = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "EntydigePINKoder", out ordinal))
                            {
                                dbEnvironmentSetup.UniquePinCodes = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "IndividuelPINPaaNiveau0og1", out ordinal))
                            {
                                dbEnvironmentSetup.IndividualPinOnLevel0And1 = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "AntalPINKodeCifre", out ordinal))
                            {
                                // AntalPINKodeCifre fills NumberOfPinCodeDigits as a signed int;
                                // the Person case's PINKode is an int too, so any digit limit is
                                // applied outside this method.
                                dbEnvironmentSetup.NumberOfPinCodeDigits = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "HentNoegleKodeFraKPunkt_OID", out ordinal))
                            {
                                dbEnvironmentSetup.GetKeyCodeFromControlPointOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "BrugAlleCifreTilBeregningAfNoeglekode", out ordinal))
                            {
                                dbEnvironmentSetup.BrugAlleCifreTilBeregningAfNoeglekode = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "NoeglekodeVisKonverteringsMetode", out ordinal))
                            {
                                // NoeglekodeVisKonverteringsMetode and AutoUdfyldPersonnavn are
                                // kept as plain ints, with no enum cast here.
                                dbEnvironmentSetup.NoeglekodeVisKonverteringsMetode = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "AutoUdfyldPersonnavn", out ordinal))
                            {
                                dbEnvironmentSetup.AutoUdfyldPersonnavn = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "HentOperatoernavnFraWindowsVedLogin", out ordinal))
                            {
                                dbEnvironmentSetup.HentOperatoernavnFraWindowsVedLogin = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PersonPicturePath", out ordinal))
                            {
                                dbEnvironmentSetup.PersonPicturePath = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "CustomPath", out ordinal))
                            {
                                dbEnvironmentSetup.CustomPath = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "UseStamdataPicture", out ordinal))
                            {
                                // Only UseStamdataPicture and StamdataPictureField get explicit
                                // values when their column is absent, false and 0. An object from
                                // a result set lacking them therefore has those values whatever
                                // the constructor sets, while every other column in this case
                                // leaves its property as constructed.
                                dbEnvironmentSetup.UseStamdataPicture = reader.GetBoolean(ordinal);
                            }
                            else
                            {
                                dbEnvironmentSetup.UseStamdataPicture = false;
                            }
                            if (TryGetColumnOrdinal(reader, "StamdataPictureField", out ordinal))
                            {
                                dbEnvironmentSetup.StamdataPictureField = reader.GetInt32(ordinal);
                            }
                            else
                            {
                                dbEnvironmentSetup.StamdataPictureField = 0;
                            }
                            if (TryGetColumnOrdinal(reader, "Note", out ordinal))
                            {
                                dbEnvironmentSetup.Note = reader.GetString(ordinal);
                            }

                            databaseObject = dbEnvironmentSetup;
                        }
                        break;
                    case UniLockObjectType.Afdeling:
                        {
                            // Departments need only the base part, so an Afdeling result set has
                            // to supply just the four shared columns.
                            var dbAfdeling = new dbAfdeling();

                            PopulateBasePart(dbAfdeling, reader, "OID", "Navn", "Oprettet", "Aendret");
                            databaseObject = dbAfdeling;
                        }
                        break;
                    case UniLockObjectType.AdgangsRettighed:
                        {
                            // Creates the adgangsret
                            var adgangsret = new dbEffektivAdgangsRettighed();

                            if (TryGetColumnOrdinal(reader, dbEffektivAdgangsRettighed.GetColumnName(dbEffektivAdgangsRettighed.ColumnType.ControlPointOid), out ordinal))
                            {
                                // ControlPointOid, PersonOid and TidstabelOid all go through the
                                // same int to uint reinterpretation; an absent column leaves the
                                // property as constructed.
                                adgangsret.ControlPointOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, dbEffektivAdgangsRettighed.GetColumnName(dbEffektivAdgangsRettighed.ColumnType.PersonOid), out ordinal))
                            {
                                adgangsret.PersonOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, dbEffektivAdgangsRettighed.GetColumnName(dbEffektivAdgangsRettighed.ColumnType.TidstabelOid), out ordinal))
                            {
                                adgangsret.TidstabelOid = (uint)reader.GetInt32(ordinal);
                            }

                            databaseObject = adgangsret;

                        }
                        break;
                    case UniLockObjectType.CalculatedEffectiveRight:
                        {
                            // Creates the adgangsret
                            var adgangsret = new dbCalculatedEffectiveRight();

                            // Calculated rights read differently named columns than
                            // AdgangsRettighed: KPunkt_OID fills ControlPointOid and
                            // PersonGruppe_OID fills PersonOid, so in this case PersonOid holds a
                            // person-group id.
                            if (TryGetColumnOrdinal(reader, "KPunkt_OID", out ordinal))
                            {
                                adgangsret.ControlPointOid = (uint)reader.GetInt32(ordinal);
                            }

                            if (TryGetColumnOrdinal(reader, "PersonGruppe_OID", out ordinal))
                            {
                                adgangsret.PersonOid = (uint)reader.GetInt32(ordinal);
                            }

                            if (TryGetColumnOrdinal(reader, "Tidstabel_OID", out ordinal))
                            {
                                adgangsret.TidstabelOid = (uint)reader.GetInt32(ordinal);
                            }

                            if (TryGetColumnOrdinal(reader, "New", out ordinal))
                            {
                                // New is an int column turned into a bool by comparing with zero:
                                // 0 gives false, while 1 or 2 both give true.
                                adgangsret.IsNew = reader.GetInt32(ordinal) != 0;
                            }

                            databaseObject = adgangsret;

                        }
                        break;
                    case UniLockObjectType.Billede:
                        {
                            // Creates the subOf dbBillede
                            var dbBillede = new dbBillede();

                            // Pictures use the base part plus Filnavn, which fills FileName, and
                            // Sidenummer, which fills PageNumber as a signed int.
                            PopulateBasePart(dbBillede, reader, "OID", "Navn", "Oprettet", "Aendret");
                            if (TryGetColumnOrdinal(reader, "Filnavn", out ordinal))
                            {
                                dbBillede.FileName = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Sidenummer", out ordinal))
                            {
                                dbBillede.PageNumber = reader.GetInt32(ordinal);
                            }

                            databaseObject = dbBillede;
                        }
                        break;
                    case UniLockObjectType.LogSearchItem:
                        {
                            // Creates the logsearch element
                            var logSearchElement = new LogSearchElement();

                            // Log search rows pair a kind code with a value: each Item column is
                            // an int and the matching Value column holds the value. NumberValue
                            // and OidValue are read as Int64, the DateTime, bool, string and Guid
                            // values with their own getters, and Id is also Int64.
                            if (TryGetColumnOrdinal(reader, "ID", out ordinal))
                            {
                                logSearchElement.Id = reader.GetInt64(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LogNumber", out ordinal))
                            {
                                logSearchElement.LogNumber = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PCDateTime", out ordinal))
                            {
                                logSearchElement.PcDateTime = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DatetimeItem", out ordinal))
                            {
                                logSearchElement.DateTimeItemType = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DatetimeValue", out ordinal))
                            {
                                logSearchElement.DateTimeValue = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "BoolItem", out ordinal))
                            {
                                logSearchElement.BoolItemType = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "BoolValue", out ordinal))
                            {
                                logSearchElement.BoolValue = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "NumberItem", out ordinal))
                            {
                                logSearchElement.NumberItemType = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "NumberValue", out ordinal))
                            {
                                logSearchElement.NumberValue = reader.GetInt64(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "OidItem", out ordinal))
                            {
                                logSearchElement.OidItemType = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "OidValue", out ordinal))
                            {
                                logSearchElement.OidValue = reader.GetInt64(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "StringItem", out ordinal))
                            {
                                logSearchElement.StringItemType = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "StringValue", out ordinal))
                            {
                                logSearchElement.StringValue = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "GuidItem", out ordinal))
                            {
                                logSearchElement.GuidItemType = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "GuidValue", out ordinal))
                            {
                                logSearchElement.GuidValue = reader.GetGuid(ordinal);
                            }

                            databaseObject = logSearchElement;
                        }
                        break;
                    case UniLockObjectType.BackupSettings:
                        {
                            var dbBackupSettings = new dbBackupSettings();

                            // Manual backup settings use the base part. Here the BackupSubfolders
                            // column fills ManualBackupSubfolders, while the AutobackupSettings
                            // case maps the same column name to BackupSubfolders.
                            PopulateBasePart(dbBackupSettings, reader, "OID", "Navn", "Oprettet", "Aendret");

                            if (TryGetColumnOrdinal(reader, "ManualBackupFolder", out ordinal))
                            {
                                dbBackupSettings.ManualBackupFolder = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ManualBackupFolderIsDefault", out ordinal))
                            {
                                dbBackupSettings.ManualBackupFolderIsDefault = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "BackupSubfolders", out ordinal))
                            {
                                dbBackupSettings.ManualBackupSubfolders = reader.GetBoolean(ordinal);
                            }
                            databaseObject = dbBackupSettings;
                        }
                        break;
                    case UniLockObjectType.AutobackupSettings:
                        {
                            var dbBackupSettings = new dbAutoBackupSetting();

                            // Automatic backup settings use the base part, then read the schedule,
                            // the last run's outcome and the connection details for the backup
                            // target.
                            PopulateBasePart(dbBackupSettings, reader, "OID", "Navn", "Oprettet", "Aendret");

                            if (TryGetColumnOrdinal(reader, "Active", out ordinal))
                            {
                                dbBackupSettings.Active = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "BackupType", out ordinal))
                            {
                                var value = reader.GetInt32(ordinal);
                                // As with ValidityValues, the stored int is checked with
                                // Enum.IsDefined: an unknown number such as 99 becomes
                                // BackupType.Daily rather than an unnamed value. The boxed Int32
                                // must match BackupType's underlying type, or IsDefined throws
                                // ArgumentException.
                                if (Enum.IsDefined(typeof(BackupType), value))
                                {
                                    dbBackupSettings.AutoBackupType = (BackupType)value;
                                }
                                else
                                {
                                    dbBackupSettings.AutoBackupType = BackupType.Daily;
                                }
                            }
                            if (TryGetColumnOrdinal(reader, "BackupTime", out ordinal))
                            {
                                dbBackupSettings.BackupTime = reader.GetDateTime(ordinal);
                            }
                            // BackupTime, NextTryTime and LastTryTime are three separate plain
                            // DateTime reads, and this method does not compare or adjust them.
                            if (TryGetColumnOrdinal(reader, "NextTryTime", out ordinal))
                            {
                                dbBackupSettings.NextTryTime = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LastTryTime", out ordinal))
                            {
                                dbBackupSettings.LastTryTime = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LastStatus", out ordinal))
                            {
                                // LastStatus is kept as a plain int and LastBackupName as text;
                                // the result of the last run is not interpreted here.
                                dbBackupSettings.LastStatus = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LastBackupName", out ordinal))
                            {
                                dbBackupSettings.LastBackupName = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "NumberOfBackups", out ordinal))
                            {
                                dbBackupSettings.NumberOfBackups = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Username", out ordinal))
                            {
                                dbBackupSettings.Username = reader.GetString(ordinal);
                            }
                            // Username and Password are copied as stored, with no conversion in
                            // this method.
                            if (TryGetColumnOrdinal(reader, "Password", out ordinal))
                            {
                                dbBackupSettings.Password = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "BackupSubfolders", out ordinal))
                            {
                                dbBackupSettings.BackupSubfolders = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "UseCustomPath", out ordinal))
                            {
                                dbBackupSettings.UseCustomPath = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "CustomPath", out ordinal))
                            {
                                dbBackupSettings.CustomPath = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DontBackupLog", out ordinal))
                            {
                                dbBackupSettings.DontBackupLog = reader.GetBoolean(ordinal);
                            }

                            databaseObject = dbBackupSettings;
                        }
                        break;
                    case UniLockObjectType.AutoBackupInterval:
                        {
                            // Creates the dbAutoBackupInterval
                            var dbAutoBackupInterval = new dbAutoBackupInterval();

                            // Interval backup rows link to their automatic backup setup through
                            // AutoBackup_OID and hold DaysBetweenBackups as a signed int.
                            if (TryGetColumnOrdinal(reader, "AutoBackup_OID", out ordinal))
                            {
                                dbAutoBackupInterval.AutoBackupOID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DaysBetweenBackups", out ordinal))
                            {
                                dbAutoBackupInterval.DaysBetweenBackups = reader.GetInt32(ordinal);
                            }

                            databaseObject = dbAutoBackupInterval;
                        }
                        break;
                    case UniLockObjectType.AutoBackupDaily:

                        {
                            // Creates the dbAutoBackupDaily
                            var dbAutoBackupDaily = new dbAutoBackupDaily();

                            if (TryGetColumnOrdinal(reader, "AutoBackup_OID", out ordinal))
                            {
                                // The column AutoBackup_OID fills a property spelled AutobackupOID
                                // here, unlike AutoBackupOID in the interval case.
                                dbAutoBackupDaily.AutobackupOID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Weekdays", out ordinal))
                            {
                                var value = reader.GetInt32(ordinal);
                                // Weekdays goes straight to BackupDays with no IsDefined check,
                                // unlike BackupType above, so every stored number keeps its value,
                                // including numbers that name no single member.
                                dbAutoBackupDaily.Weekdays = (BackupDays)value;
                            }

                            databaseObject = dbAutoBackupDaily;
                        }
                        break;
                    case UniLockObjectType.IDCard:
                        {
                            // Used for ID-Cards
                            var dbIdCard = new dbIDCard();

                            // ID card rows read the four shared base columns directly instead of
                            // through PopulateBasePart, filling OID, ObjectName, CreatedTime and
                            // UpdatedTime themselves.
                            if (TryGetColumnOrdinal(reader, "OID", out ordinal))
                            {
                                dbIdCard.OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Navn", out ordinal))
                            {
                                dbIdCard.ObjectName = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Oprettet", out ordinal))
                            {
                                dbIdCard.CreatedTime = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Aendret", out ordinal))
                            {
                                dbIdCard.UpdatedTime = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Orientation", out ordinal))
                            {
                                // Orientation is cast from int to IDCardOrientationEnum without a
                                // range check; PrintBackReverse and UseBack are plain flags.
                                dbIdCard.Orientation = (IDCardOrientationEnum)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PrintBackReverse", out ordinal))
                            {
                                dbIdCard.PrintBackReverse = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "UseBack", out ordinal))
                            {
                                dbIdCard.UseBack = reader.GetBoolean(ordinal);
                            }

                            databaseObject = dbIdCard;
                        }
                        break;
                    case UniLockObjectType.IDCardGraphics:
                        {
                            // Used for ID-Card Graphics
                            var dbIdCardGraphics = new dbIDCardGraphics();

                            // Graphic elements of an ID card. Colours are stored as packed 32-bit
                            // ARGB integers and rebuilt with Color.FromArgb: -65536, which is
                            // 0xFFFF0000, gives opaque red, and 0 gives fully transparent black.
                            if (TryGetColumnOrdinal(reader, "OID", out ordinal))
                            {
                                dbIdCardGraphics.OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Name", out ordinal))
                            {
                                dbIdCardGraphics.Name = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "GradientColor1", out ordinal))
                            {
                                dbIdCardGraphics.GradientColor1 = System.Drawing.Color.FromArgb(reader.GetInt32(ordinal));
                            }
                            if (TryGetColumnOrdinal(reader, "GradientColor2", out ordinal))
                            {
                                dbIdCardGraphics.GradientColor2 = System.Drawing.Color.FromArgb(reader.GetInt32(ordinal));
                            }
                            if (TryGetColumnOrdinal(reader, "UseGradientColor", out ordinal))
                            {
                                dbIdCardGraphics.UseGradientColor = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "GradientStyle", out ordinal))
                            {
                                // GradientStyle and Shape are cast from int to their enums without
                                // range checks, so stored numbers must follow those enums'
                                // numbering.
                                dbIdCardGraphics.GradientStyle = (GradientStyleEnum)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Shape", out ordinal))
                            {
                                dbIdCardGraphics.Shape = (ShapeEnum)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Back", out ordinal))
                            {
                                // Back, Layer, Transparency, Active and the four Obj geometry
                                // columns recur in the Picture and Text cases with the same names
                                // and getters, so a change to one of them usually applies to all
                                // three.
                                dbIdCardGraphics.Back = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Layer", out ordinal))
                            {
                                dbIdCardGraphics.Layer = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Transparency", out ordinal))
                            {
                                dbIdCardGraphics.Transparency = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Active", out ordinal))
                            {
                                dbIdCardGraphics.Active = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjXPos", out ordinal))
                            {
                                dbIdCardGraphics.ObjXPos = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjYPos", out ordinal))
                            {
                                dbIdCardGraphics.ObjYPos = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjWidth", out ordinal))
                            {
                                dbIdCardGraphics.ObjWidth = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjHeight", out ordinal))
                            {
                                dbIdCardGraphics.ObjHeight = reader.GetInt32(ordinal);
                            }

                            databaseObject = dbIdCardGraphics;

                        }
                        break;
                    case UniLockObjectType.IDCardPicture:
                        {
                            // Used for ID-Card Picture
                            var dbIdCardPicture = new dbIDCardPicture();

                            // Picture elements of an ID card: PicturePath and FromFile describe
                            // the picture source and Field is cast from int to FieldEnum, followed
                            // by the shared shape, layer and geometry columns.
                            if (TryGetColumnOrdinal(reader, "OID", out ordinal))
                            {
                                dbIdCardPicture.OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Name", out ordinal))
                            {
                                dbIdCardPicture.Name = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PicturePath", out ordinal))
                            {
                                dbIdCardPicture.PicturePath = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "FromFile", out ordinal))
                            {
                                dbIdCardPicture.FromFile = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Field", out ordinal))
                            {
                                dbIdCardPicture.Field = (FieldEnum)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Shape", out ordinal))
                            {
                                dbIdCardPicture.Shape = (ShapeEnum)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Back", out ordinal))
                            {
                                dbIdCardPicture.Back = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Layer", out ordinal))
                            {
                                dbIdCardPicture.Layer = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Transparency", out ordinal))
                            {
                                dbIdCardPicture.Transparency = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Active", out ordinal))
                            {
                                dbIdCardPicture.Active = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjXPos", out ordinal))
                            {
                                dbIdCardPicture.ObjXPos = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjYPos", out ordinal))
                            {
                                dbIdCardPicture.ObjYPos = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjWidth", out ordinal))
                            {
                                dbIdCardPicture.ObjWidth = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjHeight", out ordinal))
                            {
                                dbIdCardPicture.ObjHeight = reader.GetInt32(ordinal);
                            }

                            databaseObject = dbIdCardPicture;

                        }
                        break;
                    case UniLockObjectType.IDCardText:
                        {
                            // Used for ID-Card Text
                            var dbIdCardText = new dbIDCardText();

                            // Text format without line wrapping
                            var stringFormat = new StringFormat();
                            // NoWrap is set before any alignment is read, so whatever alignment
                            // the row supplies is added on top of a no-wrap format.
                            stringFormat.FormatFlags = StringFormatFlags.NoWrap;

                            if (TryGetColumnOrdinal(reader, "OID", out ordinal))
                            {
                                dbIdCardText.OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Name", out ordinal))
                            {
                                dbIdCardText.Name = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TextField", out ordinal))
                            {
                                dbIdCardText.TextField = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TextFontSize", out ordinal))
                            {
                                // TextFontSize is a signed int and TextFont the font name as text;
                                // the font itself is not created in this method.
                                dbIdCardText.TextFontSize = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TextFont", out ordinal))
                            {
                                dbIdCardText.TextFont = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TextColor", out ordinal))
                            {
                                // TextColor uses the same packed ARGB form as the graphics
                                // colours, for example -16777216, which is 0xFF000000, gives
                                // opaque black.
                                dbIdCardText.TextColor = System.Drawing.Color.FromArgb(reader.GetInt32(ordinal));
                            }
                            if (TryGetColumnOrdinal(reader, "TextStyle", out ordinal))
                            {
                                // The int is cast to System.Drawing.FontStyle, whose flag values
                                // combine: 1 is Bold, 2 Italic, 4 Underline and 8 Strikeout, so a
                                // stored 3 means bold italic.
                                dbIdCardText.TextStyle = (System.Drawing.FontStyle)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Back", out ordinal))
                            {
                                dbIdCardText.Back = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Layer", out ordinal))
                            {
                                dbIdCardText.Layer = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Transparency", out ordinal))
                            {
                                dbIdCardText.Transparency = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Active", out ordinal))
                            {
                                dbIdCardText.Active = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjXPos", out ordinal))
                            {
                                dbIdCardText.ObjXPos = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjYPos", out ordinal))
                            {
                                dbIdCardText.ObjYPos = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjWidth", out ordinal))
                            {
                                dbIdCardText.ObjWidth = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ObjHeight", out ordinal))
                            {
                                dbIdCardText.ObjHeight = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TextAlignVertical", out ordinal))
                            {
                                // StringAlignment values are 0 for Near, 1 for Center and 2 for
                                // Far; the column TextAlignVertical sets the StringFormat's
                                // Alignment property.
                                stringFormat.Alignment = (StringAlignment)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TextAlignHorizontal", out ordinal))
                            {
                                // TextAlignHorizontal sets LineAlignment, and the format reaches
                                // the text object only in this branch. If TextAlignHorizontal is
                                // missing from the result set, TextFormat keeps the object's own
                                // value even when TextAlignVertical was read, so this read must
                                // stay after the other one.
                                stringFormat.LineAlignment = (StringAlignment)reader.GetInt32(ordinal);
                                dbIdCardText.TextFormat = stringFormat;
                            }

                            databaseObject = dbIdCardText;

                        }
                        break;
                    case UniLockObjectType.WebControl:
                        {
                            // Used for WebControl
                            var dbWebControl = new dbWebControl();

                            // Web control settings hold a flag and a WebServerPolicy for the
                            // default port and for a custom port, each policy cast from int
                            // without a range check, plus CustomPort as a signed int.
                            if (TryGetColumnOrdinal(reader, "DefaultWebPort", out ordinal))
                            {
                                dbWebControl.DefaultWebPort = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DefaultWebServerPolicy", out ordinal))
                            {
                                dbWebControl.DefaultWebServerPolicy = (WebServerPolicy)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "CustomWebPort", out ordinal))
                            {
                                dbWebControl.CustomWebPort = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "CustomWebServerPolicy", out ordinal))
                            {
                                dbWebControl.CustomWebServerPolicy = (WebServerPolicy)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "CustomPort", out ordinal))
                            {
                                dbWebControl.CustomPort = reader.GetInt32(ordinal);
                            }

                            databaseObject = dbWebControl;

                        }
                        break;
                    case UniLockObjectType.DataExchange:
                        {
                            // Creates the subOf dbDE
                            var dbDataExchange = new dbDataExchange();

                            // Data exchange rows: ExchangeType and ChannelNumber are cast to their
                            // enums, while ChannelType stays a plain int with no enum in this
                            // method.
                            if (TryGetColumnOrdinal(reader, "OID", out ordinal))
                            {
                                dbDataExchange.OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ExchangeType", out ordinal))
                            {
                                dbDataExchange.ExchangeType = (DataExchangeType)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ChannelType", out ordinal))
                            {
                                dbDataExchange.ChannelType = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ChannelNumber", out ordinal))
                            {
                                dbDataExchange.ChannelNumber = (DataExchangeChannelNumber)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ChannelActive", out ordinal))
                            {
                                dbDataExchange.ChannelActive = reader.GetBoolean(ordinal);
                            }

                            databaseObject = dbDataExchange;
                        }
                        break;
                    case UniLockObjectType.DataExchangeItem:
                        {
                            // Creates the subOf dbDE
                            var dbDataExchange = new dbDataExchangeItem();

                            // ID
                            if (TryGetColumnOrdinal(reader, "ItemID", out ordinal))
                            {
                                // ItemID, DataExchange_OID and ItemOrder are unsigned copies of
                                // int columns. ValidFields is a uint as well, and the text,
                                // number, bool and DateTime value columns are all read, so which
                                // value is meaningful is not decided in this method.
                                dbDataExchange.ItemID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DataExchange_OID", out ordinal))
                            {
                                dbDataExchange.DataExchangeOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ItemOrder", out ordinal))
                            {
                                dbDataExchange.ItemOrder = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Description", out ordinal))
                            {
                                dbDataExchange.Description = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ValidFields", out ordinal))
                            {
                                dbDataExchange.ValidFields = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TextValue", out ordinal))
                            {
                                dbDataExchange.TextValue = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "NumberValue", out ordinal))
                            {
                                dbDataExchange.NumberValue = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "BoolValue", out ordinal))
                            {
                                dbDataExchange.BoolValue = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DateTimeValue", out ordinal))
                            {
                                dbDataExchange.DateTimeValue = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PrimaryObject_OID", out ordinal))
                            {
                                // PrimaryObject_OID is read with GetInt64 here but with GetInt32
                                // in the DataExchangePrimaryObject and sub-object cases, so the
                                // query behind this case is expected to return it as a 64-bit
                                // column before it is narrowed to uint.
                                dbDataExchange.PrimaryObjectId = (uint)reader.GetInt64(ordinal);
                            }

                            databaseObject = dbDataExchange;
                        }
                        break;
                    case UniLockObjectType.VideoServer:
                        {
                            // Used for Videoserver
                            var dbVideoServer = new dbVideoServer();

                            // Video server rows read the shared base columns directly, then the
                            // login, address and port columns; ServerPort is a signed int.
                            if (TryGetColumnOrdinal(reader, "OID", out ordinal))
                            {
                                dbVideoServer.OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Navn", out ordinal))
                            {
                                dbVideoServer.ObjectName = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Oprettet", out ordinal))
                            {
                                dbVideoServer.CreatedTime = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Aendret", out ordinal))
                            {
                                dbVideoServer.UpdatedTime = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Username", out ordinal))
                            {
                                dbVideoServer.Username = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Password", out ordinal))
                            {
                                dbVideoServer.Password = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ServerAddress", out ordinal))
                            {
                                dbVideoServer.ServerAddress = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ServerPort", out ordinal))
                            {
                                dbVideoServer.ServerPort = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "AuthenticateType", out ordinal))
                            {
                                // AuthenticateType and VideoManufacturer are cast from int to
                                // their enums without range checks.
                                dbVideoServer.AuthenticateType = (WindowsAuthenticate)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "VideoManufacturer", out ordinal))
                            {
                                dbVideoServer.VideoManufacturer = (VideoManufacturer)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Note", out ordinal))
                            {
                                dbVideoServer.Note = reader.GetString(ordinal);
                            }
                            databaseObject = dbVideoServer;
                        }
                        break;
                    case UniLockObjectType.VideoCamera:
                        {
                            // Used for VideoCamera
                            var dbVideoCamera = new dbVideoCamera();

                            // Video camera rows link to their server through VideoServerOID and
                            // carry two name columns and a ManufacturerID, all read as text.
                            if (TryGetColumnOrdinal(reader, "OID", out ordinal))
                            {
                                dbVideoCamera.OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "VideoServerOID", out ordinal))
                            {
                                dbVideoCamera.VideoServerOID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "VideoManufacturer", out ordinal))
                            {
                                dbVideoCamera.VideoManufacturer = (VideoManufacturer)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "OriginalName", out ordinal))
                            {
                                dbVideoCamera.OriginalName = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "UnilockName", out ordinal))
                            {
                                dbVideoCamera.UnilockName = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ManufacturerID", out ordinal))
                            {
                                dbVideoCamera.ManufacturerID = reader.GetString(ordinal);
                            }

                            databaseObject = dbVideoCamera;
                        }
                        break;
                    case UniLockObjectType.VideoCameraControlpointLink:
                        {
                            // Used for connecting VideoCamera and Control Points
                            var dbVideoCameraControlpointLink = new dbVideoCameraControlpointLink();

                            // Pure link rows between a camera and a control point: both ids are
                            // int columns reinterpreted as uint, and nothing else is read.
                            if (TryGetColumnOrdinal(reader, "VideoCameraOID", out ordinal))
                            {
                                dbVideoCameraControlpointLink.VideoCameraOID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ControlpointOID", out ordinal))
                            {
                                dbVideoCameraControlpointLink.ControlpointOID = (uint)reader.GetInt32(ordinal);
                            }

                            databaseObject = dbVideoCameraControlpointLink;
                        }
                        break;
                    case UniLockObjectType.PollerUserAccount:
                        {
                            var dbPollerUserAccount = new dbPollerUserAccount();

                            if (TryGetColumnOrdinal(reader, "OID", out ordinal))
                            {
                                // OID fills AccountOid. The Username and Password columns fill
                                // properties named EncryptedUsername and EncryptedPassword, and
                                // this method copies them as stored without processing them.
                                dbPollerUserAccount.AccountOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "DomainName", out ordinal))
                            {
                                dbPollerUserAccount.DomainName = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Username", out ordinal))
                            {
                                dbPollerUserAccount.EncryptedUsername = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Password", out ordinal))
                            {
                                dbPollerUserAccount.EncryptedPassword = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ExternalFolderEnabled", out ordinal))
                            {
                                dbPollerUserAccount.ExternalFolderEnabled = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ProgramFunction", out ordinal))
                            {
                                // ProgramFunction is cast from int to PollerProgramFunction
                                // without a range check.
                                dbPollerUserAccount.ProgramFunction = (PollerProgramFunction)reader.GetInt32(ordinal);
                            }

                            databaseObject = dbPollerUserAccount;
                        }
                        break;
                    case UniLockObjectType.LogEntry:
                        {
                            // Used for LogEntry
                            var dbLogEntry = new dbLogEntry();

                            if (TryGetColumnOrdinal(reader, "kpunktTime", out ordinal))
                            {
                                string resultString = reader.GetString(ordinal);
                                // kpunktTime arrives as text and is sliced by position: characters
                                // 0 to 3 give the year, 5 to 6 the month, 8 to 9 the day and 11 to
                                // 12 the hour, skipping positions 4, 7 and 10. Minutes and seconds
                                // become zero, so the time is cut to the hour. Text under 13
                                // characters makes Substring throw ArgumentOutOfRangeException,
                                // and non-digits make Convert.ToInt32 throw FormatException.
                                int yyyy = Convert.ToInt32(resultString.Substring(0, 4));
                                int mm = Convert.ToInt32(resultString.Substring(5, 2));
                                int dd = Convert.ToInt32(resultString.Substring(8, 2));
                                int hh = Convert.ToInt32(resultString.Substring(11, 2));
                                dbLogEntry.ControlPointDateTime = new DateTime(yyyy, mm, dd, hh, 0, 0);
                            }
                            if (TryGetColumnOrdinal(reader, "UInt3", out ordinal))
                            {
                                // The generic column names UInt3 and String2 carry the person OID
                                // and person name in this result set, so they must match exactly
                                // what the query returns.
                                dbLogEntry.PersonOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "String2", out ordinal))
                            {
                                dbLogEntry.PersonName = reader.GetString(ordinal);
                            }

                            databaseObject = dbLogEntry;
                        }
                        break;
                    case UniLockObjectType.Exception:
                        {
                            var dbException = new dbException();

                            // Exception rows take their column names from
                            // dbException.GetColumnName keyed by ColumnType, the same pattern as
                            // the PollerStatus case.
                            if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.OwnerOid), out ordinal))
                            {
                                dbException.OwnerOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.OwnerPriority), out ordinal))
                            {
                                // OwnerPriority stays a signed int while Priority is reinterpreted
                                // as uint, so the two priorities have different ranges in the
                                // object.
                                dbException.OwnerPriority = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.Priority), out ordinal))
                            {
                                dbException.Priority = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.PeriodBegin), out ordinal))
                            {
                                dbException.PeriodBegin = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.PeriodEnd), out ordinal))
                            {
                                dbException.PeriodEnd = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.PeriodName), out ordinal))
                            {
                                dbException.PeriodName = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.Identification), out ordinal))
                            {
                                dbException.Identification = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.TaskOid), out ordinal))
                            {
                                // TaskOid is read as a 64-bit value and kept signed.
                                dbException.TaskOid = reader.GetInt64(ordinal);
                            }

                            databaseObject = dbException;
                        }
                        break;
                    case UniLockObjectType.ForcedSecurityLevelSetup:
                        {
                            var dbForcedSecurityLevelSetup = new dbForcedSecurityLevelSetup();
                            
                            // Forced security level setups are keyed by ControlpointOid and
                            // SetupId; SecurityLevel is a signed int and Input the byte input
                            // number.
                            if (TryGetColumnOrdinal(reader,"ControlpointOid", out ordinal))
                            {
                                dbForcedSecurityLevelSetup.ControlpointOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "SetupId", out ordinal))
                            {
                                dbForcedSecurityLevelSetup.SetupId = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "SecurityLevel", out ordinal))
                            {
                                dbForcedSecurityLevelSetup.SecurityLevel = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "InputEnabled", out ordinal))
                            {
                                dbForcedSecurityLevelSetup.InputEnabled = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Input", out ordinal))
                            {
                                dbForcedSecurityLevelSetup.Input = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "InputActivation", out ordinal))
                            {
                                // InputActivation is read as a byte, widened to int and then cast
                                // to InputActivationLevel. The result equals casting the byte
                                // directly, so a stored 1 becomes the member whose value is 1.
                                dbForcedSecurityLevelSetup.InputActivation = (InputActivationLevel)(int)reader.GetByte(ordinal);
                            }

                            databaseObject = dbForcedSecurityLevelSetup;
                        }
                        break;
                    case UniLockObjectType.DataExchangePrimaryObject:
                        {
                            // Creates the subOf dbDataExchangePrimaryObject
                            var dbDataExchangePrimaryObject = new dbDataExchangePrimaryObject();

                            // Primary object rows of a data exchange: the exchange id, the
                            // SetupType cast from int to DataExchangeSetupType, and the primary
                            // object id read with GetInt32.
                            if (TryGetColumnOrdinal(reader, "DataExchange_OID", out ordinal))
                            {
                                dbDataExchangePrimaryObject.DataExchangeOid = (uint) reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "SetupType", out ordinal))
                            {
                                dbDataExchangePrimaryObject.SetupType = (DataExchangeSetupType)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PrimaryObject_OID", out ordinal))
                            {
                                dbDataExchangePrimaryObject.PrimaryObjectId = (uint)reader.GetInt32(ordinal);
                            }
 
                            databaseObject = dbDataExchangePrimaryObject;
                        }
                        break;
                    case UniLockObjectType.DataExchangeSummary:
                        {
                            var dbDataExchangeSummary = new dbDataExchangeSummary();

                            // Summary rows hold the last summary text and the last and next
                            // execution times of one data exchange.
                            if (TryGetColumnOrdinal(reader, "DataExchange_OID", out ordinal))
                            {
                                dbDataExchangeSummary.DataExchangeOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LastSummary", out ordinal))
                            {
                                dbDataExchangeSummary.LastSummary = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LastExecutionTime", out ordinal))
                            {
                                dbDataExchangeSummary.LastExecutionTime = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "NextExecutionTime", out ordinal))
                            {
                                dbDataExchangeSummary.NextExecutionTime = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "LastRessourceChangedTime", out ordinal))
                            {
                                // LastRessourceChangedTime is nullable, but when its column is
                                // present it receives whatever GetDateTime returns; this method
                                // never sets it to null itself, and an absent column leaves it as
                                // constructed.
                                dbDataExchangeSummary.LastRessourceChangedTime = (DateTime?)reader.GetDateTime(ordinal);
                            }
                            databaseObject = dbDataExchangeSummary;
                        }
                        break;
                    case UniLockObjectType.DataExchangeExternalResource:
                        {
                            var dbDataExchangeExternalResource = new dbDataExchangeExternalResource();

                            // OID is assigned straight from GetInt32 without a uint cast, and the
                            // Navn, Oprettet and Aendret columns are read directly rather than
                            // through PopulateBasePart.
                            if (TryGetColumnOrdinal(reader, "OID", out ordinal))
                            {
                                dbDataExchangeExternalResource.OID = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ResourceType", out ordinal))
                            {
                                dbDataExchangeExternalResource.ResourceType = (DataExchangeExternalResourceType)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ResourceId", out ordinal))
                            {
                                dbDataExchangeExternalResource.ResourceId = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Navn", out ordinal))
                            {
                                dbDataExchangeExternalResource.ObjectName = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Oprettet", out ordinal))
                            {
                                dbDataExchangeExternalResource.CreatedTime = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Aendret", out ordinal))
                            {
                                dbDataExchangeExternalResource.UpdatedTime = reader.GetDateTime(ordinal);
                            }

                            databaseObject = dbDataExchangeExternalResource;
                        }
                        break;

                    case UniLockObjectType.PrintSetup:
                        {
                            var printSetup = new dbPrintSetup();

                            if (TryGetColumnOrdinal(reader, "OID", out ordinal))
                            {
                                printSetup.OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PcName", out ordinal))
                            {
                                printSetup.PcName = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "OperatorOid", out ordinal))
                            {
                                printSetup.OperatorOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "WindowNumber", out ordinal))
                            {
                                // WindowNumber is cast to the same object-type enum that drives
                                // this switch, so its stored numbers follow that enum's values.
                                printSetup.WindowNumber = (UniLockObjectType)reader.GetInt32(ordinal);
                            }

                            databaseObject = printSetup;
                        }

                        break;
                    case UniLockObjectType.PrintSetupItem:
                        {
                            var printSetupItem = new dbPrintSetupItem();

                            // Print setup items mirror the data exchange items: id, order,
                            // description and ValidFields as uint, then bool, number and text
                            // values, with no DateTime value in this case.
                            if (TryGetColumnOrdinal(reader, "OID", out ordinal))
                            {
                                printSetupItem.OID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ItemId", out ordinal))
                            {
                                printSetupItem.ItemId = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ItemOrder", out ordinal))
                            {
                                printSetupItem.ItemOrder = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Description", out ordinal))
                            {
                                printSetupItem.Description = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ValidFields", out ordinal))
                            {
                                printSetupItem.ValidFields = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "BoolValue", out ordinal))
                            {
                                printSetupItem.BoolValue = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "NumberValue", out ordinal))
                            {
                                printSetupItem.NumberValue = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "TextValue", out ordinal))
                            {
                                printSetupItem.TextValue = reader.GetString(ordinal);
                            }

                            databaseObject = printSetupItem;
                        }

                        break;
                    // UntypedRowWithLargestTime has no mapping here: databaseObject keeps the null
                    // set at the top and nothing is traced.
                    case UniLockObjectType.UntypedRowWithLargestTime:
                        break;
                    case UniLockObjectType.Arealplan:
                        {
                            var dbArea = new dbArea();

                            // Areas use the base part and then the antipassback and maximum stay
                            // time columns.
                            PopulateBasePart(dbArea, reader, "OID", "Navn", "Oprettet", "Aendret");

                            // Get the column number for the columns of interest
                            if (TryGetColumnOrdinal(reader, "AntipassbackAlarm", out ordinal))
                            {
                                dbArea.AntipassbackAlarm = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "AntipassbackEnabled", out ordinal))
                            {
                                dbArea.AntipassbackEnabled = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "AntipassbackInAreaView", out ordinal))
                            {
                                dbArea.AntipassbackInAreaView = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "AntipassbackLogging", out ordinal))
                            {
                                dbArea.AntipassbackLogging = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "MaximumStayTime", out ordinal))
                            {
                                // MaximumStayTime is a signed 64-bit number; its unit is not fixed
                                // by this method.
                                dbArea.MaximumStayTime = reader.GetInt64(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "MaximumStayTimeEnabled", out ordinal))
                            {
                                dbArea.MaximumStayTimeEnabled = reader.GetBoolean(ordinal);
                            }
                            // MaximumStayTimeInAreaView and MaximumStayTimeTable_OID are the two
                            // area columns tested with IsDBNull, so a NULL leaves the property as
                            // constructed. The table id stays a signed 64-bit value, unlike
                            // KPunkt's time table id, which is narrowed to uint.
                            if (TryGetColumnOrdinal(reader, "MaximumStayTimeInAreaView", out ordinal) && !reader.IsDBNull(ordinal))
                            {
                                dbArea.MaximumStayTimeInAreaView = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "MaximumStayTimeExcededAlarm", out ordinal))
                            {
                                dbArea.MaximumStayTimeExcededAlarm = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "MaximumStayTimeTable_OID", out ordinal) && !reader.IsDBNull(ordinal))
                            {
                                dbArea.MaximumStayTimeTable_OID = reader.GetInt64(ordinal);
                            }
                            // Since dbArea inherits dbBaseTypeDOMNote, need to cast so the "Note" is actually used.
                            if (TryGetColumnOrdinal(reader, "Note", out ordinal))
                            {
                                dbArea.Note = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Guid", out ordinal))
                            {
                                dbArea.Guid = reader.GetGuid(ordinal);
                            }

                            databaseObject = dbArea;

                        }
                        break;
                    case UniLockObjectType.AreaBoundary:
                        {
                            var areaBoundary = new dbAreaBoundary();

                            // PrimaryObject
                            if (TryGetColumnOrdinal(reader, "Area_OID", out ordinal))
                            {
                                // A boundary row links an area to a control point and carries
                                // InReaderAction and OutReaderAction, each cast from int to
                                // ReaderAction without a range check.
                                areaBoundary.AreaOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "KPunkt_OID", out ordinal))
                            {
                                areaBoundary.KPunktOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "InReaderAction", out ordinal))
                            {
                                areaBoundary.InReaderAction = (ReaderAction)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "OutReaderAction", out ordinal))
                            {
                                areaBoundary.OutReaderAction = (ReaderAction)reader.GetInt32(ordinal);
                            }

                            databaseObject = areaBoundary;

                        }
                        break;
                    case UniLockObjectType.DataExchangePrimaryObjectPrioritized:
                        {
                            // Creates the subOf dbDataExchangePrimaryObject
                            var dbDataExchangePrimaryObjectPrioritized = new dbDataExchangePrimaryObjectPrioritized();

                            // Prioritized primary object rows extend the plain primary object case
                            // with PrimaryObject_Priority, reinterpreted as uint.
                            if (TryGetColumnOrdinal(reader, "DataExchange_OID", out ordinal))
                            {
                                dbDataExchangePrimaryObjectPrioritized.DataExchangeOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "SetupType", out ordinal))
                            {
                                dbDataExchangePrimaryObjectPrioritized.SetupType = (DataExchangeSetupType)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PrimaryObject_Priority", out ordinal))
                            {
                                dbDataExchangePrimaryObjectPrioritized.PrimaryObjectPriority = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PrimaryObject_OID", out ordinal))
                            {
                                dbDataExchangePrimaryObjectPrioritized.PrimaryObjectId = (uint)reader.GetInt32(ordinal);
                            }
                            databaseObject = dbDataExchangePrimaryObjectPrioritized;
                        }
                        break;
                    case UniLockObjectType.DataExchangeSubObjectPrioritized:
                        {
                            // A joined table does not get a valid UniLockObject-type
                            // therefore only the unused SubObjectList is altered to
                            // support the extra priority field.

                            var dbDataExchangeSubObjectPrioritized = new dbDataExchangeSubObjectPrioritized();

                            if (TryGetColumnOrdinal(reader, "DataExchange_OID", out ordinal))
                            {
                                dbDataExchangeSubObjectPrioritized.DataExchangeOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "SetupType", out ordinal))
                            {
                                dbDataExchangeSubObjectPrioritized.SetupType = (DataExchangeSetupType)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PrimaryObject_OID", out ordinal))
                            {
                                dbDataExchangeSubObjectPrioritized.PrimaryObjectId = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "SubObject_Priority", out ordinal))
                            {
                                // SubObject_Priority is the one column this case adds to the plain
                                // sub-object case below; it is reinterpreted as uint.
                                dbDataExchangeSubObjectPrioritized.SubObjectPriority = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "SubObject_OID", out ordinal))
                            {
                                dbDataExchangeSubObjectPrioritized.SubObjectId = (uint)reader.GetInt32(ordinal);
                            }
                            databaseObject = dbDataExchangeSubObjectPrioritized;
                        }
                        break;
                    case UniLockObjectType.DataExchangeSubObject:
                        {
                            var dbDataExchangeSubObject = new dbDataExchangeSubObject();

                            // Sub-object rows name the data exchange, the setup type, the primary
                            // object and the sub-object, with every id read as int and
                            // reinterpreted as uint.
                            if (TryGetColumnOrdinal(reader, "DataExchange_OID", out ordinal))
                            {
                                dbDataExchangeSubObject.DataExchangeOid = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "SetupType", out ordinal))
                            {
                                dbDataExchangeSubObject.SetupType = (DataExchangeSetupType)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PrimaryObject_OID", out ordinal))
                            {
                                dbDataExchangeSubObject.PrimaryObjectId = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "SubObject_OID", out ordinal))
                            {
                                dbDataExchangeSubObject.SubObjectId = (uint)reader.GetInt32(ordinal);
                            }
                            databaseObject = dbDataExchangeSubObject;
                        }
                        break;
                    case UniLockObjectType.LiveDataAreaEvent:
                        {
                            // Area events are built as a live-data LDAreaRelationEvent rather than
                            // a db type, yet they are returned through the same out parameter, so
                            // that type must be convertible to dbBaseType for the assignment below
                            // to compile.
                            var ldAreaEvent = new Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring.LDAreaRelationEvent();

                            if (TryGetColumnOrdinal(reader, "Area_OID", out ordinal))
                            {
                                ldAreaEvent.AreaOID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Person_OID", out ordinal))
                            {
                                ldAreaEvent.PersonOID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "EventTime", out ordinal))
                            {
                                ldAreaEvent.EventTime = reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "StayExpirationTime", out ordinal))
                            {
                                // StayExpirationTime is nullable but, like
                                // LastRessourceChangedTime, it is only ever given the value from
                                // GetDateTime; an absent column leaves it as constructed.
                                ldAreaEvent.StayExpirationTime = (DateTime?)reader.GetDateTime(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "EventType", out ordinal))
                            {
                                // EventType and EventGroup are int columns cast to their area
                                // monitoring enums without range checks.
                                ldAreaEvent.EventType =
                                    (Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring.
                                      LDAreaRelationEventTypeEnum)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "EventGroup", out ordinal))
                            {
                                ldAreaEvent.EventGroup =
                                    (Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring.
                                        LDAreaRelationEventGroupEnum) reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "IsPassback", out ordinal))
                            {
                                ldAreaEvent.IsPassback = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ShowPassbackInView", out ordinal))
                            {
                                ldAreaEvent.ShowPassbackInView = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "EventCauseName", out ordinal))
                            {
                                ldAreaEvent.EventCauseName = reader.GetString(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "EventCause_OID", out ordinal))
                            {
                                ldAreaEvent.EventCauseOID = (uint)reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "EventCause_Guid", out ordinal))
                            {
                                // Three Guid columns identify the cause, the person and the area
                                // alongside their uint OIDs, so the object carries both kinds of
                                // id.
                                ldAreaEvent.EventCauseGuid = reader.GetGuid(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Person_Guid", out ordinal))
                            {
                                ldAreaEvent.PersonGuid = reader.GetGuid(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "Area_Guid", out ordinal))
                            {
                                ldAreaEvent.AreaGuid = reader.GetGuid(ordinal);
                            }

                            databaseObject = ldAreaEvent;
                        }
                        break;

                    // A gateway connector row; null columns keep the defaults of a new connection.
                    case UniLockObjectType.LokalitetsForbindelse:
                        {
                            var localityConnection = new dbLokalitetsForbindelse();

                            // OID is the only column in this case read without an IsDBNull test,
                            // so the row is expected to carry a non-null OID; it is assigned as a
                            // signed int.
                            if (TryGetColumnOrdinal(reader, "OID", out ordinal))
                            {
                                localityConnection.OID = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ConnectionMethod", out ordinal) && !reader.IsDBNull(ordinal))
                            {
                                localityConnection.ConnectionMethod = (LocalityConnectionType)reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "COMPort", out ordinal) && !reader.IsDBNull(ordinal))
                            {
                                // COMPort fills PortNumber as a byte, so port numbers range from 0
                                // to 255.
                                localityConnection.PortNumber = reader.GetByte(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "ModemSetupOID", out ordinal) && !reader.IsDBNull(ordinal))
                            {
                                localityConnection.ModemOpsaetning_OID = reader.GetInt32(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PollingActive", out ordinal) && !reader.IsDBNull(ordinal))
                            {
                                localityConnection.PollingActive = reader.GetBoolean(ordinal);
                            }
                            if (TryGetColumnOrdinal(reader, "PollingMethod", out ordinal) && !reader.IsDBNull(ordinal))
                            {
                                // PollingMethod is cast from int while ConnectionMethod above is
                                // cast from a byte, so the two columns need different storage
                                // widths.
                                localityConnection.PollingMetode = (PollingMethod)reader.GetInt32(ordinal);
                            }

                            databaseObject = localityConnection;
                        }
                        break;

                    //Not neccessary to transfer in database object    
                    case UniLockObjectType.ExternalResource:
                        // Gives the same null as an unmapped type but writes no trace entry, so
                        // callers cannot tell the two apart from the result alone.
                        databaseObject = null;
                        break;
                    default:
                        // Any object type without its own case lands here: the result is null and
                        // an error naming the type is traced, for example "Unknown type: "
                        // followed by the enum member's name, or its number when no member has it.
                        // Adding a new object type therefore needs its own case above, or rows of
                        // that type map to null.
                        databaseObject = null;
                        SyvotoTrace.Tracer.TraceErrorWithMethodInfo(string.Format("Unknown type: {0}", objectType));
                        break;
                }
            }
        }
        #endregion

    }
}
