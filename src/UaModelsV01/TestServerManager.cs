using UnifiedAutomation.UaBase;
using UnifiedAutomation.UaServer;
using GARMEREX.StackerII;


namespace GARMEREX.UaModelsV01
{
    class TestServerManager : ServerManager
    {
        #region Constructors
        /// <summary>
        /// Initializes the UaServerManager instance.
        /// </summary>
        public TestServerManager()
        {
        }
        #endregion
     
        /// <summary>
        /// Called after creating the RootNodeManager.
        /// </summary>
        protected override void OnRootNodeManagerStarted(RootNodeManager nodeManager)
        {
            // create the samples.
            BaseNodeManager stackerII = new StackerIINodeManager(this);
            // Startup must run here, after the root node manager exists, because it adds a
            // namespace and imports nodes into the server address space.
            stackerII.Startup();
        }
    }
}
