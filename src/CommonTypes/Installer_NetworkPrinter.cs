namespace IXVEVO.CommonTypes.CSI
{
    /// <summary>
    /// A printer on the network, as discovery finds it.
    /// </summary>
    public class Installer_NetworkPrinter
    {
        private string m_modelName;
        private string m_ipv4Address;
        private string m_ipv6Address;
        private string m_hostName;
        private string m_hardwareAddress;
        private string m_domainName;

        #region Public Properties

        /// <summary>
        /// Accessor for the model name.
        /// </summary>
        public string ModelName
        {
            get { return m_modelName; }
            set { m_modelName = value; }
        }

        /// <summary>
        /// Accessor for the IPv4 address.
        /// </summary>
        public string IPv4Address
        {
            get { return m_ipv4Address; }
            set { m_ipv4Address = value; }
        }

        /// <summary>
        /// Accessor for the IPv6 address.
        /// </summary>
        public string IPv6Address
        {
            get { return m_ipv6Address; }
            set { m_ipv6Address = value; }
        }

        /// <summary>
        /// Accessor for the hostname.
        /// </summary>
        public string HostName
        {
            get { return m_hostName; }
            set { m_hostName = value; }
        }

        /// <summary>
        /// Accessor for the hardware (MAC) address.
        /// </summary>
        public string HardwareAddress
        {
            get { return m_hardwareAddress; }
            set { m_hardwareAddress = value; }
        }

        /// <summary>
        /// Accessor for the domain name.
        /// </summary>
        public string DomainName
        {
            get { return m_domainName; }
            set { m_domainName = value; }
        }
        #endregion Public Properties
    }
}
