namespace IXVEVO.ConnectManager.CSI
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using IXVEVO.CommonTools.CSI;
    using IXVEVO.CommonTypes.CSI;
    using IXVEVO.DeviceCommunication.CSI;
    using IXVEVO.InstallConfig.CSI;

    /// <summary>
    /// This is the QuaveRen. It determines how to connect (USB, Network, or Wireless)
    /// and abstracts the rest of the application from the details.
    /// </summary>
    public class ConnectionManager : IConnectionManager
    {
        private const int m_percentOfProgressBarToUseForEndPoints = 25;

        private const int m_percentOfThreadTimeoutToShowWaitingForFinish = 63;

        private const int m_maximumPercentCompleteDisplayed = 99;

        private readonly IXVEVO.CommonTools.CSI.ILogger m_logger;
        private readonly IInstallerConfig m_installerConfig;
        private readonly IUserErrors m_userErrors;
        private IUSBConnectEngine m_usbConnection;
        private INetworkConnectEngine m_networkConnection;
        private IWirelessConnectEngine m_wirelessConnection;
        private List<DeviceConnectionType> m_connectionsSupported;
        private DeviceConnectionType m_currentConnection;
        private List<ModelInfoData> m_modelInformation;
        private string m_coInstallerFinishEventName;
        private int m_retriesAttemptedForBuildIPPrintPath;
        private bool m_pnpStarted;
        /// <summary>
        /// Starts at 100 so the percentage math has a non-zero divisor before any status event
        /// supplies a step total.
        /// </summary>
        private int m_numStepsPnP = 100;
        private int m_stepCountPnP;
        private int m_pnpPercentComplete;
        private readonly object m_pnpPercentCompleteLock = new object();
        private System.Threading.Timer m_statusUpdateTimer;
        #region Public Properties

        /// <summary>
        /// Accessor for the connections supported.
        /// </summary>
        public List<DeviceConnectionType> ConnectionsSupported
        {
            get { return m_connectionsSupported; }
            set { m_connectionsSupported = value; }
        }

        /// <summary>
        /// Accessor for the connection that is currently being configured.
        /// </summary>
        public DeviceConnectionType CurrentConnection
        {
            get { return m_currentConnection; }
            set { m_currentConnection = value; }
        }

        /// <summary>
        /// Accessor for the Plug and Play number steps completed.
        /// </summary>
        public int PnPPercentComplete
        {
            get
            {
                if (m_pnpStarted)
                {
                    // The stored value only rises: a lower computed value is ignored, which keeps
                    // timer ticks and step events from pulling the bar backwards. The lock keeps a
                    // timer tick from changing the value between the read and the write.
                    lock (m_pnpPercentCompleteLock)
                    {
                        int percentComplete = ComputePercentComplete(m_stepCountPnP, m_numStepsPnP);

                        if (percentComplete > m_pnpPercentComplete)
                        {
                            m_pnpPercentComplete = percentComplete;
                        }

                        return m_pnpPercentComplete;
                    }
                }
                else
                {
                    // Before ListenForPnPEvents sets m_pnpStarted this always reads 0, whatever
                    // the counters hold.
                    return 0;
                }
            }
        }

        /// <summary>
        /// Accessor for the CurrentNetworkPrinterPort.
        /// </summary>
        public Installer_NetworkPrinterPort CurrentNetworkPrinterPort
        {
            get
            {
                if (m_networkConnection != null)
                {
                    return m_networkConnection.CurrentPrinterPort;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Accessor for the current printer USB port name.
        /// </summary>
        public string CurrentPrinterUSBPortName
        {
            get
            {
                if (m_usbConnection != null)
                {
                    return m_usbConnection.CurrentPrinterPortName;
                }
                else
                {
                    return null;
                }
            }

            set
            {
                if (m_usbConnection != null)
                {
                    m_usbConnection.CurrentPrinterPortName = value;
                }
            }
        }

        /// <summary>
        /// Accessor for the Models and their related info (supported drivers).
        /// </summary>
        public List<ModelInfoData> Models
        {
            get { return m_modelInformation; }
            set { m_modelInformation = value; }
        }

        /// <summary>
        /// Accessor for the CoInstallerFinishEventName.
        /// </summary>
        public string CoInstallerFinishEventName
        {
            get { return m_coInstallerFinishEventName; }
            set { m_coInstallerFinishEventName = value; }
        }

        /// <summary>
        /// Accessor for the IsFirewallEnabled.
        /// </summary>
        public bool IsFireWallEnabled
        {
            get
            {
                if (m_networkConnection != null)
                {
                    return m_networkConnection.IsFireWallEnabled;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Accessor for the IsIPv4Available.
        /// </summary>
        public bool IsIPv4Available
        {
            get
            {
                if (m_networkConnection != null)
                {
                    return m_networkConnection.IsIPv4Available;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Accessor for the IsIPv6Available.
        /// </summary>
        public bool IsIPv6Available
        {
            get
            {
                if (m_networkConnection != null)
                {
                    return m_networkConnection.IsIPv6Available;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Accessor indicating whether the Device Discovery has completed.
        /// </summary>
        public bool IsDeviceDiscoveryDone
        {
            get 
            {
                if (m_networkConnection != null)
                {
                    return m_networkConnection.IsDeviceDiscoveryDone;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Accessor indicating what percentage of the Device Discovery is complete.
        /// </summary>
        public int DeviceDiscoveryPercentComplete
        {
            get 
            {
                if (m_networkConnection != null)
                {
                    return m_networkConnection.DeviceDiscoveryPercentComplete;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Accessor for the PortForDeviceConfig.
        /// </summary>
        public string PortForDeviceConfig
        {
            get
            {
                if (m_wirelessConnection != null)
                {
                    return m_wirelessConnection.PortForDeviceConfig;
                }
                else
                {
                    return string.Empty;
                }
            }

            set
            {
                if (m_wirelessConnection != null)
                {
                    m_wirelessConnection.PortForDeviceConfig = value;
                }
                else
                {
                    m_logger.LogError("m_wirelessConnection is set to null", LogCat.Install);
                }
            }
        }

        /// <summary>
        /// Accessor for the RetriesAttemptedForBuildIPPrintPath.
        /// </summary>
        public int RetriesAttemptedForBuildIPPrintPath
        {
            get { return m_retriesAttemptedForBuildIPPrintPath; }
            private set { m_retriesAttemptedForBuildIPPrintPath = value; }
        }

        /// <summary>
        /// Accessor for if the device has wireless capabilities.
        /// </summary>
        public bool DoesDeviceHaveWireless
        {
            get
            {
                if (m_wirelessConnection != null)
                {
                    return m_wirelessConnection.DoesDeviceHaveWireless;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Accessor IsEthernetCableConnected property.
        /// </summary>
        public bool IsEthernetCableConnected
        {
            get
            {
                if (m_wirelessConnection != null)
                {
                    return m_wirelessConnection.IsEthernetCableConnected;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Accessor for the IsDeviceAssociatedWithWifiNetwork.
        /// </summary>
        public bool IsDeviceAssociatedWithWifiNetwork
        {
            get
            {
                if (m_wirelessConnection != null)
                {
                    return m_wirelessConnection.IsDeviceAssociatedWithANetwork;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// This initializes the quaveren.  It makes a determination as to
        /// which connection method to use (USB, Network, or Wireless).
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType Initialize()
        {
                        m_logger.LogInfo("Entry.", LogCat.Install);
            ReturnStatusType retVal = ReturnStatusType.Warning;

            // Determine the connection type
            ConnectionsSupported = new List<DeviceConnectionType>();
            m_currentConnection = DeviceConnectionType.DEVICE_CONNECTION_NONE;

            // An empty or missing connection list leaves the result as Warning and records a
            // configuration error; the default connection stays NONE.
            if (m_installerConfig.ConnectionItems != null && m_installerConfig.ConnectionItems.Count > 0)
            {
                retVal = ReturnStatusType.Success;

                foreach (ConnectionItem connection in m_installerConfig.ConnectionItems)
                {
                    UpdateConnectionMembers(connection);
                }
            }
            else
            {
                // flag this as a error
                if (retVal.Equals(ReturnStatusType.Warning))
                {
                    m_userErrors.SetError(UserError.ConfigurationFileError);
                }
            }

            m_logger.LogInfo("returning " + retVal, LogCat.Diagnostic);
            return retVal;
        }

        /// <summary>
        /// This is a method that starts up the quaveren for all connect types.
        /// </summary>
        /// <param name="sdiSdkLoggingLevel">Controls the verbosity.</param>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType Startup(SdiSdkLoggingLevel sdiSdkLoggingLevel)
        {
                        ReturnStatusType retVal = ReturnStatusType.Error;

            // Start up network first.  This has been able to find printers
            // more often than the USB has, so it gives us the best chance for finding
            // a Printer regardless of connectivity options.
            if (m_networkConnection != null)
            {
                // If network startup fails, the network entry is dropped from the supported list
                // and the engine reference is cleared, so later network calls return their
                // fallback values instead of using an engine that never started.
                retVal = m_networkConnection.SdiSdkStartup(true);
                
                if (retVal.Equals(ReturnStatusType.Error))
                {
                    // The network startup failed, but WSD may still be supported. 
                    // Remove Network from the connections.
                    foreach (ConnectionItem connection in m_installerConfig.ConnectionItems)
                    {
                        if (connection.ConnectionType.Equals(DeviceConnectionType.DEVICE_CONNECTION_NETWORK))
                        {
                            // Only the first network entry is removed; the break stops the scan.
                            RemoveConnectionMembers(connection);
                            break;
                        }
                    }

                    // Getting rid of the network component to make sure we don't release something 
                    // that never got started, we also want to make sure we don't configure
                    // the network connection later if we fail.
                    m_networkConnection = null;
                }
            }

            // Set the logging level
            if (m_networkConnection != null)
            {
                m_networkConnection.SdiSdkSetLoggingLevel(sdiSdkLoggingLevel);
            }

            // With no network engine at all, the result stays Error and a network startup error is
            // still recorded.
            if (retVal.Equals(ReturnStatusType.Error))
            {
                m_userErrors.SetError(UserError.NetworkStartUpFailure);
            }

            return retVal;
        }

        /// <summary>
        /// This is a method that releases all of the resources in the quaveren.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType Shutdown()
        {
                        // Without a network engine this returns Error even though nothing needed
                        // releasing.
                        ReturnStatusType retVal = ReturnStatusType.Error;

            // Release network first.  This matches the shutdown order above.
            if (m_networkConnection != null)
            {
                retVal = m_networkConnection.SdiSdkShutdown(true);
            }

            return retVal;
        }

        /// <summary>
        /// This is a method to determine if a supported device is connected on USB.
        /// </summary>
        /// <returns>True if supported device is connected, false if not.</returns>
        public bool IsSupportedDeviceConnectedOnUSB()
        {
            if (m_usbConnection != null)
            {
                return m_usbConnection.IsSupportedDeviceConnectedOnUSB();
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Suppress Plug and Play.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType SuppressPnP()
        {
            ReturnStatusType retVal = ReturnStatusType.Error;

            if (m_usbConnection != null)
            {
                retVal = m_usbConnection.SuppressPnP();
            }

            return retVal;
        }

        /// <summary>
        /// Un-suppress Plug and Play.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType UnsuppressPnP()
        {
            ReturnStatusType retVal = ReturnStatusType.Error;

            if (m_usbConnection != null)
            {
                retVal = m_usbConnection.UnsuppressPnP();
            }

            return retVal;
        }

        /// <summary>
        /// Listen for plug and play events.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType ListenForPnPEvents()
        {
            ReturnStatusType retVal = ReturnStatusType.Error;

            if (m_usbConnection != null)
            {
                // determine the thread timeout
                if (m_installerConfig.InstallationInfo.PnPThreadTimeOutSeconds > 0)
                {
                    m_usbConnection.ThreadTimeoutSeconds = m_installerConfig.InstallationInfo.PnPThreadTimeOutSeconds;
                }
                else if (m_installerConfig.InstallationInfo.ThreadTimeoutSeconds > 0)
                {
                    m_usbConnection.ThreadTimeoutSeconds = m_installerConfig.InstallationInfo.ThreadTimeoutSeconds;
                }
                else
                {
                    // set to a default value
                    m_usbConnection.ThreadTimeoutSeconds = 1200; // twenty minutes
                }

                SubscribeToPnPEvents();

                // update the status so identifies the Pnp Connection has started.
                m_pnpStarted = true;

                retVal = m_usbConnection.ListenForPnPEvents();
            }

            return retVal;
        }

        /// <summary>
        /// Stop listening for Plug and Play events.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType StopListeningForPnPEvents()
        {
            ReturnStatusType retVal = ReturnStatusType.Error;

            if (m_usbConnection != null)
            {
                UnSubscribeToPnPEvents();

                retVal = m_usbConnection.StopListeningForPnPEvents();
            }

            return retVal;
        }

        /// <summary>
        /// Starting a device discovery process.
        /// </summary>
        /// <param name="searchString">For hostname or IP address search, this is a user input string to search on.</param>
        /// <param name="inputString">For broadcast search, this is the driver name.</param>
        /// <param name="discoveryType">Type of device discovery.</param>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType StartDeviceDiscovery(string searchString, string inputString, DeviceDiscoveryType discoveryType)
        {
            ReturnStatusType retVal = ReturnStatusType.Error;
            if (m_networkConnection != null)
            {
                SubscribeToDeviceDiscoveryEvents();

                retVal = m_networkConnection.StartDeviceDiscovery(searchString, inputString, discoveryType);

                // Engine errors are turned into Warning so the caller can carry on, while the user
                // error is still recorded.
                if (retVal.Equals(ReturnStatusType.Error))
                {
                    m_userErrors.SetError(UserError.StartDeviceDiscoveryError);

                    m_logger.LogInfo("Error received from the connection engine.  Returning warning to InstallManager.", LogCat.Install);
                    retVal = ReturnStatusType.Warning;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Stopping a device discovery process.  
        /// This is done automatically by the quaveren when a device is found.
        /// This method is specifically for stopping device discovery when a timeout occurs.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType StopDeviceDiscovery()
        {
            ReturnStatusType retVal = ReturnStatusType.Error;
            if (m_networkConnection != null)
            {
                retVal = m_networkConnection.StopDeviceDiscovery();

                // Same conversion as discovery start: an engine Error becomes Warning after the
                // user error is recorded.
                if (retVal.Equals(ReturnStatusType.Error))
                {
                    m_userErrors.SetError(UserError.StopDeviceDiscoveryError);

                    m_logger.LogInfo("Error received from the connection engine.  Returning warning to InstallManager.", LogCat.Install);
                    retVal = ReturnStatusType.Warning;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Getting the list of found network devices.
        /// </summary>
        /// <returns>List of the found network devices.</returns>
        public List<Installer_NetworkPrinter> GetDiscoveredDevices()
        {
            if (m_networkConnection != null)
            {
                return m_networkConnection.GetDiscoveredDevices();
            }
            else
            {
                return new List<Installer_NetworkPrinter>();
            }
        }

        /// <summary>
        /// Gets the IPv6 address of the device.
        /// </summary>
        /// <param name="networkDevice">The device with a hostname of the target printer.</param>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType GetIPv6Addresses(Installer_NetworkPrinter networkDevice)
        {
            if (m_networkConnection != null)
            {
                return m_networkConnection.GetIPv6Addresses(networkDevice);
            }
            else
            {
                return ReturnStatusType.Error;
            }
        }

        /// <summary>
        /// Rediscovers and relocks the device on to the same port after a connectivity mode transition.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType ReLockPort()
        {
            if (m_wirelessConnection != null)
            {
                return m_wirelessConnection.ReLockPort();
            }
            else
            {
                return ReturnStatusType.Error;
            }
        }

        /// <summary>
        /// Releases the exclusive lock on the port if the port is locked.
        /// </summary>
        public void ReleaseExclusiveLock()
        {
            if (m_wirelessConnection != null)
            {
                m_wirelessConnection.ReleaseExclusiveLock();
            }
        }

        /// <summary>
        /// Send the command to the device to turn it's radio on.
        /// </summary>
        /// <returns>Success if radio turned on successfully.</returns>
        public ReturnStatusType TurnOnRadio()
        {
            if (m_wirelessConnection != null)
            {
                return m_wirelessConnection.TurnOnRadio();
            }
            else
            {
                return ReturnStatusType.Error;
            }
        }

        /// <summary>
        /// Gets the list of found Wifi networks.
        /// </summary>
        /// <returns>List of the found Wifi networks.</returns>
        public List<WiFiNetworkArchitecture> GetDiscoveredWifiNetworks()
        {
            if (m_wirelessConnection != null)
            {
                return m_wirelessConnection.GetDiscoveredWifiNetworks();
            }
            else
            {
                return new List<WiFiNetworkArchitecture>();
            }
        }

        /// <summary>
        /// Gets the list of found Wifi networks with the same SSID.
        /// </summary>
        /// <param name="ssid">The SSID string.</param>
        /// <returns>List of the found Wifi networks with the same SSID.</returns>
        public List<WiFiNetworkArchitecture> GetWifiNetworksWithSSID(string ssid)
        {
            if (m_wirelessConnection != null)
            {
                return m_wirelessConnection.GetWifiNetworksWithSSID(ssid);
            }
            else
            {
                return new List<WiFiNetworkArchitecture>();
            }
        }

        /// <summary>
        /// Gets the network attributes for the device. This info is used to determine capabilities when configuring the device.
        /// </summary>
        /// <returns>The network info for the device.</returns>
        public Installer_NetworkPrinter GetDeviceNetworkAttributes()
        {
            if (m_wirelessConnection != null)
            {
                return m_wirelessConnection.GetDeviceNetworkAttributes();
            }
            else
            {
                return new Installer_NetworkPrinter();
            }
        }

        /// <summary>
        ///  Called to associate with an access point (AP).
        /// </summary>
        /// <param name="accessPointCredentials">The SSID, architecture, authentication, domain, sleep in seconds, WEP index, WEP key, and WEP VSA code to configure.</param>
        /// <returns>Success if the device successfully associates with the AP.</returns>
        public ReturnStatusType AssociateWithANetwork(WiFiNetworkArchitecture accessPointCredentials)
        {
            if (m_wirelessConnection != null)
            {
                return m_wirelessConnection.AssociateWithANetwork(accessPointCredentials);
            }
            else
            {
                return ReturnStatusType.Error;
            }
        }

        /// <summary>
        /// Gets the VSA codes list.
        /// </summary>
        /// <returns>Returns the VSA Codes List.</returns>
        public List<WirelessVSACode> GetVSACodes()
        {
            if (m_wirelessConnection != null)
            {
                return m_wirelessConnection.GetVSACodes();
            }
            else
            {
                return new List<WirelessVSACode>();
            }
        }

        /// <summary>
        /// Gets the current Wi-Fi network settings to use on the staging Wi-Fi Direct or Traditional Wi-Fi setup page.
        /// This info will be used as a fall back when the network SSID and security values could not be determined.
        /// </summary>
        /// <returns>The Wi-Fi network settings the host PC is associated with.</returns>
        public WiFiNetworkArchitecture GetCurrentWiFiNetwork()
        {
            if (m_wirelessConnection != null)
            {
                return m_wirelessConnection.GetCurrentWiFiNetwork();
            }
            else
            {
                return new WiFiNetworkArchitecture(m_logger);
            }
        }

        /// <summary>
        /// Evaluates an IP address to see if it's valid.
        /// </summary>
        /// <param name="ipAddress">The IP address to evaluate.</param>
        /// <returns>True if valid, false if not.</returns>
        public bool IsValidIPAddress(string ipAddress)
        {
            m_logger.LogInfo("Entry...", LogCat.General);

            if (m_networkConnection != null)
            {
                return m_networkConnection.IsValidIPAddress(ipAddress);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Evaluates an IPv6 address to see if it's valid.
        /// </summary>
        /// <param name="ipv6Address">The IPv6 address to evaluate.</param>
        /// <returns>True if valid, false if not.</returns>
        public bool IsValidIPv6Address(string ipv6Address)
        {
            m_logger.LogInfo("Entry...", LogCat.General);

            if (m_networkConnection != null)
            {
                return m_networkConnection.IsValidIPv6Address(ipv6Address);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Evaluates a hostname to see if it's valid.
        /// </summary>
        /// <param name="hostname">The hostname to evaluate.</param>
        /// <returns>True if valid, false if not.</returns>
        public bool IsValidIPHostname(string hostname)
        {
            m_logger.LogInfo("Entry...", LogCat.General);

            if (m_networkConnection != null)
            {
                return m_networkConnection.IsValidIPHostname(hostname);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Evaluates a MAC address to see if it's valid.
        /// </summary>
        /// <param name="macAddress">The MAC address to evaluate.</param>
        /// <returns>True if valid, false if not.</returns>
        public bool IsValidMACAddress(string macAddress)
        {
            m_logger.LogInfo("Entry...", LogCat.General);

            if (m_networkConnection != null)
            {
                return m_networkConnection.IsValidMACAddress(macAddress);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Triggers the device to attach a port to a device.  A printer must be attached to the installation point on the machine for this call to succeed.
        /// </summary>
        /// <param name="networkDevice">The device with a hostname of the target printer.</param>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType BuildIPPrintPath(Installer_NetworkPrinter networkDevice)
        {
            ReturnStatusType retVal = ReturnStatusType.Error;
            RetriesAttemptedForBuildIPPrintPath = 0;

            if (m_networkConnection != null)
            {
                // First, let's try calling the BuildIPPrintPath method.
                retVal = m_networkConnection.BuildIPPrintPath(networkDevice);

                // One recovery is attempted: shut the SDK down, wait five seconds, start it again
                // and retry; when that retry fails too, RetryBuildIPPrintPath tries up to three
                // more times. A failed shutdown or startup records a build error and returns at once.
                if (retVal.Equals(ReturnStatusType.Success) == false)
                {
                    m_logger.LogInfo("Initial call to BuildIPPrintPath() was not successful.", LogCat.Install);
                    m_logger.LogInfo("Attempting SdiSdkShutdown.", LogCat.Install);

                    // BuildIPPrintPath failed, attempt shutdown.
                    retVal = m_networkConnection.SdiSdkShutdown(true);

                    if (retVal.Equals(ReturnStatusType.Success) == false)
                    {
                        m_logger.LogInfo("SdiSdkShutdown failed.", LogCat.Install);
                        m_userErrors.SetError(UserError.BuildIPPrintPathError);
                        return retVal;
                    }

                    // Give the device a little time to shutdown.
                    // May not be necessary, but couldn't hurt.
                    Thread.Sleep(5000);

                    m_logger.LogInfo("Attempting SdiSdkStartup.", LogCat.Install);

                    retVal = m_networkConnection.SdiSdkStartup(true);

                    if (retVal.Equals(ReturnStatusType.Success) == false)
                    {
                        m_logger.LogInfo("SdiSdkStartup failed.", LogCat.Install);
                        m_userErrors.SetError(UserError.BuildIPPrintPathError);
                        return retVal;
                    }

                    m_logger.LogInfo("Retrying BuildIPPrintPath.", LogCat.Install);

                    retVal = m_networkConnection.BuildIPPrintPath(networkDevice);

                    if (retVal.Equals(ReturnStatusType.Success) == false)
                    {
                        m_logger.LogInfo("Second call to BuildIPPrintPath() was not successful.", LogCat.Install);
                        retVal = RetryBuildIPPrintPath(networkDevice);

                        if (retVal.Equals(ReturnStatusType.Success) == false)
                        {
                            m_logger.LogError("BuildIPPrintPath() failed.", LogCat.Install);
                        }
                    }
                }
            }

            // A failure from the retry is also recorded here as long as it is Error; other
            // non-success statuses pass back without a user error.
            if (retVal.Equals(ReturnStatusType.Error))
            {
                m_userErrors.SetError(UserError.BuildIPPrintPathError);
            }

            return retVal;
        }

        /// <summary>
        /// Using the SendSDK, this will determine if a domain name was assigned to the device.
        /// </summary>
        /// <param name="discoveredDevice">The device to check for a domain name.</param>
        /// <returns>The discoveredDevice where the domain name would be filled in if it exists.</returns>
        public Installer_NetworkPrinter RetrieveDomainNameFromDiscoveredDevice(Installer_NetworkPrinter discoveredDevice)
        {
            m_logger.LogInfo("Entry...", LogCat.General);

            if (m_networkConnection != null)
            {
                return m_networkConnection.RetrieveDomainNameFromDiscoveredDevice(discoveredDevice);
            }
            else
            {
                // Unlike most methods here, a missing network engine raises an exception instead
                // of returning a fallback value.
                throw new ApplicationException("Network connection not valid.");
            }
        }

        /// <summary>
        /// This method is to be called when the installer wants to remove the End Points.
        /// If the product is loaded while this is called, either from a previous install
        /// or otherwise, the connection for the device will be dropped and failure to delete
        /// the end point or detect the device again via PnP may occur.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType Uninstall()
        {
            m_logger.LogInfo("Entry.", LogCat.Install);
            ReturnStatusType retVal = ReturnStatusType.Success;

            // Remove End Points
            if (m_usbConnection != null)
            {
                retVal = m_usbConnection.RemoveAllUSBEndPoints();
            }
            m_logger.LogInfo("Uninstall returning " + retVal, LogCat.Install);

            return retVal;
        }

        /// <summary>
        /// This method is to be called when the installer wants to remove the USB Root Hub SOWIO Stack.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType RemoveUSBSOWIOStack()
        {
            m_logger.LogInfo("Entry.", LogCat.Install);
            ReturnStatusType retVal = ReturnStatusType.Success;

            // Remove End Points
            if (m_usbConnection != null)
            {
                retVal = m_usbConnection.RemoveUsbSowIo();
            }

            m_logger.LogInfo("RemoveUSBSOWIOStack returning " + retVal, LogCat.Install);

            return retVal;
        }

        /// <summary>
        /// This method is to be called when the installer wants to remove the End Points.
        /// If the product is loaded while this is called, either from a previous install
        /// or otherwise, the connection for the device will be dropped and failure to delete
        /// the end point or detect the device again via PnP may occur.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType RemoveAllUSBEndPoints()
        {
            m_logger.LogInfo("Entry.", LogCat.Install);
            ReturnStatusType retVal = ReturnStatusType.Success;

            // Remove End Points
            if (m_usbConnection != null)
            {
                retVal = m_usbConnection.RemoveAllUSBEndPoints();
            }
            m_logger.LogInfo("Returning " + retVal, LogCat.Install);
            return retVal;
        }

        /// <summary>
        /// This method is to be called when the installer is done with its SmartInstall Stage in order clean up it's USB End Points.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType RemovePrintEndPointsForSmartInstall()
        {
            m_logger.LogInfo("Entry.", LogCat.Install);
            ReturnStatusType retVal = ReturnStatusType.Success;

            if (m_usbConnection != null)
            {
                retVal = m_usbConnection.RemovePrintEndPointsForSmartInstall();
            }

            m_logger.LogInfo("Returning " + retVal, LogCat.Install);
            return retVal;
        }

        /// <summary>
        /// This method stops any running threads.  
        /// Only the network connection has threads that block the main application thread.
        /// This method allows the install manager to cancel whatever connection method is running.
        /// If the quaveren process closes while these threads are running it will throw and
        /// error and cleanup will be incomplete.
        /// </summary>
        public void Cancel()
        {
            m_logger.LogInfo("Entry.", LogCat.Install);

            // USB
            if (m_usbConnection != null)
            {
                // Shutdown any timers that are running.
                StopStatusEventUpdateTimer();

                m_logger.LogInfo("Issuing Cancel to USB Engine.", LogCat.Install);
                m_usbConnection.Cancel();
            }

            // Network
            if (m_networkConnection != null)
            {
                m_logger.LogInfo("Stopping Network Discovery.", LogCat.Install);
                // Discovery is stopped before the SDK shuts down; the return values of both are
                // ignored.
                m_networkConnection.StopDeviceDiscovery();

                m_logger.LogInfo("Shutting down SdiSdk.", LogCat.Install);
                m_networkConnection.SdiSdkShutdown(true);
            }

            m_logger.LogInfo("Exit.", LogCat.Install);
        }

        /// <summary>
        /// This event is fired when PnP Connect is started.
        /// </summary>
        public event EventHandler PnPConnectStart;

        /// <summary>
        /// This event is fired when PnP Connect completes with status.
        /// </summary>
        public event EventHandler PnPConnectComplete;

        /// <summary>
        /// This event is fired to send status updates.
        /// </summary>
        public event EventHandler StatusEvent;

        /// <summary>
        /// This event is fired to based on device disconnect from the machine via USB.
        /// </summary>
        public event EventHandler PnPDisconnect;

        /// <summary>
        /// This event is fired when Network Discovery Complete
        /// </summary>
        public event EventHandler NetworkDeviceDiscoveryComplete;
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// This method is to be used to allow this module to get
        /// events from the ConnectManager.
        /// </summary>
        private void SubscribeToPnPEvents()
        {
            m_logger.LogInfo("Entry.", LogCat.Install);

              m_usbConnection.PnPConnectStart += new EventHandler(OnPnPConnectStartEvent);
              m_usbConnection.StatusEvent += new EventHandler(OnStatusEvent);
              m_usbConnection.PnPConnectComplete += new EventHandler(OnPnPConnectCompleteEvent);
              m_usbConnection.PnPDisconnect += new EventHandler(OnPnPDisconnectEvent);
        }

        /// <summary>
        /// This method is to be used to unsubscribe to events for clean up.
        /// </summary>
        private void UnSubscribeToPnPEvents()
        {
            m_logger.LogInfo("Entry.", LogCat.Install);

              // Removing a new delegate works because delegate equality compares target and
              // method, so this drops a handler added by SubscribeToPnPEvents.
              m_usbConnection.PnPConnectStart -= new EventHandler(OnPnPConnectStartEvent);
              m_usbConnection.StatusEvent -= new EventHandler(OnStatusEvent);
              m_usbConnection.PnPConnectComplete -= new EventHandler(OnPnPConnectCompleteEvent);
              m_usbConnection.PnPDisconnect -= new EventHandler(OnPnPDisconnectEvent);
        }

        /// <summary>
        /// This method is to be used to allow this module to get
        /// events from the Device Discovery.
        /// </summary>
        private void SubscribeToDeviceDiscoveryEvents()
        {
            m_logger.LogInfo("Entry.", LogCat.Install);

            // Every StartDeviceDiscovery call adds these handlers again; they are removed only
            // when the discovery complete event arrives, so a discovery that never completes
            // leaves them attached.
            m_networkConnection.StatusEvent += new EventHandler(OnStatusEvent);
            m_networkConnection.NetworkDeviceDiscoveryComplete += new EventHandler(OnDeviceDiscoveryCompleteEvent);
        }

        /// <summary>
        /// This method is to be used to unsubscribe to events for clean up.
        /// </summary>
        private void UnSubscribeToDeviceDiscoveryEvents()
        {
            m_logger.LogInfo("Entry.", LogCat.Install);

            m_networkConnection.StatusEvent -= new EventHandler(OnStatusEvent);
            m_networkConnection.NetworkDeviceDiscoveryComplete -= new EventHandler(OnDeviceDiscoveryCompleteEvent);
        }

        /// <summary>
        /// This method is to handle the OnStatusEvent event.
        /// </summary>
        /// <param name="sender">id of the sender in string format</param>
        /// <param name="eArgs">Event Args</param>
        private void OnStatusEvent(object sender, EventArgs eArgs)
        {
            // The cast throws InvalidCastException if an engine raises this event with another
            // EventArgs type.
            StatusEventData data = (StatusEventData)eArgs;

            // Update the status we will report on Plug and Play
            if (data.CurrentStatus.Equals(ReturnStatusType.Success))
            {
                UpdateStepCount(data);
            }

            // The status event is forwarded whatever its status; only successful ones move the PnP
            // step counters.
            FireStatusEvent(sender.ToString(), data);
        }

        /// <summary>
        /// This method is to handle the OnPnPConnectStartEvent event.
        /// </summary>
        /// <param name="sender">Sender Id in string format</param>
        /// <param name="eArgs">Event Args</param>
        private void OnPnPConnectStartEvent(object sender, EventArgs eArgs)
        {
            CompletionEventData data = (CompletionEventData)eArgs;

            FirePnPConnectStartEvent(sender.ToString(), data);
        }

        /// <summary>
        /// This method is to handle the OnPnPConnectCompleteEvent event.
        /// </summary>
        /// <param name="sender">Sender Id in string format</param>
        /// <param name="eArgs">Event Args</param>
        private void OnPnPConnectCompleteEvent(object sender, EventArgs eArgs)
        {
            CompletionEventData data = (CompletionEventData)eArgs;

            // Update the status so it is 100% and identifies the Pnp Connection is complete.
            m_stepCountPnP = m_numStepsPnP;

            if (data.IsNotNull())
            {
                if (data.EventType == StatusEventType.STATUS_EVENT_TYPE_WORK_COMPLETE)
                {
                    // Set the usb port for the device configurator
                    if (m_wirelessConnection != null)
                    {
                        // The USB port is handed to the wireless engine only when wireless is the
                        // selected connection, so the device configurator talks to the printer
                        // over the port PnP just found.
                        if (CurrentConnection.Equals(DeviceConnectionType.DEVICE_CONNECTION_WIRELESS))
                        m_wirelessConnection.PortForDeviceConfig = m_usbConnection.CurrentPrinterPortName;
                    }
                }

                // Listeners are told of completion only for non-null data, but the step count
                // above is set either way.
                FirePnPConnectCompleteEvent(sender.ToString(), data);
            }
        }

        /// <summary>
        /// This method is to handle the OnPnPDisconnectEvent event.
        /// </summary>
        /// <param name="sender">Sender Id in string format</param>
        /// <param name="eArgs">Event Args</param>
        private void OnPnPDisconnectEvent(object sender, EventArgs eArgs)
        {
            CompletionEventData data = (CompletionEventData)eArgs;

            FirePnPDisconnectEvent(sender.ToString(), data);
        }

        /// <summary>
        /// This method is to handle the NetworkDeviceDiscoveryComplete event.
        /// </summary>
        /// <param name="sender">Sender Id in string format</param>
        /// <param name="eArgs">Event Args</param>
        private void OnDeviceDiscoveryCompleteEvent(object sender, EventArgs eArgs)
        {
            CompletionEventData data = (CompletionEventData)eArgs;

            FireNetworkDeviceDiscoveryCompleteEvent(sender.ToString(), data);

            // unsubscribe to these events
            UnSubscribeToDeviceDiscoveryEvents();
        }

        /// <summary>
        /// This method is to be used to sending status.
        /// </summary>
        /// <param name="sender">Sender Id.</param>
        /// <param name="statusData">The new state data.</param>
        private void FireStatusEvent(string sender, StatusEventData statusData)
        {
            if (this.StatusEvent != null)
            {
                if (statusData != null)
                {
                    m_logger.LogInfo("Firing Status event: Percent Complete: " + m_pnpPercentComplete + ", Steps: " + m_stepCountPnP + " of " + m_numStepsPnP, LogCat.Install);
                    this.StatusEvent(sender, statusData);
                }
            }
        }

        /// <summary>
        /// This method is used to fire the PnPConnectStart event.
        /// </summary>
        /// <param name="sender">Sender Id.</param>
        /// <param name="pnpConnectStartData">Data to go with the controller rules event complete with data.</param>
        private void FirePnPConnectStartEvent(string sender, CompletionEventData pnpConnectStartData)
        {
            if (this.PnPConnectStart != null)
            {
                if (pnpConnectStartData != null)
                {
                    m_logger.LogInfo("Firing PnPConnectStart event", LogCat.Install);
                    this.PnPConnectStart(sender, pnpConnectStartData);

                    // Update the status so identifies that the Plug and Play process has started.
                    StatusEventData statusData = new StatusEventData(StatusEventType.STATUS_EVENT_TYPE_WORK_REMAINING, "StatusEvent after PnP has started.", ReturnStatusType.Success, true, string.Empty, string.Empty, 1, 0, m_numStepsPnP);
                    FireStatusEvent("PnPConnectStart", statusData);

                    // Start Status Event Update Timer
                    StartStatusEventUpdateTimer();
                }
            }
        }

        /// <summary>
        /// This method is used to fire the PnPConnectComplete event.
        /// </summary>
        /// <param name="sender">Sender Id.</param>
        /// <param name="pnpConnectCompleteData">Data to go with the controller rules event complete with data.</param>
        private void FirePnPConnectCompleteEvent(string sender, CompletionEventData pnpConnectCompleteData)
        {
            if (this.PnPConnectComplete != null)
            {
                if (pnpConnectCompleteData.IsNotNull())
                {
                    StatusEventData statusData = new StatusEventData(StatusEventType.STATUS_EVENT_TYPE_WORK_COMPLETE, "The Last Step of PnP", ReturnStatusType.Success, true, string.Empty, string.Empty, 1, m_numStepsPnP, m_numStepsPnP);
                    FireStatusEvent("PnPConnectCompleteEvent", statusData);

                    m_logger.LogInfo("Firing PnPConnectComplete event", LogCat.Install);
                    this.PnPConnectComplete(sender, pnpConnectCompleteData);
                }
            }

            // The timer stops even when no one subscribes to PnPConnectComplete or the data is
            // null, so progress ticks never outlive completion.
            StopStatusEventUpdateTimer();
        }

        /// <summary>
        /// This method is used to fire the PnPDisconnect event.
        /// </summary>
        /// <param name="sender">Sender Id.</param>
        /// <param name="pnpDisconnectData">Data to go with the controller rules event complete with data.</param>
        private void FirePnPDisconnectEvent(string sender, CompletionEventData pnpDisconnectData)
        {
            if (this.PnPDisconnect != null)
            {
                if (pnpDisconnectData.IsNotNull())
                {
                    m_logger.LogInfo("Firing PnPDisconnect event", LogCat.Install);
                    this.PnPDisconnect(sender, pnpDisconnectData);
                }
            }

            // NOTE: We do not want to cancel timer if PN disconnect event occurs
            // during StartUSB()'s SmartInstall stage. Reason: the cancel timer
            // is responsible for updating progress bar percentage based on %
            // completion of SmartInstall and PnP in that case.
            if (pnpDisconnectData.CompletionEventMessage.IsNotNull() && pnpDisconnectData.CompletionEventMessage.Equals("SmartInstall"))
            {
                m_logger.LogInfo("PnPDisconnectEvent received during SmartInstall.  Not Stopping the Status Event Update timer.", LogCat.Install);
            }
            else
            {
                StopStatusEventUpdateTimer();
            }
        }

        /// <summary>
        /// This method is used to fire the NetworkDeviceDiscoveryComplete event.
        /// </summary>
        /// <param name="sender">Sender Id.</param>
        /// <param name="networkDiscoveryCompleteData">Data to go with the controller rules event complete with data.</param>
        private void FireNetworkDeviceDiscoveryCompleteEvent(string sender, CompletionEventData networkDiscoveryCompleteData)
        {
            if (this.NetworkDeviceDiscoveryComplete != null)
            {
                if (networkDiscoveryCompleteData.IsNotNull())
                {
                    m_logger.LogInfo("Firing DeviceDiscoveryComplete event", LogCat.Install);
                    this.NetworkDeviceDiscoveryComplete(sender, networkDiscoveryCompleteData);
                }
            }
        }
        #endregion Private Methods

        /// <summary>
        /// This method is for removing a selected connection type from the Connection
        /// Manager's knowledge base.
        /// </summary>
        /// <param name="connection">Connection information of the connection type to remove.</param>
        private void RemoveConnectionMembers(ConnectionItem connection)
        {
            // List.Remove drops only the first matching entry; a type listed twice in the config
            // stays supported.
            ConnectionsSupported.Remove(connection.ConnectionType);
            
            if (m_currentConnection.Equals(connection.ConnectionType))
            {
                m_currentConnection = DeviceConnectionType.DEVICE_CONNECTION_NONE;
            }
        }

        /// <summary>
        /// This method is for updating the QuaveRen's knowledge of the
        /// selected connection types.
        /// </summary>
        /// <param name="connection">Connection information of the connection type to add.</param>
        private void UpdateConnectionMembers(ConnectionItem connection)
        {
            ConnectionsSupported.Add(connection.ConnectionType);

            if (connection.IsDefaultConnection)
            {
                m_currentConnection = connection.ConnectionType;
            }
        }

        /// <summary>
        /// Handles updating the number of steps the connect manager uses for PnP.
        /// These variables are used to track the percent complete of plug and play.
        /// </summary>
        /// <param name="sed">Status Event Args</param>
        private void UpdateStepCount(StatusEventData sed)
        {
            m_logger.LogInfo("Event data received: Current Step = " + sed.CurrentStep + ", Number of steps = " + sed.NumberOfSteps, LogCat.Install);

            // Only work-complete events carry step counts used here; other event types leave the
            // counters unchanged.
            if (sed.EventType != StatusEventType.STATUS_EVENT_TYPE_WORK_COMPLETE)
                return;

            if (sed.CurrentStatus.Equals(ReturnStatusType.Success) || sed.CurrentStatus.Equals(ReturnStatusType.InProcess))
            {
                // A step total of zero or less is ignored so the divisor in ComputePercentComplete
                // keeps its last positive value.
                if (sed.NumberOfSteps > 0)
                {
                    m_numStepsPnP = sed.NumberOfSteps;
                }

                m_stepCountPnP = sed.CurrentStep;
            }
        }

        /// <summary>
        /// Computes the percent complete of the progress for reporting.
        /// NOTE:    stepsComplete is the step we are currently on, so 
        ///          DO NOT add 1 to this value.
        /// </summary>
        private int ComputePercentComplete(int stepsComplete, int numSteps)
        {
            // Starting from the value already reached keeps the result from moving backwards: a
            // smaller step count from a later event never lowers the displayed percentage.
            int percentComplete = m_pnpPercentComplete;

            // Reserve the bottom m_percentOfProgressBarToUseForEndPoints quarter of the progress bar 
            // for TCP and USB IO end point removal and creation. A total of one step is read
            // against a divisor of one, so it can't divide by zero.
            int tempCompletePercentage = (m_percentOfProgressBarToUseForEndPoints * stepsComplete) / Math.Max(numSteps - 1, 1);

            if (tempCompletePercentage > 100)
            {
                percentComplete = 100;
            }
            else
            {
                if (tempCompletePercentage > percentComplete)
                {
                    percentComplete = tempCompletePercentage;
                }
            }

            return percentComplete;
        }

        #region StatusEvent Miscellaneous Time Related Methods

        private void StartStatusEventUpdateTimer()
        {
            // Only one timer is created; a second PnPConnectStart while the timer is running
            // leaves the existing schedule in place.
            if (m_statusUpdateTimer.IsNull())
            {
                // This is an elapsed method of timing
                // There is an option for delta that will construct a stop watch inside the
                // status event object and then calculate the time from when it is sent to
                // when the Install manager receives it, and re-adjust the timer.
                m_logger.LogInfo("PnP Status Event Timer Starting for: Plug-and-Play", LogCat.Diagnostic);

                // PnP thread time out in seconds, as ListenForPnPEvents gave it to the USB engine.
                int pnpThreadTimeOut = m_usbConnection.ThreadTimeoutSeconds;
                int pnpNumberOfSteps = 75;

                // The amount of time calculated to put the progress bar on the "waiting for finish" step.
                int pnpWaitForFinishTime = (pnpThreadTimeOut * m_percentOfThreadTimeoutToShowWaitingForFinish) / 100;

                // Allow 75 ticks for the last 25% of the progress bar. (75% to 99%)
                // This is also the number of updates for this progress bar section.
                // This is the miliseconds to take before updating progress each tick.
                // Target maximum percent complete is 99% (until PnP occurs).
                int iTimerInterval = (1000 * pnpWaitForFinishTime) / pnpNumberOfSteps;

                // Number of times to update the progress bar divided by 20 equals the 5% steps
                // on the progress bar. Actual steps would be between 5% steps that equal 20 percent
                // of "waiting for finish" section of the PnP thread time out.
                // Note: Update the progress bar 1/20th the normal amount. (1/20th = 5%)
                int iTimerStart = iTimerInterval / 20;

                // Create the timer with the constructor of what to do, what the data is, what
                // time to wait to start, and the interval between ticks.
                // The constructor is as follows:
                // Parameters for the ticks:
                //      Who to tick to (method delegate),
                //      What data to send (null for this),
                //      When to start the first count,
                //      The interval of the ticks in milliseconds
                m_statusUpdateTimer = new Timer(new TimerCallback(OnStatusUpdateTick), null, iTimerStart, iTimerInterval);

                m_logger.LogInfo("PnP thread time out is " + pnpThreadTimeOut + " seconds or " + (pnpThreadTimeOut / 60) + " minutes.", LogCat.Diagnostic);
                m_logger.LogInfo("PnP Percent Complete will start waiting for finish at " + m_percentOfProgressBarToUseForEndPoints + "% (Progress bar value).", LogCat.Diagnostic);
                m_logger.LogInfo("PnP Percent Complete is then optimized for waiting " + pnpWaitForFinishTime + " seconds or " + (pnpWaitForFinishTime / 60) + " minutes.", LogCat.Diagnostic);
                m_logger.LogInfo("PnP Percent Complete update time set for " + iTimerInterval + " MSec or " + (iTimerInterval / 1000) + " seconds.", LogCat.Diagnostic);
                m_logger.LogInfo("PnP Percent Complete maximum value is " + m_maximumPercentCompleteDisplayed + "% and will stay at that value until PnP is complete, or until the thread times out.", LogCat.Diagnostic);
            }
        }

        private void StopStatusEventUpdateTimer()
        {
            if (m_statusUpdateTimer.IsNotNull())
            {
                m_statusUpdateTimer.Dispose();
                m_statusUpdateTimer = null;
                m_logger.LogInfo("PnP Status Event Timer has been disposed. ", LogCat.Diagnostic);
            }
        }

        private void OnStatusUpdateTick(object data)
        {
            // Ticks stop raising the value at 99, so the bar never shows 100 until the completion
            // event sets it; a tick that runs after the timer is stopped still fires a status
            // event if the value is below 99. The value changes under the lock that the
            // PnPPercentComplete property takes; the event is fired outside it.
            StatusEventData statusData = null;
            lock (m_pnpPercentCompleteLock)
            {
                if (m_pnpPercentComplete < m_maximumPercentCompleteDisplayed)
                {
                    // Update the view
                    m_pnpPercentComplete++;
                    // The total is reported as 100 (99 + 1), so the current value is read against a
                    // 100 step scale.
                    statusData = new StatusEventData(StatusEventType.STATUS_EVENT_TYPE_WORK_COMPLETE, string.Empty, ReturnStatusType.InProcess, false, string.Empty, string.Empty, 0, m_pnpPercentComplete, m_maximumPercentCompleteDisplayed + 1);
                }
            }

            // FireStatusEvent sends nothing when statusData is null.
            FireStatusEvent("PnPOnStatusUpdateTick", statusData);
        }
        #endregion

        /// <summary>
        /// This is used to retry the build IP print path.  In some cases the device may need a few seconds
        /// after add printer to recover before the install manager can communicate with it via the sdi sdk.
        /// </summary>
        /// <param name="networkDevice">The device for retrying the build.</param>
        /// <returns>Status of the function.</returns>
        private ReturnStatusType RetryBuildIPPrintPath(Installer_NetworkPrinter networkDevice)
        {
            m_logger.LogInfo("Retrying BuildIPPrintPath() for " + networkDevice.ModelName + 
                                                         " IPv4Address: " + networkDevice.IPv4Address +
                                                         " HostName: " + networkDevice.HostName +
                                                         " HardwareAddress: " + networkDevice.HardwareAddress +
                                                         " DomainName: " + networkDevice.DomainName, LogCat.Install);

            ReturnStatusType status = ReturnStatusType.Error;

            int delayMilliSeconds = 10000;
            int maxNumberOfRetries = 3;
            int retryCount = 0;

            m_logger.LogInfo("delayMilliSeconds = " + delayMilliSeconds, LogCat.Install);
            m_logger.LogInfo("maxNumberOfRetries = " + maxNumberOfRetries, LogCat.Install);

            // Each try waits ten seconds first, so up to three tries take at least 30 seconds; the
            // loop stops at the first success and the count of tries made is kept for callers.
            while (retryCount < maxNumberOfRetries && !status.Equals(ReturnStatusType.Success))
            {
                // Add some delay before trying the re-try.
                Thread.Sleep(delayMilliSeconds);

                status = m_networkConnection.BuildIPPrintPath(networkDevice);

                retryCount++;
            }

            RetriesAttemptedForBuildIPPrintPath = retryCount;

            m_logger.LogInfo("Returning: " + status, LogCat.Install);
            return status;
        }
        #region Constructor

        /// <summary>
        /// The quaveren constructor.
        /// </summary>
        public ConnectionManager(IXVEVO.CommonTools.CSI.ILogger logger, IInstallerConfig installerConfig, IConnectionEngineProvider connectionEngineProvider, IXVEVO.CommonTools.CSI.IUserErrors userErrors)
        {
            m_logger = logger;
            m_logger.LogInfo("Entry.", LogCat.Install);

            m_installerConfig = installerConfig;
            // Any of these engines may be null; every member checks before use and returns Error,
            // false, empty or a new object instead.
            m_networkConnection = connectionEngineProvider.ResolveNetworkConnectEngine();
            m_usbConnection = connectionEngineProvider.ResolveUSBConnectEngine();
            m_wirelessConnection = connectionEngineProvider.ResolveWirelessConnectEngine();
            m_userErrors = userErrors;
        }
        #endregion
    }
}
