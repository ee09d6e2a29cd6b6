namespace IXVEVO.CommonTools.CSI
{
    /// <summary>
    /// The errors that can be recorded for the user.
    /// </summary>
    public enum UserError
    {
        /// <summary>
        /// The installer configuration holds no connection.
        /// </summary>
        ConfigurationFileError,

        /// <summary>
        /// The printer SDK's network side did not start.
        /// </summary>
        NetworkStartUpFailure,

        /// <summary>
        /// A network device discovery could not be started.
        /// </summary>
        StartDeviceDiscoveryError,

        /// <summary>
        /// A network device discovery could not be stopped.
        /// </summary>
        StopDeviceDiscoveryError,

        /// <summary>
        /// The IP print path could not be built.
        /// </summary>
        BuildIPPrintPathError
    }
}
