namespace IXVEVO.InstallConfig.CSI
{
    using IXVEVO.CommonTypes.CSI;

    /// <summary>
    /// A connection type the installer offers.
    /// </summary>
    public class ConnectionItem
    {
        private DeviceConnectionType m_connectionType;
        private bool m_isDefaultConnection;

        #region Public Properties

        /// <summary>
        /// Accessor for the connection type.
        /// </summary>
        public DeviceConnectionType ConnectionType
        {
            get { return m_connectionType; }
            set { m_connectionType = value; }
        }

        /// <summary>
        /// Accessor telling whether this is the connection used unless the user picks another.
        /// </summary>
        public bool IsDefaultConnection
        {
            get { return m_isDefaultConnection; }
            set { m_isDefaultConnection = value; }
        }
        #endregion Public Properties
    }
}
