namespace IXVEVO.InstallConfig.CSI
{
    using System.Collections.Generic;

    /// <summary>
    /// The installer's configuration, handed in to the library by the installer.
    /// </summary>
    public interface IInstallerConfig
    {
        /// <summary>
        /// The connection types the installer offers.
        /// </summary>
        List<ConnectionItem> ConnectionItems
        {
            get;
        }

        /// <summary>
        /// The install's settings.
        /// </summary>
        InstallationInfo InstallationInfo
        {
            get;
        }
    }
}
