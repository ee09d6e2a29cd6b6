/*
 * Sets up a manager offering only wireless, with a wireless engine that reports a radio and two
 * networks in range, and a USB engine on a temporary bus folder. The tests check that the radio
 * turns on only after the port is named and relocked, and that only a network in range can be
 * associated. They also check that plugging in a printer hands its USB port to the wireless
 * configuration.
 */
namespace IXVEVO.ConnectManager.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using IXVEVO.CommonTypes.CSI;
    using IXVEVO.ConnectManager.CSI;
    using IXVEVO.ConnectManager.Stubs;
    using IXVEVO.DeviceCommunication.CSI;
    using Xunit;

    /// <summary>
    /// The printer's Wi-Fi set up over its USB port, through the wireless engine stand-in.
    /// </summary>
    public class WirelessTests : IDisposable
    {
        private readonly string m_busFolder = Directory.CreateTempSubdirectory("usb-bus").FullName;
        private readonly WirelessConnectEngine m_wireless = new WirelessConnectEngine();
        private readonly ConnectionManager m_manager;

        public WirelessTests()
        {
            ConsoleLogger logger = new ConsoleLogger();
            // The engine reports that the device has wireless and offers two networks, home and
            // office.
            m_wireless.DoesDeviceHaveWireless = true;
            m_wireless.NetworksInRange = new List<WiFiNetworkArchitecture> { new WiFiNetworkArchitecture(logger) { SSID = "home" }, new WiFiNetworkArchitecture(logger) { SSID = "office" } };
            InstallerConfig config = new InstallerConfig();
            config.InstallationInfo.PnPThreadTimeOutSeconds = 10;
            // No network engine is passed; USB is given so plug-and-play can find the printer to
            // configure.
            m_manager = TestSetup.NewManager(config, new UserErrors(), null, new USBConnectEngine(m_busFolder), m_wireless, DeviceConnectionType.DEVICE_CONNECTION_WIRELESS);
            m_manager.Initialize();
        }

        public void Dispose()
        {
            m_manager.StopListeningForPnPEvents();
            Directory.Delete(m_busFolder, true);
        }

        [Fact]
        public void PrinterAssociatesWithANetworkInRange()
        {
            m_manager.PortForDeviceConfig = "USB001";

            // ReLockPort on the named port comes first; without it TurnOnRadio gives Error, as
            // RadioNeedsTheLockedPort checks.
            Assert.Equal(ReturnStatusType.Success, m_manager.ReLockPort());
            Assert.Equal(ReturnStatusType.Success, m_manager.TurnOnRadio());
            Assert.Equal(2, m_manager.GetDiscoveredWifiNetworks().Count);
            // Exactly one of the networks in range has the SSID office.
            WiFiNetworkArchitecture office = Assert.Single(m_manager.GetWifiNetworksWithSSID("office"));
            Assert.Equal(ReturnStatusType.Success, m_manager.AssociateWithANetwork(office));
            Assert.True(m_manager.IsDeviceAssociatedWithWifiNetwork);
        }

        [Fact]
        public void NetworkOutOfRangeIsNotAssociated()
        {
            m_manager.PortForDeviceConfig = "USB001";
            m_manager.ReLockPort();
            m_manager.TurnOnRadio();

            // A network whose SSID is not among those in range gives Error and leaves the device
            // unassociated.
            Assert.Equal(ReturnStatusType.Error, m_manager.AssociateWithANetwork(new WiFiNetworkArchitecture(new ConsoleLogger()) { SSID = "elsewhere" }));
            Assert.False(m_manager.IsDeviceAssociatedWithWifiNetwork);
        }

        [Fact]
        public void RadioNeedsTheLockedPort()
        {
            m_manager.PortForDeviceConfig = "USB001";

            Assert.Equal(ReturnStatusType.Error, m_manager.TurnOnRadio());
        }

        [Fact]
        public void PlugAndPlayHandsTheUsbPortToWireless()
        {
            m_manager.ListenForPnPEvents();
            File.WriteAllText(Path.Combine(m_busFolder, "printer"), string.Empty);

            // Listening alone sets PortForDeviceConfig from the plugged-in printer's port, with no
            // explicit call to set it.
            Assert.True(TestSetup.WaitFor(() => m_manager.PortForDeviceConfig == "USB001"));
        }
    }
}
