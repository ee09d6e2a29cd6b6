namespace IXVEVO.ConnectManager.CSI
{
    using System;
    using System.Collections.Generic;
    using IXVEVO.CommonTypes.CSI;

    /// <summary>
    /// The printer SDK's network engine: starts the SDK, discovers printers on the network and
    /// builds the IP print path to one of them.
    /// </summary>
    public interface INetworkConnectEngine
    {
        #region Properties

        /// <summary>
        /// The port of the last IP print path built.
        /// </summary>
        Installer_NetworkPrinterPort CurrentPrinterPort
        {
            get;
        }

        /// <summary>
        /// True if the host's firewall is on.
        /// </summary>
        bool IsFireWallEnabled
        {
            get;
        }

        /// <summary>
        /// True if the host has IPv4.
        /// </summary>
        bool IsIPv4Available
        {
            get;
        }

        /// <summary>
        /// True if the host has IPv6.
        /// </summary>
        bool IsIPv6Available
        {
            get;
        }

        /// <summary>
        /// True once the device discovery has finished.
        /// </summary>
        bool IsDeviceDiscoveryDone
        {
            get;
        }

        /// <summary>
        /// What percentage of the device discovery is complete.
        /// </summary>
        int DeviceDiscoveryPercentComplete
        {
            get;
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Starts the printer SDK's network side.
        /// </summary>
        /// <param name="network">True to start the network side.</param>
        /// <returns>Status of the function.</returns>
        ReturnStatusType SdiSdkStartup(bool network);

        /// <summary>
        /// Releases the printer SDK's network side.
        /// </summary>
        /// <param name="network">True to release the network side.</param>
        /// <returns>Status of the function.</returns>
        ReturnStatusType SdiSdkShutdown(bool network);

        /// <summary>
        /// Sets how much the printer SDK logs.
        /// </summary>
        /// <param name="sdiSdkLoggingLevel">Controls the verbosity.</param>
        void SdiSdkSetLoggingLevel(SdiSdkLoggingLevel sdiSdkLoggingLevel);

        /// <summary>
        /// Starts a device discovery.
        /// </summary>
        /// <param name="searchString">For hostname or IP address search, the user's input to search on.</param>
        /// <param name="inputString">For broadcast search, the driver name.</param>
        /// <param name="discoveryType">Type of device discovery.</param>
        /// <returns>Status of the function.</returns>
        ReturnStatusType StartDeviceDiscovery(string searchString, string inputString, DeviceDiscoveryType discoveryType);

        /// <summary>
        /// Stops the device discovery.
        /// </summary>
        /// <returns>Status of the function.</returns>
        ReturnStatusType StopDeviceDiscovery();

        /// <summary>
        /// Gets the devices the discovery found.
        /// </summary>
        /// <returns>List of the found network devices.</returns>
        List<Installer_NetworkPrinter> GetDiscoveredDevices();

        /// <summary>
        /// Fills in the IPv6 address of the device.
        /// </summary>
        /// <param name="networkDevice">The device of the target printer.</param>
        /// <returns>Status of the function.</returns>
        ReturnStatusType GetIPv6Addresses(Installer_NetworkPrinter networkDevice);

        /// <summary>
        /// Evaluates an IP address to see if it's valid.
        /// </summary>
        /// <param name="ipAddress">The IP address to evaluate.</param>
        /// <returns>True if valid, false if not.</returns>
        bool IsValidIPAddress(string ipAddress);

        /// <summary>
        /// Evaluates an IPv6 address to see if it's valid.
        /// </summary>
        /// <param name="ipv6Address">The IPv6 address to evaluate.</param>
        /// <returns>True if valid, false if not.</returns>
        bool IsValidIPv6Address(string ipv6Address);

        /// <summary>
        /// Evaluates a hostname to see if it's valid.
        /// </summary>
        /// <param name="hostname">The hostname to evaluate.</param>
        /// <returns>True if valid, false if not.</returns>
        bool IsValidIPHostname(string hostname);

        /// <summary>
        /// Evaluates a MAC address to see if it's valid.
        /// </summary>
        /// <param name="macAddress">The MAC address to evaluate.</param>
        /// <returns>True if valid, false if not.</returns>
        bool IsValidMACAddress(string macAddress);

        /// <summary>
        /// Builds the IP print path to the device.
        /// </summary>
        /// <param name="networkDevice">The device of the target printer.</param>
        /// <returns>Status of the function.</returns>
        ReturnStatusType BuildIPPrintPath(Installer_NetworkPrinter networkDevice);

        /// <summary>
        /// Fills in the domain name assigned to the device, if it has one.
        /// </summary>
        /// <param name="discoveredDevice">The device to check for a domain name.</param>
        /// <returns>The device, with the domain name filled in if it exists.</returns>
        Installer_NetworkPrinter RetrieveDomainNameFromDiscoveredDevice(Installer_NetworkPrinter discoveredDevice);
        #endregion Methods

        #region Events

        /// <summary>
        /// Raised with a StatusEventData as the discovery goes on.
        /// </summary>
        event EventHandler StatusEvent;

        /// <summary>
        /// Raised with a CompletionEventData when the discovery finishes.
        /// </summary>
        event EventHandler NetworkDeviceDiscoveryComplete;
        #endregion Events
    }
}
