/*
 * Loads a script type into its own AppDomain and keeps a proxy to an instance created there, so
 * the whole domain can later be unloaded. LoadNetScript records the type, creates the domain and
 * then the instance. NetScript and UnloadNetScript both work on the most recently loaded type.
 */
using Galtarix.Eclipse.Scripting.NetScript;
using System;
using System.Collections.Generic;

namespace Galtarix.Eclipse.GeneralUI
{
    public class NetScriptAppDomain : MarshalByRefObject, System.Runtime.Remoting.Lifetime.ISponsor
    {
        private TypeInfo m_typeInfo;

        /// <summary>
        /// Valid only between LoadNetScript and UnloadNetScript; at any other time the dictionary
        /// lookup throws.
        /// </summary>
        public INetScript NetScript
        {
            get 
            { 
                return m_INetScripts[m_typeInfo];
            }
        }

        /// <summary>
        /// TypeInfo does not override Equals, so keys compare by instance and each load adds its
        /// own entries.
        /// </summary>
        private Dictionary<TypeInfo, AppDomain> m_appDomains = new Dictionary<TypeInfo, AppDomain>();
        private Dictionary<TypeInfo, INetScript> m_INetScripts = new Dictionary<TypeInfo, INetScript>();

        private List<String> _assemblyNames = new List<String>();

        public NetScriptAppDomain()
        {
        }

        /// <summary>
        /// The type's short Name goes to CreateInstanceAndUnwrap as the assembly name, so the
        /// script assembly must carry its type's name and be found under the host's base directory.
        /// </summary>
        public void LoadNetScript(Type netScriptType)
        {
            m_typeInfo = new TypeInfo(netScriptType.Name, netScriptType.FullName);
            CreateAppDomain(m_typeInfo);
            CreateInstance(m_typeInfo);
        }

        public void UnloadNetScript()
        {
            UnloadAppDomain(m_typeInfo);
        }

        private void CreateAppDomain(TypeInfo typeInfo)
        {
            var setup = new AppDomainSetup();
            setup.ApplicationName = typeInfo.TypeName;
            setup.DisallowCodeDownload = true;
            // Sharing the host's base directory lets the new domain resolve the same assemblies;
            // DisallowCodeDownload stops it from fetching assemblies over HTTP.
            setup.ApplicationBase = AppDomain.CurrentDomain.BaseDirectory;
            var domain = AppDomain.CreateDomain(setup.ApplicationName, AppDomain.CurrentDomain.Evidence, setup);
            m_appDomains.Add(typeInfo, domain);
        }

        private void CreateInstance(TypeInfo typeInfo)
        {
            var domain = m_appDomains[typeInfo];
            var netScript = domain.CreateInstanceAndUnwrap(typeInfo.TypeName, typeInfo.TypeFullName) as INetScript;

            m_INetScripts.Add(typeInfo, netScript);
        }

        private void UnloadAppDomain(TypeInfo typeInfo)
        {
            AppDomain.Unload(m_appDomains[typeInfo]);
            m_appDomains.Remove(typeInfo);
            m_INetScripts.Remove(typeInfo);
        }

        /// <summary>
        /// Each time a lease asks this sponsor for renewal, it is extended by its own initial lease
        /// time.
        /// </summary>
        public TimeSpan Renewal(System.Runtime.Remoting.Lifetime.ILease lease)
        {
            return lease.InitialLeaseTime;
        }
    }

    [Serializable]
    public sealed class TypeInfo
    {
        public String TypeName { get; private set; }
        public String TypeFullName { get; private set; }
       
        public TypeInfo(String typeName, String typeFullName)
        {
            TypeName = typeName;
            TypeFullName = typeFullName;
        }
    }
}
