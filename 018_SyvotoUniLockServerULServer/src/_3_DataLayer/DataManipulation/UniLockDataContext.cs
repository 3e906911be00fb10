/*
 * Database-first EF6 context for the main UniLock database, opened from a connection string with
 * lazy loading off. Eight internal sets exist: seven cover operator settings rows and their typed
 * element tables, and one holds efWebAPISetup. The public sets cover persons and their groups,
 * operators, access rights, timetables, special day calendars, tasks, gateways, data exchange
 * resources, control points and further configuration tables.
 */
namespace Syvoto.UniLock.Server.ULServer._3_DataLayer.DataManipulation
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class UniLockDataContext : DbContext
    {
        /// <summary>
        /// The connection string goes straight to DbContext; because the model is not built in
        /// code, it must name the mapping metadata as well as the database.
        /// </summary>
        public UniLockDataContext(string connectionString)
            : base(connectionString)
        {
            // Navigation properties of entities read through this context stay empty or null
            // unless a query Includes them or loads them explicitly.
            this.Configuration.LazyLoadingEnabled = false;
            // DbContext fills only public set properties by itself, so each internal set is
            // assigned from Set<T>() here. Dropping a line leaves that property null, and queries
            // through it fail.
            OperatorSettings = this.Set<efOperatorSetting>();
            OperatorSettingsBoolElements = this.Set<efOperatorSettingsBoolElement>();
            OperatorSettingsDatetimeElements = this.Set<efOperatorSettingsDatetimeElement>();
            OperatorSettingsOidElements = this.Set<efOperatorSettingsOidElement>();
            OperatorSettingsStringElements = this.Set<efOperatorSettingsStringElement>();
            OperatorSettingsDoubleElements = this.Set<efOperatorSettingsDoubleElement>();
            OperatorSettingsLongElements = this.Set<efOperatorSettingsLongElement>();  
            // WebAPISetup is internal as well and needs the same explicit assignment.
            WebAPISetup = this.Set<efWebAPISetup>();
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Code First model building is refused: the model has to come from the mapping
            // metadata the connection string names, and a wrong setup surfaces as this exception
            // when the model is first needed.
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// OperatorSettings is the entry point that OperatorSettingsRepository queries, Including
        /// the six element collections whose tables follow.
        /// </summary>
        internal virtual DbSet<efOperatorSetting> OperatorSettings { get; set; }
        internal virtual DbSet<efOperatorSettingsBoolElement> OperatorSettingsBoolElements { get; set; }
        internal virtual DbSet<efOperatorSettingsDatetimeElement> OperatorSettingsDatetimeElements { get; set; }
        internal virtual DbSet<efOperatorSettingsOidElement> OperatorSettingsOidElements { get; set; }
        internal virtual DbSet<efOperatorSettingsStringElement> OperatorSettingsStringElements { get; set; }
        internal virtual DbSet<efOperatorSettingsDoubleElement> OperatorSettingsDoubleElements { get; set; }
        internal virtual DbSet<efOperatorSettingsLongElement> OperatorSettingsLongElements { get; set; }

        /// <summary>
        /// The public sets below are filled by DbContext itself. Property names and entity type
        /// names do not always match; for example, efNoegler is exposed as AccessKey and
        /// efGyldighedsPerioder as ValidityPeriods.
        /// </summary>
        public virtual DbSet<efExceptionList> ExceptionList { get; set; }
        public virtual DbSet<efEffektiveAdgangsRettigheder> EffektiveAdgangsRettigheder { get; set; }
        public virtual DbSet<efNoegler> AccessKey { get; set; }
        public virtual DbSet<efGyldighedsPerioder> ValidityPeriods { get; set; }
        public virtual DbSet<efLanguages> Languages { get; set; }
        public virtual DbSet<efOperatorModuleEnablerName> OperatorModuleEnablerName { get; set; }
        public virtual DbSet<efOperatorGroupRights> OperatorGroupRights { get; set; }
        public virtual DbSet<efGeneralElement> GeneralElement { get; set; }
        public virtual DbSet<efPersonGroups> PersonGroups { get; set; }
        public virtual DbSet<efActiveTasks> ActiveTasks { get; set; }
        public virtual DbSet<efTaskActions> TaskActions { get; set; }
        public virtual DbSet<efTaskConditions> TaskConditions { get; set; }
        public virtual DbSet<efTasks> Tasks { get; set; }
        public virtual DbSet<efSecurity_V2> Security_V2 { get; set; }
        public virtual DbSet<efPersonGroupMembership> PersonGroupMembership { get; set; }
        public virtual DbSet<efPersoner> Personer { get; set; }
        public virtual DbSet<efPersonSearchNameSetup> PersonSearchNameSetup { get; set; }
        public virtual DbSet<efPersonPicturePathSetup> PersonPicturePathSetup { get; set; }

        public virtual DbSet<efPersonMasterFieldNaming> PersonMasterFieldNaming { get; set; }

        public virtual DbSet<efGatewayConnectors> GatewayConnectors { get; set; }

        public virtual DbSet<efGateways> Gateways { get; set; }

        public virtual DbSet<efModemSetups> ModemSetups { get; set; }

        /// <summary>
        /// This set must be internal because efWebAPISetup is an internal class; a public property
        /// of that type in this public class would not compile.
        /// </summary>
        internal virtual DbSet<efWebAPISetup> WebAPISetup { get; set; }
        public virtual DbSet<efDataExchangeResourceBridge> DataExchangeResourceBridge { get; set; }
        public virtual DbSet<efDataExchangeResourceLongElements> DataExchangeResourceLongElements { get; set; }
        public virtual DbSet<efDataExchangeResources> DataExchangeResources { get; set; }
        public virtual DbSet<efDataExchangeResourceStringElements> DataExchangeResourceStringElements { get; set; }
        public virtual DbSet<efOperatorGroups> OperatorGroups { get; set; }
        public virtual DbSet<efOperators> Operators { get; set; }
        public virtual DbSet<efOperatorGroupMembership> OperatorGroupMembership { get; set; }
        public virtual DbSet<efOperatorSessionConfigurations> OperatorSessionConfigurations { get; set; }
        public virtual DbSet<efLogSearchParameters> LogSearchParameters { get; set; }
        public virtual DbSet<efLogSearchSetups> LogSearchSetups { get; set; }
        public virtual DbSet<efOperatorSessionActiveWindows> OperatorSessionActiveWindows { get; set; }
        /// <summary>
        /// This set uses the same efDatabaseMaintenance type that LogDbContext exposes, so both
        /// contexts carry a set of it.
        /// </summary>
        public virtual DbSet<efDatabaseMaintenance> DatabaseMaintenance { get; set; }
        public virtual DbSet<efLicense> License { get; set; }
        public virtual DbSet<efSpecialDayCalendarPeriods> SpecialDayCalendarPeriods { get; set; }
        public virtual DbSet<efSpecialDayCalendars> SpecialDayCalendars { get; set; }
        public virtual DbSet<efSpecialDayCalendarPeriodTypes> SpecialDayCalendarPeriodTypes { get; set; }
        public virtual DbSet<efUndtagelsesPerioder> UndtagelsesPerioder { get; set; }
        /// <summary>
        /// Timetables, their periods, exception periods and exceptions are separate sets; related
        /// rows come back only through Include.
        /// </summary>
        public virtual DbSet<efTimetables> Timetables { get; set; }
        public virtual DbSet<efTimetablePeriods> TimetablePeriods { get; set; }
        public virtual DbSet<efTimetableExceptionPeriods> TimetableExceptionPeriods { get; set; }
        public virtual DbSet<efTimetableExceptions> TimetableExceptions { get; set; }
        public virtual DbSet<efSecurityTimetables> SecurityTimetables { get; set; }
        public virtual DbSet<efSecurityTimetableExceptions> SecurityTimetableExceptions { get; set; }
        public virtual DbSet<efSecurityTimetableLevels> SecurityTimetableLevels { get; set; }
        public virtual DbSet<efSecurityTimetableExceptionPeriods> SecurityTimetableExceptionPeriods { get; set; }
        public virtual DbSet<efGroupDoorAccessRights> GroupDoorAccessRights { get; set; }
        public virtual DbSet<efPersonDoorAccessRights> PersonDoorAccessRights { get; set; }
        public virtual DbSet<efControlPoints> ControlPoints { get; set; }
        public virtual DbSet<efControlPointAlarmSetup> ControlPointAlarmSetup { get; set; }


    }
}
