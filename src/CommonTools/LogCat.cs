namespace IXVEVO.CommonTools.CSI
{
    /// <summary>
    /// The categories a log message is filed under.
    /// </summary>
    public enum LogCat
    {
        /// <summary>
        /// Messages of the install itself.
        /// </summary>
        Install,

        /// <summary>
        /// Detail for diagnosing a problem.
        /// </summary>
        Diagnostic,

        /// <summary>
        /// Anything else.
        /// </summary>
        General
    }
}
