// Stand-in for the installer's configuration, which the installer reads from its files and hands in.
namespace IXVEVO.ConnectManager.Stubs
{
    using System.Collections.Generic;
    using IXVEVO.InstallConfig.CSI;

    /// <summary>
    /// The installer's configuration, set by the caller.
    /// </summary>
    public class InstallerConfig : IInstallerConfig
    {
        private List<ConnectionItem> m_connectionItems;
        private InstallationInfo m_installationInfo = new InstallationInfo();

        #region Public Properties

        /// <summary>
        /// Accessor for the connection types the installer offers.
        /// </summary>
        public List<ConnectionItem> ConnectionItems
        {
            get { return m_connectionItems; }
            set { m_connectionItems = value; }
        }

        /// <summary>
        /// Accessor for the install's settings.
        /// </summary>
        public InstallationInfo InstallationInfo
        {
            get { return m_installationInfo; }
            set { m_installationInfo = value; }
        }
        #endregion Public Properties
    }
}
