// Stand-in for the printer SDK's wireless engine, which can't be had here: it sets up a printer's
// Wi-Fi over the USB port in PortForDeviceConfig, and what the printer and the PC hold is given to
// it as properties.
namespace IXVEVO.ConnectManager.Stubs
{
    using System.Collections.Generic;
    using IXVEVO.CommonTypes.CSI;
    using IXVEVO.ConnectManager.CSI;
    using IXVEVO.DeviceCommunication.CSI;

    /// <summary>
    /// Locks the printer's port, turns its radio on and associates it with a network in its range.
    /// </summary>
    public class WirelessConnectEngine : IWirelessConnectEngine
    {
        private string m_portForDeviceConfig = string.Empty;
        private bool m_doesDeviceHaveWireless;
        private bool m_isEthernetCableConnected;
        private bool m_isDeviceAssociatedWithANetwork;
        private bool m_portLocked;
        private bool m_radioOn;
        private List<WiFiNetworkArchitecture> m_networksInRange = new List<WiFiNetworkArchitecture>();
        private Installer_NetworkPrinter m_deviceNetworkAttributes = new Installer_NetworkPrinter();
        private List<WirelessVSACode> m_vsaCodes = new List<WirelessVSACode>();
        private WiFiNetworkArchitecture m_currentWiFiNetwork;

        #region Public Properties

        /// <summary>
        /// Accessor for the USB port the printer is configured over.
        /// </summary>
        public string PortForDeviceConfig
        {
            get { return m_portForDeviceConfig; }
            set { m_portForDeviceConfig = value; }
        }

        /// <summary>
        /// Accessor for whether the printer has wireless.
        /// </summary>
        public bool DoesDeviceHaveWireless
        {
            get { return m_doesDeviceHaveWireless; }
            set { m_doesDeviceHaveWireless = value; }
        }

        /// <summary>
        /// Accessor for whether the printer's Ethernet cable is in.
        /// </summary>
        public bool IsEthernetCableConnected
        {
            get { return m_isEthernetCableConnected; }
            set { m_isEthernetCableConnected = value; }
        }

        /// <summary>
        /// Accessor for whether the printer is associated with a Wi-Fi network.
        /// </summary>
        public bool IsDeviceAssociatedWithANetwork
        {
            get { return m_isDeviceAssociatedWithANetwork; }
        }

        /// <summary>
        /// Accessor for the Wi-Fi networks in the printer's range.
        /// </summary>
        public List<WiFiNetworkArchitecture> NetworksInRange
        {
            get { return m_networksInRange; }
            set { m_networksInRange = value; }
        }

        /// <summary>
        /// Accessor for the printer's network attributes.
        /// </summary>
        public Installer_NetworkPrinter DeviceNetworkAttributes
        {
            get { return m_deviceNetworkAttributes; }
            set { m_deviceNetworkAttributes = value; }
        }

        /// <summary>
        /// Accessor for the printer's VSA codes.
        /// </summary>
        public List<WirelessVSACode> VSACodes
        {
            get { return m_vsaCodes; }
            set { m_vsaCodes = value; }
        }

        /// <summary>
        /// Accessor for the Wi-Fi network the PC is associated with.
        /// </summary>
        public WiFiNetworkArchitecture CurrentWiFiNetwork
        {
            get { return m_currentWiFiNetwork; }
            set { m_currentWiFiNetwork = value; }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Locks the port; Error when there is no port.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType ReLockPort()
        {
            if (string.IsNullOrEmpty(m_portForDeviceConfig))
            {
                return ReturnStatusType.Error;
            }

            m_portLocked = true;
            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Unlocks the port.
        /// </summary>
        public void ReleaseExclusiveLock()
        {
            m_portLocked = false;
        }

        /// <summary>
        /// Turns the radio on; Error unless the port is locked and the printer has wireless.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType TurnOnRadio()
        {
            if (!m_portLocked || !m_doesDeviceHaveWireless)
            {
                return ReturnStatusType.Error;
            }

            m_radioOn = true;
            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Gets the networks in range while the radio is on.
        /// </summary>
        /// <returns>List of the found Wi-Fi networks.</returns>
        public List<WiFiNetworkArchitecture> GetDiscoveredWifiNetworks()
        {
            if (!m_radioOn)
            {
                return new List<WiFiNetworkArchitecture>();
            }

            return new List<WiFiNetworkArchitecture>(m_networksInRange);
        }

        /// <summary>
        /// Gets the networks found with the SSID.
        /// </summary>
        /// <param name="ssid">The SSID string.</param>
        /// <returns>List of the found Wi-Fi networks with the SSID.</returns>
        public List<WiFiNetworkArchitecture> GetWifiNetworksWithSSID(string ssid)
        {
            return GetDiscoveredWifiNetworks().FindAll(network => network.SSID == ssid);
        }

        /// <summary>
        /// Gets the printer's network attributes.
        /// </summary>
        /// <returns>The network info of the printer.</returns>
        public Installer_NetworkPrinter GetDeviceNetworkAttributes()
        {
            return m_deviceNetworkAttributes;
        }

        /// <summary>
        /// Associates the printer with the network of the credentials' SSID; Error unless the radio
        /// is on and that network is in range.
        /// </summary>
        /// <param name="accessPointCredentials">The network to associate with.</param>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType AssociateWithANetwork(WiFiNetworkArchitecture accessPointCredentials)
        {
            if (GetWifiNetworksWithSSID(accessPointCredentials.SSID).Count == 0)
            {
                return ReturnStatusType.Error;
            }

            m_isDeviceAssociatedWithANetwork = true;
            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Gets the printer's VSA codes.
        /// </summary>
        /// <returns>The VSA codes list.</returns>
        public List<WirelessVSACode> GetVSACodes()
        {
            return m_vsaCodes;
        }

        /// <summary>
        /// Gets the Wi-Fi network the PC is associated with.
        /// </summary>
        /// <returns>The PC's Wi-Fi network.</returns>
        public WiFiNetworkArchitecture GetCurrentWiFiNetwork()
        {
            return m_currentWiFiNetwork;
        }
        #endregion Public Methods
    }
}
