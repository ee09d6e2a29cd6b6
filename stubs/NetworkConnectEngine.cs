// Stand-in for the printer SDK's network engine (the SdiSdk calls), which can't be had here: the
// printers on its network are the ones it is constructed with, and it connects to nothing.
namespace IXVEVO.ConnectManager.Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using System.Text.RegularExpressions;
    using IXVEVO.CommonTypes.CSI;
    using IXVEVO.ConnectManager.CSI;

    /// <summary>
    /// Discovers and builds print paths to the printers of a given list.
    /// </summary>
    public class NetworkConnectEngine : INetworkConnectEngine
    {
        private readonly List<Installer_NetworkPrinter> m_printers;
        private List<Installer_NetworkPrinter> m_discoveredDevices = new List<Installer_NetworkPrinter>();
        private bool m_started;
        private bool m_isDeviceDiscoveryDone;
        private int m_deviceDiscoveryPercentComplete;
        private bool m_isFireWallEnabled;
        private SdiSdkLoggingLevel m_loggingLevel;
        private Installer_NetworkPrinterPort m_currentPrinterPort;

        #region Public Properties

        /// <summary>
        /// Accessor for the port of the last IP print path built.
        /// </summary>
        public Installer_NetworkPrinterPort CurrentPrinterPort
        {
            get { return m_currentPrinterPort; }
        }

        /// <summary>
        /// Accessor for the firewall state: there is no firewall to ask, so it is what was set.
        /// </summary>
        public bool IsFireWallEnabled
        {
            get { return m_isFireWallEnabled; }
            set { m_isFireWallEnabled = value; }
        }

        /// <summary>
        /// Accessor for whether this machine has IPv4.
        /// </summary>
        public bool IsIPv4Available
        {
            get { return Socket.OSSupportsIPv4; }
        }

        /// <summary>
        /// Accessor for whether this machine has IPv6.
        /// </summary>
        public bool IsIPv6Available
        {
            get { return Socket.OSSupportsIPv6; }
        }

        /// <summary>
        /// Accessor indicating whether the device discovery has finished.
        /// </summary>
        public bool IsDeviceDiscoveryDone
        {
            get { return m_isDeviceDiscoveryDone; }
        }

        /// <summary>
        /// Accessor for what percentage of the device discovery is complete.
        /// </summary>
        public int DeviceDiscoveryPercentComplete
        {
            get { return m_deviceDiscoveryPercentComplete; }
        }

        /// <summary>
        /// Accessor for the logging level last set.
        /// </summary>
        public SdiSdkLoggingLevel LoggingLevel
        {
            get { return m_loggingLevel; }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Starts the SDK; Error when it is already started.
        /// </summary>
        /// <param name="network">True to start the network side.</param>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType SdiSdkStartup(bool network)
        {
            if (m_started)
            {
                return ReturnStatusType.Error;
            }

            m_started = true;
            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Stops the SDK; Error when it is not started.
        /// </summary>
        /// <param name="network">True to release the network side.</param>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType SdiSdkShutdown(bool network)
        {
            if (!m_started)
            {
                return ReturnStatusType.Error;
            }

            m_started = false;
            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Keeps the logging level.
        /// </summary>
        /// <param name="sdiSdkLoggingLevel">Controls the verbosity.</param>
        public void SdiSdkSetLoggingLevel(SdiSdkLoggingLevel sdiSdkLoggingLevel)
        {
            m_loggingLevel = sdiSdkLoggingLevel;
        }

        /// <summary>
        /// Finds the printers that fit the search, raising a status event for each, then the
        /// discovery complete event.
        /// </summary>
        /// <param name="searchString">For hostname or IP address search, the user's input to search on.</param>
        /// <param name="inputString">For broadcast search, the driver name.</param>
        /// <param name="discoveryType">Type of device discovery.</param>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType StartDeviceDiscovery(string searchString, string inputString, DeviceDiscoveryType discoveryType)
        {
            if (!m_started || (discoveryType != DeviceDiscoveryType.DEVICE_DISCOVERY_BROADCAST && string.IsNullOrEmpty(searchString)))
            {
                return ReturnStatusType.Error;
            }

            m_isDeviceDiscoveryDone = false;
            m_deviceDiscoveryPercentComplete = 0;
            m_discoveredDevices = new List<Installer_NetworkPrinter>();

            foreach (Installer_NetworkPrinter printer in m_printers)
            {
                bool found;

                if (discoveryType == DeviceDiscoveryType.DEVICE_DISCOVERY_HOSTNAME)
                {
                    found = string.Equals(printer.HostName, searchString, StringComparison.OrdinalIgnoreCase);
                }
                else if (discoveryType == DeviceDiscoveryType.DEVICE_DISCOVERY_IP_ADDRESS)
                {
                    found = string.Equals(printer.IPv4Address, searchString);
                }
                else
                {
                    found = !string.IsNullOrEmpty(inputString) && printer.ModelName != null && inputString.Contains(printer.ModelName);
                }

                if (found)
                {
                    m_discoveredDevices.Add(printer);

                    if (StatusEvent != null)
                    {
                        StatusEvent(this, new StatusEventData(StatusEventType.STATUS_EVENT_TYPE_WORK_REMAINING, "Found " + printer.ModelName, ReturnStatusType.Success, true, printer.HostName, string.Empty, 1, m_discoveredDevices.Count, m_printers.Count));
                    }
                }
            }

            m_deviceDiscoveryPercentComplete = 100;
            m_isDeviceDiscoveryDone = true;

            if (NetworkDeviceDiscoveryComplete != null)
            {
                NetworkDeviceDiscoveryComplete(this, new CompletionEventData(StatusEventType.STATUS_EVENT_TYPE_WORK_COMPLETE, "Found " + m_discoveredDevices.Count + " devices."));
            }

            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Marks the discovery done; Error when the SDK is not started.
        /// </summary>
        /// <returns>Status of the function.</returns>
        public ReturnStatusType StopDeviceDiscovery()
        {
            if (!m_started)
            {
                return ReturnStatusType.Error;
            }

            m_isDeviceDiscoveryDone = true;
            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Gets a copy of what the last discovery found.
        /// </summary>
        /// <returns>List of the found network devices.</returns>
        public List<Installer_NetworkPrinter> GetDiscoveredDevices()
        {
            return new List<Installer_NetworkPrinter>(m_discoveredDevices);
        }

        /// <summary>
        /// Copies the matching printer's IPv6 address onto the device.
        /// </summary>
        /// <param name="networkDevice">The device of the target printer.</param>
        /// <returns>Error when no printer matches or it has no IPv6 address.</returns>
        public ReturnStatusType GetIPv6Addresses(Installer_NetworkPrinter networkDevice)
        {
            Installer_NetworkPrinter printer = FindPrinter(networkDevice);

            if (printer == null || string.IsNullOrEmpty(printer.IPv6Address))
            {
                return ReturnStatusType.Error;
            }

            networkDevice.IPv6Address = printer.IPv6Address;
            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Evaluates a dotted four-part IPv4 address.
        /// </summary>
        /// <param name="ipAddress">The IP address to evaluate.</param>
        /// <returns>True if valid, false if not.</returns>
        public bool IsValidIPAddress(string ipAddress)
        {
            IPAddress address;
            return IPAddress.TryParse(ipAddress, out address) && address.AddressFamily == AddressFamily.InterNetwork && ipAddress.Split('.').Length == 4;
        }

        /// <summary>
        /// Evaluates an IPv6 address.
        /// </summary>
        /// <param name="ipv6Address">The IPv6 address to evaluate.</param>
        /// <returns>True if valid, false if not.</returns>
        public bool IsValidIPv6Address(string ipv6Address)
        {
            IPAddress address;
            return IPAddress.TryParse(ipv6Address, out address) && address.AddressFamily == AddressFamily.InterNetworkV6;
        }

        /// <summary>
        /// Evaluates a hostname.
        /// </summary>
        /// <param name="hostname">The hostname to evaluate.</param>
        /// <returns>True if valid, false if not.</returns>
        public bool IsValidIPHostname(string hostname)
        {
            return Uri.CheckHostName(hostname) == UriHostNameType.Dns;
        }

        /// <summary>
        /// Evaluates a MAC address: six hex pairs split by ':' or '-'.
        /// </summary>
        /// <param name="macAddress">The MAC address to evaluate.</param>
        /// <returns>True if valid, false if not.</returns>
        public bool IsValidMACAddress(string macAddress)
        {
            return macAddress != null && Regex.IsMatch(macAddress, "^([0-9A-Fa-f]{2}[:-]){5}[0-9A-Fa-f]{2}$");
        }

        /// <summary>
        /// Makes the port "IP_" and the printer's IPv4 address the current printer port.
        /// </summary>
        /// <param name="networkDevice">The device of the target printer.</param>
        /// <returns>Error when the SDK is not started or the device is none of the printers.</returns>
        public ReturnStatusType BuildIPPrintPath(Installer_NetworkPrinter networkDevice)
        {
            Installer_NetworkPrinter printer = FindPrinter(networkDevice);

            if (!m_started || printer == null)
            {
                return ReturnStatusType.Error;
            }

            m_currentPrinterPort = new Installer_NetworkPrinterPort();
            m_currentPrinterPort.PortName = "IP_" + printer.IPv4Address;
            return ReturnStatusType.Success;
        }

        /// <summary>
        /// Copies the matching printer's domain name onto the device.
        /// </summary>
        /// <param name="discoveredDevice">The device to check for a domain name.</param>
        /// <returns>The device, with the domain name filled in if it exists.</returns>
        public Installer_NetworkPrinter RetrieveDomainNameFromDiscoveredDevice(Installer_NetworkPrinter discoveredDevice)
        {
            Installer_NetworkPrinter printer = FindPrinter(discoveredDevice);

            if (printer != null)
            {
                discoveredDevice.DomainName = printer.DomainName;
            }

            return discoveredDevice;
        }

        /// <summary>
        /// Raised with a StatusEventData for each printer found.
        /// </summary>
        public event EventHandler StatusEvent;

        /// <summary>
        /// Raised with a CompletionEventData when the discovery finishes.
        /// </summary>
        public event EventHandler NetworkDeviceDiscoveryComplete;
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Finds the printer that has the device's IPv4 address or hostname.
        /// </summary>
        /// <param name="networkDevice">The device to look for.</param>
        /// <returns>The printer, or null.</returns>
        private Installer_NetworkPrinter FindPrinter(Installer_NetworkPrinter networkDevice)
        {
            foreach (Installer_NetworkPrinter printer in m_printers)
            {
                if ((printer.IPv4Address != null && printer.IPv4Address == networkDevice.IPv4Address) || (printer.HostName != null && string.Equals(printer.HostName, networkDevice.HostName, StringComparison.OrdinalIgnoreCase)))
                {
                    return printer;
                }
            }

            return null;
        }
        #endregion Private Methods

        #region Constructor

        /// <summary>
        /// Constructs the engine with the printers on its network.
        /// </summary>
        /// <param name="printers">The printers on the network.</param>
        public NetworkConnectEngine(List<Installer_NetworkPrinter> printers)
        {
            m_printers = printers;
        }
        #endregion
    }
}
