/*
 * Turns one packed legacy operator-right integer into a list of DomOperatorRight entries for the
 * editor's database import, and declares private enums and public delegate types for the
 * DatabaseImport form. A ConvertOldOperatorRight instance does all its work in its constructor.
 * GetAccessRight reads bits 8-11 of the value as the access level, the remaining bits pick a
 * switch case, and that case calls AddRight once for each (object type, sub object type) pair it
 * grants, all at that one level. Callers then read the Rights list, which stays empty when no case
 * matches or the level is neither 1 nor 2.
 */
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Syvoto.SharedLibrary.Tracing;
using Syvoto.UniLock.Common.CommonClassLib;
using Syvoto.UniLock.Common.Types.DataContracts.DAO;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;
using Syvoto.UniLock.Common.UnilockControls.Forms;
using File = System.IO.File;

namespace Syvoto.UniLock.AdgangsEditor
{
    public partial class DatabaseImport : _UIBaseWithMinimumSize, IPositionedForm, IULForm
    {
        #region Nested type: ConvertOldOperatorRight

        /// <summary>
        /// Converts a single stored operator-right value. Each instance handles exactly one input,
        /// so a set of legacy rights needs one instance per value, with the Rights lists combined
        /// afterwards.
        /// </summary>
        private class ConvertOldOperatorRight
        {
            /// <summary>
            /// All conversion happens here, so Rights is complete as soon as the constructor
            /// returns. The level is read first because every case passes the same level to
            /// AddRight.
            /// </summary>
            public ConvertOldOperatorRight(int oldOperatorRight)
            {
                // A level of None is still carried into the switch, but AddRight then drops every
                // pair, so such a value yields an empty list even when its code matches a case.
                var right = GetAccessRight(oldOperatorRight);

                // The mask clears only bits 8-11, the nibble GetAccessRight reads, so the same
                // right at different levels reduces to one case label. For example, 0x1A01F216 and
                // 0x1A01F116 both become 0x1A01F016. The int is widened to long against the
                // unsigned mask, so the result keeps just the low 32 bits of the input.
                long uLRightsNoAccessTest = oldOperatorRight & 0xFFFFF0FF;

                try
                {
                    // Every case label has a zero in the nibble the mask clears, so each label can
                    // be matched. An unlisted code falls through with no default, and no rights
                    // are added.
                    switch (uLRightsNoAccessTest)
                    {
                        // Worked trace: input 0x1A0FF114 gives a level of (0x100 >> 8) = 1, which
                        // is View, and a masked value of 0x1A0FF014. The result is one entry of
                        // Operator/Frame with View.
                        case 0x1A0FF014:
                            {
                                AddRight(UniLockObjectType.Operator, UniLockObjectType.Frame, right);
                                break;
                            }
                        case 0x1A000012:
                            {
                                AddRight(UniLockObjectType.Operator, UniLockObjectType.Unilock, right);
                                break;
                            }
                        case 0x1A000013:
                            {
                                AddRight(UniLockObjectType.Operator, UniLockObjectType.Lokalitet, right);
                                break;
                            }
                        case 0x1A000005:
                            {
                                AddRight(UniLockObjectType.Operator, UniLockObjectType.Alarmer, right);
                                break;
                            }
                        case 0x1A000021:
                            {
                                AddRight(UniLockObjectType.Operator, UniLockObjectType.Adgangsrettighed, right);
                                break;
                            }
                        case 0x1A001014:
                            {
                                AddRight(UniLockObjectType.Operator, UniLockObjectType.Person, right);
                                break;
                            }
                        case 0x1A002014:
                            {
                                AddRight(UniLockObjectType.Operator, UniLockObjectType.Delete, right);
                                break;
                            }
                        // One legacy code can expand into several rows. Here the Opsaetning frame
                        // right also brings the Print and Delete sub rights, all at the same
                        // level.
                        case 0x1A0FF054:
                            {
                                AddRight(UniLockObjectType.Opsaetning, UniLockObjectType.Frame, right);
                                AddRight(UniLockObjectType.Opsaetning, UniLockObjectType.Print, right);
                                AddRight(UniLockObjectType.Opsaetning, UniLockObjectType.Delete, right);
                                break;
                            }
                        case 0x1A01F054:
                            {
                                AddRight(UniLockObjectType.Opsaetning, UniLockObjectType.Adgangsrettighed, right);
                                AddRight(UniLockObjectType.Opsaetning, UniLockObjectType.Print, right);
                                AddRight(UniLockObjectType.Opsaetning, UniLockObjectType.Delete, right);
                                break;
                            }
                        case 0x1A005054:
                            {
                                AddRight(UniLockObjectType.Opsaetning, UniLockObjectType.Operator, right);
                                AddRight(UniLockObjectType.Opsaetning, UniLockObjectType.Print, right);
                                AddRight(UniLockObjectType.Opsaetning, UniLockObjectType.Delete, right);
                                break;
                            }
                        case 0x1A0FF007:
                            {
                                AddRight(UniLockObjectType.Tidstabel, UniLockObjectType.Frame, right);
                                break;
                            }
                        case 0x1A01F007:
                            {
                                AddRight(UniLockObjectType.Tidstabel, UniLockObjectType.Undtagelse, right);
                                break;
                            }
                        // This code grants two sibling sub rights, Specialdag and Kpunkt, under
                        // Tidstabel. The SikkerhedsniveauTidstabel case 0x1A003008 below pairs the
                        // same two sub rights.
                        case 0x1A003007:
                            {
                                AddRight(UniLockObjectType.Tidstabel, UniLockObjectType.Specialdag, right);
                                AddRight(UniLockObjectType.Tidstabel, UniLockObjectType.Kpunkt, right);
                                break;
                            }
                        case 0x1A004007:
                            {
                                AddRight(UniLockObjectType.Tidstabel, UniLockObjectType.Print, right);
                                break;
                            }
                        case 0x1A002007:
                            {
                                AddRight(UniLockObjectType.Tidstabel, UniLockObjectType.Delete, right);
                                break;
                            }
                        case 0x1A0FF008:
                            {
                                AddRight(UniLockObjectType.SikkerhedsniveauTidstabel, UniLockObjectType.Frame, right);
                                break;
                            }
                        case 0x1A01F008:
                            {
                                AddRight(UniLockObjectType.SikkerhedsniveauTidstabel, UniLockObjectType.Transfer, right);
                                break;
                            }
                        case 0x1A003008:
                            {
                                AddRight(UniLockObjectType.SikkerhedsniveauTidstabel, UniLockObjectType.Specialdag, right);
                                AddRight(UniLockObjectType.SikkerhedsniveauTidstabel, UniLockObjectType.Kpunkt, right);
                                break;
                            }
                        case 0x1A004008:
                            {
                                AddRight(UniLockObjectType.SikkerhedsniveauTidstabel, UniLockObjectType.Print, right);
                                break;
                            }
                        case 0x1A002008:
                            {
                                AddRight(UniLockObjectType.SikkerhedsniveauTidstabel, UniLockObjectType.Delete, right);
                                break;
                            }
                        // The three Kpunkt cases each add Print next to their main sub right. This
                        // gives one input two entries, whose order matches the call order.
                        case 0x1A01F00C:
                            {
                                AddRight(UniLockObjectType.Kpunkt, UniLockObjectType.Doer, right);
                                AddRight(UniLockObjectType.Kpunkt, UniLockObjectType.Print, right);
                                break;
                            }
                        case 0x1A00000D:
                            {
                                AddRight(UniLockObjectType.Kpunkt, UniLockObjectType.OpenDoor, right);
                                AddRight(UniLockObjectType.Kpunkt, UniLockObjectType.Print, right);
                                break;
                            }
                        case 0x1A00200C:
                            {
                                AddRight(UniLockObjectType.Kpunkt, UniLockObjectType.Delete, right);
                                AddRight(UniLockObjectType.Kpunkt, UniLockObjectType.Print, right);
                                break;
                            }
                        // One Specialdag code yields Undtagelse, Frame and Delete together. Print
                        // comes from the separate code 0x1A00401B.
                        case 0x1A01F01B:
                            {
                                AddRight(UniLockObjectType.Specialdag, UniLockObjectType.Undtagelse, right);
                                AddRight(UniLockObjectType.Specialdag, UniLockObjectType.Frame, right);
                                AddRight(UniLockObjectType.Specialdag, UniLockObjectType.Delete, right);
                                break;
                            }
                        case 0x1A00401B:
                            {
                                AddRight(UniLockObjectType.Specialdag, UniLockObjectType.Print, right);
                                break;
                            }
                        // The Person cases differ mainly in the digits above the low byte
                        // (0x1A0FF016, 0x1A01F016, 0x1A02F016 and so on). Each one maps to a
                        // single sub right, so the match must be on the whole masked value, not
                        // just the low byte.
                        case 0x1A0FF016:
                            {
                                AddRight(UniLockObjectType.Person, UniLockObjectType.Frame, right);
                                break;
                            }
                        case 0x1A01F016:
                            {
                                AddRight(UniLockObjectType.Person, UniLockObjectType.UniCardForm, right);
                                break;
                            }
                        case 0x1A02F016:
                            {
                                AddRight(UniLockObjectType.Person, UniLockObjectType.Read_Unikey_Identity, right);
                                break;
                            }
                        case 0x1A03F016:
                            {
                                AddRight(UniLockObjectType.Person, UniLockObjectType.CustomTableDisplay, right);
                                break;
                            }
                        case 0x1A00000A:
                            {
                                AddRight(UniLockObjectType.Person, UniLockObjectType.Noegle, right);
                                break;
                            }
                        case 0x1A07F016:
                            {
                                AddRight(UniLockObjectType.Person, UniLockObjectType.Print, right);
                                break;
                            }
                        case 0x1A04F016:
                            {
                                AddRight(UniLockObjectType.Person, UniLockObjectType.Operator, right);
                                break;
                            }
                        case 0x1A00001D:
                            {
                                AddRight(UniLockObjectType.Person, UniLockObjectType.Bulk_Edit_PeopleForm, right);
                                break;
                            }
                        case 0x1A05F016:
                            {
                                AddRight(UniLockObjectType.Person, UniLockObjectType.Person_List, right);
                                break;
                            }
                        case 0x1A06F016:
                            {
                                AddRight(UniLockObjectType.Person, UniLockObjectType.Priority_List, right);
                                break;
                            }
                        case 0x1A002016:
                            {
                                AddRight(UniLockObjectType.Person, UniLockObjectType.Delete, right);
                                break;
                            }
                        // Both Noegle frame and spare-key codes add Collect_Keys. Converting
                        // either value alone still grants that sub right.
                        case 0x1A0FF01A:
                            {
                                AddRight(UniLockObjectType.Noegle, UniLockObjectType.Frame, right);
                                AddRight(UniLockObjectType.Noegle, UniLockObjectType.Collect_Keys, right);
                                break;
                            }
                        case 0x1A01F01A:
                            {
                                AddRight(UniLockObjectType.Noegle, UniLockObjectType.Issue_Spare_Keys, right);
                                AddRight(UniLockObjectType.Noegle, UniLockObjectType.Collect_Keys, right);
                                break;
                            }
                        case 0x1A00401A:
                            {
                                AddRight(UniLockObjectType.Noegle, UniLockObjectType.Print, right);
                                break;
                            }
                        case 0x1A00201A:
                            {
                                AddRight(UniLockObjectType.Noegle, UniLockObjectType.Delete, right);
                                break;
                            }
                        case 0x1A0FF00E:
                            {
                                AddRight(UniLockObjectType.Alarmomraade, UniLockObjectType.Frame, right);
                                break;
                            }
                        case 0x1A01F00E:
                            {
                                AddRight(UniLockObjectType.Alarmomraade, UniLockObjectType.Acknowledge, right);
                                break;
                            }
                        case 0x1A00600E:
                            {
                                AddRight(UniLockObjectType.Alarmomraade, UniLockObjectType.Person, right);
                                break;
                            }
                        case 0x1A00200E:
                            {
                                AddRight(UniLockObjectType.Alarmomraade, UniLockObjectType.Delete, right);
                                break;
                            }
                        // This code grants rights under two different parent types,
                        // GruppePrioritetsListe and Gruppe. The Delete code 0x1A002015 below does
                        // the same.
                        case 0x1A0FF015:
                            {
                                AddRight(UniLockObjectType.GruppePrioritetsListe, UniLockObjectType.Frame, right);
                                AddRight(UniLockObjectType.Gruppe, UniLockObjectType.Frame, right);
                                break;
                            }
                        case 0x1A01F015:
                            {
                                AddRight(UniLockObjectType.Gruppe, UniLockObjectType.Add_Member_to_List, right);
                                break;
                            }
                        case 0x1A02F015:
                            {
                                AddRight(UniLockObjectType.GruppePrioritetsListe, UniLockObjectType.Adgangsrettighed, right);
                                AddRight(UniLockObjectType.GruppePrioritetsListe, UniLockObjectType.Print, right);
                                break;
                            }
                        case 0x1A002015:
                            {
                                AddRight(UniLockObjectType.GruppePrioritetsListe, UniLockObjectType.Delete, right);
                                AddRight(UniLockObjectType.Gruppe, UniLockObjectType.Delete, right);
                                break;
                            }
                        // The widest expansion: twenty entries, seven under
                        // AdgangsEditorOpsaetning, seven under Video and six under Kommunikation,
                        // all at the level read from the input.
                        case 0x1A010001:
                            {
                                AddRight(UniLockObjectType.AdgangsEditorOpsaetning, UniLockObjectType.Unilock, right);
                                AddRight(UniLockObjectType.AdgangsEditorOpsaetning, UniLockObjectType.LogOpsaetning, right);
                                AddRight(UniLockObjectType.AdgangsEditorOpsaetning, UniLockObjectType.FeltVisningsNavne, right);
                                AddRight(UniLockObjectType.AdgangsEditorOpsaetning, UniLockObjectType.NavneFeltUdfyldning, right);
                                AddRight(UniLockObjectType.AdgangsEditorOpsaetning, UniLockObjectType.FaellesPinKoder, right);
                                AddRight(UniLockObjectType.AdgangsEditorOpsaetning, UniLockObjectType.Modem, right);
                                AddRight(UniLockObjectType.AdgangsEditorOpsaetning, UniLockObjectType.Omgivelser, right);
                                AddRight(UniLockObjectType.Video, UniLockObjectType.Kamera, right);
                                AddRight(UniLockObjectType.Video, UniLockObjectType.Optager, right);
                                AddRight(UniLockObjectType.Video, UniLockObjectType.VideoServer, right);
                                AddRight(UniLockObjectType.Video, UniLockObjectType.VideoAlarm, right);
                                AddRight(UniLockObjectType.Video, UniLockObjectType.VideoVisning, right);
                                AddRight(UniLockObjectType.Video, UniLockObjectType.VideoLayout, right);
                                AddRight(UniLockObjectType.Video, UniLockObjectType.VideoEksport, right);
                                AddRight(UniLockObjectType.Kommunikation, UniLockObjectType.Poller, right);
                                AddRight(UniLockObjectType.Kommunikation, UniLockObjectType.Netvaerk, right);
                                AddRight(UniLockObjectType.Kommunikation, UniLockObjectType.Usb, right);
                                AddRight(UniLockObjectType.Kommunikation, UniLockObjectType.Seriel, right);
                                AddRight(UniLockObjectType.Kommunikation, UniLockObjectType.Gateway, right);
                                AddRight(UniLockObjectType.Kommunikation, UniLockObjectType.Onvif, right);
                                break;
                            }
                        case 0x1A030003:
                            {
                                AddRight(UniLockObjectType.Administration, UniLockObjectType.Database, right);
                                AddRight(UniLockObjectType.Administration, UniLockObjectType.Backup, right);
                                break;
                            }
                        // Log/Log is produced both here and by 0x1A0F0005, and Log/Export both
                        // here and by 0x1A010005. When results from several inputs are merged, the
                        // same pair can appear more than once.
                        case 0x1A040003:
                            {
                                AddRight(UniLockObjectType.Log, UniLockObjectType.Log, right);
                                AddRight(UniLockObjectType.Log, UniLockObjectType.Export, right);
                                break;
                            }
                        case 0x1A0F0005:
                            {
                                AddRight(UniLockObjectType.Log, UniLockObjectType.Log, right);
                                break;
                            }
                        case 0x1A010005:
                            {
                                AddRight(UniLockObjectType.Log, UniLockObjectType.Export, right);
                                break;
                            }
                        // Maps to a single Administration/CommonFunctionality entry. This is the
                        // last listed code; anything else yields nothing.
                        case 0x1A0F0004:
                            {
                                AddRight(UniLockObjectType.Administration, UniLockObjectType.CommonFunctionality, right);
                                break;
                            }
                    }
                }
                catch
                {

                }

            }

            /// <summary>
            /// A get-only list created once per instance and filled only by AddRight during
            /// construction. Entries keep call order, and callers see an empty list, never null,
            /// when nothing matched.
            /// </summary>
            public List<DomOperatorRight> Rights { get; } = new List<DomOperatorRight>();

            #region Method GetAccessRight(int oldOperatorAccessRight)

            /// <summary>
            /// Turns the 4-bit level field of the legacy value into an AccessRight. Only 1 and 2
            /// are recognised; the other 14 possible values, 0 included, become None.
            /// </summary>
            private AccessRight GetAccessRight(int oldOperatorAccessRight)
            {
                try
                {
                    // Masking with 0x00000F00 and shifting right by 8 gives a number from 0 to 15.
                    // For example, 0x1A01F216 gives 0x200 >> 8 = 2.
                    long accessCurrentAdminUserRight = (oldOperatorAccessRight & 0x00000F00) >> 8;

                    if (accessCurrentAdminUserRight == 0x0000001)
                    {
                        return AccessRight.View;
                    }
                    if (accessCurrentAdminUserRight == 0x0000002)
                    {
                        return AccessRight.Edit;
                    }

                    // This is reached for levels 0 and 3 to 15, and AddRight then discards every
                    // pair for the input.
                    return AccessRight.None;
                }
                catch
                {
                    return AccessRight.None;
                }
            }

            #endregion

            #region Method AddRight(UniLockObjectType rightObjectType, UniLockObjectType subRightObjectType, AccessRight right)

            /// <summary>
            /// Appends one right to Rights, provided all three parts carry a real value. Each call
            /// makes a fresh DomOperatorRight object, so entries never share an instance.
            /// </summary>
            private void AddRight(UniLockObjectType rightObjectType, UniLockObjectType subRightObjectType, AccessRight right)
            {
                // The constructor always passes concrete object types, so in practice this check
                // filters out only AccessRight.None, which is how an unrecognised level yields no
                // entries.
                if (rightObjectType != UniLockObjectType.NoValue && subRightObjectType != UniLockObjectType.NoValue && right != AccessRight.None)
                {
                    DomOperatorRight newRight = new DomOperatorRight
                    {
                        RightObjectType = rightObjectType,
                        SubRightObjectType = subRightObjectType,
                        AccessRight = right
                    };
                    // No duplicate check is made. A repeated pair would be stored twice, though no
                    // single case repeats a pair.
                    Rights.Add(newRight);
                }
            }

            #endregion
        }

        #endregion

        #region Offsets

        /// <summary>
        /// The members take the implicit values 0, 1, 2 and so on in declared order. Inserting or
        /// reordering a member shifts the numeric value of every member after it.
        /// </summary>
        private enum DatabaseTabel
        {
            Alarmer,
            Alarmomraader,
            AlarmRettigheder,
            Grupper,
            GyldighedsPerioder,
            InputOpsaetning,
            KPunkter,
            Doere,
            Kalenderdage,
            LogOpsaetninger,
            Lokaliteter,
            LokalitetsForbindelser,
            Modemopsaetninger,
            Noegler,
            Noeglesaet,
            OperatoerAdgangskodeOprettet,
            OperatoerOpsaetninger,
            OperatoerRettigheder,
            OutputOpsaetning,
            Personer,
            SikkerhedsNiveauskift,
            SikkerhedsniveauTidstabeller,
            SikkerhedsniveauTidstabelUndtagelser,
            Specialdage,
            Specialdagskalendere,
            Tidstabeller,
            TidstabelUndtagelser,
            TidsPerioder,
            UndtagelsesPerioder,
            FeltVisningsNavne,
            NavneFeltUdfyldning,
            ProgramOpsaetning,
            VinduesListe,
            VinduesPositioner,
            GruppePrioritetsLister,
            Adgangsrettigheder,
            DatoPeriode,
            Lister,
            PrioritetsLister,
            FaellesPinKoder,
            LokalitetsNumre,
            Omgivelser,
            DatabaseRevision,
            PollerDataChanged
        }

        /// <summary>
        /// Implicit values: Normal is 0 and Backup is 1.
        /// </summary>
        private enum SqlKeyNumber
        {
            Normal,
            Backup,
        }

        /// <summary>
        /// Implicit values: XmlThread is 0, CsvThread is 1 and MdbThread is 2, one for each import
        /// source the names refer to.
        /// </summary>
        private enum ImportThreads
        {
            XmlThread,
            CsvThread,
            MdbThread,
        }

        #endregion

        #region Delegats

        /// <summary>
        /// Public nested delegate types, so outside code names them through the enclosing form, as
        /// DatabaseImport.UpdateButtonStatusDelegate and DatabaseImport.UpdateStatusStripDelegate.
        /// One takes a bool and the other a status string.
        /// </summary>
        public delegate void UpdateButtonStatusDelegate(bool status);
        public delegate void UpdateStatusStripDelegate(string statusText);

        #endregion
    }
}
