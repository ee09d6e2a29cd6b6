namespace IXVEVO.InstallConfig.CSI
{
    /// <summary>
    /// The install's settings.
    /// </summary>
    public class InstallationInfo
    {
        private int m_threadTimeoutSeconds;
        private int m_pnpThreadTimeOutSeconds;

        #region Public Properties

        /// <summary>
        /// Accessor for how long a connect thread may run, in seconds.
        /// </summary>
        public int ThreadTimeoutSeconds
        {
            get { return m_threadTimeoutSeconds; }
            set { m_threadTimeoutSeconds = value; }
        }

        /// <summary>
        /// Accessor for how long the plug and play thread may run, in seconds; 0 uses ThreadTimeoutSeconds.
        /// </summary>
        public int PnPThreadTimeOutSeconds
        {
            get { return m_pnpThreadTimeOutSeconds; }
            set { m_pnpThreadTimeOutSeconds = value; }
        }
        #endregion Public Properties
    }
}
