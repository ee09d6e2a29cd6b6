/*
 * Builds a manager from a config listing connection types and checks what Initialize reports. With
 * USB then network listed, it succeeds, keeps the listed order and makes the first the current
 * connection. With no types listed, it warns, leaves the connection at none and records one
 * configuration error.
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
    /// The connection types read from the installer config.
    /// </summary>
    public class InitializeTests
    {
        [Fact]
        public void UsbDefaultAndNetworkAreSupported()
        {
            // NewManager marks only the first type given as default, so USB is expected as the
            // current connection below.
            ConnectionManager manager = TestSetup.NewManager(new InstallerConfig(), new UserErrors(), null, null, null, DeviceConnectionType.DEVICE_CONNECTION_USB, DeviceConnectionType.DEVICE_CONNECTION_NETWORK);

            Assert.Equal(ReturnStatusType.Success, manager.Initialize());
            Assert.Equal(new List<DeviceConnectionType> { DeviceConnectionType.DEVICE_CONNECTION_USB, DeviceConnectionType.DEVICE_CONNECTION_NETWORK }, manager.ConnectionsSupported);
            Assert.Equal(DeviceConnectionType.DEVICE_CONNECTION_USB, manager.CurrentConnection);
        }

        [Fact]
        public void EmptyConfigGivesWarningAndConfigurationError()
        {
            UserErrors userErrors = new UserErrors();
            // No types follow the engine arguments, so the config gets an empty item list.
            ConnectionManager manager = TestSetup.NewManager(new InstallerConfig(), userErrors, null, null, null);

            Assert.Equal(ReturnStatusType.Warning, manager.Initialize());
            Assert.Equal(DeviceConnectionType.DEVICE_CONNECTION_NONE, manager.CurrentConnection);
            Assert.Equal(new List<UserError> { UserError.ConfigurationFileError }, userErrors.Errors);
        }
    }
}
