using hnetcfgW7;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Syvoto.SharedLibrary.TypeExtensions;
using Syvoto.SharedLibrary.Tracing;


namespace Syvoto.General.Management.Security
{
    /// <summary>
    /// VistaFirewall class implements IWindowsFirewall
    /// </summary>
    /// <remarks>This class is meant to be used on Vista only.
    /// </remarks>
    public class VistaFirewall : IWindowsFirewall
    {
        /// <summary>
        /// Set once by Dispose; a second Dispose call then does nothing.
        /// </summary>
        bool           m_Disposed;                                      // if object disposed
        INetFwProfile  m_FirewallProfile;
        INetFwPolicy2  m_VistaPolicy;
        NET_FW_PROFILE_TYPE2_? m_VistaProfile;

        internal VistaFirewall()
        {
            // A failed Initialize throws from the constructor, so a constructed instance always
            // holds a profile object.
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
            // Set before validation so that the out parameter is assigned on every return path,
            // including the invalid-argument path.
            Configuration = RuleConfiguration.NotFound;
            if (!FirewallRule.IsValid)
            {
                return FW_ERROR_CODE.FW_ERR_INVALID_ARG;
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
        /// Add new FirewallRule.
        /// </summary>
        /// <param name="FirewallRule">firewall rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        public FW_ERROR_CODE AddRule(IFirewallRule FirewallRule)
        {
            if (!FirewallRule.IsValid)
            {
                return FW_ERROR_CODE.FW_ERR_INVALID_ARG;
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
        /// Remove FirewallRule
        /// </summary>
        /// <param name="FirewallRule">firewall rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        ///<remarks>
        /// This function should only be called at uninstall time and is used because it's
        /// not possible to retrieve FirewallRules set on other profiles than the current active
        /// one since Vista uses the notion  of policies for its firewall rules.
        /// </remarks>
        public FW_ERROR_CODE RemoveRule(IFirewallRule FirewallRule)
        {
            if (!FirewallRule.IsValid)
            {
                return FW_ERROR_CODE.FW_ERR_INVALID_ARG;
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
        /// Update a par of the existing FirewallRule
        /// wich should include only policy information at the beginning
        /// </summary>
        /// <param name="FirewallRule">firewall rule - should be an existing rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        public FW_ERROR_CODE PersistRule(IFirewallRule FirewallRule)
        {
            if (!FirewallRule.IsValid)
            {
                return FW_ERROR_CODE.FW_ERR_INVALID_ARG;
            }

            // check if port or app type
            if (FirewallRule is FirewallApplicationRule)
            {
                return PersistAppRule(FirewallRule as FirewallApplicationRule);
            }
            else if (FirewallRule is FirewallPortRule)
            {
                return PersistPortRule(FirewallRule as FirewallPortRule);
            }

            return FW_ERROR_CODE.FW_ERR_UNKNOWN;
        }

        /// <summary>
        /// Create a new FirewallRule specifying an other default policy rule instead
        /// of using the one already associated with the FirewallRule object
        /// </summary>
        /// <param name="FirewallRule">firewall rule - should be an existing rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        public FW_ERROR_CODE PersistRuleToDefaultPolicy(IFirewallRule FirewallRule)
        {
            // This replaces the policy on the caller's rule object, and the change stays on that
            // object after the call returns.
            FirewallRule.Policy = SecFactory.CreateDefaultPolicy();
            return PersistRule(FirewallRule);
        }

        #endregion


        #region --- internal functions ----------------------------------------

        /// <summary>
        /// Initialize object.
        /// </summary>
        /// <returns>FW_ERROR_CODE</returns>
        internal FW_ERROR_CODE Initialize()
        {
            // A second Initialize on a live instance is reported as FW_ERR_INITIALIZED rather than
            // replacing the profile.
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
                // The legacy profile is still required here: a failure to read it fails
                // initialization even though the rule methods only use m_VistaPolicy.
                m_FirewallProfile = FwPolicy.GetProfileByType(FwMgr.CurrentProfileType);
            }
            catch
            {
                return FW_ERROR_CODE.FW_ERR_PROFILE;
            }

            // try to retrieve the policy 2 for Vista support
            try
            {
                // Any failure here is swallowed, leaving m_VistaPolicy null; every rule method
                // after that fails or throws on its first use of m_VistaPolicy.
                Type T = Type.GetTypeFromProgID("HNetCfg.FwPolicy2");
                m_VistaPolicy = (INetFwPolicy2)Activator.CreateInstance(T);

                // get the current active profile - see NET_FW_PROFILE_TYPE2_enum
                m_VistaProfile = (NET_FW_PROFILE_TYPE2_)m_VistaPolicy.CurrentProfileTypes;
            }
            catch
            {
                // don't fail if the firewall is used on an OS that doesn't support Vista policies
            }

            return FW_ERROR_CODE.FW_NOERROR;
        }

        /// <summary>
        /// Release profile object.
        /// </summary>
        /// <returns>FW_ERROR_CODE</returns>
        FW_ERROR_CODE Uninitialize()
        {
            // Only the profile reference is dropped; m_VistaPolicy is left as it is.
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

            // look for rule
            INetFwRule FwRule = null;
            if ( FindAppRule(AppRule, out FwRule))
            {
                Configuration = GetRuleConfiguration(FwRule, AppRule.Policy);
            }

            // A missing rule is not an error: the result is FW_NOERROR with Configuration still
            // NotFound.
            return FW_ERROR_CODE.FW_NOERROR;
        }

        /// <summary>
        /// Add new application FirewallRule.
        /// </summary>
        /// <param name="AppRule">application rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        FW_ERROR_CODE AddAppRule(FirewallApplicationRule AppRule)
        {
            INetFwRule FwRule;

            try
            {
                FwRule = null;
                if (FindAppRule(AppRule, out FwRule))
                {
                    // An existing matching rule is reported with the creation error code, so
                    // callers cannot tell a duplicate apart from a failed COM call.
                    return FW_ERROR_CODE.FW_ERR_CREATE_APP_INSTANCE;
                }

                // Create a new FW rule
                FwRule = (INetFwRule2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));

                // retrieve rule policy
                VistaRulePolicy VistaPolicy = (VistaRulePolicy)AppRule.Policy;

                // set rule properties
                FwRule.ApplicationName = AppRule.ProcessImageFileName;
                FwRule.Name = AppRule.Name;
                FwRule.Action = VistaPolicy.FWPackageRule;
                FwRule.Profiles = VistaPolicy.ProfileID;
                FwRule.Enabled = AppRule.Policy.Enabled;
                FwRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
                // ConvertFrom throws NotSupportedException for an unknown transport; the catch
                // below maps that to the same creation error.
                FwRule.Protocol = (Int32)ConvertFrom(AppRule.Transport);
                FwRule.RemotePorts = "*";
                if (!String.IsNullOrEmpty(AppRule.Description))
                {
                    FwRule.Description = AppRule.Description;
                }
                // With no port given the rule opens every local port for that program.
                if (!AppRule.LocalPort.HasValue)
                {
                    FwRule.LocalPorts = "*";
                }
                else
                {
                    FwRule.LocalPorts = AppRule.LocalPort.ToString();
                }

                // add rules to FW policy
                m_VistaPolicy.Rules.Add(FwRule);
            }
            catch
            {
                return FW_ERROR_CODE.FW_ERR_CREATE_APP_INSTANCE;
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
            try
            {
                // look for rule
                INetFwRule FwRule;
                if (FindAppRule(AppRule, out FwRule))
                {
                    // remove Fw rule
                    m_VistaPolicy.Rules.Remove(AppRule.Name);
                }
                return FW_ERROR_CODE.FW_NOERROR;
            }
            catch
            {
                return FW_ERROR_CODE.FW_ERR_REMOVE_FROM_COLLECTION;
            }
        }

        /// <summary>
        /// Persist an application FirewallRule.
        /// </summary>
        /// <param name="AppRule">application rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        FW_ERROR_CODE PersistAppRule(FirewallApplicationRule AppRule)
        {
            try
            {
                // look for rule
                INetFwRule FwRule;
                if (FindAppRule(AppRule, out FwRule))
                {
                    // Only the profiles, the action and the enabled flag are rewritten; the name,
                    // program, protocol and ports stay as found.
                    PersistRule(FwRule, AppRule.Policy);
                }
                return FW_ERROR_CODE.FW_NOERROR;
            }
            catch
            {
                return FW_ERROR_CODE.FW_ERR_UNKNOWN;
            }
        }

        /// <summary>
        /// Find application FirewallRule.
        /// </summary>
        /// <param name="AppRule">application rule</param>
        /// <param name="Rule">rule object if any</param>
        /// <returns>true if existing</returns>
        bool FindAppRule(FirewallApplicationRule AppRule, out INetFwRule Rule)
        {
            Rule = null;

            // construct rule from firewall policy
            string TheRuleName = AppRule.Name.ToLower();
            // Names and program paths are compared case-insensitively, so "C:\App.exe" matches
            // "c:\app.exe".
            string TheRuleFileName = AppRule.ProcessImageFileName.ToLower();

            foreach (INetFwRule it in m_VistaPolicy.Rules)
            {
                // An application rule must carry a program path; rules with no program belong to
                // FindPortRule instead.
                if (it.Name.ToLower().Equals(TheRuleName) &&
                    !String.IsNullOrEmpty(it.ApplicationName) &&
                    it.ApplicationName.ToLower().Equals(TheRuleFileName) &&
                    it.Protocol == (Int32)ConvertFrom(AppRule.Transport))
                {
                    // LocalPorts is a comma list such as "80, 443"; after splitting and trimming,
                    // each entry is compared on its own.
                    List<string> TheOpenRulePorts = it.LocalPorts.Split(new[] { ',' }).ToList();
                    TheOpenRulePorts.TrimAll();

                    foreach (string it2 in TheOpenRulePorts)
                    {
                        // A "*" entry matches any requested port, including a request with no
                        // port.
                        if (it2.Equals("*"))
                        {
                            Rule = it;
                        }
                        else if (AppRule.LocalPort.HasValue)
                        {
                            // An entry that is not a plain number, such as a range "5000-5010",
                            // makes Convert.ToInt32 throw FormatException; this method has no
                            // catch for it.
                            if (Convert.ToInt32(it2) == AppRule.LocalPort.Value)
                            {
                                Rule = it;
                            }
                        }

                        // stop here if found
                        if (Rule != null)
                        {
                            break;
                        }
                    }
                }

                // stop here if found
                if (Rule != null)
                {
                    break;
                }
            }

            // The first matching rule wins; later rules with the same name are not looked at.
            return (Rule != null);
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
            Configuration = RuleConfiguration.NotFound;

            // find rule
            INetFwRule TheRule = null;
            if (FindPortRule(PortRule, out TheRule))
            {
                Configuration = GetRuleConfiguration(TheRule, PortRule.Policy);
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
            INetFwRule FwRule;

            try
            {
                FwRule = null;
                if (FindPortRule(PortRule, out FwRule))
                {
                    // A duplicate is reported with the creation error code, as in AddAppRule.
                    return FW_ERROR_CODE.FW_ERR_CREATE_PORT_INSTANCE;
                }

                // Create a new FW rule
                FwRule = (INetFwRule2)Activator.CreateInstance(Type.GetTypeFromProgID("HNetCfg.FWRule"));

                // retrieve rule policy
                VistaRulePolicy VistaPolicy = (VistaRulePolicy)PortRule.Policy;

                // set rule properties
                FwRule.Name = PortRule.Name;
                FwRule.Action = VistaPolicy.FWPackageRule;
                FwRule.Profiles = VistaPolicy.ProfileID;
                FwRule.Enabled = PortRule.Policy.Enabled;
                FwRule.Direction = NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
                FwRule.Protocol = (Int32)ConvertFrom(PortRule.Transport);
                FwRule.RemotePorts = "*";
                // A port rule always has exactly one local port; there is no "*" branch here,
                // unlike AddAppRule.
                FwRule.LocalPorts = PortRule.LocalPort.ToString();
                if (!String.IsNullOrEmpty(PortRule.Description))
                {
                    FwRule.Description = PortRule.Description;
                }

                // add rules to FW policy
                m_VistaPolicy.Rules.Add(FwRule);
            }
            catch
            {
                return FW_ERROR_CODE.FW_ERR_CREATE_PORT_INSTANCE;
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
            try
            {
                // look for rule
                INetFwRule FwRule;
                if (FindPortRule(PortRule, out FwRule))
                {
                    // remove Fw rule
                    m_VistaPolicy.Rules.Remove(PortRule.Name);
                }
                return FW_ERROR_CODE.FW_NOERROR;
            }
            catch
            {
                return FW_ERROR_CODE.FW_ERR_REMOVE_FROM_COLLECTION;
            }
        }

        /// <summary>
        /// Persist a port FirewallRule.
        /// </summary>
        /// <param name="PortRule">Tcp/Udp rule</param>
        /// <returns>FW_ERROR_CODE</returns>
        FW_ERROR_CODE PersistPortRule(FirewallPortRule PortRule)
        {
            try
            {
                // look for rule
                INetFwRule FwRule;
                if ( FindPortRule(PortRule, out FwRule))
                {
                    PersistRule(FwRule, PortRule.Policy);
                }
                return FW_ERROR_CODE.FW_NOERROR;
            }
            catch
            {
                return FW_ERROR_CODE.FW_ERR_UNKNOWN;
            }
        }

        /// <summary>
        /// Find port FirewallRule.
        /// </summary>
        /// <param name="PortRule">Tcp/Udp rule</param>
        /// <param name="Rule">rule object if any</param>
        /// <returns>true if existing</returns>
        bool FindPortRule(FirewallPortRule PortRule, out INetFwRule Rule)
        {
            Rule = null;

            // construct rule from firewall policy
            string TheRuleName = PortRule.Name.ToLower();

            foreach (INetFwRule it in m_VistaPolicy.Rules)
            {
                // A port rule must have no program path, so an application rule with the same name
                // and port is never matched here.
                if (it.Name.ToLower().Equals(TheRuleName) &&
                    String.IsNullOrEmpty(it.ApplicationName) &&
                    it.Protocol == (Int32)ConvertFrom(PortRule.Transport))
                {
                    List<string> TheOpenRulePorts = it.LocalPorts.Split(new [] {','}).ToList();
                    TheOpenRulePorts.TrimAll();

                    foreach (string it2 in TheOpenRulePorts)
                    {
                        try
                        {
                            // Numeric entries are compared first; a non-numeric entry throws
                            // FormatException and is then checked for "*". Any other non-numeric
                            // entry, such as a range, is skipped.
                            if (Convert.ToInt32(it2) == PortRule.LocalPort)
                            {
                                Rule = it;
                            }
                        }
                        catch (FormatException)
                        {
                            if (it2.Equals("*"))
                            {
                                Rule = it;
                            }
                        }

                        // stop here if found
                        if (Rule != null)
                        {
                            break;
                        }
                    }
                }

                // stop here if found
                if (Rule != null)
                {
                    break;
                }
            }

            return (Rule != null);
        }

        #endregion


        #region --- policy ----------------------------------------------------

        /// <summary>
        /// Retrievg rule configuration.
        /// </summary>
        /// <param name="Rule">Fw rule</param>
        /// <param name="Policy">expected policy</param>
        /// <returns>rule configuration</returns>
        RuleConfiguration GetRuleConfiguration(INetFwRule Rule, IVistaRulePolicy Policy)
        {
            // default status 
            RuleConfiguration Configuration = RuleConfiguration.Exists;

            // compare  with policy object
            VistaRulePolicy VistaPolicy = (VistaRulePolicy)Policy;
            // All three fields must match the expected policy; any difference, including a rule
            // that is only disabled, gives PolicyNotValidated.
            if (Rule.Profiles != VistaPolicy.ProfileID ||
                Rule.Enabled != VistaPolicy.Enabled ||
                Rule.Action != VistaPolicy.FWPackageRule)
            {
                Configuration = RuleConfiguration.PolicyNotValidated;
            }

            return Configuration;
        }

        /// <summary>
        /// Persist rule configuration.
        /// </summary>
        /// <param name="Rule">Fw rule</param>
        /// <param name="Policy">expected policy</param>
        void PersistRule(INetFwRule Rule, IVistaRulePolicy Policy)
        {
            // apply policy object
            VistaRulePolicy VistaPolicy = (VistaRulePolicy)Policy;
            // The changes go to the live firewall rule object, so they take effect without adding
            // the rule again.
            Rule.Profiles = VistaPolicy.ProfileID;
            Rule.Action = VistaPolicy.FWPackageRule;
            Rule.Enabled = VistaPolicy.Enabled;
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

            // Any is mapped to the API's any-protocol value, unlike XPFirewall, which maps Any to
            // TCP.
            switch (Transport)
            {
                case IPTransport.Tcp:
                    e = NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_TCP;
                    break;

                case IPTransport.Udp:
                    e = NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_UDP;
                    break;

                case IPTransport.Any:
                    e = NET_FW_IP_PROTOCOL_.NET_FW_IP_PROTOCOL_ANY;
                    break;

                default:
                    SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0,
                        "VistaFirewall::ConvertFrom  Unsupported transport  {0}", Transport.ToString());
                    throw new System.NotSupportedException(
                        string.Format("VistaFirewall::ConvertFrom  Unsupported transport  {0}",
                        Transport.ToString()));
            }

            return e;
        }

        /// <summary>
        /// Convert from enum value to FW 
        /// </summary>
        /// <param name="Profile"></param>
        /// <returns></returns>
        internal static NET_FW_PROFILE_TYPE2_ ConvertFrom(FirewallProfile Profile)
        {
            // convert from value to enum
            NET_FW_PROFILE_TYPE2_ e;

            switch (Profile)
            {
                case FirewallProfile.Public:
                    // Each profile maps to one flag value of the API; All is the combined value.
                    e = NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC;
                    break;

                case FirewallProfile.Private:
                    e = NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE;
                    break;

                case FirewallProfile.Domain:
                    e = NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN;
                    break;

                case FirewallProfile.All:
                    e = NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_ALL;
                    break;

                default:
                    SyvotoTrace.Tracer.TraceEvent(TraceEventType.Error, 0, 
                        "VistaFirewall::ConvertFrom  Unsupported profile  {0}", Profile.ToString());
                    throw new System.NotSupportedException(string.Format("VistaFirewall::ConvertFrom  Unsupported profile  {0}", Profile.ToString()));
            }

            return e;
        }

        /// <summary>
        /// Convert FW value to enum
        /// </summary>
        /// <param name="Fw2Profile">FW profile</param>
        /// <returns>profile</returns>
        internal static FirewallProfile ConvertFrom(NET_FW_PROFILE_TYPE2_ Fw2Profile)
        {
            // convert to local enum
            FirewallProfile e = FirewallProfile.NotInitialized;

            // An unlisted value, such as the Domain and Private combination, falls through and
            // returns NotInitialized.
            switch (Fw2Profile)
            {
                case NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN:
                    e = FirewallProfile.Domain;
                    break;

                case NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PRIVATE:
                    e = FirewallProfile.Private;
                    break;

                case NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC:
                    e = FirewallProfile.Public;
                    break;

                case NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_ALL:
                    e = FirewallProfile.All;
                    break;

                // The combined Domain and Public value is given its own meaning instead of being
                // treated as an unknown value.
                case NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_DOMAIN | NET_FW_PROFILE_TYPE2_.NET_FW_PROFILE2_PUBLIC:
                    e = FirewallProfile.ConnectionNotConfigured;
                    break;
            }

            return e;
        }


        #endregion
    }
}
