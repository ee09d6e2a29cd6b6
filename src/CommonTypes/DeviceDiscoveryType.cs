namespace IXVEVO.CommonTypes.CSI
{
    /// <summary>
    /// The kinds of network device discovery.
    /// </summary>
    public enum DeviceDiscoveryType
    {
        /// <summary>
        /// Search for the hostname a user typed.
        /// </summary>
        DEVICE_DISCOVERY_HOSTNAME,

        /// <summary>
        /// Search for the IP address a user typed.
        /// </summary>
        DEVICE_DISCOVERY_IP_ADDRESS,

        /// <summary>
        /// Broadcast for the printers of a driver name.
        /// </summary>
        DEVICE_DISCOVERY_BROADCAST
    }
}
