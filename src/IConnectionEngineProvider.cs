/*
 * Declares how callers obtain the network, USB and wireless connection engines.
 */
namespace IXVEVO.ConnectManager.CSI
{
    public interface IConnectionEngineProvider
    {
        INetworkConnectEngine ResolveNetworkConnectEngine();
        IUSBConnectEngine ResolveUSBConnectEngine();
        IWirelessConnectEngine ResolveWirelessConnectEngine();
    }
}
