namespace IXVEVO.CommonTypes.CSI
{
    /// <summary>
    /// The result of a call.
    /// </summary>
    public enum ReturnStatusType
    {
        /// <summary>
        /// The call did what it was asked.
        /// </summary>
        Success,

        /// <summary>
        /// The call went wrong, but the caller can carry on.
        /// </summary>
        Warning,

        /// <summary>
        /// The call failed.
        /// </summary>
        Error,

        /// <summary>
        /// The work is still going on.
        /// </summary>
        InProcess
    }
}
