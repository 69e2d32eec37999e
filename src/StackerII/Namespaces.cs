namespace GARMEREX.StackerII
{
    #region Namespaces Class

    /// <summary>
    /// Defines constants for each namespace used by the server.
    /// </summary>
    public static partial class Namespaces
    {
        /// <summary>
        /// The namespace for OPC UA.
        /// </summary>
        public const string OpcUa = "http://opcfoundation.org/UA/";

        /// <summary>
        /// The namespace for the OPC UA XML Schema.
        /// </summary>
        public const string OpcUaXsd = "http://opcfoundation.org/UA/2008/02/Types.xsd";

        /// <summary>
        /// The namespace for the StackerII.
        /// </summary>
        public const string StackerII = "http://GARMEREX/UaModelsV01/";

        /// <summary>
        /// The namespace for the StackerII XML Schema.
        /// </summary>
        public const string StackerIIXsd = "http://GARMEREX/UaModelsV01/Types.xsd";
    }

    #endregion
}
