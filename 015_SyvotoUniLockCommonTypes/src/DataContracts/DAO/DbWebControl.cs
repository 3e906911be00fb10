/*
 * Describes web access settings as a serializable data contract built on dbBaseType: a default
 * port flag and policy, a custom port flag and policy, and a custom port number. Each property
 * setter writes the value to its backing field and also into the inherited m_ColumnNameObjects map
 * under a fixed string key, so the map tracks the current values. The constructor assigns every
 * property through these setters, so a new instance already holds all five entries in that map.
 */
using System.Runtime.Serialization;
using Syvoto.UniLock.Common.Types.DataContracts.Enums;

namespace Syvoto.UniLock.Common.Types.DataContracts.DAO
{
    [DataContract(Namespace = "http://datacontracts.example/2010/02/03")]
    [KnownType(typeof(WebServerPolicy))]
    public class dbWebControl : dbBaseType
    {
        private bool m_DefaultWebPort;
        private WebServerPolicy m_DefaultWebServerPolicy;
        private bool m_CustomWebPort;
        private WebServerPolicy m_CustomWebServerPolicy;
        private int m_CustomPort;


        [DataMember]
        public bool DefaultWebPort
        {
            get
            {
                return this.m_DefaultWebPort;
            }

            set
            {
                // The assignment is chained: the field is set first, and the same value is then
                // stored under the key "DefaultWebPort". The other setters follow this pattern
                // with their own keys.
                m_ColumnNameObjects["DefaultWebPort"] = this.m_DefaultWebPort = value;
            }
        }

        [DataMember]
        public WebServerPolicy DefaultWebServerPolicy
        {
            get
            {
                return this.m_DefaultWebServerPolicy;
            }

            set
            {
                m_ColumnNameObjects["DefaultWebServerPolicy"] = this.m_DefaultWebServerPolicy = value;
            }
        }

        [DataMember]
        public bool CustomWebPort
        {
            get
            {
                return this.m_CustomWebPort;
            }

            set
            {
                m_ColumnNameObjects["CustomWebPort"] = this.m_CustomWebPort = value;
            }
        }

        [DataMember]
        public WebServerPolicy CustomWebServerPolicy
        {
            get
            {
                return this.m_CustomWebServerPolicy;
            }

            set
            {
                m_ColumnNameObjects["CustomWebServerPolicy"] = this.m_CustomWebServerPolicy = value;
            }
        }

        [DataMember]
        public int CustomPort
        {
            get
            {
                return this.m_CustomPort;
            }

            set
            {
                m_ColumnNameObjects["CustomPort"] = this.m_CustomPort = value;
            }
        }


        public dbWebControl()
        {
            TypeName = "Webadgang";

            // These defaults go through the setters, so each one is also recorded in the column
            // map: both port flags off, both policies RequireLogin, custom port 8080.
            DefaultWebPort = false;
            DefaultWebServerPolicy = WebServerPolicy.RequireLogin;
            CustomWebPort = false;
            CustomWebServerPolicy = WebServerPolicy.RequireLogin;
            CustomPort = 8080;

            ObjectType = UniLockObjectType.WebKontrol;
        }
    }
}
