/*
 * Turns the current row of an open DbDataReader into one typed database object, choosing the class
 * from a UniLockObjectType value and handing the new instance back through an out parameter.
 * CreateObjectFromRow locks the reader for its whole run, then a single switch creates a fresh
 * object of the matching class and copies into it each column it can locate. Every column is
 * looked up by name through TryGetColumnOrdinal before a typed getter reads it, so a result set
 * without a given column leaves that property at the value the object's constructor gave it. Many
 * cases first call PopulateBasePart with the same four column names for the fields those classes
 * share. The reader is never advanced here, so the caller must position it on a row first and move
 * it on afterwards.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.ServiceModel;
using System.Transactions;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Utility;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Interfaces;
using Syvoto.UniLock.Common.Messages;
using Syvoto.UniLock.Common.PollerMessage;
using Syvoto.UniLock.Common.Types;
using Syvoto.UniLock.Common.Types.Configuration;
using Syvoto.UniLock.Common.Types.DataContracts.CollectionItems.AreaMonitoring;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.Types.DataExchange.Common;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Extensions.EF;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.Entities;
using Syvoto.UniLock.Common.Types.LiveDataTypes;
using System.Data.Entity;
using Syvoto.UniLock.Common.Types.DataContracts.SmoCollectionTypes;
using Syvoto.UniLock.Server.ULServer._3_DataLayer.DataExchange;
using Syvoto.UniLock.Common.Types.DataContracts;
using Syvoto.UniLock.Common.Types.LiveDataTypes.AreaMonitoring;

namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation.Operation
{
    public partial class DataManipulatorMssql : DataManipulatorMssqlBase, IDataManipulator
    {
        #region Private functions

        /// <summary>
        /// Reads only the row the reader is already on and never calls Read, so iteration over a
        /// result set belongs to the caller. The out value is a new instance for the caller to own,
        /// or null when objectType matches no case. Each case assigns its finished object to
        /// databaseObject only as its last statement, so if a typed getter throws partway through a
        /// row, the exception leaves the lock and the out variable still holds the null set at the
        /// start rather than a half-filled object.
        /// </summary>
        private void CreateObjectFromRow(out dbBaseType databaseObject, DbDataReader reader, UniLockObjectType objectType)
        {
            // Scratch ordinal shared by every lookup in every case; each successful
            // TryGetColumnOrdinal overwrites it just before the matching getter reads it, so the
            // starting -1 is never handed to a getter.
            int columnNo = -1;

            // Satisfies definite assignment of the out parameter before any branch runs; the value
            // stays null for an unmatched objectType and until a case has read all of its columns.
            databaseObject = null;

            //Lås readeren, så den ikke kan bruges af asynkrone processer, mens denne metoden kører
            lock (reader)
            {
                // Every case follows one pattern: create the object, fill the shared base fields
                // where the class has them, then for each column look up its ordinal and read it
                // with a getter of the right type. For a SqlDataReader the typed getters do not
                // convert, so GetByte needs a tinyint column, GetInt16 smallint, GetInt32 int,
                // GetInt64 bigint, GetBoolean bit and GetGuid uniqueidentifier; a mismatch throws
                // InvalidCastException. Adding a property therefore means adding one lookup with
                // the getter that matches the column's SQL type.
                switch (objectType)
                {
                    // Poller message rows have no base part, so only the listed columns are copied
                    // and any other property keeps its constructor value.
                    case UniLockObjectType.dbPollerMessage:
                        dbPollerMessage newPollerMessage = new dbPollerMessage();

                        if (TryGetColumnOrdinal(reader, "MessageType", out columnNo))
                        {
                            // The cast to PollerMessageType does not check the number against the
                            // enum's members, so a stored value with no matching member is kept as
                            // a plain number rather than rejected.
                            newPollerMessage.Type = (PollerMessageType)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjectOID", out columnNo))
                        {
                            // Casting the int to UInt32 reinterprets its bits in an unchecked
                            // context, the C# default: stored values 0 to 2147483647 arrive
                            // unchanged, while a negative value such as -1 becomes 4294967295
                            // instead of failing. The same rule holds for every OID column cast
                            // this way below.
                            newPollerMessage.ObjectOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjectName", out columnNo))
                        {
                            // GetString throws if it is handed a database NULL; unlike the two
                            // dbArea columns further down, this lookup adds no IsDBNull guard of
                            // its own. The same applies to every other string, date, number and
                            // flag column read in this method.
                            newPollerMessage.ObjectName = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LocalityOID", out columnNo))
                        {
                            newPollerMessage.LocalityOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "KPunktOID", out columnNo))
                        {
                            newPollerMessage.KPunktOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "SecondOID", out columnNo))
                        {
                            newPollerMessage.SecondOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "KeyCode", out columnNo))
                        {
                            // KeyCode is read as a bigint straight into a long, so unlike the OID
                            // columns it is neither narrowed nor reinterpreted.
                            newPollerMessage.KeyCode = reader.GetInt64(columnNo);
                        }

                        databaseObject = newPollerMessage;
                        break;

                    // Machine info has no base part and consists only of a version number and two
                    // revision timestamps.
                    case UniLockObjectType.dbMachineInfo:
                        dbMachineInfo newDbMachineInfo = new dbMachineInfo();

                        if (TryGetColumnOrdinal(reader, "ProgramVersion", out columnNo))
                        {
                            // ProgramVersion comes from a smallint; casting the short to UInt16
                            // keeps its 16 bits, so 0 to 32767 stay the same and a stored -1
                            // becomes 65535, letting a signed smallint carry the whole unsigned
                            // range.
                            newDbMachineInfo.ProgramVersion = (UInt16)reader.GetInt16(columnNo);
                        }
                        
                        if (TryGetColumnOrdinal(reader, "ProgramRevision", out columnNo))
                        {
                            // Both revision columns use plain GetDateTime rather than the
                            // GetSafeSQLDateTime extension used in several later cases, so the
                            // value passes straight from the reader into the property.
                            newDbMachineInfo.ProgramRevision = reader.GetDateTime(columnNo);
                        }
                        
                        if (TryGetColumnOrdinal(reader, "DatabaseRevision", out columnNo))
                        {
                            newDbMachineInfo.DatabaseRevision = reader.GetDateTime(columnNo);
                        }
                        
                        databaseObject = newDbMachineInfo;
                        break;
                    // Poller status is read with column names supplied by dbPollerStatus itself
                    // rather than string literals.
                    case UniLockObjectType.dbPollerStatus:
                        dbPollerStatus newVar = new dbPollerStatus();

                        // GetColumnName maps each ColumnType to the text used for lookup, so
                        // renaming a column there changes what this case searches for without any
                        // edit here.
                        if (TryGetColumnOrdinal(reader, dbPollerStatus.GetColumnName(dbPollerStatus.ColumnType.LastStartedMachineName), out columnNo))
                        {
                            newVar.LastStartedMachineName = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbPollerStatus.GetColumnName(dbPollerStatus.ColumnType.LastRunningMachineName), out columnNo))
                        {
                            // The LastRunningMachineName column fills the CurrentMachineName
                            // property; the two names differ, so trace this value by column name
                            // when following it from the database.
                            newVar.CurrentMachineName = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbPollerStatus.GetColumnName(dbPollerStatus.ColumnType.StatusNumber), out columnNo))
                        {
                            // StatusNumber is a tinyint, so only 0 to 255 can arrive, and the cast
                            // to PollerStatusEnum accepts any of them without checking that a
                            // member with that number exists.
                            newVar.StatusNumber = (PollerStatusEnum)reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbPollerStatus.GetColumnName(dbPollerStatus.ColumnType.PollingActive), out columnNo))
                        {
                            // PollingActive and UserPollingActive are read as two separate bit
                            // columns and are not combined here; each keeps its constructor
                            // default when its column is absent.
                            newVar.PollingActive = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbPollerStatus.GetColumnName(dbPollerStatus.ColumnType.UserPollingActive), out columnNo))
                        {
                            newVar.UserPollingActive = reader.GetBoolean(columnNo);
                        }
                        
                        databaseObject = newVar;
                        break;

                    // List rows are plain link records pairing a list id with an element OID;
                    // neither has a base part.
                    case UniLockObjectType.dbListe:
                        dbListe newListe = new dbListe();
                        // ListeID fills ListOid and Element_OID fills ElementOid, both
                        // reinterpreted from SQL int as UInt32 like the other OID columns.
                        if (TryGetColumnOrdinal(reader, "ListeID", out columnNo))
                        {
                            newListe.ListOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Element_OID", out columnNo))
                        {
                            newListe.ElementOid= (UInt32)reader.GetInt32(columnNo);
                        }
                        databaseObject = newListe;
                        break;

                    // A link record joining an object OID to the OID held in DepartmentOid;
                    // neither column goes through PopulateBasePart.
                    case UniLockObjectType.dbAfdelingsListe:
                        dbAfdelingsListe newAfdelingsListe = new dbAfdelingsListe();

                        // Objekt_OID fills ObjectOid and Afdeling_OID fills DepartmentOid, both as
                        // UInt32 reinterpretations of SQL int values.
                        if (TryGetColumnOrdinal(reader, "Objekt_OID", out columnNo))
                        {
                            newAfdelingsListe.ObjectOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Afdeling_OID", out columnNo))
                        {
                            newAfdelingsListe.DepartmentOid= (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = newAfdelingsListe;
                        break;

                    // Person group rows carry the shared base part plus a type byte, a note and a
                    // Guid.
                    case UniLockObjectType.dbPersonGruppe:
                        dbPersonGruppe newPersonGruppe = new dbPersonGruppe();

                        // PopulateBasePart fills the fields common to these classes from the four
                        // column names given, and it runs before the type-specific columns; every
                        // case in this method that calls it passes the same four names OID, Navn,
                        // Oprettet and Aendret.
                        PopulateBasePart(newPersonGruppe, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "GruppeType", out columnNo))
                        {
                            // GruppeType is taken as the raw tinyint byte with no enum conversion,
                            // so any value 0 to 255 is stored as it is.
                            newPersonGruppe.GruppeType = reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Note", out columnNo))
                        {
                            newPersonGruppe.Note = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Guid", out columnNo))
                        {
                            // GetGuid requires a uniqueidentifier column; the value is stored
                            // exactly as read, and a missing column leaves the Guid the
                            // constructor set.
                            newPersonGruppe.Guid = reader.GetGuid(columnNo);
                        }

                        databaseObject = newPersonGruppe;
                        break;

                    // Person rows combine the base part with PIN settings, a validity mode, a card
                    // design reference, a note, creator fields and a Guid.
                    case UniLockObjectType.dbPerson:
                        dbPerson newPerson = new dbPerson();

                        PopulateBasePart(newPerson, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "PINKode", out columnNo))
                        {
                            newPerson.PINKode = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PINKodeAktiv", out columnNo))
                        {
                            newPerson.PINKodeAktiv = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "GyldighedsStyring", out columnNo))
                        {
                            // Unlike most enum columns in this method, the validity number is read
                            // into a local first so it can be checked before it is converted.
                            var validity = reader.GetInt32(columnNo);

                            // Enum.IsDefined tests the number against the declared members of
                            // ValidityValues, so a stored value with no member never reaches the
                            // property.
                            if (Enum.IsDefined(typeof(ValidityValues), validity))
                            {
                                newPerson.GyldighedsStyring = (ValidityValues)validity;
                            }
                            else
                            {
                                // Fallback for unknown numbers: if the column held, say, 99 and
                                // ValidityValues declares no member with that value, the person
                                // gets ValidityValues.Person instead of an undefined enum value.
                                // When the column is absent altogether, neither branch runs and
                                // the constructor's value stays.
                                newPerson.GyldighedsStyring = ValidityValues.Person;
                            }
                        }

                        if (TryGetColumnOrdinal(reader, "Kortdesign_OID", out columnNo))
                        {
                            newPerson.Kortdesign_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Note", out columnNo))
                        {
                            newPerson.Note = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ProgramCreator", out columnNo))
                        {
                            // ProgramCreator is cast straight from the int with no IsDefined
                            // check, so unlike GyldighedsStyring above an undeclared number is
                            // kept as is.
                            newPerson.ProgramCreator = (ProgramCreator)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "OperatorCreator", out columnNo))
                        {
                            // OperatorCreator is read as a bigint into a long, keeping its full
                            // 64-bit range without any cast.
                            newPerson.OperatorCreator = reader.GetInt64(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Guid", out columnNo))
                        {
                            newPerson.Guid = reader.GetGuid(columnNo);
                        }

                        databaseObject = newPerson;
                        break;

                    // The body of this case is wrapped in its own braces, which gives its locals a
                    // separate scope; the other cases all share the switch block's single
                    // declaration space, which is why each of them uses a different variable name.
                    case UniLockObjectType.dbNoegle:
                        {
                            // Key rows hold the base part plus an active flag, an owner OID and
                            // several key values of differing SQL types.
                            dbNoegle newKey = new dbNoegle();

                            PopulateBasePart(newKey, reader, "OID", "Navn", "Oprettet", "Aendret");

                            if (TryGetColumnOrdinal(reader, "Aktiv", out columnNo))
                            {
                                newKey.Aktiv = reader.GetBoolean(columnNo);
                            }

                            if (TryGetColumnOrdinal(reader, "NoegleEjer_OID", out columnNo))
                            {
                                newKey.NoegleEjer_OID = (UInt32)reader.GetInt32(columnNo);
                            }

                            if (TryGetColumnOrdinal(reader, "NoegleText", out columnNo))
                            {
                                // The NoegleText column feeds the NoegleTekst property; the
                                // spellings differ, so a search for one name will not find the
                                // other.
                                newKey.NoegleTekst = reader.GetString(columnNo);
                            }

                            if (TryGetColumnOrdinal(reader, "NoegleType", out columnNo))
                            {
                                // NoegleType is a tinyint copied as a raw byte, while NoegleKode
                                // below is a bigint and NoegleNummer an int, so each needs its own
                                // matching getter.
                                newKey.NoegleType = reader.GetByte(columnNo);
                            }

                            if (TryGetColumnOrdinal(reader, "NoegleData", out columnNo))
                            {
                                newKey.NoegleData = reader.GetString(columnNo);
                            }

                            if (TryGetColumnOrdinal(reader, "NoegleKode", out columnNo))
                            {
                                // NoegleKode is read as a 64-bit value with no narrowing.
                                newKey.NoegleKode = reader.GetInt64(columnNo);
                            }

                            if (TryGetColumnOrdinal(reader, "NoegleNummer", out columnNo))
                            {
                                newKey.NoegleNummer = reader.GetInt32(columnNo);
                            }

                            databaseObject = newKey;
                        }
                        break;

                    // Each row yields one object holding a Person_OID, a field number and that
                    // field's text; no base part is read.
                    case UniLockObjectType.dbStamdata:
                        dbStamdata newStamdata = new dbStamdata();

                        if (TryGetColumnOrdinal(reader, "Person_OID", out columnNo))
                        {
                            newStamdata.Person_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "FieldNumber", out columnNo))
                        {
                            // FieldNumber is a tinyint cast to StamdataFieldNumber without a
                            // membership check, so only 0 to 255 can arrive and any of them is
                            // accepted.
                            newStamdata.FieldNumber = (StamdataFieldNumber)reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "FieldValue", out columnNo))
                        {
                            // The FieldValue column fills the FieldText property.
                            newStamdata.FieldText = reader.GetString(columnNo);
                        }

                        databaseObject = newStamdata;
                        break;

                    // Period rows tie a start and an end time plus a description to the OID of an
                    // owning table, with no base part.
                    case UniLockObjectType.dbGyldighedsPeriode:
                        dbGyldighedsPeriode newGyldighedsPeriode = new dbGyldighedsPeriode();

                        if (TryGetColumnOrdinal(reader, "Tabel_OID", out columnNo))
                        {
                            newGyldighedsPeriode.TableOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "FraDatoTid", out columnNo))
                        {
                            // FraDatoTid goes through GetSafeSQLDateTime with its default
                            // argument, while TilDatoTid below passes true, so the start and end
                            // of a period are converted differently; keep that pairing when adding
                            // similar start and end columns.
                            newGyldighedsPeriode.FromDateTime = reader.GetSafeSQLDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "TilDatoTid", out columnNo))
                        {
                            // The true argument is the only difference from the start column's
                            // conversion; the same pattern appears for SlutTid in the
                            // dbTidsPeriode case.
                            newGyldighedsPeriode.ToDateTime = reader.GetSafeSQLDateTime(columnNo, true);
                        }

                        if (TryGetColumnOrdinal(reader, "Description", out columnNo))
                        {
                            newGyldighedsPeriode.Description = reader.GetString(columnNo);
                        }

                        databaseObject = newGyldighedsPeriode;
                        break;

                    // Control point group rows add a group type byte and a list reference to the
                    // base part.
                    case UniLockObjectType.dbKpunktGruppe:
                        dbKpunktGruppe newKPunktGruppe = new dbKpunktGruppe();

                        PopulateBasePart(newKPunktGruppe, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "GruppeType", out columnNo))
                        {
                            newKPunktGruppe.GruppeType = reader.GetByte(columnNo);
                        }

                        // KPunktListe_ID is stored as UInt32 via the usual reinterpretation of a
                        // SQL int.
                        if (TryGetColumnOrdinal(reader, "KPunktListe_ID", out columnNo))
                        {
                            newKPunktGruppe.KPunktListe_ID = (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = newKPunktGruppe;
                        break;

                    // The largest case: besides the base part it copies key table counters,
                    // polling and PIN flags, references to other tables, monitoring delays, device
                    // revision data, a note and a Guid. Each lookup stands alone, so a result set
                    // may supply any subset of these columns.
                    case UniLockObjectType.dbKPunkt:
                        dbKPunkt newKPunkt = new dbKPunkt();

                        PopulateBasePart(newKPunkt, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "IDNummer", out columnNo))
                        {
                            newKPunkt.IDNummer = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "NoegletabelStoerrelse", out columnNo))
                        {
                            newKPunkt.NoegleTabelStoerrelse = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "AntalNoeglerReserveret", out columnNo))
                        {
                            newKPunkt.AntalNoeglerReserveret = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "AktueltAntalNoegler", out columnNo))
                        {
                            newKPunkt.AktueltAntalNoegler = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PollingAktiv", out columnNo))
                        {
                            newKPunkt.PollingAktiv = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "FaellesPIN", out columnNo))
                        {
                            newKPunkt.FaellesPIN = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "FaellesPINAktiv", out columnNo))
                        {
                            newKPunkt.FaellesPINAktiv = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PINUnderstoettet", out columnNo))
                        {
                            newKPunkt.PINUnderstoettet = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LogOpsaetning_OID", out columnNo))
                        {
                            // Columns ending in _OID are references stored as UInt32; a stored 0
                            // is kept as 0, and nothing here checks that the referenced row
                            // exists.
                            newKPunkt.LogOpsaetning_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "TidsstyretSikkerhedsNiveauAktiv", out columnNo))
                        {
                            newKPunkt.TidsstyretSikkerhedsNiveauAktiv = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DefaultSikkerhedsNiveau", out columnNo))
                        {
                            // DefaultSikkerhedsNiveau is kept as a plain int, whereas the Niveau
                            // column in the dbSikkerhedsniveauSkift case is cast to
                            // SecurityLevelType, so the two levels travel as different types.
                            newKPunkt.DefaultSikkerhedsNiveau = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "SikkerhedsniveauTidstabel_OID", out columnNo))
                        {
                            newKPunkt.SikkerhedsNiveauTidstabel_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "SpecialdagsKalender_OID", out columnNo))
                        {
                            newKPunkt.SpecialdagsKalender_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DoerOplaasningsTid", out columnNo))
                        {
                            newKPunkt.DoerOplaasningsTid = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DoerSpaerretHvisAlarmTilkoblet", out columnNo))
                        {
                            newKPunkt.DoerSpaerretHvisAlarmTilkoblet = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "OverfaldskodeAktiv", out columnNo))
                        {
                            newKPunkt.OverfaldskodeAktiv = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "OverfaldsUdgangAktiv", out columnNo))
                        {
                            newKPunkt.OverfaldsUdgangAktiv = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "OverfaldsUdgang", out columnNo))
                        {
                            // OverfaldsUdgang is a tinyint byte, paired with the
                            // OverfaldsUdgangAktiv bit above; the two are read independently and
                            // not cross-checked.
                            newKPunkt.OverfaldsUdgang = reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "OvervaagningAktiv", out columnNo))
                        {
                            newKPunkt.OvervaagningAktiv = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "OvervaagningsTidstabel_OID", out columnNo))
                        {
                            newKPunkt.OvervaagningsTidstabel_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "OvervaagningsOpmaerksomhedssignalForsinkelse", out columnNo))
                        {
                            newKPunkt.OvervaagningsOpmaerksomhedssignalForsinkelse = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "OvervaagningsAlarmsignalForsinkelse", out columnNo))
                        {
                            newKPunkt.OvervaagningsAlarmsignalForsinkelse = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LS10_RevisionGemt", out columnNo))
                        {
                            // Both LS10 revision timestamps use GetSafeSQLDateTime with its
                            // default argument rather than plain GetDateTime.
                            newKPunkt.LS10RevisionGemt = reader.GetSafeSQLDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LS10_Revision", out columnNo))
                        {
                            newKPunkt.LS10Revision = reader.GetSafeSQLDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LS10_SoftwareNr", out columnNo))
                        {
                            // The LS10 number columns are SQL int but land in UInt16 properties,
                            // so the cast keeps only the low 16 bits: 65535 stays 65535, while
                            // 70000 would become 4464.
                            newKPunkt.LS10SoftwareNr = (UInt16)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LS10_Version", out columnNo))
                        {
                            newKPunkt.LS10Version = (UInt16)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LS10_PALVersion", out columnNo))
                        {
                            newKPunkt.LS10PalVersion = (UInt16)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Note", out columnNo))
                        {
                            newKPunkt.Note = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ForcedSecurityLevelEnabled", out columnNo))
                        {
                            newKPunkt.ForcedSecurityLevelEnabled = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Guid", out columnNo))
                        {
                            newKPunkt.Guid = reader.GetGuid(columnNo);
                        }

                        databaseObject = newKPunkt;
                        break;

                    // Input setup rows add the control point OID, an input number, two description
                    // texts, a log table reference and two logging flags to the base part.
                    case UniLockObjectType.dbInputOpsaetning:
                        dbInputOpsaetning newInputOpsaetning = new dbInputOpsaetning();

                        PopulateBasePart(newInputOpsaetning, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "KPunkt_OID", out columnNo))
                        {
                            newInputOpsaetning.KPunkt_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        // Indgang is a tinyint copied as a raw byte with no range check against
                        // the control point's inputs.
                        if (TryGetColumnOrdinal(reader, "Indgang", out columnNo))
                        {
                            newInputOpsaetning.Indgang = reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "GaarHoejBeskrivelse", out columnNo))
                        {
                            newInputOpsaetning.GaarHoejBeskrivelse = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "GaarLavBeskrivelse", out columnNo))
                        {
                            newInputOpsaetning.GaarLavBeskrivelse = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LogTidstabel_OID", out columnNo))
                        {
                            newInputOpsaetning.LogTidstabel_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        // LoggesNaarGaarLav and LoggesNaarGaarHoej are two independent bit
                        // columns; either, both or neither may be set.
                        if (TryGetColumnOrdinal(reader, "LoggesNaarGaarLav", out columnNo))
                        {
                            newInputOpsaetning.LoggesNaarGaarLav = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LoggesNaarGaarHoej", out columnNo))
                        {
                            newInputOpsaetning.LoggesNaarGaarHoej = reader.GetBoolean(columnNo);
                        }

                        databaseObject = newInputOpsaetning;
                        break;

                    // Output setup rows mirror the input setup: base part, control point OID,
                    // output number, two description texts, a control mode and a timetable
                    // reference.
                    case UniLockObjectType.dbOutputOpsaetning:
                        dbOutputOpsaetning newOutputSetup = new dbOutputOpsaetning();

                        PopulateBasePart(newOutputSetup, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "KPunkt_OID", out columnNo))
                        {
                            newOutputSetup.KPunkt_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Udgang", out columnNo))
                        {
                            newOutputSetup.Udgang = reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "BeskrivelseHoej", out columnNo))
                        {
                            newOutputSetup.BeskrivelseHoej = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "BeskrivelseLav", out columnNo))
                        {
                            newOutputSetup.BeskrivelseLav = reader.GetString(columnNo);
                        }

                        // UdgangsStyring is cast from int to UdgangsStyringsType with no
                        // membership check.
                        if (TryGetColumnOrdinal(reader, "UdgangsStyring", out columnNo))
                        {
                            newOutputSetup.UdgangsStyring = (UdgangsStyringsType)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "TidsstyringsTidstabel_OID", out columnNo))
                        {
                            newOutputSetup.TidsstyringsTidstabel_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = newOutputSetup;
                        break;

                    // Log setup rows hold only the base part and one integer.
                    case UniLockObjectType.dbLogOpsaetning:
                        dbLogOpsaetning newLogSetup = new dbLogOpsaetning();

                        PopulateBasePart(newLogSetup, reader, "OID", "Navn", "Oprettet", "Aendret");

                        // LogHaendelser is kept as a raw int with no enum conversion, so whatever
                        // number the column holds is passed on unchanged.
                        if (TryGetColumnOrdinal(reader, "LogHaendelser", out columnNo))
                        {
                            newLogSetup.LogHaendelser = reader.GetInt32(columnNo);
                        }

                        databaseObject = newLogSetup;
                        break;

                    // These rows carry only the base part and a note.
                    case UniLockObjectType.dbForholdsordre:
                        dbForholdsordre newForholdsordre = new dbForholdsordre();

                        PopulateBasePart(newForholdsordre, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "Note", out columnNo))
                        {
                            newForholdsordre.Note = reader.GetString(columnNo);
                        }

                        databaseObject = newForholdsordre;
                        break;

                    // Alarm setup rows add timetable references, timing values, arming and
                    // disarming options and an area reference to the base part; several columns
                    // feed properties with different names.
                    case UniLockObjectType.dbAlarmSetup:
                        dbAlarmSetup newAlarmSetup = new dbAlarmSetup();

                        PopulateBasePart(newAlarmSetup, reader, "OID", "Navn", "Oprettet", "Aendret");

                        // ArbejdstidTidstabel_OID fills ArbejdsTidstabel_OID; the column and
                        // property spellings differ.
                        if (TryGetColumnOrdinal(reader, "ArbejdstidTidstabel_OID", out columnNo))
                        {
                            newAlarmSetup.ArbejdsTidstabel_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "FrakobleAlarmVedArbejdstidStart", out columnNo))
                        {
                            newAlarmSetup.FrakobleVedArbejdstidStart = reader.GetBoolean(columnNo);
                        }

                        // Koebetid and the other smallint timing columns in this case are cast to
                        // UInt16, so a stored negative such as -1 becomes 65535.
                        if (TryGetColumnOrdinal(reader, "Koebetid", out columnNo))
                        {
                            newAlarmSetup.Koebetid = (UInt16)reader.GetInt16(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "BagstopperTidstabel_OID", out columnNo))
                        {
                            newAlarmSetup.BagstopperTidstabel_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        // AlarmTilbagemeldingBruges fills TilbagemeldingAktiv, and
                        // PreAlarmVedManuelTilkobling below fills PrealarmManuelTilkobling; match
                        // by column name when tracing.
                        if (TryGetColumnOrdinal(reader, "AlarmTilbagemeldingBruges", out columnNo))
                        {
                            newAlarmSetup.TilbagemeldingAktiv = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PreAlarmVedManuelTilkobling", out columnNo))
                        {
                            newAlarmSetup.PrealarmManuelTilkobling = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PreAlarmTid", out columnNo))
                        {
                            newAlarmSetup.PreAlarmTid = (UInt16)reader.GetInt16(columnNo);
                        }

                        // PreAlarmLydTid fills PrealarmOntid and PreAlarmPauseTid fills
                        // PrealarmOfftid, both from smallint columns through the UInt16 cast.
                        if (TryGetColumnOrdinal(reader, "PreAlarmLydTid", out columnNo))
                        {
                            newAlarmSetup.PrealarmOntid = (UInt16)reader.GetInt16(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PreAlarmPauseTid", out columnNo))
                        {
                            newAlarmSetup.PrealarmOfftid = (UInt16)reader.GetInt16(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "TidsforskudtTilkoblingBruges", out columnNo))
                        {
                            newAlarmSetup.TidsforskudtTilkoblingTilladt = reader.GetBoolean(columnNo);
                        }

                        // AlarmTilkoblingsStjernetal is a tinyint stored in
                        // StjernetalManuelTilkobling as a raw byte.
                        if (TryGetColumnOrdinal(reader, "AlarmTilkoblingsStjernetal", out columnNo))
                        {
                            newAlarmSetup.StjernetalManuelTilkobling = reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ForsinketTilkobling", out columnNo))
                        {
                            newAlarmSetup.ForsinketTilkobling = (UInt16)reader.GetInt16(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DisarmByKeyAndPin", out columnNo))
                        {
                            newAlarmSetup.DisarmByKeyAndPin = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DisarmByMasterKeysOnly", out columnNo))
                        {
                            newAlarmSetup.DisarmByMasterKeysOnly = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Area_OID", out columnNo))
                        {
                            newAlarmSetup.Area_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = newAlarmSetup;
                        break;

                    // This case reuses the dbAlarmSetup class but skips PopulateBasePart and reads
                    // a separate set of columns, so properties such as the base fields keep their
                    // constructor values on objects built here.
                    case UniLockObjectType.dbAlarmDasSetup:
                        dbAlarmSetup newDasSetup = new dbAlarmSetup();

                        if (TryGetColumnOrdinal(reader, "KPunkt_OID", out columnNo))
                        {
                            newDasSetup.KPunkt_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "UdlaeserFunktion", out columnNo))
                        {
                            newDasSetup.UdlaeserFunktion = reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "TilbagemeldingIndgangAktiv", out columnNo))
                        {
                            newDasSetup.TilbagemeldingIndgangAktiv = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "TilbagemeldingIndgang", out columnNo))
                        {
                            newDasSetup.TilbagemeldingIndgang = reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "AlarmUdgangAktiv", out columnNo))
                        {
                            newDasSetup.AlarmUdgangAktiv = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "AlarmUdgang", out columnNo))
                        {
                            newDasSetup.AlarmUdgang = reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PreAlarmUdgangAktiv", out columnNo))
                        {
                            newDasSetup.PreAlarmUdgangAktiv = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PreAlarmUdgang", out columnNo))
                        {
                            newDasSetup.PreAlarmUdgang = reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ForsinketOplaasningAktiv", out columnNo))
                        {
                            newDasSetup.ForsinketOplaasningAktiv = reader.GetBoolean(columnNo);
                        }

                        // ForsinketOplaasning fills ForsinketOplaasningstid as a raw tinyint byte;
                        // its enabling flag comes from the separate ForsinketOplaasningAktiv bit
                        // column above.
                        if (TryGetColumnOrdinal(reader, "ForsinketOplaasning", out columnNo))
                        {
                            newDasSetup.ForsinketOplaasningstid = reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "StjernetalTotalAktiv", out columnNo))
                        {
                            newDasSetup.StjernetalTotalTilkoblingAktiv = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "StjernetalTotal", out columnNo))
                        {
                            newDasSetup.StjernetalTotalTilkobling = reader.GetByte(columnNo);
                        }

                        // DASType is cast from a tinyint with no membership check, and GulLysdiode
                        // below is kept as a raw byte.
                        if (TryGetColumnOrdinal(reader, "DASType", out columnNo))
                        {
                            newDasSetup.DASType = (DASType)reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DASGruppe_OID", out columnNo))
                        {
                            newDasSetup.DASGruppe_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "GulLysdiode", out columnNo))
                        {
                            newDasSetup.GulLysdiodeStatus = reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DisarmByKeyAndPin", out columnNo))
                        {
                            newDasSetup.DisarmByKeyAndPin = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DisarmByMasterKeysOnly", out columnNo))
                        {
                            newDasSetup.DisarmByMasterKeysOnly = reader.GetBoolean(columnNo);
                        }

                        databaseObject = newDasSetup;
                        break;

                    // Screen alarm rows link a control point OID to a trigger number and an
                    // enabled flag, with no base part.
                    case UniLockObjectType.dbControlPointScreenAlarm:

                        dbControlPointScreenAlarm dbControlPointScreenAlarmIn = new dbControlPointScreenAlarm();

                        if (TryGetColumnOrdinal(reader, "ControlPointOid", out columnNo))
                        {
                            dbControlPointScreenAlarmIn.ControlPointOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "TriggerNumber", out columnNo))
                        {
                            dbControlPointScreenAlarmIn.TriggerNumber = (ScreenAlarmTrigger)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Enabled", out columnNo))
                        {
                            dbControlPointScreenAlarmIn.Enabled = reader.GetBoolean(columnNo);
                        }

                        databaseObject = dbControlPointScreenAlarmIn;
                        break;

                    // DAS group rows add an alarm setup reference, a parent OID, a note and a Guid
                    // to the base part.
                    case UniLockObjectType.dbDASGroup:
                        dbDASGroup newDasGroup = new dbDASGroup();

                        PopulateBasePart(newDasGroup, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "Alarmsetup_OID", out columnNo))
                        {
                            newDasGroup.AlarmSetupOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        // OverDAS_OID fills OverDasOid as a UInt32 reference.
                        if (TryGetColumnOrdinal(reader, "OverDAS_OID", out columnNo))
                        {
                            newDasGroup.OverDasOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Note", out columnNo))
                        {
                            newDasGroup.Note = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Guid", out columnNo))
                        {
                            newDasGroup.Guid = reader.GetGuid(columnNo);
                        }
                            
                        databaseObject = newDasGroup;
                        break;

                    // Only the base part, a note and a Guid are read for this timetable.
                    case UniLockObjectType.dbSikkerhedsniveauTidstabel:
                        dbSikkerhedsniveauTidstabel newSecurityTimeTable = new dbSikkerhedsniveauTidstabel();

                        PopulateBasePart(newSecurityTimeTable, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "Note", out columnNo))
                        {
                            newSecurityTimeTable.Note = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Guid", out columnNo))
                        {
                            newSecurityTimeTable.Guid = reader.GetGuid(columnNo);
                        }

                        databaseObject = newSecurityTimeTable;
                        break;

                    // Switch rows carry an owning table OID, a day kind, a time of day and a
                    // level, with no base part.
                    case UniLockObjectType.dbSikkerhedsniveauSkift:
                        dbSikkerhedsniveauSkift newSecuritySwitch = new dbSikkerhedsniveauSkift();

                        if (TryGetColumnOrdinal(reader, "Tabel_OID", out columnNo))
                        {
                            newSecuritySwitch.TabelOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        // Dag is read from an int column, while DagsType in the dbPeriodeType case
                        // is read from a tinyint, even though both become CalendarPeriodType; each
                        // getter must keep matching its own column's SQL type.
                        if (TryGetColumnOrdinal(reader, "Dag", out columnNo))
                        {
                            newSecuritySwitch.Dag = (CalendarPeriodType)reader.GetInt32(columnNo);
                        }

                        // The time column uses GetSafeSQLDateTime with its default argument, and
                        // Niveau below is cast to SecurityLevelType without a membership check.
                        if (TryGetColumnOrdinal(reader, "Tid", out columnNo))
                        {
                            newSecuritySwitch.Tid = reader.GetSafeSQLDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Niveau", out columnNo))
                        {
                            newSecuritySwitch.Niveau = (SecurityLevelType)reader.GetInt32(columnNo);
                        }


                        databaseObject = newSecuritySwitch;
                        break;

                    // Locality rows add polling settings, modem and network connection data, a
                    // version, a connection reference and a Guid to the base part.
                    case UniLockObjectType.dbLokalitet:
                        dbLokalitet newLocality = new dbLokalitet();

                        PopulateBasePart(newLocality, reader, "OID", "Navn", "Oprettet", "Aendret");

                        // PollingAktiv here is the locality's own bit column; the
                        // dbLokalitetsForbindelse case reads its own separate PollingAktiv.
                        if (TryGetColumnOrdinal(reader, "PollingAktiv", out columnNo))
                        {
                            newLocality.PollingAktiv = reader.GetBoolean(columnNo);
                        }

                        // The polling start, stop and pause columns use plain GetDateTime, so
                        // their values pass through unchanged.
                        if (TryGetColumnOrdinal(reader, "PollingStartTid", out columnNo))
                        {
                            newLocality.PollingStartTid = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PollingStopTid", out columnNo))
                        {
                            newLocality.PollingStopTid = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PollingPauseTid", out columnNo))
                        {
                            newLocality.PollingPauseTid = reader.GetDateTime(columnNo);
                        }

                        // HeleDoegnet fills PollingAllDay; the column and property names differ.
                        if (TryGetColumnOrdinal(reader, "HeleDoegnet", out columnNo))
                        {
                            newLocality.PollingAllDay = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ModemTelefonNummer", out columnNo))
                        {
                            newLocality.ModemTelefonNummer = reader.GetString(columnNo);
                        }

                        // The IPNummer column fills the Hostname property, so the stored text is
                        // passed on whether it holds a numeric address or a name.
                        if (TryGetColumnOrdinal(reader, "IPNummer", out columnNo))
                        {
                            newLocality.Hostname = reader.GetString(columnNo);
                        }

                        // IPPort is a smallint cast to UInt16, which recovers ports above 32767: a
                        // stored -15536 becomes 50000, since -15536 plus 65536 equals 50000.
                        if (TryGetColumnOrdinal(reader, "IPPort", out columnNo))
                        {
                            newLocality.IPPort = (UInt16)reader.GetInt16(columnNo);
                        }

                        // The key text is copied as read; no conversion or decoding happens in
                        // this method.
                        if (TryGetColumnOrdinal(reader, "IPKrypteringsnoegle", out columnNo))
                        {
                            newLocality.IPKrypteringsnoegle = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Note", out columnNo))
                        {
                            newLocality.Note = reader.GetString(columnNo);
                        }

                        // CV72Version is cast from int to the CV72Version enum with no membership
                        // check.
                        if (TryGetColumnOrdinal(reader, "CV72Version", out columnNo))
                        {
                            newLocality.CV72Version = (CV72Version)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ModemRemoteAccessCode", out columnNo))
                        {
                            newLocality.ModemRemoteAccessCode = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LokalitetsForbindelse_OID", out columnNo))
                        {
                            newLocality.LokalitetsForbindelseOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Guid", out columnNo))
                        {
                            newLocality.Guid = reader.GetGuid(columnNo);
                        }

                        databaseObject = newLocality;
                        break;

                    // Connection rows have no base part, so this case reads OID itself.
                    case UniLockObjectType.dbLokalitetsForbindelse:
                        dbLokalitetsForbindelse dbLokalitetsForbindelseIn = new dbLokalitetsForbindelse();

                        // Only OID is taken from the base column names here; no name or timestamp
                        // columns are read for this class.
                        if (TryGetColumnOrdinal(reader, "OID", out columnNo))
                        {
                            dbLokalitetsForbindelseIn.OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        // The extra (byte) cast after GetByte changes nothing, since the value is
                        // already a byte; it then becomes LocalityConnectionType without a
                        // membership check.
                        if (TryGetColumnOrdinal(reader, "ForbindelsesMetode", out columnNo))
                        {
                            dbLokalitetsForbindelseIn.ConnectionMethod = (LocalityConnectionType)(byte)reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "COMPort", out columnNo))
                        {
                            dbLokalitetsForbindelseIn.PortNumber = (byte)reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ModemOpsaetning_OID", out columnNo))
                        {
                            dbLokalitetsForbindelseIn.ModemOpsaetning_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        // PollingMetode is cast from int to PollingMethod, and PollingAktiv below
                        // fills PollingActive.
                        if (TryGetColumnOrdinal(reader, "PollingMetode", out columnNo))
                        {
                            dbLokalitetsForbindelseIn.PollingMetode = (PollingMethod)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PollingAktiv", out columnNo))
                        {
                            dbLokalitetsForbindelseIn.PollingActive = reader.GetBoolean(columnNo);
                        }

                        databaseObject = dbLokalitetsForbindelseIn;
                        break;

                    // Locality number rows tie a locality OID and an object OID to an object kind
                    // and a small number.
                    case UniLockObjectType.dbLokalitetsNummer:
                        dbLokalitetsNummer dbLokalitetsNummerIn = new dbLokalitetsNummer();

                        if (TryGetColumnOrdinal(reader, "LokalitetID", out columnNo))
                        {
                            dbLokalitetsNummerIn.LokalitetOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        // Slags is cast to UniLockObjectType, the same enum that selects the cases
                        // of this switch; because it comes from a tinyint, only kinds numbered 0
                        // to 255 can be stored this way.
                        if (TryGetColumnOrdinal(reader, "Slags", out columnNo))
                        {
                            dbLokalitetsNummerIn.Slags = (UniLockObjectType)(byte)reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjektNummer", out columnNo))
                        {
                            dbLokalitetsNummerIn.ObjektNummer = (byte)reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjektID", out columnNo))
                        {
                            dbLokalitetsNummerIn.ObjektOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = dbLokalitetsNummerIn;
                        break;

                    // Modem setup rows add an initialisation string, an editable flag, a host name
                    // and a port to the base part.
                    case UniLockObjectType.dbModemOpsaetning:
                        dbModemOpsaetning newModemSetup = new dbModemOpsaetning();

                        PopulateBasePart(newModemSetup, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "InitialiseringsStreng", out columnNo))
                        {
                            newModemSetup.InitialiseringsStreng = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Editerbar", out columnNo))
                        {
                            newModemSetup.Editerbar = reader.GetBoolean(columnNo);
                        }

                        // IPHostname fills Hostname, and IPPort below uses the same
                        // smallint-to-UInt16 reinterpretation as the locality case.
                        if (TryGetColumnOrdinal(reader, "IPHostname", out columnNo))
                        {
                            newModemSetup.Hostname = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "IPPort", out columnNo))
                        {
                            newModemSetup.IPPort = (UInt16)reader.GetInt16(columnNo);
                        }

                        databaseObject = newModemSetup;
                        break;

                    // Calendar rows hold the base part, one flag and a note.
                    case UniLockObjectType.dbSpecialdagsKalender:
                        dbSpecialdagsKalender newSpecialDaysCalendar = new dbSpecialdagsKalender();

                        PopulateBasePart(newSpecialDaysCalendar, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "BrugFiktiveSpecialdage", out columnNo))
                        {
                            newSpecialDaysCalendar.BrugFiktiveSpecialdage = reader.GetBoolean(columnNo);
                        }
                        if (TryGetColumnOrdinal(reader, "Note", out columnNo))
                        {
                            newSpecialDaysCalendar.Note = reader.GetString(columnNo);
                        }

                        databaseObject = newSpecialDaysCalendar;
                        break;

                    // Period type rows hold the base part and a day kind.
                    case UniLockObjectType.dbPeriodeType:
                        dbPeriodeType newPeriodType = new dbPeriodeType();

                        PopulateBasePart(newPeriodType, reader, "OID", "Navn", "Oprettet", "Aendret");
                        // DagsType is a tinyint; the redundant (byte) cast is followed by an
                        // unchecked conversion to CalendarPeriodType.
                        if (TryGetColumnOrdinal(reader, "DagsType", out columnNo))
                        {
                            newPeriodType.DagsType = (CalendarPeriodType)(byte)reader.GetByte(columnNo);
                        }

                        databaseObject = newPeriodType;
                        break;

                    // Calendar period rows link a calendar OID and a period type OID to a start,
                    // an end and a locked kind, with no base part.
                    case UniLockObjectType.dbKalenderPeriode:
                        dbKalenderPeriode newCalendarPeriod = new dbKalenderPeriode();

                        if (TryGetColumnOrdinal(reader, "SpecialdagsKalender_OID", out columnNo))
                        {
                            newCalendarPeriod.SpecialdagsKalender_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        // Start and Slut use plain GetDateTime, unlike the period cases that call
                        // GetSafeSQLDateTime.
                        if (TryGetColumnOrdinal(reader, "Start", out columnNo))
                        {
                            newCalendarPeriod.Start = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Slut", out columnNo))
                        {
                            newCalendarPeriod.Slut = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PeriodeType_OID", out columnNo))
                        {
                            newCalendarPeriod.PeriodeType_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        // FastlaastType is a tinyint converted to CalendarPeriodLockedType without
                        // a membership check.
                        if (TryGetColumnOrdinal(reader, "FastlaastType", out columnNo))
                        {
                            newCalendarPeriod.FastlaastType = (CalendarPeriodLockedType)(byte)reader.GetByte(columnNo);
                        }

                        databaseObject = newCalendarPeriod;

                        break;

                    // Timetable rows hold the base part, a note and a Guid.
                    case UniLockObjectType.dbTidstabel:
                        dbTidstabel newTidstabel = new dbTidstabel();

                        PopulateBasePart(newTidstabel, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "Note", out columnNo))
                        {
                            newTidstabel.Note = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Guid", out columnNo))
                        {
                            newTidstabel.Guid = reader.GetGuid(columnNo);
                        }

                        databaseObject = newTidstabel;
                        break;

                    // Time period rows carry an owning table OID and a start and end each made of
                    // a time and a day kind.
                    case UniLockObjectType.dbTidsPeriode:
                        dbTidsPeriode newTimePeriod = new dbTidsPeriode();

                        if (TryGetColumnOrdinal(reader, "Tabel_OID", out columnNo))
                        {
                            newTimePeriod.TabelOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        // StartTid uses GetSafeSQLDateTime with its default argument and SlutTid
                        // below passes true, the same start and end split as in the
                        // dbGyldighedsPeriode case.
                        if (TryGetColumnOrdinal(reader, "StartTid", out columnNo))
                        {
                            newTimePeriod.StartTid = reader.GetSafeSQLDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "StartDag", out columnNo))
                        {
                            newTimePeriod.StartDag = (CalendarPeriodType)reader.GetInt32(columnNo);
                        }

                        // Both day columns, StartDag above and SlutDag below, are int columns cast
                        // to CalendarPeriodType without a check.
                        if (TryGetColumnOrdinal(reader, "SlutTid", out columnNo))
                        {
                            newTimePeriod.SlutTid = reader.GetSafeSQLDateTime(columnNo, true);
                        }

                        if (TryGetColumnOrdinal(reader, "SlutDag", out columnNo))
                        {
                            newTimePeriod.SlutDag = (CalendarPeriodType)reader.GetInt32(columnNo);
                        }

                        databaseObject = newTimePeriod;
                        break;

                    // Timetable exception rows take their column names from
                    // dbTidstabelUndtagelse.GetColumnName, like the poller status case.
                    case UniLockObjectType.dbTidstabelUndtagelse:
                        dbTidstabelUndtagelse newTidstabelException = new dbTidstabelUndtagelse();

                        // The Ejer_OID column fills TidstabelOID, so the owner is stored under the
                        // timetable property.
                        if (TryGetColumnOrdinal(reader, dbTidstabelUndtagelse.GetColumnName(dbTidstabelUndtagelse.ColumnType.Ejer_OID), out columnNo))
                        {
                            newTidstabelException.TidstabelOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbTidstabelUndtagelse.GetColumnName(dbTidstabelUndtagelse.ColumnType.Prioritet), out columnNo))
                        {
                            newTidstabelException.Prioritet = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbTidstabelUndtagelse.GetColumnName(dbTidstabelUndtagelse.ColumnType.Navn), out columnNo))
                        {
                            newTidstabelException.Navn = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbTidstabelUndtagelse.GetColumnName(dbTidstabelUndtagelse.ColumnType.Aktiv), out columnNo))
                        {
                            newTidstabelException.Aktiv = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbTidstabelUndtagelse.GetColumnName(dbTidstabelUndtagelse.ColumnType.Periode_OID), out columnNo))
                        {
                            newTidstabelException.PeriodeOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        // Funktion is an int reinterpreted as UInt32, so a negative stored value
                        // turns into a large unsigned number rather than failing.
                        if (TryGetColumnOrdinal(reader, dbTidstabelUndtagelse.GetColumnName(dbTidstabelUndtagelse.ColumnType.Funktion), out columnNo))
                        {
                            newTidstabelException.Funktion = (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = newTidstabelException;
                        break;

                    case UniLockObjectType.dbSharedExceptionPeriod:

                        dbSharedExceptionPeriod newSharedExceptionPeriod = new dbSharedExceptionPeriod(50);

                        PopulateBasePart(newSharedExceptionPeriod, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "Note", out columnNo))
                        {
                            newSharedExceptionPeriod.Note = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Guid", out columnNo))
                        {
                            newSharedExceptionPeriod.Guid = reader.GetGuid(columnNo);
                        }

                        databaseObject = newSharedExceptionPeriod;
                        break;

                    // License rows have no base part; the dates use GetSafeSQLDateTime and the
                    // numeric fields come from int, tinyint and smallint columns.
                    case UniLockObjectType.dbLicense:
                        dbLicense newLicense = new dbLicense();

                        // All four date columns in this case go through GetSafeSQLDateTime with
                        // its default argument.
                        if (TryGetColumnOrdinal(reader, "InstallDateTime", out columnNo))
                        {
                            newLicense.InstallDateTime = reader.GetSafeSQLDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LicenseChangedDate", out columnNo))
                        {
                            newLicense.LicenseChangedDate = reader.GetSafeSQLDateTime(columnNo);
                        }

                        // DatabaseChangeNumber fills DatabaseChangedNumber as a plain int.
                        if (TryGetColumnOrdinal(reader, "DatabaseChangeNumber", out columnNo))
                        {
                            newLicense.DatabaseChangedNumber = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "IsDemo", out columnNo))
                        {
                            newLicense.IsDemo = reader.GetBoolean(columnNo);
                        }

                        // LicenseNumber and LicenseKey are int columns reinterpreted as uint, so
                        // values stored as negatives come out above 2147483647.
                        if (TryGetColumnOrdinal(reader, "LicenseNumber", out columnNo))
                        {
                            newLicense.LicenseNumber = (uint)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LicenseKey", out columnNo))
                        {
                            newLicense.LicenseKey = (uint)reader.GetInt32(columnNo);
                        }

                        // LicenseCheck is a tinyint stored in LicenseChecksum as a raw byte.
                        if (TryGetColumnOrdinal(reader, "LicenseCheck", out columnNo))
                        {
                            newLicense.LicenseChecksum = reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DemoStartDate", out columnNo))
                        {
                            newLicense.DemoStartDate = reader.GetSafeSQLDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DemoLastDateUsed", out columnNo))
                        {
                            newLicense.DemoLastDateUsed = reader.GetSafeSQLDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "NumberOfDaysUsed", out columnNo))
                        {
                            newLicense.NumberOfDaysLeft = (ushort)reader.GetInt16(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Active", out columnNo))
                        {
                            newLicense.Active = reader.GetBoolean(columnNo);
                        }

                        databaseObject = newLicense;
                        break;

                    // Module rows hold the base part and a description, read from the Beskrivelse
                    // column into Description.
                    case UniLockObjectType.dbProgramModul:
                        dbProgramModul newProgramModul = new dbProgramModul();

                        PopulateBasePart(newProgramModul, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "Beskrivelse", out columnNo))
                        {
                            newProgramModul.Description = reader.GetString(columnNo);
                        }

                        databaseObject = newProgramModul;
                        break;

                    // Settings rows add PIN rules, key code options, name and picture options and
                    // a note to the base part.
                    case UniLockObjectType.dbIndstillingsOmgivelse:
                        dbIndstillingsOmgivelse newEnvironment = new dbIndstillingsOmgivelse();

                        PopulateBasePart(newEnvironment, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "SkjulPINKoderForOperatoer", out columnNo))
                        {
                            newEnvironment.HidePinCodeFromOperator = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "EntydigePINKoder", out columnNo))
                        {
                            newEnvironment.UniquePinCodes = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "IndividuelPINPaaNiveau0og1", out columnNo))
                        {
                            newEnvironment.IndividualPinOnLevel0And1 = reader.GetBoolean(columnNo);
                        }

                        // AntalPINKodeCifre fills NumberOfPinCodeDigits as a plain int with no
                        // range check here.
                        if (TryGetColumnOrdinal(reader, "AntalPINKodeCifre", out columnNo))
                        {
                            newEnvironment.NumberOfPinCodeDigits = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "HentNoegleKodeFraKPunkt_OID", out columnNo))
                        {
                            newEnvironment.GetKeyCodeFromControlPointOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "BrugAlleCifreTilBeregningAfNoeglekode", out columnNo))
                        {
                            newEnvironment.BrugAlleCifreTilBeregningAfNoeglekode = reader.GetBoolean(columnNo);
                        }

                        // NoeglekodeVisKonverteringsMetode and AutoUdfyldPersonnavn below are kept
                        // as raw ints with no enum conversion.
                        if (TryGetColumnOrdinal(reader, "NoeglekodeVisKonverteringsMetode", out columnNo))
                        {
                            newEnvironment.NoeglekodeVisKonverteringsMetode = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "AutoUdfyldPersonnavn", out columnNo))
                        {
                            newEnvironment.AutoUdfyldPersonnavn = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "HentOperatoernavnFraWindowsVedLogin", out columnNo))
                        {
                            newEnvironment.HentOperatoernavnFraWindowsVedLogin = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PersonPicturePath", out columnNo))
                        {
                            newEnvironment.PersonPicturePath = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "CustomPath", out columnNo))
                        {
                            newEnvironment.CustomPath = reader.GetBoolean(columnNo);
                        }

                        // Unlike the other columns in this method, UseStamdataPicture and
                        // StamdataPictureField get an explicit value when their column is absent,
                        // so the object's result does not depend on the constructor for these two.
                        if (TryGetColumnOrdinal(reader, "UseStamdataPicture", out columnNo))
                        {
                            newEnvironment.UseStamdataPicture = reader.GetBoolean(columnNo);
                        }
                        else
                        {
                            // Missing column means false, regardless of what the constructor set.
                            newEnvironment.UseStamdataPicture = false;
                        }


                        // Same rule for the field number: present column gives its int, absent
                        // column gives 0.
                        if (TryGetColumnOrdinal(reader, "StamdataPictureField", out columnNo))
                        {
                            newEnvironment.StamdataPictureField = reader.GetInt32(columnNo);
                        }
                        else
                        {
                            // Zero is written here explicitly, so an absent column and a stored 0
                            // look the same to callers.
                            newEnvironment.StamdataPictureField = 0;
                        }

                        if (TryGetColumnOrdinal(reader, "Note", out columnNo))
                        {
                            newEnvironment.Note = reader.GetString(columnNo);
                        }

                        databaseObject = newEnvironment;

                        break;

                    // Only the base part is read for this class; every other property keeps its
                    // constructor value.
                    case UniLockObjectType.dbAfdeling:
                        dbAfdeling newDepartment = new dbAfdeling();

                        PopulateBasePart(newDepartment, reader, "OID", "Navn", "Oprettet", "Aendret");

                        databaseObject = newDepartment;
                        break;

                    // Column names come from dbEffektivAdgangsRettighed.GetColumnName, and all
                    // three values are UInt32 references.
                    case UniLockObjectType.dbEffektivAdgangsRettighed:
                        dbEffektivAdgangsRettighed newEffektivAdg = new dbEffektivAdgangsRettighed();

                        if (TryGetColumnOrdinal(reader, dbEffektivAdgangsRettighed.GetColumnName(dbEffektivAdgangsRettighed.ColumnType.KPunkt_OID), out columnNo))
                        {
                            newEffektivAdg.KPunktOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbEffektivAdgangsRettighed.GetColumnName(dbEffektivAdgangsRettighed.ColumnType.Person_OID), out columnNo))
                        {
                            newEffektivAdg.PersonOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbEffektivAdgangsRettighed.GetColumnName(dbEffektivAdgangsRettighed.ColumnType.Tidstabel_OID), out columnNo))
                        {
                            newEffektivAdg.TidstabelOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = newEffektivAdg;
                        break;

                    // Calculated right rows carry a control point, a group, a timetable and a
                    // new-flag, using literal column names.
                    case UniLockObjectType.dbCalculatedEffectiveRight:
                        dbCalculatedEffectiveRight newCalculatedEffectiveRight = new dbCalculatedEffectiveRight();

                        if (TryGetColumnOrdinal(reader, "KPunkt_OID", out columnNo))
                        {
                            newCalculatedEffectiveRight.KPunktOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        // The PersonGruppe_OID column fills the PersonOid property.
                        if (TryGetColumnOrdinal(reader, "PersonGruppe_OID", out columnNo))
                        {
                            newCalculatedEffectiveRight.PersonOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Tidstabel_OID", out columnNo))
                        {
                            newCalculatedEffectiveRight.TidstabelOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        // New is read as an int and turned into a bool by comparing with zero, so
                        // 0 gives false and any other value, say 2 or -1, gives true; the column
                        // must be int, not bit, for GetInt32 to succeed.
                        if (TryGetColumnOrdinal(reader, "New", out columnNo))
                        {
                            newCalculatedEffectiveRight.IsNew = (reader.GetInt32(columnNo) != 0);
                        }

                        databaseObject = newCalculatedEffectiveRight;
                        break;

                    // Picture rows add a file name and a page number to the base part, read from
                    // Filnavn and Sidenummer.
                    case UniLockObjectType.dbBillede:
                        dbBillede newPicture = new dbBillede();

                        PopulateBasePart(newPicture, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "Filnavn", out columnNo))
                        {
                            newPicture.FileName = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Sidenummer", out columnNo))
                        {
                            newPicture.PageNumber = reader.GetInt32(columnNo);
                        }

                        databaseObject = newPicture;
                        break;

                    // Name field rows add a field number, a leading separator text and a stamdata
                    // field number to the base part.
                    case UniLockObjectType.dbNavnefeltUdfyldning:
                        dbNavnefeltUdfyldning newNameFieldFill = new dbNavnefeltUdfyldning();

                        PopulateBasePart(newNameFieldFill, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "FeltNr", out columnNo))
                        {
                            newNameFieldFill.FeltNr = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LeadingSeparator", out columnNo))
                        {
                            newNameFieldFill.LeadingSeparator = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "StamdataFeltNr", out columnNo))
                        {
                            newNameFieldFill.StamdataFeltNr = reader.GetInt32(columnNo);
                        }

                        databaseObject = newNameFieldFill;
                        break;

                    // View name rows hold a culture, a field number and the display text, with no
                    // base part.
                    case UniLockObjectType.dbFeltVisningsNavn:
                        dbFeltVisningsNavn newFieldViewName = new dbFeltVisningsNavn();

                        // Culture is cast from int to FieldNameCulture without a membership check.
                        if (TryGetColumnOrdinal(reader, "Culture", out columnNo))
                        {
                            newFieldViewName.Culture = (FieldNameCulture)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "FeltNr", out columnNo))
                        {
                            newFieldViewName.FeltNr = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "VisningsNavn", out columnNo))
                        {
                            newFieldViewName.VisningsNavn = reader.GetString(columnNo);
                        }

                        databaseObject = newFieldViewName;
                        break;

                    // Priority rows pair a list id and an element OID with an int priority.
                    case UniLockObjectType.dbPrioritet:
                        dbPrioritet newPrioritet = new dbPrioritet();

                        if (TryGetColumnOrdinal(reader, "ListeID", out columnNo))
                        {
                            newPrioritet.ListeID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Prioritet", out columnNo))
                        {
                            newPrioritet.Prioritet = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Element_OID", out columnNo))
                        {
                            newPrioritet.ElementOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = newPrioritet;

                        break;

                    // Program setup rows take their column names from dbProgramSetup.GetColumnName
                    // and read OID themselves instead of using PopulateBasePart.
                    case UniLockObjectType.dbProgramSetup:
                        dbProgramSetup newProgramSetup = new dbProgramSetup();

                        if (TryGetColumnOrdinal(reader, dbProgramSetup.GetColumnName(dbProgramSetup.ColumnType.OID), out columnNo))
                        {
                            newProgramSetup.OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        // ProgramNummer is a smallint cast to UInt16; the screen resolution
                        // columns below stay plain ints.
                        if (TryGetColumnOrdinal(reader, dbProgramSetup.GetColumnName(dbProgramSetup.ColumnType.ProgramNummer), out columnNo))
                        {
                            newProgramSetup.ProgramNumber = (UInt16)reader.GetInt16(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbProgramSetup.GetColumnName(dbProgramSetup.ColumnType.Operator_OID), out columnNo))
                        {
                            newProgramSetup.OperatorOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbProgramSetup.GetColumnName(dbProgramSetup.ColumnType.PCNavn), out columnNo))
                        {
                            newProgramSetup.PCNavn = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbProgramSetup.GetColumnName(dbProgramSetup.ColumnType.ScreenResolutionX), out columnNo))
                        {
                            newProgramSetup.ScreenResolutionX = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbProgramSetup.GetColumnName(dbProgramSetup.ColumnType.ScreenResolutionY), out columnNo))
                        {
                            newProgramSetup.ScreenResolutionY = reader.GetInt32(columnNo);
                        }

                        databaseObject = newProgramSetup;

                        break;

                    // Log search rows read OID into LogSearchOid, plus a setup reference, a kind
                    // and a name.
                    case UniLockObjectType.dbLogSoegning:
                        dbLogSoegning newLogSoegning = new dbLogSoegning();
                        if (TryGetColumnOrdinal(reader, "OID", out columnNo))
                        {
                            newLogSoegning.LogSearchOid= (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ProgramSetupOID", out columnNo))
                        {
                            newLogSoegning.ProgramSetupOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        // Type is cast from int to LogSearchKind without a membership check.
                        if (TryGetColumnOrdinal(reader, "Type", out columnNo))
                        {
                            newLogSoegning.Type = (LogSearchKind)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Navn", out columnNo))
                        {
                            newLogSoegning.Navn = reader.GetString(columnNo);
                        }

                        databaseObject = newLogSoegning;
                        break;

                    // Search parameter rows link a log search OID to a parameter kind, an active
                    // flag, a value type and three typed value slots.
                    case UniLockObjectType.dbLogSoegeParameter:
                        dbLogSoegeParameter dbLogSoegeParameterIn = new dbLogSoegeParameter();

                        if (TryGetColumnOrdinal(reader, "LogSoegningOID", out columnNo))
                        {
                            dbLogSoegeParameterIn.LogSearchOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LogParameterID", out columnNo))
                        {
                            dbLogSoegeParameterIn.LogParameterID = (LogSearchFieldKind)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Aktiv", out columnNo))
                        {
                            dbLogSoegeParameterIn.Active = reader.GetBoolean(columnNo);
                        }

                        // TypeID is a smallint; it is widened to int and then cast to
                        // LogSearchFieldSystemType without a membership check.
                        if (TryGetColumnOrdinal(reader, "TypeID", out columnNo))
                        {
                            dbLogSoegeParameterIn.TypeID = (LogSearchFieldSystemType)(int)reader.GetInt16(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "String1", out columnNo))
                        {
                            dbLogSoegeParameterIn.String1 = reader.GetString(columnNo);
                        }

                        // Datetime1 goes through GetSafeSQLDateTime, and Long1 below is a bigint
                        // read with no narrowing.
                        if (TryGetColumnOrdinal(reader, "Datetime1", out columnNo))
                        {
                            dbLogSoegeParameterIn.Datetime1 = reader.GetSafeSQLDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Long1", out columnNo))
                        {
                            dbLogSoegeParameterIn.Long1 = reader.GetInt64(columnNo);
                        }

                        databaseObject = dbLogSoegeParameterIn;
                        break;

                    // Active window rows hold a program setup reference, a priority byte, a window
                    // number and an instance id.
                    case UniLockObjectType.dbAktivVindue:
                        dbAktivVindue newAktivVindue = new dbAktivVindue();

                        if (TryGetColumnOrdinal(reader, "ProgramOpsaetnings_OID", out columnNo))
                        {
                            newAktivVindue.ProgramSetupOID = (UInt32)reader.GetInt32(columnNo);
                        }
                        
                        // Prioritet is a tinyint byte and VinduesNummer below a smallint cast to
                        // UInt16.
                        if (TryGetColumnOrdinal(reader, "Prioritet", out columnNo))
                        {
                            newAktivVindue.Prioritet = reader.GetByte(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "VinduesNummer", out columnNo))
                        {
                            newAktivVindue.VinduesNummer = (UInt16)reader.GetInt16(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "InstanceId", out columnNo))
                        {
                            newAktivVindue.InstanceId = (UInt32)reader.GetInt64(columnNo);
                        }


                        databaseObject = newAktivVindue;
                        break;

                    // Log search elements carry an id, a log number, a PC timestamp and four item
                    // and value pairs for dates, flags, numbers, OIDs and strings; each pair is
                    // read independently.
                    case UniLockObjectType.LogSearchElement:
                        LogSearchElement tmpLse = new LogSearchElement();

                        // ID is a bigint read as a long with no narrowing.
                        if (TryGetColumnOrdinal(reader, "ID", out columnNo))
                        {
                            tmpLse.Id = reader.GetInt64(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LogNumber", out columnNo))
                        {
                            tmpLse.LogNumber = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PCDateTime", out columnNo))
                        {
                            tmpLse.PcDateTime = reader.GetDateTime(columnNo);
                        }

                        // Each item column is a plain int type code and each value column uses the
                        // getter that matches its own SQL type, so the pairs are not checked
                        // against one another here.
                        if (TryGetColumnOrdinal(reader, "DatetimeItem", out columnNo))
                        {
                            tmpLse.DateTimeItemType = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DatetimeValue", out columnNo))
                        {
                            tmpLse.DateTimeValue = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "BoolItem", out columnNo))
                        {
                            tmpLse.BoolItemType = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "BoolValue", out columnNo))
                        {
                            tmpLse.BoolValue = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "NumberItem", out columnNo))
                        {
                            tmpLse.NumberItemType = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "NumberValue", out columnNo))
                        {
                            tmpLse.NumberValue = reader.GetInt64(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "OidItem", out columnNo))
                        {
                            tmpLse.OidItemType = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "OidValue", out columnNo))
                        {
                            tmpLse.OidValue = reader.GetInt64(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "StringItem", out columnNo))
                        {
                            tmpLse.StringItemType = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "StringValue", out columnNo))
                        {
                            tmpLse.StringValue = reader.GetString(columnNo);
                        }

                        databaseObject = tmpLse;
                        break;

                    // Backup settings rows add a manual folder, a default-folder flag and a
                    // subfolder flag to the base part.
                    case UniLockObjectType.dbBackupSettings:
                        dbBackupSettings newBackupSettings = new dbBackupSettings();

                        PopulateBasePart(newBackupSettings, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "ManualBackupFolder", out columnNo))
                        {
                            newBackupSettings.ManualBackupFolder = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ManualBackupFolderIsDefault", out columnNo))
                        {
                            newBackupSettings.ManualBackupFolderIsDefault = reader.GetBoolean(columnNo);
                        }

                        // The BackupSubfolders column fills ManualBackupSubfolders here, while the
                        // same column name fills BackupSubfolders in the automatic backup case
                        // below.
                        if (TryGetColumnOrdinal(reader, "BackupSubfolders", out columnNo))
                        {
                            newBackupSettings.ManualBackupSubfolders = reader.GetBoolean(columnNo);
                        }

                        databaseObject = newBackupSettings;
                        break;

                    // Automatic backup rows add schedule times, status, name, count, account, path
                    // and log options to the base part.
                    case UniLockObjectType.dbAutoBackupSetting:
                        dbAutoBackupSetting newAutoBackupSetting = new dbAutoBackupSetting();

                        PopulateBasePart(newAutoBackupSetting, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "Active", out columnNo))
                        {
                            newAutoBackupSetting.Active = reader.GetBoolean(columnNo);
                        }

                        // The backup type is read into a local and checked before conversion, as
                        // done for the person validity column.
                        if (TryGetColumnOrdinal(reader, "BackupType", out columnNo))
                        {
                            int backupType = reader.GetInt32(columnNo);

                            // Enum.IsDefined keeps any declared BackupType value and routes
                            // everything else to the fallback below.
                            if (Enum.IsDefined(typeof(BackupType), backupType))
                            {
                                newAutoBackupSetting.AutoBackupType = (BackupType)backupType;
                            }
                            else
                            {
                                // Fallback: a stored number with no BackupType member, say 99 if
                                // none is declared with that value, becomes BackupType.Backup.
                                newAutoBackupSetting.AutoBackupType = BackupType.Backup;
                            }
                        }

                        // The three schedule times use plain GetDateTime, so their values pass
                        // through unchanged.
                        if (TryGetColumnOrdinal(reader, "BackupTime", out columnNo))
                        {
                            newAutoBackupSetting.BackupTime = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "NextTryTime", out columnNo))
                        {
                            newAutoBackupSetting.NextTryTime = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LastTryTime", out columnNo))
                        {
                            newAutoBackupSetting.LastTryTime = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LastStatus", out columnNo))
                        {
                            newAutoBackupSetting.LastStatus = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LastBackupName", out columnNo))
                        {
                            newAutoBackupSetting.LastBackupName = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "NumberOfBackups", out columnNo))
                        {
                            newAutoBackupSetting.NumberOfBackups = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Username", out columnNo))
                        {
                            newAutoBackupSetting.Username = reader.GetString(columnNo);
                        }

                        // Username and Password are copied as read; no conversion happens in this
                        // method.
                        if (TryGetColumnOrdinal(reader, "Password", out columnNo))
                        {
                            newAutoBackupSetting.Password = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "BackupSubfolders", out columnNo))
                        {
                            newAutoBackupSetting.BackupSubfolders = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "UseCustomPath", out columnNo))
                        {
                            newAutoBackupSetting.UseCustomPath = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "CustomPath", out columnNo))
                        {
                            newAutoBackupSetting.CustomPath = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DontBackupLog", out columnNo))
                        {
                            newAutoBackupSetting.DontBackupLog = reader.GetBoolean(columnNo);
                        }

                        databaseObject = newAutoBackupSetting;
                        break;

                    // Interval rows hold an automatic backup reference and a day count.
                    case UniLockObjectType.dbAutoBackupInterval:
                        dbAutoBackupInterval newAutobackupInterval = new dbAutoBackupInterval();

                        if (TryGetColumnOrdinal(reader, "AutoBackup_OID", out columnNo))
                        {
                            newAutobackupInterval.AutoBackupOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DaysBetweenBackups", out columnNo))
                        {
                            newAutobackupInterval.DaysBetweenBackups = reader.GetInt32(columnNo);
                        }

                        databaseObject = newAutobackupInterval;
                        break;

                    // Daily schedule rows hold an automatic backup reference and a weekday value.
                    case UniLockObjectType.dbAutoBackupDaily:
                        dbAutoBackupDaily newAutoBackupDaily = new dbAutoBackupDaily();

                        if (TryGetColumnOrdinal(reader, "AutoBackup_OID", out columnNo))
                        {
                            newAutoBackupDaily.AutobackupOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        // The weekday int is cast to BackupDays with no IsDefined check, unlike
                        // BackupType above, so any stored number, including combinations, is kept
                        // unchanged.
                        if (TryGetColumnOrdinal(reader, "Weekdays", out columnNo))
                        {
                            int tmpDays = reader.GetInt32(columnNo);
                            newAutoBackupDaily.Weekdays = (BackupDays)tmpDays;
                        }

                        databaseObject = newAutoBackupDaily;
                        break;

                    // ID card rows set OID, Navn, Oprettet and Aendret one by one instead of
                    // calling PopulateBasePart, then add orientation and back-side options.
                    case UniLockObjectType.dbIDCard:

                        dbIDCard newIDCard = new dbIDCard();

                        // These four columns use the same names PopulateBasePart receives
                        // elsewhere, but here the class's own properties are assigned directly.
                        if (TryGetColumnOrdinal(reader, "OID", out columnNo))
                        {
                            newIDCard.OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Navn", out columnNo))
                        {
                            newIDCard.Navn = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Oprettet", out columnNo))
                        {
                            newIDCard.Oprettet = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Aendret", out columnNo))
                        {
                            newIDCard.Aendret = reader.GetDateTime(columnNo);
                        }

                        // Orientation is cast from int to IDCardOrientationEnum without a
                        // membership check.
                        if (TryGetColumnOrdinal(reader, "Orientation", out columnNo))
                        {
                            newIDCard.Orientation = (IDCardOrientationEnum)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PrintBackReverse", out columnNo))
                        {
                            newIDCard.PrintBackReverse = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "UseBack", out columnNo))
                        {
                            newIDCard.UseBack = reader.GetBoolean(columnNo);
                        }

                        databaseObject = newIDCard;
                        break;

                    // Graphics rows hold a name, gradient colours and style, a shape, side, layer,
                    // transparency, active flag and position and size.
                    case UniLockObjectType.dbIDCardGraphics:

                        dbIDCardGraphics newIDCardGraphics = new dbIDCardGraphics();

                        if (TryGetColumnOrdinal(reader, "OID", out columnNo))
                        {
                            newIDCardGraphics.OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Name", out columnNo))
                        {
                            newIDCardGraphics.Name = reader.GetString(columnNo);
                        }

                        // Color.FromArgb takes the int as packed alpha, red, green and blue bytes
                        // from high to low, so a stored -65536, which is hexadecimal FFFF0000,
                        // gives opaque red with alpha 255, red 255, green 0 and blue 0.
                        if (TryGetColumnOrdinal(reader, "GradientColor1", out columnNo))
                        {
                            newIDCardGraphics.GradientColor1 = System.Drawing.Color.FromArgb(reader.GetInt32(columnNo));
                        }

                        if (TryGetColumnOrdinal(reader, "GradientColor2", out columnNo))
                        {
                            newIDCardGraphics.GradientColor2 = System.Drawing.Color.FromArgb(reader.GetInt32(columnNo));
                        }

                        if (TryGetColumnOrdinal(reader, "UseGradientColor", out columnNo))
                        {
                            newIDCardGraphics.UseGradientColor = reader.GetBoolean(columnNo);
                        }

                        // GradientStyle and Shape are cast from int without membership checks.
                        if (TryGetColumnOrdinal(reader, "GradientStyle", out columnNo))
                        {
                            newIDCardGraphics.GradientStyle = (GradientStyleEnum)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Shape", out columnNo))
                        {
                            newIDCardGraphics.Shape = (ShapeEnum)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Back", out columnNo))
                        {
                            newIDCardGraphics.Back = reader.GetBoolean(columnNo);
                        }

                        // Layer and Transparency stay plain ints, as do the position and size
                        // columns below; no ranges are enforced here.
                        if (TryGetColumnOrdinal(reader, "Layer", out columnNo))
                        {
                            newIDCardGraphics.Layer = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Transparency", out columnNo))
                        {
                            newIDCardGraphics.Transparency = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Active", out columnNo))
                        {
                            newIDCardGraphics.Active = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjXPos", out columnNo))
                        {
                            newIDCardGraphics.ObjXPos = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjYPos", out columnNo))
                        {
                            newIDCardGraphics.ObjYPos = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjWidth", out columnNo))
                        {
                            newIDCardGraphics.ObjWidth = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjHeight", out columnNo))
                        {
                            newIDCardGraphics.ObjHeight = reader.GetInt32(columnNo);
                        }

                        databaseObject = newIDCardGraphics;
                        break;

                    // Picture element rows share the layout columns of the graphics case and add a
                    // path, a from-file flag and a field selector.
                    case UniLockObjectType.dbIDCardPicture:

                        dbIDCardPicture newIDCardPicture = new dbIDCardPicture();

                        if (TryGetColumnOrdinal(reader, "OID", out columnNo))
                        {
                            newIDCardPicture.OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Name", out columnNo))
                        {
                            newIDCardPicture.Name = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PicturePath", out columnNo))
                        {
                            newIDCardPicture.PicturePath = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "FromFile", out columnNo))
                        {
                            newIDCardPicture.FromFile = reader.GetBoolean(columnNo);
                        }

                        // Field is cast from int to FieldEnum and Shape to ShapeEnum, both without
                        // membership checks.
                        if (TryGetColumnOrdinal(reader, "Field", out columnNo))
                        {
                            newIDCardPicture.Field = (FieldEnum)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Shape", out columnNo))
                        {
                            newIDCardPicture.Shape = (ShapeEnum)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Back", out columnNo))
                        {
                            newIDCardPicture.Back = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Layer", out columnNo))
                        {
                            newIDCardPicture.Layer = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Transparency", out columnNo))
                        {
                            newIDCardPicture.Transparency = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Active", out columnNo))
                        {
                            newIDCardPicture.Active = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjXPos", out columnNo))
                        {
                            newIDCardPicture.ObjXPos = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjYPos", out columnNo))
                        {
                            newIDCardPicture.ObjYPos = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjWidth", out columnNo))
                        {
                            newIDCardPicture.ObjWidth = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjHeight", out columnNo))
                        {
                            newIDCardPicture.ObjHeight = reader.GetInt32(columnNo);
                        }

                        databaseObject = newIDCardPicture;
                        break;

                    // Text element rows share the layout columns of the other ID card elements and
                    // add text, font, colour, style and alignment.
                    case UniLockObjectType.dbIDCardText:
                        dbIDCardText newIDCardText = new dbIDCardText();
                        // A new StringFormat is built for each row, so no two text objects share
                        // one instance; NoWrap is set on it before any alignment column is read.
                        StringFormat stringFormat = new StringFormat();
                        stringFormat.FormatFlags = StringFormatFlags.NoWrap;

                        if (TryGetColumnOrdinal(reader, "OID", out columnNo))
                        {
                            newIDCardText.OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Name", out columnNo))
                        {
                            newIDCardText.Name = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "TextField", out columnNo))
                        {
                            newIDCardText.TextField = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "TextFontSize", out columnNo))
                        {
                            newIDCardText.TextFontSize = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "TextFont", out columnNo))
                        {
                            newIDCardText.TextFont = reader.GetString(columnNo);
                        }

                        // TextColor uses the same packed alpha, red, green and blue decoding
                        // through Color.FromArgb as the gradient colours.
                        if (TryGetColumnOrdinal(reader, "TextColor", out columnNo))
                        {
                            newIDCardText.TextColor = System.Drawing.Color.FromArgb(reader.GetInt32(columnNo));
                        }

                        // FontStyle is a flags enum, so a stored 3 becomes Bold combined with
                        // Italic, since Bold is 1 and Italic is 2.
                        if (TryGetColumnOrdinal(reader, "TextStyle", out columnNo))
                        {
                            newIDCardText.TextStyle = (FontStyle)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Back", out columnNo))
                        {
                            newIDCardText.Back = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Layer", out columnNo))
                        {
                            newIDCardText.Layer = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Transparency", out columnNo))
                        {
                            newIDCardText.Transparency = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Active", out columnNo))
                        {
                            newIDCardText.Active = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjXPos", out columnNo))
                        {
                            newIDCardText.ObjXPos = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjYPos", out columnNo))
                        {
                            newIDCardText.ObjYPos = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjWidth", out columnNo))
                        {
                            newIDCardText.ObjWidth = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ObjHeight", out columnNo))
                        {
                            newIDCardText.ObjHeight = reader.GetInt32(columnNo);
                        }

                        // StringAlignment values are Near 0, Center 1 and Far 2; the int is cast
                        // without a check, so other numbers pass through.
                        if (TryGetColumnOrdinal(reader, "TextAlignVertical", out columnNo))
                        {
                            stringFormat.Alignment = (StringAlignment)reader.GetInt32(columnNo);
                        }

                        // The StringFormat, carrying NoWrap and any alignment read above, is
                        // attached to the text only inside this branch, so a result set without
                        // TextAlignHorizontal leaves TextFormat at its constructor value.
                        if (TryGetColumnOrdinal(reader, "TextAlignHorizontal", out columnNo))
                        {
                            stringFormat.LineAlignment = (StringAlignment)reader.GetInt32(columnNo);
                            newIDCardText.TextFormat = stringFormat;
                        }

                        databaseObject = newIDCardText;
                        break;

                    // Web control rows hold default and custom port flags, two server policies and
                    // a custom port number.
                    case UniLockObjectType.dbWebControl:
                        dbWebControl newWebControl = new dbWebControl();

                        if (TryGetColumnOrdinal(reader, "DefaultWebPort", out columnNo))
                        {
                            newWebControl.DefaultWebPort = reader.GetBoolean(columnNo);
                        }
                        
                        // Both policy columns are cast from int to WebServerPolicy without a
                        // membership check, and CustomPort below stays a plain int.
                        if (TryGetColumnOrdinal(reader, "DefaultWebServerPolicy", out columnNo))
                        {
                            newWebControl.DefaultWebServerPolicy = (WebServerPolicy)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "CustomWebPort", out columnNo))
                        {
                            newWebControl.CustomWebPort = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "CustomWebServerPolicy", out columnNo))
                        {
                            newWebControl.CustomWebServerPolicy = (WebServerPolicy)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "CustomPort", out columnNo))
                        {
                            newWebControl.CustomPort = reader.GetInt32(columnNo);
                        }

                        databaseObject = newWebControl;
                        break;

                    // Data exchange rows read OID themselves, then the exchange type, channel
                    // type, channel number and active flag.
                    case UniLockObjectType.dbDataExchange:

                        dbDataExchange NewdbDataExchange = new dbDataExchange();

                        if (TryGetColumnOrdinal(reader, "OID", out columnNo))
                        {
                            NewdbDataExchange.OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ExchangeType", out columnNo))
                        {
                            NewdbDataExchange.ExchangeType = (DataExchangeType)reader.GetInt32(columnNo);
                        }

                        // ChannelType is kept as a raw int, while ChannelNumber below is cast to
                        // DataExchangeChannelNumber without a check.
                        if (TryGetColumnOrdinal(reader, "ChannelType", out columnNo))
                        {
                            NewdbDataExchange.ChannelType = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ChannelNumber", out columnNo))
                        {
                            NewdbDataExchange.ChannelNumber = (DataExchangeChannelNumber)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ChannelActive", out columnNo))
                        {
                            NewdbDataExchange.ChannelActive = reader.GetBoolean(columnNo);
                        }

                        databaseObject = NewdbDataExchange;
                        break;

                    // Exchange item rows hold ids, an order, a description, a valid-fields value
                    // and one typed value per kind.
                    case UniLockObjectType.dbDataExchangeItem:

                        dbDataExchangeItem dbDataExchangeIn = new dbDataExchangeItem();

                        if (TryGetColumnOrdinal(reader, "ItemID", out columnNo))
                        {
                            dbDataExchangeIn.ItemID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DataExchange_OID", out columnNo))
                        {
                            dbDataExchangeIn.DataExchangeOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ItemOrder", out columnNo))
                        {
                            dbDataExchangeIn.ItemOrder = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Description", out columnNo))
                        {
                            dbDataExchangeIn.Description = reader.GetString(columnNo);
                        }

                        // ValidFields is an int reinterpreted as UInt32, so all 32 bits are kept,
                        // the top one included.
                        if (TryGetColumnOrdinal(reader, "ValidFields", out columnNo))
                        {
                            dbDataExchangeIn.ValidFields = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "TextValue", out columnNo))
                        {
                            dbDataExchangeIn.TextValue = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "NumberValue", out columnNo))
                        {
                            dbDataExchangeIn.NumberValue = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "BoolValue", out columnNo))
                        {
                            dbDataExchangeIn.BoolValue = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DateTimeValue", out columnNo))
                        {
                            dbDataExchangeIn.DateTimeValue = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PrimaryObject_OID", out columnNo))
                        {
                            dbDataExchangeIn.PrimaryObjectId = (UInt32)reader.GetInt64(columnNo);
                        }

                        databaseObject = dbDataExchangeIn;
                        break;

                    // Video server rows set OID, Navn, Oprettet and Aendret one by one, then add
                    // account, address, port, authentication, manufacturer and note.
                    case UniLockObjectType.dbVideoServer:
                        dbVideoServer newVideoServer = new dbVideoServer();

                        if (TryGetColumnOrdinal(reader, "OID", out columnNo))
                        {
                            newVideoServer.OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Navn", out columnNo))
                        {
                            newVideoServer.Navn = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Oprettet", out columnNo))
                        {
                            newVideoServer.Oprettet = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Aendret", out columnNo))
                        {
                            newVideoServer.Aendret = reader.GetDateTime(columnNo);
                        }

                        // Username and Password are copied as read; no conversion happens in this
                        // method.
                        if (TryGetColumnOrdinal(reader, "Username", out columnNo))
                        {
                            newVideoServer.Username = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Password", out columnNo))
                        {
                            newVideoServer.Password = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ServerAddress", out columnNo))
                        {
                            newVideoServer.ServerAddress = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ServerPort", out columnNo))
                        {
                            newVideoServer.ServerPort = reader.GetInt32(columnNo);
                        }

                        // AuthenticateType and VideoManufacturer are cast from int without
                        // membership checks.
                        if (TryGetColumnOrdinal(reader, "AuthenticateType", out columnNo))
                        {
                            newVideoServer.AuthenticateType = (WindowsAuthenticate)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "VideoManufacturer", out columnNo))
                        {
                            newVideoServer.VideoManufacturer = (VideoManufacturer)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Note", out columnNo))
                        {
                            newVideoServer.Note = reader.GetString(columnNo);
                        }

                        databaseObject = newVideoServer;
                        break;
                    // Camera rows hold an OID, a server reference, a manufacturer and three name
                    // or id texts.
                    case UniLockObjectType.dbVideoCamera:
                        dbVideoCamera newVideoCamera = new dbVideoCamera();

                        if (TryGetColumnOrdinal(reader, "OID", out columnNo))
                        {
                            newVideoCamera.OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "VideoServerOID", out columnNo))
                        {
                            newVideoCamera.VideoServerOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "VideoManufacturer", out columnNo))
                        {
                            newVideoCamera.VideoManufacturer = (VideoManufacturer)reader.GetInt32(columnNo);
                        }

                        // OriginalName, UnilockName and ManufacturerID are three separate text
                        // columns, each read only when found.
                        if (TryGetColumnOrdinal(reader, "OriginalName", out columnNo))
                        {
                            newVideoCamera.OriginalName = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "UnilockName", out columnNo))
                        {
                            newVideoCamera.UnilockName = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ManufacturerID", out columnNo))
                        {
                            newVideoCamera.ManufacturerID = reader.GetString(columnNo);
                        }

                        databaseObject = newVideoCamera;
                        break;

                    // Link rows pair a camera OID with a control point OID.
                    case UniLockObjectType.dbVideoCameraControlpointLink:
                        dbVideoCameraControlpointLink newVideoCameraControlpointLink = new dbVideoCameraControlpointLink();

                        if (TryGetColumnOrdinal(reader, "VideoCameraOID", out columnNo))
                        {
                            newVideoCameraControlpointLink.VideoCameraOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ControlpointOID", out columnNo))
                        {
                            newVideoCameraControlpointLink.ControlpointOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = newVideoCameraControlpointLink;
                        break;

                    case UniLockObjectType.dbProgramSetupLog:
                        dbNavnefeltUdfyldning newSetuplog = new dbNavnefeltUdfyldning();

                        PopulateBasePart(newSetuplog, reader, "OID", "Navn", "Oprettet", "Aendret");

                        if (TryGetColumnOrdinal(reader, "FeltNr", out columnNo))
                        {
                            newSetuplog.FeltNr = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LeadingSeparator", out columnNo))
                        {
                            newSetuplog.LeadingSeparator = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "StamdataFeltNr", out columnNo))
                        {
                            newSetuplog.StamdataFeltNr = reader.GetInt32(columnNo);
                        }

                        databaseObject = newSetuplog;
                        break;

                    // Account rows read OID into AccountOid, plus a domain, two stored texts, a
                    // folder flag and a program function.
                    case UniLockObjectType.dbPollerUserAccount:
                        dbPollerUserAccount newPollerUserAccount = new dbPollerUserAccount();

                        if (TryGetColumnOrdinal(reader, "OID", out columnNo))
                        {
                            newPollerUserAccount.AccountOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "DomainName", out columnNo))
                        {
                            newPollerUserAccount.DomainName = reader.GetString(columnNo);
                        }

                        // The Username and Password columns fill EncryptedUsername and
                        // EncryptedPassword and are copied as read, with no decoding in this
                        // method.
                        if (TryGetColumnOrdinal(reader, "Username", out columnNo))
                        {
                            newPollerUserAccount.EncryptedUsername = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Password", out columnNo))
                        {
                            newPollerUserAccount.EncryptedPassword = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ExternalFolderEnabled", out columnNo))
                        {
                            newPollerUserAccount.ExternalFolderEnabled = reader.GetBoolean(columnNo);
                        }

                        // ProgramFunction is cast from int to PollerProgramFunction without a
                        // membership check.
                        if (TryGetColumnOrdinal(reader, "ProgramFunction", out columnNo))
                        {
                            newPollerUserAccount.ProgramFunction = (PollerProgramFunction)reader.GetInt32(columnNo);
                        }

                        

                        databaseObject = newPollerUserAccount;
                        break;

                    // Security rows hold an OID, a net id, an access code and a key text.
                    case UniLockObjectType.dbSecurityV2:
                        dbSecurityV2 newSecurityV2 = new dbSecurityV2();

                        if (TryGetColumnOrdinal(reader, "OID", out columnNo))
                        {
                            newSecurityV2.OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        // NetId is an int column cast to UInt16, so only the low 16 bits are kept:
                        // 65535 stays 65535, while 65536 would become 0.
                        if (TryGetColumnOrdinal(reader, "NetId", out columnNo))
                        {
                            newSecurityV2.NetID = (UInt16)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "AccessCode", out columnNo))
                        {
                            newSecurityV2.AccessCode = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "EncryptionKey", out columnNo))
                        {
                            newSecurityV2.EncryptionKey = reader.GetString(columnNo);
                        }

                        databaseObject = newSecurityV2;
                        break;

                    // Log entry rows build a control point time from text, plus a person OID and a
                    // person name.
                    case UniLockObjectType.dbLogEntry:
                            dbLogEntry newLogEntry = new dbLogEntry();

                            // The kpunktTime column is read as text, not as a datetime, and
                            // converted by hand below.
                            if (TryGetColumnOrdinal(reader, "kpunktTime", out columnNo))
                            {
                                String time = reader.GetString(columnNo);
                                // The text is cut at fixed positions: characters 0 to 3 give the
                                // year, 5 and 6 the month, 8 and 9 the day and 11 and 12 the hour,
                                // so a text shaped like yyyy-MM-dd HH works and the characters at
                                // positions 4, 7 and 10 are never inspected. A text shorter than
                                // 13 characters makes Substring throw ArgumentOutOfRangeException,
                                // and non-digits make Convert.ToInt32 throw FormatException.
                                Int32 year = Convert.ToInt32(time.Substring(0, 4));
                                Int32 month = Convert.ToInt32(time.Substring(5, 2));
                                Int32 day = Convert.ToInt32(time.Substring(8, 2));
                                Int32 hour = Convert.ToInt32(time.Substring(11, 2));
                                // Minutes and seconds are set to zero, so the stored time keeps
                                // only hour precision; an impossible combination such as month 13
                                // makes the DateTime constructor throw
                                // ArgumentOutOfRangeException.
                                DateTime t = new DateTime(year, month, day, hour, 0, 0);

                                newLogEntry.ControlPointDateTime = t;
                            }

                        // The UInt3 column fills PersonOid and String2 fills PersonName.
                        if (TryGetColumnOrdinal(reader, "UInt3", out columnNo))
                        {
                            newLogEntry.PersonOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "String2", out columnNo))
                        {
                            newLogEntry.PersonName = reader.GetString(columnNo);
                        }

                        databaseObject = newLogEntry;

                    break;

                    // Exception rows take their column names from dbException.GetColumnName.
                    case UniLockObjectType.dbException:

                        dbException newException = new dbException();

                        // OwnerOid is a UInt32 reference taken from a SQL int.
                        if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.OwnerOid), out columnNo))
                        {
                            newException.OwnerOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        // OwnerPriority stays a signed int while Priority below is reinterpreted
                        // as UInt32, so the two priorities have different types.
                        if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.OwnerPriority), out columnNo))
                        {
                            newException.OwnerPriority = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.Priority), out columnNo))
                        {
                            newException.Priority = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.PeriodBegin), out columnNo))
                        {
                            newException.PeriodBegin = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.PeriodEnd), out columnNo))
                        {
                            newException.PeriodEnd = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.PeriodName), out columnNo))
                        {
                            newException.PeriodName = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.Identification), out columnNo))
                        {
                            newException.Identification = reader.GetString(columnNo);
                        }

                        // TaskOid is a bigint read as a long with no narrowing, unlike the UInt32
                        // OID columns.
                        if (TryGetColumnOrdinal(reader, dbException.GetColumnName(dbException.ColumnType.TaskOid), out columnNo))
                        {
                            newException.TaskOid = reader.GetInt64(columnNo);
                        }

                        databaseObject = newException;

                        break;

                    // Forced level rows hold a control point OID, a setup id, a level and an input
                    // trigger setup.
                    case UniLockObjectType.dbForcedSecurityLevelSetup:
                        dbForcedSecurityLevelSetup newForcedSecurityLevelSetup = new dbForcedSecurityLevelSetup();

                        if (TryGetColumnOrdinal(reader, "ControlpointOid", out columnNo))
                        {
                            newForcedSecurityLevelSetup.ControlpointOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "SetupId", out columnNo))
                        {
                            newForcedSecurityLevelSetup.SetupId = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "SecurityLevel", out columnNo))
                        {
                            newForcedSecurityLevelSetup.SecurityLevel = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "InputEnabled", out columnNo))
                        {
                            newForcedSecurityLevelSetup.InputEnabled = reader.GetBoolean(columnNo);
                        }

                        // Input is a tinyint byte, and its enabling flag is the separate
                        // InputEnabled bit column above.
                        if (TryGetColumnOrdinal(reader, "Input", out columnNo))
                        {
                            newForcedSecurityLevelSetup.Input = reader.GetByte(columnNo);
                        }

                        // InputActivation is a tinyint; the redundant (byte) cast is followed by
                        // an unchecked conversion to InputActivationLevel.
                        if (TryGetColumnOrdinal(reader, "InputActivation", out columnNo))
                        {
                            newForcedSecurityLevelSetup.InputActivation = (InputActivationLevel)(byte)reader.GetByte(columnNo);
                        }

                        databaseObject = newForcedSecurityLevelSetup;
                        break;

                    // Primary object rows link an exchange OID to a setup type and a primary
                    // object OID.
                    case UniLockObjectType.dbDataExchangePrimaryObject:
                        dbDataExchangePrimaryObject newDataExchangePrimaryObject = new dbDataExchangePrimaryObject();

                        if (TryGetColumnOrdinal(reader, "DataExchange_OID", out columnNo))
                        {
                            newDataExchangePrimaryObject.DataExchangeOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "SetupType", out columnNo))
                        {
                            newDataExchangePrimaryObject.SetupType = (DataExchangeSetupType)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PrimaryObject_OID", out columnNo))
                        {
                            newDataExchangePrimaryObject.PrimaryObjectId = (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = newDataExchangePrimaryObject;

                        break;

                    // External resource rows keep OID as a signed int without the UInt32 cast used
                    // elsewhere, then read resource data and the name and timestamp columns by
                    // hand.
                    case UniLockObjectType.dbDataExchangeExternalResource:
                        dbDataExchangeExternalResource newDataExchangeExternalResource = new dbDataExchangeExternalResource();

                        // A stored negative OID therefore stays negative here instead of wrapping
                        // to a large unsigned number.
                        if (TryGetColumnOrdinal(reader, "OID", out columnNo))
                        {
                            newDataExchangeExternalResource.OID = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ResourceType", out columnNo))
                        {
                            newDataExchangeExternalResource.ResourceType = (DataExchangeExternalResourceType)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ResourceId", out columnNo))
                        {
                            newDataExchangeExternalResource.ResourceId = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Navn", out columnNo))
                        {
                            newDataExchangeExternalResource.Navn = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Oprettet", out columnNo))
                        {
                            newDataExchangeExternalResource.Oprettet = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Aendret", out columnNo))
                        {
                            newDataExchangeExternalResource.Aendret = reader.GetDateTime(columnNo);
                        }

                        databaseObject = newDataExchangeExternalResource;

                        break;

                    // Print setup rows hold an OID, a PC name, an operator OID and a window
                    // number.
                    case UniLockObjectType.dbPrintSetup:
                        dbPrintSetup newPrintSetup = new dbPrintSetup();

                        if (TryGetColumnOrdinal(reader, "OID", out columnNo))
                        {
                            newPrintSetup.OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PcName", out columnNo))
                        {
                            newPrintSetup.PcName = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "OperatorOid", out columnNo))
                        {
                            newPrintSetup.OperatorOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        // WindowNumber is cast from int to UniLockObjectType, the enum that also
                        // selects this switch's cases, without a membership check.
                        if (TryGetColumnOrdinal(reader, "WindowNumber", out columnNo))
                        {
                            newPrintSetup.WindowNumber = (UniLockObjectType)reader.GetInt32(columnNo);
                        }

                        databaseObject = newPrintSetup;

                        break;

                    // Print setup item rows hold ids, an order, a description, a valid-fields
                    // value and one typed value per kind.
                    case UniLockObjectType.dbPrintSetupItem:
                        dbPrintSetupItem newPrintSetupItem = new dbPrintSetupItem();

                        if (TryGetColumnOrdinal(reader, "OID", out columnNo))
                        {
                            newPrintSetupItem.OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ItemId", out columnNo))
                        {
                            newPrintSetupItem.ItemId = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ItemOrder", out columnNo))
                        {
                            newPrintSetupItem.ItemOrder = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Description", out columnNo))
                        {
                            newPrintSetupItem.Description = reader.GetString(columnNo);
                        }

                        // ValidFields is reinterpreted from int to UInt32 as in the exchange item
                        // case, keeping all 32 bits.
                        if (TryGetColumnOrdinal(reader, "ValidFields", out columnNo))
                        {
                            newPrintSetupItem.ValidFields = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "BoolValue", out columnNo))
                        {
                            newPrintSetupItem.BoolValue = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "NumberValue", out columnNo))
                        {
                            newPrintSetupItem.NumberValue = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "TextValue", out columnNo))
                        {
                            newPrintSetupItem.TextValue = reader.GetString(columnNo);
                        }

                        databaseObject = newPrintSetupItem;

                        break;

                    // Area rows add passback options, stay-time settings and a note to the base
                    // part.
                    case UniLockObjectType.dbArea:

                        dbArea newArea = new dbArea();

                        // PopulateBasePart runs first, so the area's own columns are applied after
                        // the shared fields.
                        PopulateBasePart(newArea, reader, "OID", "Navn", "Oprettet", "Aendret");


                        if (TryGetColumnOrdinal(reader, "AntipassbackAlarm", out columnNo))
                        {
                            newArea.AntipassbackAlarm = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "AntipassbackEnabled", out columnNo))
                        {
                            newArea.AntipassbackEnabled = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "AntipassbackInAreaView", out columnNo))
                        {
                            newArea.AntipassbackInAreaView = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "AntipassbackLogging", out columnNo))
                        {
                            newArea.AntipassbackLogging = reader.GetBoolean(columnNo);
                        }

                        // MaximumStayTime is a bigint read as a long with no narrowing.
                        if (TryGetColumnOrdinal(reader, "MaximumStayTime", out columnNo))
                        {
                            newArea.MaximumStayTime = reader.GetInt64(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "MaximumStayTimeEnabled", out columnNo))
                        {
                            newArea.MaximumStayTimeEnabled = reader.GetBoolean(columnNo);
                        }

                        // These two lookups also require the value to be non-null, so a database
                        // NULL here leaves the constructor's value instead of reaching GetBoolean
                        // or GetInt32, which throw on NULL.
                        if (TryGetColumnOrdinal(reader, "MaximumStayTimeInAreaView", out columnNo) && !reader.IsDBNull(columnNo))
                        {
                            newArea.MaximumStayTimeInAreaView = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "MaximumStayTimeExcededAlarm", out columnNo))
                        {
                            newArea.MaximumStayTimeExcededAlarm = reader.GetBoolean(columnNo);
                        }

                        // The timetable reference may be NULL in the database; a NULL leaves
                        // MaximumStayTimeTable_OID at its constructor value.
                        if (TryGetColumnOrdinal(reader, "MaximumStayTimeTable_OID", out columnNo) && !reader.IsDBNull(columnNo))
                        {
                            newArea.MaximumStayTimeTable_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Note", out columnNo))
                        {
                            newArea.Note = reader.GetString(columnNo);
                        }


                        databaseObject = newArea;

                        break;

                    // Boundary rows link an area OID and a control point OID to the reader actions
                    // for entering and leaving.
                    case UniLockObjectType.dbAreaBoundary:

                        dbAreaBoundary newAreaBoundary = new dbAreaBoundary();

                        if (TryGetColumnOrdinal(reader, "Area_OID", out columnNo))
                        {
                            newAreaBoundary.AreaOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "KPunkt_OID", out columnNo))
                        {
                            newAreaBoundary.KPunktOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        // InReaderAction and OutReaderAction are cast from int to ReaderAction
                        // without membership checks.
                        if (TryGetColumnOrdinal(reader, "InReaderAction", out columnNo))
                        {
                            newAreaBoundary.InReaderAction = (ReaderAction)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "OutReaderAction", out columnNo))
                        {
                            newAreaBoundary.OutReaderAction = (ReaderAction)reader.GetInt32(columnNo);
                        }

                        databaseObject = newAreaBoundary;
                        break;

                    // Prioritised primary object rows add a priority to the exchange OID, setup
                    // type and primary object OID.
                    case UniLockObjectType.dbDataExchangePrimaryObjectPrioritized:
                        dbDataExchangePrimaryObjectPrioritized dbDataExchangePrimaryObjectPrioritizedIn = new dbDataExchangePrimaryObjectPrioritized();

                        if (TryGetColumnOrdinal(reader, "DataExchange_OID", out columnNo))
                        {
                            dbDataExchangePrimaryObjectPrioritizedIn.DataExchangeOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "SetupType", out columnNo))
                        {
                            dbDataExchangePrimaryObjectPrioritizedIn.SetupType = (DataExchangeSetupType)reader.GetInt32(columnNo);
                        }

                        // PrimaryObject_Priority is an int reinterpreted as UInt32.
                        if (TryGetColumnOrdinal(reader, "PrimaryObject_Priority", out columnNo))
                        {
                            dbDataExchangePrimaryObjectPrioritizedIn.PrimaryObjectPriority = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PrimaryObject_OID", out columnNo))
                        {
                            dbDataExchangePrimaryObjectPrioritizedIn.PrimaryObjectId = (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = dbDataExchangePrimaryObjectPrioritizedIn;
                        break;

                    // Prioritised sub object rows add a sub object priority and OID to the primary
                    // object link; all references are UInt32.
                    case UniLockObjectType.dbDataExchangeSubObjectPrioritized:
                        dbDataExchangeSubObjectPrioritized newDataExchangeSubObjectPrioritized = new dbDataExchangeSubObjectPrioritized();

                        if (TryGetColumnOrdinal(reader, "DataExchange_OID", out columnNo))
                        {
                            newDataExchangeSubObjectPrioritized.DataExchangeOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "SetupType", out columnNo))
                        {
                            newDataExchangeSubObjectPrioritized.SetupType = (DataExchangeSetupType)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PrimaryObject_OID", out columnNo))
                        {
                            newDataExchangeSubObjectPrioritized.PrimaryObjectId = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "SubObject_Priority", out columnNo))
                        {
                            newDataExchangeSubObjectPrioritized.SubObjectPriority = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "SubObject_OID", out columnNo))
                        {
                            newDataExchangeSubObjectPrioritized.SubObjectId = (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = newDataExchangeSubObjectPrioritized;

                        break;

                    // Sub object rows are the same link without a priority column.
                    case UniLockObjectType.dbDataExchangeSubObject:
                        dbDataExchangeSubObject newDataExchangeSubObject = new dbDataExchangeSubObject();

                        if (TryGetColumnOrdinal(reader, "DataExchange_OID", out columnNo))
                        {
                            newDataExchangeSubObject.DataExchangeOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "SetupType", out columnNo))
                        {
                            newDataExchangeSubObject.SetupType = (DataExchangeSetupType)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PrimaryObject_OID", out columnNo))
                        {
                            newDataExchangeSubObject.PrimaryObjectId = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "SubObject_OID", out columnNo))
                        {
                            newDataExchangeSubObject.SubObjectId = (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = newDataExchangeSubObject;

                        break;

                    // Summary rows hold an exchange OID, the last summary text and three
                    // timestamps.
                    case UniLockObjectType.dbDataExchangeSummary:
                        dbDataExchangeSummary newDataExchangeSummary = new dbDataExchangeSummary();

                        if (TryGetColumnOrdinal(reader, "DataExchange_OID", out columnNo))
                        {
                            newDataExchangeSummary.DataExchangeOid = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LastSummary", out columnNo))
                        {
                            newDataExchangeSummary.LastSummary = reader.GetString(columnNo);
                        }

                        // The three timestamps use plain GetDateTime, so their values pass through
                        // unchanged.
                        if (TryGetColumnOrdinal(reader, "LastExecutionTime", out columnNo))
                        {
                            newDataExchangeSummary.LastExecutionTime = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "NextExecutionTime", out columnNo))
                        {
                            newDataExchangeSummary.NextExecutionTime = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "LastRessourceChangedTime", out columnNo))
                        {
                            newDataExchangeSummary.LastRessourceChangedTime = reader.GetDateTime(columnNo);
                        }

                        databaseObject = newDataExchangeSummary;
                        break;

                    // Area relation events are built from an area OID, a person OID, two times, a
                    // type, a group, two passback flags and a cause name and OID.
                    case UniLockObjectType.LDAreaRelationEvent:
                        LDAreaRelationEvent newLDAreaRelationEvent = new LDAreaRelationEvent();

                        if (TryGetColumnOrdinal(reader, "Area_OID", out columnNo))
                        {
                            newLDAreaRelationEvent.AreaOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Person_OID", out columnNo))
                        {
                            newLDAreaRelationEvent.PersonOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "EventTime", out columnNo))
                        {
                            newLDAreaRelationEvent.EventTime = reader.GetDateTime(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "StayExpirationTime", out columnNo))
                        {
                            newLDAreaRelationEvent.StayExpirationTime = reader.GetDateTime(columnNo);
                        }

                        // EventType and EventGroup are cast from int to their enums without
                        // membership checks.
                        if (TryGetColumnOrdinal(reader, "EventType", out columnNo))
                        {
                            newLDAreaRelationEvent.EventType = (LDAreaRelationEventTypeEnum)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "EventGroup", out columnNo))
                        {
                            newLDAreaRelationEvent.EventGroup = (LDAreaRelationEventGroupEnum)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "IsPassback", out columnNo))
                        {
                            newLDAreaRelationEvent.IsPassback = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "ShowPassbackInView", out columnNo))
                        {
                            newLDAreaRelationEvent.ShowPassbackInView = reader.GetBoolean(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "EventCauseName", out columnNo))
                        {
                            newLDAreaRelationEvent.EventCauseName = reader.GetString(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "EventCause_OID", out columnNo))
                        {
                            newLDAreaRelationEvent.EventCauseOID = (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = newLDAreaRelationEvent;
                        break;

                    // Validity period rows link a person OID and a group OID to a signed priority
                    // and a period OID.
                    case UniLockObjectType.dbGroupAccessRightValidityPeriods:
                        dbGroupAccessRightValidityPeriods newSetGroups = new dbGroupAccessRightValidityPeriods();

                        if (TryGetColumnOrdinal(reader, "Person_OID", out columnNo))
                        {
                            newSetGroups.Person_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "PersonGroup_OID", out columnNo))
                        {
                            newSetGroups.PersonGroup_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        // Priority stays a signed int with no cast, so negative stored values keep
                        // their sign.
                        if (TryGetColumnOrdinal(reader, "Priority", out columnNo))
                        {
                            newSetGroups.Priority = reader.GetInt32(columnNo);
                        }

                        if (TryGetColumnOrdinal(reader, "Period_OID", out columnNo))
                        {
                            newSetGroups.Period_OID = (UInt32)reader.GetInt32(columnNo);
                        }

                        databaseObject = newSetGroups;
                        break;

                    // Reached for any objectType with no case above.
                    default:
                        // Debug.Assert fires only in builds with DEBUG defined; in other builds
                        // the call is removed and an unhandled objectType quietly yields null, so
                        // callers must handle a null result.
                        Debug.Assert(false);
                        databaseObject = null;
                        break;
                }
            }
        }
        #endregion
    }
}
