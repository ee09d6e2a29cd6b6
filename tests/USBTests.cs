/*
 * Runs a ConnectionManager offering only USB over a temporary folder that the USB engine treats as
 * its bus: writing a file plugs in a printer and deleting it unplugs it. The constructor
 * subscribes to four manager events and records their names in a locked list, which tests poll
 * with WaitFor. Dispose stops listening before deleting the folder. The tests cover detection,
 * pairing of suppress and unsuppress, plug-and-play event order, uninstall and Cancel.
 */
namespace IXVEVO.ConnectManager.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using IXVEVO.CommonTypes.CSI;
    using IXVEVO.ConnectManager.CSI;
    using IXVEVO.ConnectManager.Stubs;
    using Xunit;

    /// <summary>
    /// The USB side and Cancel, through the USB engine stand-in on a temporary folder.
    /// </summary>
    public class USBTests : IDisposable
    {
        private readonly string m_busFolder = Directory.CreateTempSubdirectory("usb-bus").FullName;
        private readonly NetworkConnectEngine m_network = new NetworkConnectEngine(TestSetup.Printers());
        private readonly USBConnectEngine m_usb;
        private readonly ConnectionManager m_manager;
        private readonly List<string> m_events = new List<string>();

        public USBTests()
        {
            InstallerConfig config = new InstallerConfig();
            // Ten seconds is the manager's plug-and-play timeout, while WaitFor gives up after
            // five.
            config.InstallationInfo.PnPThreadTimeOutSeconds = 10;
            m_usb = new USBConnectEngine(m_busFolder);
            m_manager = TestSetup.NewManager(config, new UserErrors(), m_network, m_usb, null, DeviceConnectionType.DEVICE_CONNECTION_USB);
            m_manager.Initialize();
            m_manager.PnPConnectStart += (sender, e) => Record("start");
            m_manager.StatusEvent += (sender, e) => Record("status");
            m_manager.PnPConnectComplete += (sender, e) => Record("complete");
            m_manager.PnPDisconnect += (sender, e) => Record("disconnect");
        }

        public void Dispose()
        {
            // Listening stops first so the folder is no longer watched when it is deleted.
            m_manager.StopListeningForPnPEvents();
            Directory.Delete(m_busFolder, true);
        }

        [Fact]
        public void SupportedDeviceIsAFileOnTheBus()
        {
            Assert.False(m_manager.IsSupportedDeviceConnectedOnUSB());
            File.WriteAllText(Path.Combine(m_busFolder, "printer"), string.Empty);
            Assert.True(m_manager.IsSupportedDeviceConnectedOnUSB());
        }

        [Fact]
        public void SuppressAndUnsuppressArePaired()
        {
            // Unsuppress before any suppress fails, and a second suppress fails too, so calls must
            // alternate.
            Assert.Equal(ReturnStatusType.Error, m_manager.UnsuppressPnP());
            Assert.Equal(ReturnStatusType.Success, m_manager.SuppressPnP());
            Assert.Equal(ReturnStatusType.Error, m_manager.SuppressPnP());
            Assert.Equal(ReturnStatusType.Success, m_manager.UnsuppressPnP());
        }

        [Fact]
        public void PluggedInPrinterConnectsThenDisconnects()
        {
            Assert.Equal(ReturnStatusType.Success, m_manager.ListenForPnPEvents());
            string printer = Path.Combine(m_busFolder, "printer");
            File.WriteAllText(printer, string.Empty);

            Assert.True(TestSetup.WaitFor(() => Recorded().Contains("complete")));
            List<string> events = Recorded();
            // The first two events are start then status, and complete comes after both.
            Assert.Equal(new[] { "start", "status" }, events.GetRange(0, 2));
            Assert.True(events.IndexOf("complete") > 1);
            // The first plugged-in printer gets port USB001.
            Assert.Equal("USB001", m_manager.CurrentPrinterUSBPortName);
            Assert.True(m_manager.PnPPercentComplete > 0);

            File.Delete(printer);
            Assert.True(TestSetup.WaitFor(() => Recorded().Contains("disconnect")));
        }

        [Fact]
        public void OneStepConnectReadsAPercentage()
        {
            // With a single step the percentage must still come out above zero.
            m_usb.NumberOfSteps = 1;
            m_manager.ListenForPnPEvents();
            File.WriteAllText(Path.Combine(m_busFolder, "printer"), string.Empty);

            Assert.True(TestSetup.WaitFor(() => Recorded().Contains("complete")));
            Assert.True(m_manager.PnPPercentComplete > 0);
        }

        [Fact]
        public void UninstallLeavesNoPort()
        {
            m_manager.ListenForPnPEvents();
            File.WriteAllText(Path.Combine(m_busFolder, "printer"), string.Empty);
            // Waits for a port name so Uninstall has an installed printer to clear.
            Assert.True(TestSetup.WaitFor(() => m_manager.CurrentPrinterUSBPortName != null));

            Assert.Equal(ReturnStatusType.Success, m_manager.Uninstall());
            Assert.Null(m_manager.CurrentPrinterUSBPortName);
        }

        [Fact]
        public void CancelStopsTheWatchAndTheSdk()
        {
            m_manager.Startup(SdiSdkLoggingLevel.Info);
            m_manager.ListenForPnPEvents();

            // After Cancel, a printer written to the bus raises no event within half a second, and
            // starting the engine's SDK directly then succeeds.
            m_manager.Cancel();
            File.WriteAllText(Path.Combine(m_busFolder, "printer"), string.Empty);
            Thread.Sleep(500);

            Assert.Empty(Recorded());
            Assert.Equal(ReturnStatusType.Success, m_network.SdiSdkStartup(true));
        }

        private void Record(string name)
        {
            // Handlers and the test thread both touch the list, so every access takes the lock;
            // Recorded returns a copy so callers read it without holding the lock.
            lock (m_events)
            {
                m_events.Add(name);
            }
        }

        private List<string> Recorded()
        {
            lock (m_events)
            {
                return new List<string>(m_events);
            }
        }
    }
}
