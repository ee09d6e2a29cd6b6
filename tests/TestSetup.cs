namespace IXVEVO.ConnectManager.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading;
    using IXVEVO.CommonTypes.CSI;
    using IXVEVO.ConnectManager.CSI;
    using IXVEVO.ConnectManager.Stubs;
    using IXVEVO.InstallConfig.CSI;

    /// <summary>
    /// Does the installer's part: a ConnectionManager made with the stand-ins, as the installer makes it.
    /// </summary>
    internal static class TestSetup
    {
        /// <summary>
        /// Makes a manager whose config offers the types given, the first the default.
        /// </summary>
        internal static ConnectionManager NewManager(InstallerConfig config, UserErrors userErrors, INetworkConnectEngine network, IUSBConnectEngine usb, IWirelessConnectEngine wireless, params DeviceConnectionType[] types)
        {
            config.ConnectionItems = new List<ConnectionItem>();

            foreach (DeviceConnectionType type in types)
            {
                config.ConnectionItems.Add(new ConnectionItem { ConnectionType = type, IsDefaultConnection = config.ConnectionItems.Count == 0 });
            }

            return new ConnectionManager(new ConsoleLogger(), config, new ConnectionEngineProvider(network, usb, wireless), userErrors);
        }

        /// <summary>
        /// Three printers, of which the first two fit the driver name DriverName.
        /// </summary>
        internal static List<Installer_NetworkPrinter> Printers()
        {
            return new List<Installer_NetworkPrinter>
            {
                new Installer_NetworkPrinter { ModelName = "Model A100", HostName = "printer-a", IPv4Address = "192.0.2.10", IPv6Address = "2001:db8::10", DomainName = "office.example" },
                new Installer_NetworkPrinter { ModelName = "Model B200", HostName = "printer-b", IPv4Address = "192.0.2.20" },
                new Installer_NetworkPrinter { ModelName = "Model C300", HostName = "printer-c", IPv4Address = "192.0.2.30" },
            };
        }

        /// <summary>
        /// Waits up to five seconds for the condition to hold.
        /// </summary>
        internal static bool WaitFor(Func<bool> condition)
        {
            Stopwatch elapsed = Stopwatch.StartNew();

            while (!condition() && elapsed.Elapsed.TotalSeconds < 5)
            {
                Thread.Sleep(20);
            }

            return condition();
        }

        /// <summary>
        /// A driver name that fits the first two printers.
        /// </summary>
        internal const string DriverName = "Driver for Model A100 and Model B200";
    }
}
