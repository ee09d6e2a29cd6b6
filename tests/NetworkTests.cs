/*
 * Drives a ConnectionManager built on the three printers from TestSetup, offering USB and network,
 * with Initialize already run by the constructor. Each test starts the manager and checks
 * discovery, address validation, print-path retries or found-printer details. Results are read
 * through the manager and errors through the shared UserErrors list. The failure test makes
 * startup fail and checks that network is dropped and that later network calls give empty or
 * negative answers.
 */
namespace IXVEVO.ConnectManager.Tests
{
    using System.Collections.Generic;
    using IXVEVO.CommonTools.CSI;
    using IXVEVO.CommonTypes.CSI;
    using IXVEVO.ConnectManager.CSI;
    using IXVEVO.ConnectManager.Stubs;
    using Xunit;

    /// <summary>
    /// The network side, through the network engine stand-in.
    /// </summary>
    public class NetworkTests
    {
        /// <summary>
        /// Shared with the manager so tests can read the errors it records; xUnit builds a new
        /// instance per test, so the list starts empty each time.
        /// </summary>
        private readonly UserErrors m_userErrors = new UserErrors();
        private readonly NetworkConnectEngine m_engine = new NetworkConnectEngine(TestSetup.Printers());
        private readonly ConnectionManager m_manager;

        public NetworkTests()
        {
            m_manager = TestSetup.NewManager(new InstallerConfig(), m_userErrors, m_engine, null, null, DeviceConnectionType.DEVICE_CONNECTION_USB, DeviceConnectionType.DEVICE_CONNECTION_NETWORK);
            m_manager.Initialize();
        }

        [Fact]
        public void StartupAndShutdownGiveSuccess()
        {
            Assert.Equal(ReturnStatusType.Success, m_manager.Startup(SdiSdkLoggingLevel.Info));
            Assert.Equal(ReturnStatusType.Success, m_manager.Shutdown());
            Assert.Empty(m_userErrors.Errors);
        }

        [Fact]
        public void FailedStartupDropsNetworkAndFallsBack()
        {
            // The engine is started directly and its firewall flag set before the manager's
            // Startup, which the test then expects to return Error.
            m_engine.SdiSdkStartup(true);
            m_engine.IsFireWallEnabled = true;

            Assert.Equal(ReturnStatusType.Error, m_manager.Startup(SdiSdkLoggingLevel.Info));
            // Network is removed from the supported list, leaving only USB, and exactly one
            // startup failure is recorded.
            Assert.Equal(new List<DeviceConnectionType> { DeviceConnectionType.DEVICE_CONNECTION_USB }, m_manager.ConnectionsSupported);
            Assert.Equal(new List<UserError> { UserError.NetworkStartUpFailure }, m_userErrors.Errors);
            Assert.Equal(ReturnStatusType.Error, m_manager.StartDeviceDiscovery(string.Empty, TestSetup.DriverName, DeviceDiscoveryType.DEVICE_DISCOVERY_BROADCAST));
            Assert.Empty(m_manager.GetDiscoveredDevices());
            Assert.False(m_manager.IsValidIPAddress("192.0.2.10"));
            // Though the engine's flag was set to true, the manager reports false after the failed
            // startup.
            Assert.False(m_manager.IsFireWallEnabled);
            Assert.Null(m_manager.CurrentNetworkPrinterPort);
        }

        [Fact]
        public void BroadcastDiscoveryFindsTheFittingPrinters()
        {
            // The handlers bump these counters, and the asserts read them right after
            // StartDeviceDiscovery returns, so the events are expected before it returns.
            int completions = 0;
            int statusEvents = 0;
            m_manager.NetworkDeviceDiscoveryComplete += (sender, e) => completions++;
            m_manager.StatusEvent += (sender, e) => statusEvents++;
            m_manager.Startup(SdiSdkLoggingLevel.Info);

            Assert.False(m_manager.IsDeviceDiscoveryDone);
            Assert.Equal(ReturnStatusType.Success, m_manager.StartDeviceDiscovery(string.Empty, TestSetup.DriverName, DeviceDiscoveryType.DEVICE_DISCOVERY_BROADCAST));
            // Only the two printers whose model names appear in the driver name come back, in list
            // order; Model C300 is left out.
            Assert.Equal(new[] { "printer-a", "printer-b" }, m_manager.GetDiscoveredDevices().ConvertAll(p => p.HostName));
            Assert.Equal(1, completions);
            Assert.Equal(2, statusEvents);
            Assert.True(m_manager.IsDeviceDiscoveryDone);
            Assert.Equal(100, m_manager.DeviceDiscoveryPercentComplete);
            Assert.Equal(ReturnStatusType.Success, m_manager.StopDeviceDiscovery());
        }

        [Fact]
        public void EmptyHostnameSearchGivesWarning()
        {
            m_manager.Startup(SdiSdkLoggingLevel.Info);

            // A hostname search with an empty hostname gives Warning rather than Error and still
            // records one discovery error.
            Assert.Equal(ReturnStatusType.Warning, m_manager.StartDeviceDiscovery(string.Empty, string.Empty, DeviceDiscoveryType.DEVICE_DISCOVERY_HOSTNAME));
            Assert.Equal(new List<UserError> { UserError.StartDeviceDiscoveryError }, m_userErrors.Errors);
        }

        [Fact]
        public void ValidationsTellGoodFromBad()
        {
            m_manager.Startup(SdiSdkLoggingLevel.Info);

            Assert.True(m_manager.IsValidIPAddress("192.0.2.10"));
            // Three octets are rejected; the MAC check below likewise rejects five groups instead
            // of six.
            Assert.False(m_manager.IsValidIPAddress("192.0.2"));
            Assert.True(m_manager.IsValidIPv6Address("2001:db8::10"));
            Assert.False(m_manager.IsValidIPv6Address("192.0.2.10"));
            Assert.True(m_manager.IsValidIPHostname("printer-a.office.example"));
            Assert.False(m_manager.IsValidIPHostname("printer a"));
            Assert.True(m_manager.IsValidMACAddress("00:1A:2B:3C:4D:5E"));
            Assert.False(m_manager.IsValidMACAddress("00:1A:2B:3C:4D"));
        }

        [Fact]
        public void BuildIPPrintPathRetriesThenBuildsAFoundPrinter()
        {
            m_manager.Startup(SdiSdkLoggingLevel.Info);

            // Not on the network: the recovery and the three retries all fail (35 seconds by design).
            Assert.Equal(ReturnStatusType.Error, m_manager.BuildIPPrintPath(new Installer_NetworkPrinter { IPv4Address = "192.0.2.99" }));
            // The unreachable address is tried three times after the failed recovery, and the
            // count stays readable afterwards.
            Assert.Equal(3, m_manager.RetriesAttemptedForBuildIPPrintPath);
            Assert.Equal(new List<UserError> { UserError.BuildIPPrintPathError }, m_userErrors.Errors);

            // A listed printer succeeds, its port name built from its IPv4 address, and the retry
            // count goes back to 0.
            Assert.Equal(ReturnStatusType.Success, m_manager.BuildIPPrintPath(TestSetup.Printers()[0]));
            Assert.Equal("IP_192.0.2.10", m_manager.CurrentNetworkPrinterPort.PortName);
            Assert.Equal(0, m_manager.RetriesAttemptedForBuildIPPrintPath);
        }

        [Fact]
        public void FoundPrinterDetailsAreFilledIn()
        {
            m_manager.Startup(SdiSdkLoggingLevel.Info);
            // The upper-case hostname still finds printer-a; only its host name is copied into a
            // fresh object.
            m_manager.StartDeviceDiscovery("PRINTER-A", string.Empty, DeviceDiscoveryType.DEVICE_DISCOVERY_HOSTNAME);
            Installer_NetworkPrinter device = new Installer_NetworkPrinter { HostName = m_manager.GetDiscoveredDevices()[0].HostName };

            // The IPv6 address is filled into the object passed in, found by its host name alone.
            Assert.Equal(ReturnStatusType.Success, m_manager.GetIPv6Addresses(device));
            Assert.Equal("2001:db8::10", device.IPv6Address);
            Assert.Equal("office.example", m_manager.RetrieveDomainNameFromDiscoveredDevice(device).DomainName);
        }
    }
}
