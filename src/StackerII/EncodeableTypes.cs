using UnifiedAutomation.UaBase;
using GARMEREX.StackerII;

#region Using Directives
using GARMEREX.StackerII;
using UnifiedAutomation.UaBase;
#endregion

namespace GARMEREX.StackerII
{
    #region EncodeableTypes Class
    /// <summary>
    /// Contains functions to register encodeable types.
    /// </summary>
    public partial class EncodeableTypes
    {
        /// <summary>
        /// Adds the encodeable types to the context factory.
        /// </summary>
        public static void RegisterEncodeableTypes(MessageContext context)
        {
            // This registers the same type the node manager adds at startup, for message contexts
            // that do not come from that node manager.
            context.Factory.AddEncodeableType(typeof(BundleInfo));
        }
    }
     #endregion
}
