using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    /// <summary>
    /// A Unilock keysection
    /// </summary>
    [DataContract(Namespace = "http://vendor.example/datacontracts/2010/02/03")]
    public class dbKPunkt : dbBaseTypeDOMNote
    {
        /// <summary>
        /// The amount of seconds between an unlock, and the answer alert on the screen
        /// </summary>
        public const int DelayedUnlockFeedback = 15;

        /// <summary>
        /// Maximum amount of keys allowed if the Ram Module is installed
        /// </summary>
        public const int MaxNumberOfKeysWithRamModule = 65000;

        /// <summary>
        /// The default value for the output, when it is used for Assault
        /// </summary>
        public const byte DefaultAssaultOutput = 5;

        /// <summary>
        /// Maximum number of keys, which can be added to an Unilock keysection, no matter the options, which are enabled.
        /// </summary>
        public const int MaxNumberOfKeysInTotalWithoutPIN = 5000;

        /// <summary>
        /// Maximum number of keys, which can be added to an Unilock keysection, with these options enabled:
        /// PollingAktiv
        /// TidsstyretSikkerhedsNiveauAktiv
        /// DefaultSikkerhedsNiveau
        /// SikkerhedsNiveauTidstabel_OID
        /// SpecialdagsKalender_OID
        /// </summary>
        public const int MaxNumberOfKeysWithPINEnabled = 2500;

        /// <summary>
        /// Maximum number of keys, which can be added to an Unilock keysection, with these options enabled:
        /// PollingAktiv
        /// TidsstyretSikkerhedsNiveauAktiv
        /// DefaultSikkerhedsNiveau
        /// SikkerhedsNiveauTidstabel_OID
        /// SpecialdagsKalender_OID
        /// </summary>
        public const int MaxNumberOfKeysWithoutPINEnabled = 3500;

        /// <summary>
        /// Maximum number of keys, which can be added to an Unilock keysection, with these options enabled:
        /// LogOpsaetning_OID
        /// </summary>
        public const int MaxNumberOfLogsWithoutPinCode = 30;

        /// <summary>
        /// Maximum number of keys, which can be added to an Unilock keysection, with these options enabled:
        /// LogOpsaetning_OID
        /// PINUnderstoettet
        /// FaellesPIN
        /// </summary>
        public const int MaxNumberOfLogsWithPinCode = 92;

        /// <summary>
        /// Maximum number of keys, which can be added to an Unilock keysection, with these options enabled:
        /// LogOpsaetning_OID
        /// </summary>
        public const int MaxNumberOfLogsWithRamModule = 1706;

        /// <summary>
        /// Maximum number of keys, which can be added to an Unilock keysection, with these options enabled:
        /// LogOpsaetning_OID
        /// PINUnderstoettet
        /// FaellesPIN
        /// </summary>
        public const int MaxNumberOfLogsWithNothing = 2217;

        /// <summary>
        /// The department which the <see cref="dbKPunkt"/> belongs to 
        /// </summary>
        [DataMember]
        public long Department;

        /// <summary>
        /// Fields are written only through their properties. Each setter copies the value into
        /// m_ColumnNameObjects under its database column name, which is not always the property
        /// name (LS10_ prefixes, Gateway_OID).
        /// </summary>
        private int m_IDNummer;
        private int m_AntalNoeglerReserveret;
        private bool m_PollingAktiv;
        private int m_FaellesPIN;
        private bool m_FaellesPINAktiv;
        private bool m_PINUnderstoettet;
        private long m_LogOpsaetning_OID;
        private bool m_TidsstyretSikkerhedsNiveauAktiv;
        private int m_DefaultSikkerhedsNiveau;
        private long? m_SikkerhedsNiveauTidstabel_OID;
        private long m_SpecialdagsKalender_OID;
        private int m_DoerOplaasningsTid;
        private bool m_DoerSpaerretHvisAlarmTilkoblet;
        private bool m_OverfaldskodeAktiv;
        private bool m_OverfaldsUdgangAktiv;
        private byte m_OverfaldsUdgang;
        private bool m_OvervaagningAktiv;
        private long m_OvervaagningsTidstabel_OID;
        private int m_OvervaagningsOpmaerksomhedssignalForsinkelse;
        private int m_OvervaagningsAlarmsignalForsinkelse;
        private DateTime m_LS10Revision;
        private ushort m_LS10SoftwareNr;
        private ushort m_LS10Version;
        private ushort m_LS10PalVersion;
        private bool m_ForcedSecurityLevelEnabled;
        private Guid m_Guid;
        private long m_LocalityOid;

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public dbKPunkt()
        {
            // Init assigns every column-backed property, so a new object has all its columns
            // recorded in m_ColumnNameObjects.
            Init();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        public dbKPunkt(dbKPunkt other) : base(other)
        {
            // other must not be null, because its members are read with no check. Init is not
            // called here, so TypeName is set directly.
            TypeName = "K-punkt";
            // Department is a plain field, so unlike the assignments below this one adds nothing
            // to m_ColumnNameObjects.
            Department = other.Department;
            IDNummer = other.IDNummer;
            AntalNoeglerReserveret = other.AntalNoeglerReserveret;
            PollingAktiv = other.PollingAktiv;
            FaellesPIN = other.FaellesPIN;
            FaellesPINAktiv = other.FaellesPINAktiv;
            PINUnderstoettet = other.PINUnderstoettet;
            // Every assignment below goes through a setter, so the copy rebuilds its own column
            // entries from the source values.
            LogOpsaetning_OID = other.LogOpsaetning_OID;
            TidsstyretSikkerhedsNiveauAktiv = other.TidsstyretSikkerhedsNiveauAktiv;
            DefaultSikkerhedsNiveau = other.DefaultSikkerhedsNiveau;
            SikkerhedsNiveauTidstabel_OID = other.SikkerhedsNiveauTidstabel_OID;
            SpecialdagsKalender_OID = other.SpecialdagsKalender_OID;
            DoerOplaasningsTid = other.DoerOplaasningsTid;
            DoerSpaerretHvisAlarmTilkoblet = other.DoerSpaerretHvisAlarmTilkoblet;
            OverfaldskodeAktiv = other.OverfaldskodeAktiv;
            OverfaldsUdgangAktiv = other.OverfaldsUdgangAktiv;
            OverfaldsUdgang = other.OverfaldsUdgang;
            OvervaagningAktiv = other.OvervaagningAktiv;
            OvervaagningsTidstabel_OID = other.OvervaagningsTidstabel_OID;
            OvervaagningsOpmaerksomhedssignalForsinkelse = other.OvervaagningsOpmaerksomhedssignalForsinkelse;
            OvervaagningsAlarmsignalForsinkelse = other.OvervaagningsAlarmsignalForsinkelse;
            LS10Revision = other.LS10Revision;
            LS10SoftwareNr = other.LS10SoftwareNr;
            LS10Version = other.LS10Version;
            LS10PalVersion = other.LS10PalVersion;
            ForcedSecurityLevelEnabled = other.ForcedSecurityLevelEnabled;
            LocalityOID = other.LocalityOID;
            Note = other.Note;
            // ObjectType is taken from other, not fixed to UniLockObjectType.KPunkt as Init does.
            ObjectType = other.ObjectType;
            // The lists are assigned by reference, so the copy and the source share the same list
            // instances. Adding to one shows up in the other.
            InputSetup = other.InputSetup;
            OutputSetup = other.OutputSetup;
            Guid = other.Guid;
        }

        #region Public properties

        /// <summary>
        /// Gets or sets the controller number
        /// </summary>
        [DataMember]
        public int IDNummer
        {
            get { return m_IDNummer; }
            set { m_ColumnNameObjects["IDNummer"] = m_IDNummer = value; }
        }

        /// <summary>
        /// Gets or sets the number af keys reserved in the controller
        /// </summary>
        [DataMember]
        public int AntalNoeglerReserveret
        {
            get { return m_AntalNoeglerReserveret; }
            set { m_ColumnNameObjects["AntalNoeglerReserveret"] = m_AntalNoeglerReserveret = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether polling is enabled
        /// </summary>
        [DataMember]
        public bool PollingAktiv
        {
            get { return m_PollingAktiv; }
            set { m_ColumnNameObjects["PollingAktiv"] = m_PollingAktiv = value; }
        }

        /// <summary>
        /// Gets or sets the combination pin
        /// </summary>
        [DataMember]
        public int FaellesPIN
        {
            get { return m_FaellesPIN; }
            set { m_ColumnNameObjects["FaellesPIN"] = m_FaellesPIN = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether combination pin is enabled
        /// </summary>
        [DataMember]
        public bool FaellesPINAktiv
        {
            get { return m_FaellesPINAktiv; }
            set { m_ColumnNameObjects["FaellesPINAktiv"] = m_FaellesPINAktiv = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether pin is supported
        /// </summary>
        [DataMember]
        public bool PINUnderstoettet
        {
            get { return m_PINUnderstoettet; }
            set { m_ColumnNameObjects["PINUnderstoettet"] = m_PINUnderstoettet = value; }
        }

        /// <summary>
        /// Gets or sets the OID for the log
        /// </summary>
        [DataMember]
        public long LogOpsaetning_OID
        {
            get { return m_LogOpsaetning_OID; }
            set { m_ColumnNameObjects["LogOpsaetning_OID"] = m_LogOpsaetning_OID = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether timed security level is enbled
        /// </summary>
        [DataMember]
        public bool TidsstyretSikkerhedsNiveauAktiv
        {
            get { return m_TidsstyretSikkerhedsNiveauAktiv; }
            set { m_ColumnNameObjects["TidsstyretSikkerhedsNiveauAktiv"] = m_TidsstyretSikkerhedsNiveauAktiv = value; }
        }

        /// <summary>
        /// Gets or sets the default securitylevel
        /// </summary>
        [DataMember]
        public int DefaultSikkerhedsNiveau
        {
            get { return m_DefaultSikkerhedsNiveau; }
            set { m_ColumnNameObjects["DefaultSikkerhedsNiveau"] = m_DefaultSikkerhedsNiveau = value; }
        }

        /// <summary>
        /// Gets or sets the securitylevel timetable OID
        /// </summary>
        [DataMember]
        public long? SikkerhedsNiveauTidstabel_OID
        {
            get { return m_SikkerhedsNiveauTidstabel_OID; }
            set { m_ColumnNameObjects["SikkerhedsNiveauTidstabel_OID"] = m_SikkerhedsNiveauTidstabel_OID = value; }
        }

        /// <summary>
        /// Gets or sets the special day calender OID
        /// </summary>
        [DataMember]
        public long SpecialdagsKalender_OID
        {
            get { return m_SpecialdagsKalender_OID; }
            set { m_ColumnNameObjects["SpecialdagsKalender_OID"] = m_SpecialdagsKalender_OID = value; }
        }

        /// <summary>
        /// Gets or sets the door open time
        /// </summary>
        [DataMember]
        public int DoerOplaasningsTid
        {
            get { return m_DoerOplaasningsTid; }
            set { m_ColumnNameObjects["DoerOplaasningsTid"] = m_DoerOplaasningsTid = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether door is locked if an alarm is active
        /// </summary>
        [DataMember]
        public bool DoerSpaerretHvisAlarmTilkoblet
        {
            get { return m_DoerSpaerretHvisAlarmTilkoblet; }
            set { m_ColumnNameObjects["DoerSpaerretHvisAlarmTilkoblet"] = m_DoerSpaerretHvisAlarmTilkoblet = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether assault code is enabled
        /// </summary>
        [DataMember]
        public bool OverfaldskodeAktiv
        {
            get { return m_OverfaldskodeAktiv; }
            set { m_ColumnNameObjects["OverfaldskodeAktiv"] = m_OverfaldskodeAktiv = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether assault output is enabled
        /// </summary>
        [DataMember]
        public bool OverfaldsUdgangAktiv
        {
            get { return m_OverfaldsUdgangAktiv; }
            set { m_ColumnNameObjects["OverfaldsUdgangAktiv"] = m_OverfaldsUdgangAktiv = value; }
        }

        /// <summary>
        /// Gets or sets the output number for assault
        /// </summary>
        [DataMember]
        public byte OverfaldsUdgang
        {
            get { return m_OverfaldsUdgang; }
            set { m_ColumnNameObjects["OverfaldsUdgang"] = m_OverfaldsUdgang = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating wheater monitor is enabled
        /// </summary>
        [DataMember]
        public bool OvervaagningAktiv
        {
            get { return m_OvervaagningAktiv; }
            set { m_ColumnNameObjects["OvervaagningAktiv"] = m_OvervaagningAktiv = value; }
        }

        /// <summary>
        /// Gets or sets the monitor timetable OID
        /// </summary>
        [DataMember]
        public long OvervaagningsTidstabel_OID
        {
            get { return m_OvervaagningsTidstabel_OID; }
            set { m_ColumnNameObjects["OvervaagningsTidstabel_OID"] = m_OvervaagningsTidstabel_OID = value; }
        }

        /// <summary>
        /// Gets or sets the delay of a monitoring alert
        /// </summary>
        [DataMember]
        public int OvervaagningsOpmaerksomhedssignalForsinkelse
        {
            get { return m_OvervaagningsOpmaerksomhedssignalForsinkelse; }
            set
            {
                // This is the same chained assignment as the other setters, split over two lines.
                m_ColumnNameObjects["OvervaagningsOpmaerksomhedssignalForsinkelse"] =
                    m_OvervaagningsOpmaerksomhedssignalForsinkelse = value;
            }
        }

        /// <summary>
        /// Gets or sets the dealay of an monitoring alarm
        /// </summary>
        [DataMember]
        public int OvervaagningsAlarmsignalForsinkelse
        {
            get { return m_OvervaagningsAlarmsignalForsinkelse; }
            set { m_ColumnNameObjects["OvervaagningsAlarmsignalForsinkelse"] = m_OvervaagningsAlarmsignalForsinkelse = value; }
        }

        /// <summary>
        /// Gets or sets a Date time with the revesion number of the software running in the controller
        /// </summary>
        [DataMember]
        public DateTime LS10Revision
        {
            get { return m_LS10Revision; }
            set { m_ColumnNameObjects["LS10_Revision"] = m_LS10Revision = value; }
        }

        /// <summary>
        /// Gets or sets the software number of the software running in the controller
        /// </summary>
        [DataMember]
        public ushort LS10SoftwareNr
        {
            get { return m_LS10SoftwareNr; }
            set { m_ColumnNameObjects["LS10_SoftwareNr"] = m_LS10SoftwareNr = value; }
        }

        /// <summary>
        /// Gets or sets the version of the software, which are running in the controller
        /// </summary>
        [DataMember]
        public ushort LS10Version
        {
            get { return m_LS10Version; }
            set { m_ColumnNameObjects["LS10_Version"] = m_LS10Version = value; }
        }

        /// <summary>
        /// Gets or sets the PAL version of the controller
        /// </summary>
        [DataMember]
        public ushort LS10PalVersion
        {
            get { return m_LS10PalVersion; }
            set { m_ColumnNameObjects["LS10_PalVersion"] = m_LS10PalVersion = value; }
        }

        [DataMember]
        public long LocalityOID
        {
            get { return m_LocalityOid; }
            // The column key is Gateway_OID, not the property name.
            set { m_ColumnNameObjects["Gateway_OID"] = m_LocalityOid = value; }
        }

        /// <summary>
        /// ScreenAlarms is not a column and has no entry in m_ColumnNameObjects. Init does not set
        /// it, so it is null on a new object.
        /// </summary>
        [DataMember]
        public ScreenAlarmContainer ScreenAlarms { get; set; }


        /// <summary>
        /// Gets or sets a value indicating whether the securitylevel for a key must match the controller, no matter the controller global securitylevelsettings (timetable and default securitylevel)
        /// </summary>
        [DataMember]
        public bool ForcedSecurityLevelEnabled
        {
            get { return m_ForcedSecurityLevelEnabled; }
            set { m_ColumnNameObjects["ForcedSecurityLevelEnabled"] = m_ForcedSecurityLevelEnabled = value; }
        }

        /// <summary>
        /// InputSetup and OutputSetup are not columns. Init gives them empty lists, so they are
        /// non-null on a new object.
        /// </summary>
        [DataMember]
        public List<dbInputOpsaetning> InputSetup { get; set; }

        [DataMember]
        public List<dbOutputOpsaetning> OutputSetup { get; set; }

        /// <summary>
        /// Gets or sets the Guid
        /// </summary>
        [DataMember]
        public Guid Guid
        {
            get { return m_Guid; }
            set
            {
                m_Guid = value;
                // Unlike the other columns, the Guid is stored as a string in the default
                // 36-character hyphenated form. The field is set first so the format reads the new
                // value.
                m_ColumnNameObjects["Guid"] = String.Format("{0}", m_Guid);
            }
        }

        #endregion Public properties

        /// <summary>
        /// Is a RAM module installed in this controller
        /// </summary>
        /// <returns></returns>
        public static bool IsRAMModuleInstalled(int numberOfKeysReserved)
        {
            // The RAM module is inferred from the reserved key count alone. For example, 65000 or
            // more gives true, 64999 gives false, and the Init default of 2000 gives false.
            return numberOfKeysReserved >= MaxNumberOfKeysWithRamModule;
        }

        /// <summary>
        /// Is a RAM module installed in this controller
        /// </summary>
        /// <returns></returns>
        public bool IsRAMModuleInstalled()
        {
            // This checks the current reservation and gives the same answer as the static
            // overload.
            return IsRAMModuleInstalled(AntalNoeglerReserveret);
        }

        #region Private methods

        /// <summary>
        /// Init
        /// </summary>
        private void Init()
        {
            TypeName = "K-punkt";
            Department = 0;
            IDNummer = 0;
            // The default reservation of 2000 is below both MaxNumberOfKeysWithRamModule and
            // MaxNumberOfKeysInTotalWithoutPIN.
            AntalNoeglerReserveret = 2000;
            PollingAktiv = true;
            FaellesPIN = 0;
            FaellesPINAktiv = false;
            // PIN support defaults to on while the shared PIN stays off with value 0.
            PINUnderstoettet = true;
            LogOpsaetning_OID = 0;
            TidsstyretSikkerhedsNiveauAktiv = false;
            DefaultSikkerhedsNiveau = 34;
            // This is the only nullable column here. null is stored in m_ColumnNameObjects as
            // null, not as 0.
            SikkerhedsNiveauTidstabel_OID = null;
            SpecialdagsKalender_OID = 0;
            DoerOplaasningsTid = 5;
            DoerSpaerretHvisAlarmTilkoblet = false;
            OverfaldskodeAktiv = false;
            OverfaldsUdgangAktiv = false;
            OverfaldsUdgang = DefaultAssaultOutput;
            OvervaagningAktiv = false;
            OvervaagningsTidstabel_OID = 0;
            OvervaagningsOpmaerksomhedssignalForsinkelse = 10;
            OvervaagningsAlarmsignalForsinkelse = 20;
            // The firmware fields start at DateTime.MinValue and 0 until a value is assigned.
            LS10Revision = DateTime.MinValue;
            LS10SoftwareNr = 0;
            LS10Version = 0;
            LS10PalVersion = 0;
            ForcedSecurityLevelEnabled = false;
            // Note comes from the base type and is reset to empty, not null.
            Note = string.Empty;
            ObjectType = UniLockObjectType.KPunkt;
            InputSetup = new List<dbInputOpsaetning>();
            OutputSetup = new List<dbOutputOpsaetning>();
        }

        #endregion Private methods
    }
}
