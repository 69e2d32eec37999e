// A plain stand-in for UnifiedAutomation.UaServer of the Unified Automation .NET UA SDK, which no
// registry here serves. It holds only the members that UaModelsV01 calls, written from those calls.
// It opens no opc.tcp endpoint and makes no certificate: an OPC UA stack would outgrow all its callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using UnifiedAutomation.UaBase;

namespace UnifiedAutomation.UaServer
{
    public class ApplicationInstance
    {
        public static ApplicationInstance Default { get; } = new ApplicationInstance();

        /// <summary>Kept for the caller; the stand-in makes no certificate.</summary>
        public bool AutoCreateCertificate { get; set; }

        /// <summary>Starts the server on the calling thread: the program passes no thread of its own.</summary>
        public void Start(ServerManager server, Thread thread, object threadData, bool block)
        {
            server.Start();
        }
    }

    public class ServerManager
    {
        internal readonly List<BaseNodeManager> NodeManagers = new List<BaseNodeManager>();

        /// <summary>The server's namespace table.</summary>
        public List<string> NamespaceUris { get; } = new List<string> { "http://opcfoundation.org/UA/" };

        public MessageContext MessageContext { get; } = new MessageContext();

        internal void Start()
        {
            OnRootNodeManagerStarted(new RootNodeManager(this));
        }

        protected virtual void OnRootNodeManagerStarted(RootNodeManager nodeManager) { }

        /// <summary>Shuts down and disposes each node manager of the server.</summary>
        public void Stop()
        {
            foreach (BaseNodeManager nodeManager in NodeManagers.ToArray())
            {
                nodeManager.Shutdown();
                nodeManager.Dispose();
            }
            NodeManagers.Clear();
        }
    }

    public class BaseNodeManager : IDisposable
    {
        // The imported nodes: the node id in the server's namespaces, with the node class and browse name.
        private readonly Dictionary<string, string> m_nodes = new Dictionary<string, string>();

        public BaseNodeManager(ServerManager server, string[] namespaceUris)
        {
            Server = server;
            server.NodeManagers.Add(this);
        }

        public ServerManager Server { get; }

        public ushort DefaultNamespaceIndex { get; set; }

        /// <summary>The uri's index in the server's namespace table, appended when it is new.</summary>
        public ushort AddNamespaceUri(string namespaceUri)
        {
            if (!Server.NamespaceUris.Contains(namespaceUri))
            {
                Server.NamespaceUris.Add(namespaceUri);
            }
            return (ushort)Server.NamespaceUris.IndexOf(namespaceUri);
        }

        public virtual void Startup() { }

        public virtual void Shutdown() { }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) { }

        /// <summary>Adds the nodes of a UANodeSet embedded in the assembly to this manager.</summary>
        public void ImportUaNodeset(Assembly assembly, string resourceName)
        {
            string name = assembly.GetManifestResourceNames()
                .FirstOrDefault(n => n == resourceName || n.EndsWith("." + resourceName));
            if (name == null)
            {
                throw new ArgumentException("No resource " + resourceName + " in " + assembly.GetName().Name + ".");
            }

            XElement nodeSet = XDocument.Load(assembly.GetManifestResourceStream(name)).Root;
            XNamespace ua = nodeSet.Name.Namespace;
            List<string> fileUris = nodeSet.Elements(ua + "NamespaceUris").Elements(ua + "Uri").Select(u => u.Value).ToList();

            foreach (XElement node in nodeSet.Elements().Where(e => e.Attribute("NodeId") != null))
            {
                string nodeId = node.Attribute("NodeId").Value;
                ushort index = 0;
                if (nodeId.StartsWith("ns="))
                {
                    int end = nodeId.IndexOf(';');
                    index = AddNamespaceUri(fileUris[int.Parse(nodeId.Substring(3, end - 3)) - 1]);
                    nodeId = nodeId.Substring(end + 1);
                }
                m_nodes["ns=" + index + ";" + nodeId] = node.Name.LocalName + " " + (string)node.Attribute("BrowseName");
            }
        }
    }

    /// <summary>The server's own node manager.</summary>
    public class RootNodeManager : BaseNodeManager
    {
        public RootNodeManager(ServerManager server) : base(server, Array.Empty<string>()) { }
    }
}
