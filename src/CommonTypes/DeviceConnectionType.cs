namespace IXVEVO.CommonTypes.CSI
{
    /// <summary>
    /// How a printer is connected.
    /// </summary>
    public enum DeviceConnectionType
    {
        /// <summary>
        /// No connection is chosen.
        /// </summary>
        DEVICE_CONNECTION_NONE,

        /// <summary>
        /// USB plug and play.
        /// </summary>
        DEVICE_CONNECTION_USB,

        /// <summary>
        /// A printer on the network.
        /// </summary>
        DEVICE_CONNECTION_NETWORK,

        /// <summary>
        /// The printer's Wi-Fi, set up over USB.
        /// </summary>
        DEVICE_CONNECTION_WIRELESS
    }
}
