using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;
using System.Text;

namespace Syvoto.General.Management.Security
{
    /// <summary>
    /// Oversigt over tilgængelige rettigheder
    /// </summary>
    public enum PermissionEnum : int
    {
        /// <summary>
        /// Rettighed til at verificere rettigheder
        /// </summary>
        Security,
        /// <summary>
        /// Rettighed til at bruge systemvariabler
        /// </summary>
        Enviroment,
        /// <summary>
        /// Rettighed til at bruge filesystem dialoger
        /// </summary>
        FileDialog,
        /// <summary>
        /// Rettighed til at læse/skrive filer lokalt
        /// </summary>
        FileIO,
        /// <summary>
        /// Rettighed til at bruge registreringsdatabasen
        /// </summary>
        Registry,
        /// <summary>
        /// Rettighed til at læse og skrive til skærmen
        /// </summary>
        UserInterface,
        /// <summary>
        /// Rettighed til at læse og skrive DNS info
        /// </summary>
        Dns,
        /// <summary>
        /// Rettighed til at læse og skrive til SQL databaser
        /// </summary>
        Sql,
        /// <summary>
        /// Rettighed til at læse programmets sikkerhedszone
        /// </summary>
        ZoneIdentity,
        /// <summary>
        /// Rettighed til indlæsning af DLLer
        /// </summary>
        Execution,
        /// <summary>
        /// Rettighed til at verificerer rettigheder
        /// </summary>
        Assertion,
        /// <summary>
        /// Rettighed til at styre en trådning
        /// </summary>
        ControlThread,
        /// <summary>
        /// Rettighed til at håndtere belastningen
        /// </summary>
        ControlPolicy,
        /// <summary>
        /// Rettighed til at sende data via netværk
        /// </summary>
        SerializationFormatter,
        /// <summary>
        /// Rettighed til at sende data via sockets
        /// </summary>
        RemotingConfiguration
    }

    /// <summary>
    /// Sikkerheds klasse til at styre programmets rettigheder
    /// </summary>
    public class PermissionChecker
    {
        #region Private variable

        /// <summary>
        /// Set only at the end of the constructor. AllInfo and ToString test it before reporting
        /// anything.
        /// </summary>
        private readonly bool m_Initalized;
        /// <summary>
        /// Holds exactly one Permission per PermissionEnum value. Each Permission runs its Demand
        /// when it is constructed.
        /// </summary>
        private readonly Dictionary<PermissionEnum, Permission> m_PermissionList = new Dictionary<PermissionEnum, Permission>();
        /// <summary>
        /// Stays NoZone unless ZoneIdentity is granted and a Zone is found in the assembly
        /// evidence.
        /// </summary>
        private readonly SecurityZone m_SecurityZone = SecurityZone.NoZone;
        /// <summary>
        /// Starts true and can only be cleared, by TestPermissions.
        /// </summary>
        private bool m_AllGranted = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Konstruktøren indlæser med default tilladelser
        /// og afgør om alle tilladelser er opnået
        /// </summary>
        public PermissionChecker()
        {
            // Opret tilladelserne
            m_PermissionList.Add(PermissionEnum.Execution, new Permission(PermissionEnum.Execution));
            // Adding the same key twice would make Dictionary.Add throw, so each enum value must
            // appear only once here.
            m_PermissionList.Add(PermissionEnum.UserInterface, new Permission(PermissionEnum.UserInterface));
            m_PermissionList.Add(PermissionEnum.Assertion, new Permission(PermissionEnum.Assertion));
            m_PermissionList.Add(PermissionEnum.ControlThread, new Permission(PermissionEnum.ControlThread));
            m_PermissionList.Add(PermissionEnum.ControlPolicy, new Permission(PermissionEnum.ControlPolicy));
            m_PermissionList.Add(PermissionEnum.SerializationFormatter, new Permission(PermissionEnum.SerializationFormatter));
            m_PermissionList.Add(PermissionEnum.RemotingConfiguration, new Permission(PermissionEnum.RemotingConfiguration));
            m_PermissionList.Add(PermissionEnum.Security, new Permission(PermissionEnum.Security));
            m_PermissionList.Add(PermissionEnum.ZoneIdentity, new Permission(PermissionEnum.ZoneIdentity));
            m_PermissionList.Add(PermissionEnum.Registry, new Permission(PermissionEnum.Registry));
            m_PermissionList.Add(PermissionEnum.FileIO, new Permission(PermissionEnum.FileIO));
            m_PermissionList.Add(PermissionEnum.FileDialog, new Permission(PermissionEnum.FileDialog));
            m_PermissionList.Add(PermissionEnum.Enviroment, new Permission(PermissionEnum.Enviroment));
            m_PermissionList.Add(PermissionEnum.Dns, new Permission(PermissionEnum.Dns));
            m_PermissionList.Add(PermissionEnum.Sql, new Permission(PermissionEnum.Sql));

            // This must run after all entries are added, because it reads the Granted results
            // computed in each Permission constructor.
            TestPermissions();

            // Bestem op hvilken zone programmet er lokaliseret til.
            if (CheckPermissionGranted(PermissionEnum.ZoneIdentity))
            {
                // The zone is looked up only when the ZoneIdentity demand succeeded. Otherwise
                // m_SecurityZone keeps NoZone.
                m_SecurityZone = GetSecurityZone();
            }

            // Set last, so that a throw from a Permission constructor never leaves an object
            // marked as initialised.
            m_Initalized = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Afgør om alle tilladelser er opnået.
        /// </summary>
        public bool AllGranted
        {
            get
            {
                return m_AllGranted;
            }
        }

        /// <summary>
        /// Samler alle oplysninger om permission de enkelte permission typer (via ToString())
        /// </summary>
        public string AllInfo
        {
            get
            {
                // The output has one line per permission, in dictionary order, in the form
                // produced by Permission.ToString.
                if (m_Initalized)
                {
                    StringBuilder infoOutput = new StringBuilder();

                    foreach (Permission permission in m_PermissionList.Values)
                    {
                        infoOutput.AppendLine(permission.ToString());
                    }

                    return infoOutput.ToString();

                }
                else
                {
                    return "Klassen er ikke korrekt initaliseret";
                }
            }
        }

        /// <summary>
        /// Holder oplysninger om programmets sikkerhedszone de er:
        /// Internet, Intranet, MyComputer no zone og Tursted sites
        /// </summary>
        public string Zone
        {
            get
            {
                string ZoneName = "Ikke fundet";

                // NoZone is reported as the not-found text rather than by its enum name.
                if (m_SecurityZone != SecurityZone.NoZone)
                {
                    ZoneName = m_SecurityZone.ToString();
                }

                return ZoneName;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Afgør om programmet er tiladt at bruge en given type rettighed.
        /// </summary>
        /// <param name="permission">Type (PermissionEnum)</param>
        /// <returns>TRUE - Rettighed er givet</returns>
        public bool CheckPermissionGranted(PermissionEnum permission)
        {

            bool Succes = false;

            try
            {
                Permission findHit;

                // Returns false for any enum value that was not added to the list.
                if (m_PermissionList.TryGetValue(permission, out findHit))
                {
                    Succes = findHit.Granted;
                }
            }
            catch
            {
                // Ignorer fejl.
            }

            return Succes;
        }

        /// <summary>
        /// Metoden veriferer permission og giver besked om evt. fejl.
        /// </summary>
        /// <returns>Besked om navn på evt. rettigheder som ikke er givet</returns>
        public override string ToString()
        {
            // If every permission is granted, this returns an empty string.
            if (m_Initalized)
            {
                StringBuilder infoOutput = new StringBuilder();

                foreach (Permission permission in m_PermissionList.Values)
                {
                    if (!permission.Granted)
                    {
                        infoOutput.AppendLine(
                            String.Format("{0} rettigheder ikke opnået", permission.Type));
                    }
                }

                return infoOutput.ToString();
            }
            else
            {
                return "Klassen er ikke korrekt initaliseret";
            }
        }

        /// <summary>
        /// Metoden holder beskrivelser af enumptypen PermissionEnum
        /// </summary>
        /// <param name="Type">Enumtype</param>
        /// <returns>Længere beskrivelse</returns>
        public static string Description(PermissionEnum Type)
        {
            string Output = string.Empty;

            // Security and Assertion share the same description text.
            switch (Type)
            {
                case PermissionEnum.Security:
                    Output = "Check af rettigheder.";
                    break;

                case PermissionEnum.Execution:
                    Output = "Rettighed til at eksekvere programmet.";
                    break;

                case PermissionEnum.Assertion:
                    Output = "Check af rettigheder.";
                    break;
                case PermissionEnum.ControlThread:
                    Output = "Rettigheder til at eksekvere tråde.";
                    break;
                case PermissionEnum.ControlPolicy:
                    Output = "Ændring af de gældende rettigheder.";
                    break;
                case PermissionEnum.SerializationFormatter:
                    Output = "Sende data serielt (Klient <-> server).";
                    break;
                case PermissionEnum.RemotingConfiguration:
                    Output = "Fjernstyring af programmer.";
                    break;
                case PermissionEnum.Enviroment:
                    Output = "Check af systemvariabler.";
                    break;
                case PermissionEnum.FileDialog:
                    Output = "Valg af filer ved hjælp af en fildialog.";
                    break;
                case PermissionEnum.FileIO:
                    Output = "Læsning og skrivning af filer lokalt.";
                    break;
                case PermissionEnum.Registry:
                    Output = "Læsning  og skrivning i registreringsdatabasen.";
                    break;
                case PermissionEnum.UserInterface:
                    Output = "Skrivning til skærmen.";
                    break;
                case PermissionEnum.Dns:
                    Output = "Læsning af DNS adresser.";
                    break;
                case PermissionEnum.Sql:
                    Output = "Læsning  og skrivning i database.";
                    break;
                case PermissionEnum.ZoneIdentity:
                    Output = "Check af programmets sikkerheds zone.";
                    break;
                // The default case is reached only for values outside the declared enum members.
                default:
                    Output = String.Format("Ukendt: {0}", Type.ToString());
                    break;
            }

            return Output;
        }

        #endregion

        #region Private methods

        private void TestPermissions()
        {
            // Lav et tjek på alle rettigheder
            foreach (Permission permission in m_PermissionList.Values)
            {
                // A single failed demand makes AllGranted false for the whole checker.
                if (!permission.Granted)
                {
                    m_AllGranted = false;
                }
            }
        }

        /// <summary>
        /// Bestem hvilken zone programmet kører i.
        /// </summary>
        /// <returns>Zone placeringen</returns>
        private SecurityZone GetSecurityZone()
        {
            System.Security.SecurityZone Zone = System.Security.SecurityZone.NoZone;

            try
            {
                // The loop reads host evidence items and keeps the first one that is a Zone. Any
                // exception falls back to NoZone.
                System.Collections.IEnumerator Enumerator = Assembly.GetExecutingAssembly().Evidence.GetHostEnumerator();

                while (Enumerator.MoveNext())
                {
                    System.Security.Policy.Zone zoneFound = Enumerator.Current as System.Security.Policy.Zone;
                    if (zoneFound != null)
                    {
                        Zone = zoneFound.SecurityZone;
                        break;
                    }
                }
            }
            catch
            {
                // Ignorer fejl.
            }

            return Zone;
        }

        #endregion
    }

    /// <summary>
    /// Holder oplysninger om tilladelser
    /// </summary>
    internal class Permission
    {
        /// <summary>
        /// The code-access permission object built for this type, used only by Check.
        /// </summary>
        private readonly PermissionEnum m_Type;
        private readonly CodeAccessPermission m_Permission;
        private bool m_Granted;
        private string m_Message = String.Empty;

        /// <summary>
        /// Detaljeret fejlbesked
        /// </summary>
        public string Message
        {
            get { return m_Message; }
        }

        /// <summary>
        /// Om tilladelsen er opnået
        /// </summary>
        public bool Granted
        {
            get { return m_Granted; }
        }

        /// <summary>
        /// Type (enum -> string værdi)
        /// </summary>
        public string Type
        {
            get
            {
                return m_Type.ToString();
            }
        }

        /// <summary>
        /// Information om programmets sikkerhedstilladelse.
        /// </summary>
        /// <param name="type">Tilladelse</param>
        public Permission(PermissionEnum type)
        {
            m_Type = type;

            // Security demands every SecurityPermission flag at once, and UserInterface demands
            // only safe top-level windows. The remaining types demand unrestricted state.
            switch (m_Type)
            {
                case PermissionEnum.Security:
                    m_Permission = new SecurityPermission(SecurityPermissionFlag.AllFlags);
                    break;

                case PermissionEnum.Execution:
                    m_Permission = new SecurityPermission(SecurityPermissionFlag.Execution);
                    break;

                case PermissionEnum.Assertion:
                    m_Permission = new SecurityPermission(SecurityPermissionFlag.Assertion);
                    break;
                case PermissionEnum.ControlThread:
                    m_Permission = new SecurityPermission(SecurityPermissionFlag.ControlThread);
                    break;
                case PermissionEnum.ControlPolicy:
                    m_Permission = new SecurityPermission(SecurityPermissionFlag.ControlPolicy);
                    break;
                case PermissionEnum.SerializationFormatter:
                    m_Permission = new SecurityPermission(SecurityPermissionFlag.SerializationFormatter);
                    break;
                case PermissionEnum.RemotingConfiguration:
                    m_Permission = new SecurityPermission(SecurityPermissionFlag.RemotingConfiguration);
                    break;
                case PermissionEnum.Enviroment:
                    m_Permission = new EnvironmentPermission(PermissionState.Unrestricted);
                    break;
                case PermissionEnum.FileDialog:
                    m_Permission = new FileDialogPermission(PermissionState.Unrestricted);
                    break;
                case PermissionEnum.FileIO:
                    m_Permission = new FileIOPermission(PermissionState.Unrestricted);
                    break;
                case PermissionEnum.Registry:
                    m_Permission = new RegistryPermission(PermissionState.Unrestricted);
                    break;
                case PermissionEnum.UserInterface:
                    m_Permission = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);
                    break;
                case PermissionEnum.Dns:
                    m_Permission = new DnsPermission(PermissionState.Unrestricted);
                    break;
                case PermissionEnum.Sql:
                    m_Permission = new System.Data.SqlClient.SqlClientPermission(PermissionState.Unrestricted);
                    break;
                case PermissionEnum.ZoneIdentity:
                    m_Permission = new ZoneIdentityPermission(PermissionState.Unrestricted);
                    break;
                default:
                    // An undefined enum value throws here. That exception is not caught in the
                    // PermissionChecker constructor.
                    throw new ArgumentException(String.Format("Ukendt type {0}", m_Type));
            }

            // Undersøg rettigheder
            Check();
        }

        /// <summary>
        /// Giver resultatet af permission med fejlinformation
        /// </summary>
        /// <returns>Information</returns>
        public override string ToString()
        {
            StringBuilder Output = new StringBuilder();

            string resultTxt = Granted ? "OK" : "Fejlet";

            Output.AppendFormat("{0}...{1}", m_Type.ToString(), resultTxt);

            if (!Granted)
            {
                Output.AppendFormat(" ({0})", Message);
            }

            return Output.ToString();
        }

        /// <summary>
        /// Undersøger om en given tilladelse er opnået
        /// </summary>
        private void Check()
        {
            // Demand walks the call stack. Any caller without the permission raises
            // SecurityException, which is recorded instead of rethrown. Other exception types
            // propagate.
            try
            {
                // Giv et input til "sikkerhedsmotoren" ..
                m_Permission.Demand();
                m_Granted = true;
            }
            catch (SecurityException securityException)
            {
                m_Granted = false;
                m_Message = GetExceptionMessage(securityException);
            }
        }

        private string GetExceptionMessage(SecurityException se)
        {
            string Output = String.Empty;

            try
            {
                // Only the permission type is reported. If it is null, the message stays empty.
                if (se.PermissionType != null)
                {
                    Output += String.Format("Type = {0}", se.PermissionType);
                }
            }
            catch
            {
                // Ignorer fejl.

            }

            return Output;
        }
    }
}
