/*
 * Declares the contract a connection manager exposes to UI code: a lifecycle of initialize,
 * startup and shutdown; plug-and-play control with progress; USB endpoint removal; network
 * discovery, address checks and print path building; wireless association; and events for
 * plug-and-play and discovery milestones. Most commands return a ReturnStatusType, while queries
 * return booleans, lists or device objects directly.
 */
using System;
using System.Collections.Generic;
using IXVEVO.CommonTools.CSI;
using IXVEVO.CommonTypes.CSI;

namespace IXVEVO.ConnectManager.CSI
{
    public interface IConnectionManager
    {
        ReturnStatusType Initialize();

        ReturnStatusType Startup(SdiSdkLoggingLevel sdiSdkLoggingLevel);

        ReturnStatusType Shutdown();

        /// <summary>
        /// Settable as a whole list, so a caller can replace the set of supported connection types
        /// rather than only read it.
        /// </summary>
        List<DeviceConnectionType> ConnectionsSupported
        {
            get;
            set;
        }

        DeviceConnectionType CurrentConnection
        {
            get;
            set;
        }

        List<ModelInfoData> Models
        {
            get;
            set;
        }

        void Cancel();

        String CoInstallerFinishEventName
        {
            get;
            set;
        }

        String PortForDeviceConfig
        {
            get;
            set;
        }

        /// <summary>
        /// Read-only progress for plug-and-play work; the interface leaves its range and update
        /// timing to the implementation.
        /// </summary>
        int PnPPercentComplete
        {
            get;
        }

        /// <summary>
        /// Suppress/Unsuppress and Listen/StopListening come as pairs, so a caller that turns one
        /// on has a matching call to undo it.
        /// </summary>
        ReturnStatusType SuppressPnP();

        ReturnStatusType UnsuppressPnP();

        ReturnStatusType ListenForPnPEvents();

        ReturnStatusType StopListeningForPnPEvents();

        Boolean IsSupportedDeviceConnectedOnUSB();

        ReturnStatusType Uninstall();

        String CurrentPrinterUSBPortName
        {
            get;
            set;
        }

        ReturnStatusType RemoveAllUSBEndPoints();

        ReturnStatusType RemovePrintEndPointsForSmartInstall();

        ReturnStatusType RemoveUSBSOWIOStack();

        Boolean IsFireWallEnabled
        {
            get;
        }

        Boolean IsIPv4Available
        {
            get;
        }

        Boolean IsIPv6Available
        {
            get;
        }

        Boolean IsDeviceDiscoveryDone
        {
            //if true we are done with finding devices
            get;
        }



        int DeviceDiscoveryPercentComplete
        {
            get;
        }

        Installer_NetworkPrinterPort CurrentNetworkPrinterPort
        {
            get;
        }

        /// <summary>
        /// Pairs with BuildIPPrintPath below; only a getter is exposed, so callers can read but not
        /// reset the retry count.
        /// </summary>
        int RetriesAttemptedForBuildIPPrintPath
        {
            get;
        }

        //***** Public Discovery Methods to be used by re-usable UI components
        ReturnStatusType StartDeviceDiscovery(String searchString, String inputString, DeviceDiscoveryType discoveryType);


        ReturnStatusType StopDeviceDiscovery();


        List<Installer_NetworkPrinter> GetDiscoveredDevices();
        /// <summary>
        /// Returns only a status, so any addresses found reach the caller through the passed device
        /// or other members, not the return value.
        /// </summary>
        ReturnStatusType GetIPv6Addresses(Installer_NetworkPrinter networkDevice);
        Boolean IsValidIPAddress(String ipAddress); // Return T/F
        Boolean IsValidIPv6Address(String ipv6Address); // Return T/F
        Boolean IsValidIPHostname(String hostname); // Return T/F
        Boolean IsValidMACAddress(String macAddress); // Return T/F
        ReturnStatusType BuildIPPrintPath(Installer_NetworkPrinter networkDevice);
        Installer_NetworkPrinter RetrieveDomainNameFromDiscoveredDevice(Installer_NetworkPrinter discoveredDevice);

        // Wireless-Discovery
        Boolean DoesDeviceHaveWireless { get; }
        Boolean IsEthernetCableConnected { get; }
        Boolean IsDeviceAssociatedWithWifiNetwork { get; }
        /// <summary>
        /// ReLockPort reports a status, while ReleaseExclusiveLock returns void, so a release gives
        /// the caller no status to check.
        /// </summary>
        ReturnStatusType ReLockPort();
        void ReleaseExclusiveLock();
        ReturnStatusType TurnOnRadio();
        List<IXVEVO.DeviceCommunication.CSI.WiFiNetworkArchitecture> GetDiscoveredWifiNetworks();
        List<IXVEVO.DeviceCommunication.CSI.WiFiNetworkArchitecture> GetWifiNetworksWithSSID(String SSID);
        Installer_NetworkPrinter GetDeviceNetworkAttributes();

        ReturnStatusType AssociateWithANetwork(IXVEVO.DeviceCommunication.CSI.WiFiNetworkArchitecture accessPointCredentials);
        List<WirelessVSACode> GetVSACodes();

        IXVEVO.DeviceCommunication.CSI.WiFiNetworkArchitecture GetCurrentWiFiNetwork();

       

        // events that user interface can rely on
        event EventHandler StatusEvent;
        /// <summary>
        /// These events use the plain EventHandler delegate and carry no typed payload, so handlers
        /// read progress, devices and status through the properties and methods above.
        /// </summary>
        event EventHandler PnPConnectStart;
        event EventHandler PnPConnectComplete;
        event EventHandler PnPDisconnect;
        event EventHandler NetworkDeviceDiscoveryComplete;

    }

}
