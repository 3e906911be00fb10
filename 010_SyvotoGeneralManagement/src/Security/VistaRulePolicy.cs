using hnetcfgW7;


namespace Syvoto.General.Management.Security
{
    /// <summary>
    /// VistaRulePolicy class implements IVistaRulePolicy
    /// </summary>
    public class VistaRulePolicy : IVistaRulePolicy
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="Profile"> windows firewall profile</param>
        /// <param name="Rule">package rules</param>
        /// <param name="Enable">True if enable, false if not</param>
        public VistaRulePolicy(FirewallProfile Profile, PackageRule Rule, bool Enable)
        {
            // The `this.` prefix is needed because the parameter has the same name as the
            // property.
            this.Profile = Profile;
            PackageRule = Rule;
            Enabled = Enable;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected VistaRulePolicy()
        {
        }


        #region --- properties ------------------------------------------------

        public FirewallProfile Profile { get; set; }
        public bool Enabled                 { get; set; }    // enabled or disabled rule
        public PackageRule PackageRule                { get; set; }    // Block or allow application

        #endregion


        #region --- internal properties ---------------------------------------

        /// <summary>
        /// Internal profile id retrieval
        /// </summary>
        /// <returns>profile id</returns>
        internal int ProfileID
        {
            // The numeric form of FWProfile, for assignment to INetFwRule.Profiles.
            get
            {
                return (int)FWProfile;
            }
        }


        internal NET_FW_PROFILE_TYPE2_ FWProfile
        {
            get
            {
                // Throws NotSupportedException for a profile value that ConvertFrom does not
                // handle.
                return VistaFirewall.ConvertFrom(Profile);
            }
        }


        internal NET_FW_ACTION_ FWPackageRule
        {
            get
            {
                // Every value other than Block gives Allow.
                return PackageRule == PackageRule.Block ? NET_FW_ACTION_.NET_FW_ACTION_BLOCK : NET_FW_ACTION_.NET_FW_ACTION_ALLOW;
            }
        }


        #endregion
    }
}
