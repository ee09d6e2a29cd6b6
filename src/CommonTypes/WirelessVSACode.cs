namespace IXVEVO.CommonTypes.CSI
{
    /// <summary>
    /// A vendor specific attribute (VSA) code of a printer's wireless setup.
    /// </summary>
    public class WirelessVSACode
    {
        private string m_code;

        /// <summary>
        /// Accessor for the code.
        /// </summary>
        public string Code
        {
            get { return m_code; }
            set { m_code = value; }
        }
    }
}
