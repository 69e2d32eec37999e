using System;
using System.Reflection;
using UnifiedAutomation.UaBase;
using UnifiedAutomation.UaServer;


#region Using Directives
using System;
using UnifiedAutomation.UaBase; 
#endregion

namespace GARMEREX.StackerII
{   
    /// <summary>
    /// The NodeManager for the StackerII nodes.
    /// </summary>
    internal class StackerIINodeManager : BaseNodeManager
    {        
        #region Constructors
        /// <summary>
        /// Initializes an instance of the class.
        /// </summary>
        public StackerIINodeManager(ServerManager server)
        :
            base(  
                server, // parent
                System.Array.Empty<string>() // XML Schema
            )
        {                
        }
        #endregion 

        #region Overridden Methods

        /// <summary>
        /// Frees any resources allocated for the object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The node manager holds no disposable resources of its own, so nothing is released
            // here.
            if (disposing)
            {
            }
        }

        /// <summary>
        /// Called to allocate resources used by the nodemanager.
        /// </summary>
        public override void Startup()
        {
            // Startup failures are reported to the console and swallowed, so the caller never
            // learns that the namespace or model was not loaded.
            try
            {
                // display starting the server
                Console.WriteLine("Starting StackerIINodeManager."); 

                // register this NodeManager for Model-Design XML file.
                this.DefaultNamespaceIndex  = this.AddNamespaceUri(Namespaces.StackerII); // http://GARMEREX/UaModelsV01/ 
                // BundleInfo is registered before the nodeset import so the factory can map its
                // encoding ids to this class when values of the type are read from the model or
                // decoded from client messages.
                Server.MessageContext.Factory.AddEncodeableType(typeof(BundleInfo));
                // load the static XML nodes for this NodeManager.
                Console.WriteLine("Loading the StackerII Model.");
                // The nodeset is read as an embedded resource of the entry assembly, so the XML
                // must be embedded in the executable project, not a library; if it is absent the
                // catch below only prints the message and the server keeps running without the
                // StackerII nodes.
                this.ImportUaNodeset(Assembly.GetEntryAssembly(), "uamodelsv01.xml" );
            }
            catch (Exception ex)
            {
                // log any exceptions that may occur during startup.
                Console.WriteLine("Failed to start StackerIINodeManager {0}", ex.Message);
            }
        }

        /// <summary>
        /// Called to free any resources allocated by the nodemanager.
        /// </summary>
        public override void Shutdown()
        {
            try
            {
                // display stopping the server
                Console.WriteLine("Stopping StackerIINodeManager.");
            }
            catch (Exception ex)
            {
                // log any exceptions that may occur during shutdown.
                Console.WriteLine("Failed to stop StackerIINodeManager {0}", ex.Message);
            }
        }


        #endregion  
    }

}
