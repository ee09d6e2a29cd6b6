/*
 * Sets up an installer configuration that offers one default network connection, and a network
 * engine seeded with three printers. It hands both, with a console log and an error list, to a
 * connection manager. The manager is then initialized, started, asked for a broadcast discovery,
 * and used to build an IP print path to the first printer found before shutting down.
 */
namespace IXVEVO.ConnectManager.Example
{
    using System;
    using System.Collections.Generic;
    using IXVEVO.CommonTypes.CSI;
    using IXVEVO.ConnectManager.CSI;
    using IXVEVO.ConnectManager.Stubs;
    using IXVEVO.InstallConfig.CSI;

    /// <summary>
    /// Does the installer's part with the stand-ins, then finds network printers and builds an IP
    /// print path to the first.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Runs the example.
        /// </summary>
        public static void Main()
        {
            InstallerConfig config = new InstallerConfig();
            config.ConnectionItems = new List<ConnectionItem> { new ConnectionItem { ConnectionType = DeviceConnectionType.DEVICE_CONNECTION_NETWORK, IsDefaultConnection = true } };
            NetworkConnectEngine network = new NetworkConnectEngine(new List<Installer_NetworkPrinter>
            {
                new Installer_NetworkPrinter { ModelName = "Model A100", HostName = "printer-a", IPv4Address = "192.0.2.10" },
                new Installer_NetworkPrinter { ModelName = "Model B200", HostName = "printer-b", IPv4Address = "192.0.2.20" },
                new Installer_NetworkPrinter { ModelName = "Model C300", HostName = "printer-c", IPv4Address = "192.0.2.30" },
            });
            // The provider gets the network engine and null for its other two arguments.
            IConnectionManager manager = new ConnectionManager(new ConsoleLogger(), config, new ConnectionEngineProvider(network, null, null), new UserErrors());

            manager.Initialize();
            manager.Startup(SdiSdkLoggingLevel.Info);
            // Broadcast discovery searches by the driver name in the second argument, so the
            // search string is left empty.
            manager.StartDeviceDiscovery(string.Empty, "Driver for Model A100 and Model B200", DeviceDiscoveryType.DEVICE_DISCOVERY_BROADCAST);

            List<Installer_NetworkPrinter> found = manager.GetDiscoveredDevices();
            foreach (Installer_NetworkPrinter printer in found)
            {
                Console.WriteLine("Found: " + printer.ModelName + " at " + printer.HostName + " (" + printer.IPv4Address + ")");
            }

            // Indexing assumes discovery returned at least one printer; an empty list would throw
            // ArgumentOutOfRangeException here.
            ReturnStatusType status = manager.BuildIPPrintPath(found[0]);
            Console.WriteLine("BuildIPPrintPath: " + status + ", port " + manager.CurrentNetworkPrinterPort.PortName);
            manager.Shutdown();
        }
    }
}
