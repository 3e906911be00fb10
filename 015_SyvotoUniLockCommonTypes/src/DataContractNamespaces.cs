/*
 * Gives one XML namespace string under many class and constant names, so data contracts written
 * against any of these names serialise into the same namespace. Every constant here is an alias of
 * Globals.XmlNamespace, and changing that one value moves all of them together.
 */
namespace Syvoto.UniLock.Common.Types
{
    /// <summary>
    /// The XML namespace of the data contracts shared by server and clients, under the names the
    /// contract files give it; all name the same namespace so peers agree on the wire format.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// Being const, the value is copied into each assembly that uses any of these names when
        /// that assembly is built, so a change only reaches assemblies rebuilt against it.
        /// DataContract attributes that spell the string out literally, as the export setup classes
        /// do, do not follow a change here at all.
        /// </summary>
        public const string XmlNamespace = "http://syvoto.dk/datacontracts/2010/02/03";
        public const string ExchangeDataContractNamespace = XmlNamespace;
    }

    public static class ContractConstants
    {
        /// <summary>
        /// Refers back to Globals.XmlNamespace rather than repeating the literal, so it cannot
        /// drift from it.
        /// </summary>
        public const string ProductionContractNameSpace = Globals.XmlNamespace;
    }

    public static class ConstNamespaces
    {
        public const string CommonV1 = Globals.XmlNamespace;
    }

    public static class DatacontractNameSpaces
    {
        public const string DataContractNamespaceRoot = Globals.XmlNamespace;
    }

    public static class DataContractStrings
    {
        public const string Namespace = Globals.XmlNamespace;
    }

    public static class DataContractNamespace
    {
        public const string Namespace = Globals.XmlNamespace;

        public static class v2010_02_03
        {
            public const string CommonNamespace = Globals.XmlNamespace;
        }
    }

    public static class Namespaces
    {
        public const string Namespace = Globals.XmlNamespace;
        public const string DataContracts = Globals.XmlNamespace;
        public const string DataContracts_2010_02_03 = Globals.XmlNamespace;
    }

    public static class NamespaceContracts
    {
        public const string DataContracts = Globals.XmlNamespace;
    }

    public static class NamespaceConstants
    {
        public const string GLOBAL_DATACONTRACT_NAMESPACE_ATTR = Globals.XmlNamespace;
    }

    public static class DataContractsSchemas
    {
        public const string UNILOCK_COMMON_TYPES = Globals.XmlNamespace;
    }

    public static class DataContractDefinitions
    {
        public const string NAMESPACE = Globals.XmlNamespace;
    }

    public static class UniLockDataVersion
    {
        public const string XmlNameSpace = Globals.XmlNamespace;
    }

    public static class PollerProtocolDefinition
    {
        public const string DataContractNamespace = Globals.XmlNamespace;
    }

    public static class Contracts
    {
        public static class Dbms
        {
            public const string Current = Globals.XmlNamespace;
        }
    }

    public static class Ns
    {
        public const string DataContracts = Globals.XmlNamespace;
    }

    public static class LiveDataHelper
    {
        public const string DataContractNameSpaceString = Globals.XmlNamespace;
    }
}
