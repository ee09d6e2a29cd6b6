namespace IXVEVO.ConnectManager.Tests
{
    using System.Collections.Generic;
    using IXVEVO.CommonTools.CSI;
    using IXVEVO.CommonTypes.CSI;
    using IXVEVO.ConnectManager.CSI;
    using IXVEVO.ConnectManager.Stubs;
    using IXVEVO.InstallConfig.CSI;
    using Xunit;

    /// <summary>
    /// Job 1: the connection types read from the installer config.
    /// </summary>
    public class InitializeTests
    {
        [Fact]
        public void UsbDefaultAndNetworkAreSupported()
        {
            InstallerConfig config = new InstallerConfig();
            config.ConnectionItems = new List<ConnectionItem>
            {
                new ConnectionItem { ConnectionType = DeviceConnectionType.DEVICE_CONNECTION_USB, IsDefaultConnection = true },
                new ConnectionItem { ConnectionType = DeviceConnectionType.DEVICE_CONNECTION_NETWORK },
            };
            ConnectionManager manager = new ConnectionManager(new ConsoleLogger(), config, new ConnectionEngineProvider(null, null, null), new UserErrors());

            Assert.Equal(ReturnStatusType.Success, manager.Initialize());
            Assert.Equal(new List<DeviceConnectionType> { DeviceConnectionType.DEVICE_CONNECTION_USB, DeviceConnectionType.DEVICE_CONNECTION_NETWORK }, manager.ConnectionsSupported);
            Assert.Equal(DeviceConnectionType.DEVICE_CONNECTION_USB, manager.CurrentConnection);
        }

        [Fact]
        public void EmptyConfigGivesWarningAndConfigurationError()
        {
            InstallerConfig config = new InstallerConfig();
            config.ConnectionItems = new List<ConnectionItem>();
            UserErrors userErrors = new UserErrors();
            ConnectionManager manager = new ConnectionManager(new ConsoleLogger(), config, new ConnectionEngineProvider(null, null, null), userErrors);

            Assert.Equal(ReturnStatusType.Warning, manager.Initialize());
            Assert.Equal(DeviceConnectionType.DEVICE_CONNECTION_NONE, manager.CurrentConnection);
            Assert.Equal(new List<UserError> { UserError.ConfigurationFileError }, userErrors.Errors);
        }
    }
}
