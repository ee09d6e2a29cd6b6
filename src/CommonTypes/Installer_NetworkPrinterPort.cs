namespace IXVEVO.CommonTypes.CSI
{
    /// <summary>
    /// The port of an IP print path.
    /// </summary>
    public class Installer_NetworkPrinterPort
    {
        private string m_portName;

        /// <summary>
        /// Accessor for the port name.
        /// </summary>
        public string PortName
        {
            get { return m_portName; }
            set { m_portName = value; }
        }
    }
}
