using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml;

namespace Syvoto.SharedLibrary.WCF
{
    /// <summary>
    /// Installs a GenericResolver on every operation of a service host, so that data contract types of
    /// the loaded assemblies travel without being listed as known types.
    /// </summary>
    public static class GenericResolverInstaller
    {
        /// <summary>
        /// Call before the host is opened. Reading the loaded assemblies' types can throw
        /// ReflectionTypeLoadException when an assembly's dependencies are missing.
        /// </summary>
        public static void AddGenericResolver(ServiceHostBase host)
        {
            GenericResolver resolver = new GenericResolver(AppDomain.CurrentDomain.GetAssemblies()
                .Where(assembly => !assembly.IsDynamic)
                .SelectMany(assembly => assembly.GetTypes()));

            foreach (ServiceEndpoint endpoint in host.Description.Endpoints)
            {
                foreach (OperationDescription operation in endpoint.Contract.Operations)
                {
                    DataContractSerializerOperationBehavior behavior = operation.Behaviors.Find<DataContractSerializerOperationBehavior>();
                    if (behavior == null)
                    {
                        behavior = new DataContractSerializerOperationBehavior(operation);
                        operation.Behaviors.Add(behavior);
                    }

                    behavior.DataContractResolver = resolver;
                }
            }
        }
    }

    /// <summary>
    /// Resolves the public data contract types it is given by their type name and namespace (the
    /// namespace is the type's CLR namespace); other types go to the default resolution.
    /// </summary>
    public class GenericResolver : DataContractResolver
    {
        private const string TypeNamespacePrefix = "http://schemas.datacontract.org/2004/07/";
        private readonly Dictionary<string, Type> m_TypesByName = new Dictionary<string, Type>();
        private readonly HashSet<Type> m_Types = new HashSet<Type>();

        public GenericResolver(IEnumerable<Type> types)
        {
            foreach (Type type in types.Where(IsDataType))
            {
                string key = TypeNamespacePrefix + type.Namespace + "|" + type.Name;
                if (!m_TypesByName.ContainsKey(key))
                {
                    m_TypesByName.Add(key, type);
                    m_Types.Add(type);
                }
            }
        }

        public override bool TryResolveType(Type type, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            if (knownTypeResolver.TryResolveType(type, declaredType, null, out typeName, out typeNamespace))
                return true;

            if (!m_Types.Contains(type))
                return false;

            XmlDictionary dictionary = new XmlDictionary();
            typeName = dictionary.Add(type.Name);
            typeNamespace = dictionary.Add(TypeNamespacePrefix + type.Namespace);
            return true;
        }

        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
        {
            Type type;
            if (m_TypesByName.TryGetValue(typeNamespace + "|" + typeName, out type))
                return type;

            return knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
        }

        private static bool IsDataType(Type type)
        {
            return type.IsPublic && !type.IsGenericTypeDefinition && !type.IsInterface &&
                   (type.IsDefined(typeof(DataContractAttribute), false) || (type.IsSerializable && !type.IsAbstract));
        }
    }
}
