using System;
using hnetcfgXP;
using Syvoto.SharedLibrary.Tracing;


namespace Syvoto.General.Management.Security
{
    /// <summary>
    /// XPFirewall class implements IWindowsFirewall
    /// </summary>
    public class XPFirewall : IWindowsFirewall
    {
        INetFwProfile m_FirewallProfile;
        bool m_Disposed;                                      // if object disposed

        /// <summary>
        /// XPFirewall class constructor.
        /// </summary>
        internal XPFirewall()
        {
            // As in VistaFirewall, a failed Initialize throws, so a constructed instance holds a
            // profile until Dispose.
            FW_ERROR_CODE Result = Initialize();
            if (Result != FW_ERROR_CODE.FW_NOERROR)
            {
                throw new OpenFirewallFailedException(Result);
            }
        }

        /// <summary>
        /// IWindowsFirewall Dispose.
        /// </summary>
        public void Dispose()
        {
            // call dispose
            if (!m_Disposed)
            {
                Uninitialize();
                m_Disposed = true;
            }
        }


        #region --- public functions ------------------------------------------

        /// <summary>
        /// Retrieve rule configuration within current active profile of firewall API.
        /// </summary>
        /// <param name="FirewallRule">firewall rule</param>
        /// <param name="Configuration">rule configuration</param>
        /// <returns>FW_ERROR_CODE</returns>
        public FW_ERROR_CODE IsRuleEnabled(IFirewallRule FirewallRule, out RuleConfiguration Configuration)
        {
            Configuration = RuleConfiguration.NotFound;

            // check params
            if (!FirewallRule.IsValid)
            {
                return FW_ERROR_CODE.FW_ERR_INVALID_ARG;
            }

            // profile should be initialized
            if (m_FirewallProfile == null)
            {
                return FW_ERROR_CODE.FW_ERR_INITIALIZED;
            }

            // check if port or app type
            if (FirewallRule is FirewallApplicationRule)
            {
                return IsAppRuleEnabled(FirewallRule as FirewallApplicationRule, out Configuration);
            }
            else if (FirewallRule is FirewallPortRule)
            {
                return IsPortRuleEnabled(FirewallRule as FirewallPortRule, out Configuration);
            }

            return FW_ERROR_CODE.FW_ERR_UNKNOWN;
        }

        /// <summary>
        /// Add new FirewallRule to current active profile of firewall API.
        /// </summary>
        /// <param name="FirewallRule">firewall rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        public FW_ERROR_CODE AddRule(IFirewallRule FirewallRule)
        {
            // check params
            if (!FirewallRule.IsValid)
            {
                return FW_ERROR_CODE.FW_ERR_INVALID_ARG;
            }

            // profile should be initialized
            if (m_FirewallProfile == null)
            {
                return FW_ERROR_CODE.FW_ERR_INITIALIZED;
            }

            // check if port or app type
            if (FirewallRule is FirewallApplicationRule)
            {
                return AddAppRule(FirewallRule as FirewallApplicationRule);
            }
            else if (FirewallRule is FirewallPortRule)
            {
                return AddPortRule(FirewallRule as FirewallPortRule);
            }

            return FW_ERROR_CODE.FW_ERR_UNKNOWN;
        }

        /// <summary>
        /// Remove existing FirewallRule from current profile of firewall API.
        /// </summary>
        /// <param name="FirewallRule">firewall rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        public FW_ERROR_CODE RemoveRule(IFirewallRule FirewallRule)
        {
            // check params
            if (!FirewallRule.IsValid)
            {
                return FW_ERROR_CODE.FW_ERR_INVALID_ARG;
            }

            // profile should be initialized
            if (m_FirewallProfile == null)
            {
                return FW_ERROR_CODE.FW_ERR_INITIALIZED;
            }

            // check if port or app type
            if (FirewallRule is FirewallApplicationRule)
            {
                return RemoveAppRule(FirewallRule as FirewallApplicationRule);
            }
            else if (FirewallRule is FirewallPortRule)
            {
                return RemovePortRule(FirewallRule as FirewallPortRule);
            }

            return FW_ERROR_CODE.FW_ERR_UNKNOWN;
        }

        /// <summary>
        /// Persists a FirewallRule.
        /// </summary>
        /// <param name="FirewallRule">firewall rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        public FW_ERROR_CODE PersistRule(IFirewallRule FirewallRule)
        {
            // The legacy firewall keeps no per-rule policy, so Persist is a no-op that always
            // reports success.
            return FW_ERROR_CODE.FW_NOERROR;
        }

        /// <summary>
        /// Persists a FirewallRule.
        /// </summary>
        /// <param name="FirewallRule">firewall rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        public FW_ERROR_CODE PersistRuleToDefaultPolicy(IFirewallRule FirewallRule)
        {
            return FW_ERROR_CODE.FW_NOERROR;
        }

        #endregion


        #region --- internal functions ----------------------------------------

        /// <summary>
        ///  Initialize object.
        /// </summary>
        /// <returns>FW_ERROR_CODE</returns>
        internal FW_ERROR_CODE Initialize()
        {
            if (m_FirewallProfile != null)
            {
                return FW_ERROR_CODE.FW_ERR_INITIALIZED;
            }

            // retrieve INetFwMgr
            INetFwMgr FwMgr = null;
            FwMgr = (INetFwMgr)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("{304CE942-6E39-40D8-943A-B913C40C9CD4}")));

            if (FwMgr == null)
            {
                return FW_ERROR_CODE.FW_ERR_CREATE_SETTING_MANAGER;
            }

            // retrive INetFwPolicy
            INetFwPolicy FwPolicy = FwMgr.LocalPolicy;
            if (FwPolicy == null)
            {
                return FW_ERROR_CODE.FW_ERR_LOCAL_POLICY;
            }

            // get profie
            try
            {
                m_FirewallProfile = FwPolicy.GetProfileByType(FwMgr.CurrentProfileType);
            }
            catch
            {
                return FW_ERROR_CODE.FW_ERR_PROFILE;
            }

            return FW_ERROR_CODE.FW_NOERROR;
        }

        /// <summary>
        /// Release profile object.
        /// </summary>
        /// <returns>FW_ERROR_CODE</returns>
        FW_ERROR_CODE Uninitialize()
        {
            m_FirewallProfile = null;
            return FW_ERROR_CODE.FW_NOERROR;
        }

        #endregion


        #region --- application rule ------------------------------------------

        /// <summary>
        /// Retrieve if application rule is enabled.
        /// </summary>
        /// <param name="AppRule">application rule</param>
        /// <param name="Configuration">status</param>
        /// <returns>FW_ERROR_CODE</returns>
        FW_ERROR_CODE IsAppRuleEnabled(FirewallApplicationRule AppRule, out RuleConfiguration Configuration)
        {
            Configuration = RuleConfiguration.NotFound;

            // retrieve authorized applications from firewall
            INetFwAuthorizedApplications FwAuthorizedApps = m_FirewallProfile.AuthorizedApplications;
            if (FwAuthorizedApps == null)
            {
                return FW_ERROR_CODE.FW_ERR_AUTH_APPLICATIONS;
            }

            try
            {
                // retrieve authorized application from item indexer
                INetFwAuthorizedApplication AuthApp = FwAuthorizedApps.Item(AppRule.ProcessImageFileName);
                if (AuthApp == null)
                {
                    return FW_ERROR_CODE.FW_ERR_APPLICATION_ITEM;
                }

                // check rule's name match
                if (AuthApp.Name == AppRule.Name)
                {
                    // set configuration
                    Configuration = (AuthApp.Enabled) ? RuleConfiguration.Exists : RuleConfiguration.PolicyNotValidated;
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                // do nothing
            }

            return FW_ERROR_CODE.FW_NOERROR;
        }


        /// <summary>
        /// Add new application FirewallRule.
        /// </summary>
        /// <param name="AppRule">application rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        FW_ERROR_CODE AddAppRule(FirewallApplicationRule AppRule)
        {
            RuleConfiguration Configuration;
            FW_ERROR_CODE Result = IsAppRuleEnabled(AppRule, out Configuration);
            if (Result != FW_ERROR_CODE.FW_NOERROR)
            {
                return Result;
            }

            // A disabled entry (PolicyNotValidated) is also added again, with the new entry
            // enabled by its default.
            if (Configuration != RuleConfiguration.Exists)
            {
                // retrieve authorized applications from firewall
                INetFwAuthorizedApplications FwAuthorizedApps = m_FirewallProfile.AuthorizedApplications;
                if (FwAuthorizedApps == null)
                {
                    return FW_ERROR_CODE.FW_ERR_AUTH_APPLICATIONS;
                }

                // prepare fw rule
                Type T = Type.GetTypeFromCLSID(new Guid("{EC9846B3-2762-4A6B-A214-6ACB603462D2}"));
                INetFwAuthorizedApplication AuthApp = (INetFwAuthorizedApplication)Activator.CreateInstance(T);
                if (AuthApp == null)
                {
                    return FW_ERROR_CODE.FW_ERR_CREATE_APP_INSTANCE;
                }

                AuthApp.Name = AppRule.Name;
                AuthApp.ProcessImageFileName = AppRule.ProcessImageFileName;

                try
                {
                    // add rule
                    FwAuthorizedApps.Add(AuthApp);
                }
                catch
                {
                    return FW_ERROR_CODE.FW_ERR_ADD_TO_COLLECTION;
                }
            }

            return FW_ERROR_CODE.FW_NOERROR;
        }

        /// <summary>
        /// Remove application FirewallRule.
        /// </summary>
        /// <param name="AppRule">application rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        FW_ERROR_CODE RemoveAppRule(FirewallApplicationRule AppRule)
        {
            RuleConfiguration Configuration;
            FW_ERROR_CODE Result = IsAppRuleEnabled(AppRule, out Configuration);
            if (Result != FW_ERROR_CODE.FW_NOERROR)
            {
                return Result;
            }

            // Only an enabled entry with a matching name is removed; a disabled one is left as it
            // is.
            if (Configuration == RuleConfiguration.Exists)
            {

                // retrieve authorized applications from firewall
                INetFwAuthorizedApplications FwAuthorizedApps = m_FirewallProfile.AuthorizedApplications;
                if (FwAuthorizedApps == null)
                {
                    return FW_ERROR_CODE.FW_ERR_AUTH_APPLICATIONS;
                }

                // remove rule
                try
                {
                    FwAuthorizedApps.Remove(AppRule.ProcessImageFileName);
                }
                catch
                {
                    return FW_ERROR_CODE.FW_ERR_REMOVE_FROM_COLLECTION;
                }
            }

            return FW_ERROR_CODE.FW_NOERROR;
        }

        #endregion


        #region --- port rule -------------------------------------------------

        /// <summary>
        /// Retrieve if port rule is enabled.
        /// </summary>
        /// <param name="PortRule">Tcp/Udp rule</param>
        /// <param name="Configuration">status</param>
        /// <returns>FW_ERROR_CODE</returns>
        FW_ERROR_CODE IsPortRuleEnabled(FirewallPortRule PortRule, out RuleConfiguration Configuration)
        {
            return IsPortRuleEnabled(PortRule.Name,
                                      PortRule.LocalPort,
                                      ConvertFrom(PortRule.Transport),
                                      out Configuration);
        }

        /// <summary>
        /// Retrieve if port rule is enabled.
        /// </summary>
        /// <param name="RuleName">port rule name</param>
        /// <param name="LocalPort">local port</param>
        /// <param name="IpProtocol">protocol</param>
        /// <param name="Configuration">status</param>
        /// <returns>FW_ERROR_CODE</returns>
        FW_ERROR_CODE IsPortRuleEnabled(string RuleName,
                                         Int32 LocalPort,
                                         NET_FW_IP_PROTOCOL_ IpProtocol,
                                         out RuleConfiguration Configuration)
        {
            Configuration = RuleConfiguration.NotFound;

            // retrieve open ports from firewall
            INetFwOpenPorts FwOpenedPorts = m_FirewallProfile.GloballyOpenPorts;
            if (FwOpenedPorts == null)
            {
                return FW_ERROR_CODE.FW_ERR_GLOBAL_OPEN_PORTS;
            }

            try
            {
                // retrieve local port 
                INetFwOpenPort FwOpenedPort = FwOpenedPorts.Item(LocalPort, IpProtocol);

                // check rule's name match
                if (FwOpenedPort != null && FwOpenedPort.Name == RuleName)
                {
                    // set configuration
                    Configuration = (FwOpenedPort.Enabled) ? RuleConfiguration.Exists : RuleConfiguration.PolicyNotValidated;
                }
            }
            catch (System.IO.FileNotFoundException)
            {
                // do nothing
            }

            return FW_ERROR_CODE.FW_NOERROR;
        }

        /// <summary>
        /// Add new port FirewallRule.
        /// </summary>
        /// <param name="PortRule">Tcp/Udp rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        FW_ERROR_CODE AddPortRule(FirewallPortRule PortRule)
        {
            return AddPortRule(PortRule.Name, PortRule.LocalPort, ConvertFrom(PortRule.Transport));
        }

        /// <summary>
        /// Add new port FirewallRule.
        /// </summary>
        /// <param name="RuleName">port rule name</param>
        /// <param name="LocalPort">local port</param>
        /// <param name="IpProtocol">protocol</param>
        /// <returns>FW_ERROR_CODE</returns>
        FW_ERROR_CODE AddPortRule(string RuleName,
                                   Int32 LocalPort,
                                   NET_FW_IP_PROTOCOL_ IpProtocol)
        {
            RuleConfiguration Configuration;
            FW_ERROR_CODE Result = IsPortRuleEnabled(RuleName, LocalPort, IpProtocol, out Configuration);
            if (Result != FW_ERROR_CODE.FW_NOERROR)
            {
                return Result;
            }

            // Unlike AddAppRule, an existing enabled port is reported as FW_ERR_SAME_PORT_EXIST
            // rather than success.
            if (Configuration != RuleConfiguration.Exists)
            {
                // retrieve open ports from firewall
                INetFwOpenPorts FwOpenPorts = m_FirewallProfile.GloballyOpenPorts;
                if (FwOpenPorts == null)
                {
                    return FW_ERROR_CODE.FW_ERR_GLOBAL_OPEN_PORTS;
                }

                // prepare fw rule
                Type T = Type.GetTypeFromCLSID(new Guid("{0CA545C6-37AD-4A6C-BF92-9F7610067EF5}"));
                INetFwOpenPort FwPort = (INetFwOpenPort)Activator.CreateInstance(T);
                if (FwPort == null)
                {
                    return FW_ERROR_CODE.FW_ERR_CREATE_PORT_INSTANCE;
                }

                FwPort.Name = RuleName;
                FwPort.Port = LocalPort;
                FwPort.Protocol = IpProtocol;

                try
                {
                    // add rule
                    FwOpenPorts.Add(FwPort);
                }
                catch
                {
                    return FW_ERROR_CODE.FW_ERR_ADD_TO_COLLECTION;
                }
            }
            else
            {
                return FW_ERROR_CODE.FW_ERR_SAME_PORT_EXIST;
            }

            return FW_ERROR_CODE.FW_NOERROR;
        }

        /// <summary>
        /// Remove port FirewallRule.
        /// </summary>
        /// <param name="PortRule">Tcp/Udp rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        FW_ERROR_CODE RemovePortRule(FirewallPortRule PortRule)
        {
            return RemovePortRule(PortRule.Name, PortRule.LocalPort, ConvertFrom(PortRule.Transport));
        }

        /// <summary>
        /// Remove port FirewallRule.
        /// </summary>
        /// <param name="RuleName">port rule name</param>
        /// <param name="LocalPort">local port</param>
        /// <param name="IpProtocol">protocol</param>
        /// <returns>FW_ERROR_CODE</returns>
        FW_ERROR_CODE RemovePortRule(string RuleName,
                                      Int32 LocalPort,
                                      NET_FW_IP_PROTOCOL_ IpProtocol)
        {
            RuleConfiguration Configuration;
            FW_ERROR_CODE Result = IsPortRuleEnabled(RuleName, LocalPort, IpProtocol, out Configuration);
            if (Result != FW_ERROR_CODE.FW_NOERROR)
            {
                return Result;
            }

            if (Configuration == RuleConfiguration.Exists)
            {

                // retrieve open ports from firewall
                INetFwOpenPorts FwOpenPorts = m_FirewallProfile.GloballyOpenPorts;
                if (FwOpenPorts == null)
                {
                    return FW_ERROR_CODE.FW_ERR_GLOBAL_OPEN_PORTS;
                }

                // remove rule
                try
                {
                    // Removal is by port and protocol, matching the key used to look the port up.
                    FwOpenPorts.Remove(LocalPort, IpProtocol);
                }
                catch
                {
                    return FW_ERROR_CODE.FW_ERR_REMOVE_FROM_COLLECTION;
                }
            }

            return FW_ERROR_CODE.FW_NOERROR;
        }

        #endregion


        #region --- private functions -----------------------------------------

        /// <summary>
        /// Convert from enum value to FW 
        /// </summary>
        /// <param name="Transport"></param>
        /// <returns></returns>
        internal static NET_FW_IP_PROTOCOL_ ConvertFrom(IPTransport Transport)
        {
            // convert from value to enum
            NET_FW_IP_PROTOCOL_ e;

            switch (Transport)
            {
                case IPTransport.Udp:
                    e = NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP;
                    break;

                case IPTransport.Tcp:
                // The legacy open-port list takes one protocol per entry, so Any opens TCP only.
                case IPTransport.Any:
                    // by default use TCP
                    e = NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
                    break;

                default:
                    SyvotoTrace.Tracer.TraceError("XPFirewall::ConvertFrom  Unsupported transport  {0}", Transport.ToString());
                    throw new NotSupportedException(
                        string.Format("XPFirewall::ConvertFrom  Unsupported transport  {0}", 
                        Transport.ToString()));
            }

            return e;
        }

        #endregion
    }
}
