namespace IXVEVO.CommonTypes.CSI
{
    /// <summary>
    /// How much the printer SDK logs.
    /// </summary>
    public enum SdiSdkLoggingLevel
    {
        /// <summary>
        /// Nothing is logged.
        /// </summary>
        None,

        /// <summary>
        /// Errors only.
        /// </summary>
        Error,

        /// <summary>
        /// Errors and information.
        /// </summary>
        Info,

        /// <summary>
        /// Everything.
        /// </summary>
        Verbose
    }
}
