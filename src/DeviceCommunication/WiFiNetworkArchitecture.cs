namespace IXVEVO.DeviceCommunication.CSI
{
    using IXVEVO.CommonTools.CSI;

    /// <summary>
    /// A Wi-Fi network: one the printer sees, or the credentials it is to associate with.
    /// </summary>
    public class WiFiNetworkArchitecture
    {
        private readonly ILogger m_logger;
        private string m_ssid;

        #region Public Properties

        /// <summary>
        /// Accessor for the SSID, the name of the network.
        /// </summary>
        public string SSID
        {
            get { return m_ssid; }
            set { m_ssid = value; }
        }
        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Constructs a Wi-Fi network.
        /// </summary>
        /// <param name="logger">The installer's log.</param>
        public WiFiNetworkArchitecture(ILogger logger)
        {
            m_logger = logger;
        }
        #endregion
    }
}
