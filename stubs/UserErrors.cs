// Stand-in for the installer's user-error list, which the installer hands in: keeps the errors set.
namespace IXVEVO.ConnectManager.Stubs
{
    using System.Collections.Generic;
    using IXVEVO.CommonTools.CSI;

    /// <summary>
    /// Keeps the errors set, in order, for the caller to read.
    /// </summary>
    public class UserErrors : IUserErrors
    {
        private readonly List<UserError> m_errors = new List<UserError>();

        /// <summary>
        /// Accessor for the errors set, in order.
        /// </summary>
        public List<UserError> Errors
        {
            get { return m_errors; }
        }

        /// <summary>
        /// Records an error for the user.
        /// </summary>
        /// <param name="error">The error to record.</param>
        public void SetError(UserError error)
        {
            m_errors.Add(error);
        }
    }
}
