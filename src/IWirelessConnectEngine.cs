namespace IXVEVO.ConnectManager.CSI
{
    using System.Collections.Generic;
    using IXVEVO.CommonTypes.CSI;
    using IXVEVO.DeviceCommunication.CSI;

    /// <summary>
    /// The printer SDK's wireless engine: sets up a printer's Wi-Fi over its USB port.
    /// </summary>
    public interface IWirelessConnectEngine
    {
        #region Properties

        /// <summary>
        /// The USB port the printer is configured over.
        /// </summary>
        string PortForDeviceConfig
        {
            get;
            set;
        }

        /// <summary>
        /// True if the printer has wireless.
        /// </summary>
        bool DoesDeviceHaveWireless
        {
            get;
        }

        /// <summary>
        /// True if the printer's Ethernet cable is in.
        /// </summary>
        bool IsEthernetCableConnected
        {
            get;
        }

        /// <summary>
        /// True once the printer is associated with a Wi-Fi network.
        /// </summary>
        bool IsDeviceAssociatedWithANetwork
        {
            get;
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Takes exclusive use of the port.
        /// </summary>
        /// <returns>Status of the function.</returns>
        ReturnStatusType ReLockPort();

        /// <summary>
        /// Gives back exclusive use of the port.
        /// </summary>
        void ReleaseExclusiveLock();

        /// <summary>
        /// Turns the printer's radio on.
        /// </summary>
        /// <returns>Status of the function.</returns>
        ReturnStatusType TurnOnRadio();

        /// <summary>
        /// Gets the Wi-Fi networks the printer sees.
        /// </summary>
        /// <returns>List of the found Wi-Fi networks.</returns>
        List<WiFiNetworkArchitecture> GetDiscoveredWifiNetworks();

        /// <summary>
        /// Gets the Wi-Fi networks the printer sees with the SSID.
        /// </summary>
        /// <param name="ssid">The SSID string.</param>
        /// <returns>List of the found Wi-Fi networks with the SSID.</returns>
        List<WiFiNetworkArchitecture> GetWifiNetworksWithSSID(string ssid);

        /// <summary>
        /// Gets the network attributes of the printer.
        /// </summary>
        /// <returns>The network info of the printer.</returns>
        Installer_NetworkPrinter GetDeviceNetworkAttributes();

        /// <summary>
        /// Associates the printer with a Wi-Fi network.
        /// </summary>
        /// <param name="accessPointCredentials">The network to associate with.</param>
        /// <returns>Status of the function.</returns>
        ReturnStatusType AssociateWithANetwork(WiFiNetworkArchitecture accessPointCredentials);

        /// <summary>
        /// Gets the printer's VSA codes.
        /// </summary>
        /// <returns>The VSA codes list.</returns>
        List<WirelessVSACode> GetVSACodes();

        /// <summary>
        /// Gets the Wi-Fi network the host PC is associated with.
        /// </summary>
        /// <returns>The host PC's Wi-Fi network.</returns>
        WiFiNetworkArchitecture GetCurrentWiFiNetwork();
        #endregion Methods
    }
}
