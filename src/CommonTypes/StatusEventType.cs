namespace IXVEVO.CommonTypes.CSI
{
    /// <summary>
    /// What a status or completion event tells of the work.
    /// </summary>
    public enum StatusEventType
    {
        /// <summary>
        /// The work, or a step of it, is complete.
        /// </summary>
        STATUS_EVENT_TYPE_WORK_COMPLETE,

        /// <summary>
        /// Work remains to be done.
        /// </summary>
        STATUS_EVENT_TYPE_WORK_REMAINING
    }
}
