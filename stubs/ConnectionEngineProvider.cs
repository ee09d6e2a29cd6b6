// Stand-in for the installer's engine provider, which hands the printer SDK's engines in.
namespace IXVEVO.ConnectManager.Stubs
{
    using IXVEVO.ConnectManager.CSI;

    /// <summary>
    /// Hands out the engines it is constructed with; any may be null.
    /// </summary>
    public class ConnectionEngineProvider : IConnectionEngineProvider
    {
        private readonly INetworkConnectEngine m_networkConnectEngine;
        private readonly IUSBConnectEngine m_usbConnectEngine;
        private readonly IWirelessConnectEngine m_wirelessConnectEngine;

        #region Public Methods

        /// <summary>
        /// Hands out the network engine.
        /// </summary>
        /// <returns>The network engine, or null.</returns>
        public INetworkConnectEngine ResolveNetworkConnectEngine()
        {
            return m_networkConnectEngine;
        }

        /// <summary>
        /// Hands out the USB engine.
        /// </summary>
        /// <returns>The USB engine, or null.</returns>
        public IUSBConnectEngine ResolveUSBConnectEngine()
        {
            return m_usbConnectEngine;
        }

        /// <summary>
        /// Hands out the wireless engine.
        /// </summary>
        /// <returns>The wireless engine, or null.</returns>
        public IWirelessConnectEngine ResolveWirelessConnectEngine()
        {
            return m_wirelessConnectEngine;
        }
        #endregion Public Methods

        #region Constructor

        /// <summary>
        /// Constructs the provider with the engines to hand out.
        /// </summary>
        /// <param name="networkConnectEngine">The network engine, or null.</param>
        /// <param name="usbConnectEngine">The USB engine, or null.</param>
        /// <param name="wirelessConnectEngine">The wireless engine, or null.</param>
        public ConnectionEngineProvider(INetworkConnectEngine networkConnectEngine, IUSBConnectEngine usbConnectEngine, IWirelessConnectEngine wirelessConnectEngine)
        {
            m_networkConnectEngine = networkConnectEngine;
            m_usbConnectEngine = usbConnectEngine;
            m_wirelessConnectEngine = wirelessConnectEngine;
        }
        #endregion
    }
}
