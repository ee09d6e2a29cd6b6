namespace IXVEVO.CommonTools.CSI
{
    /// <summary>
    /// The list of errors shown to the user, handed in to the library by the installer.
    /// </summary>
    public interface IUserErrors
    {
        /// <summary>
        /// Records an error for the user.
        /// </summary>
        /// <param name="error">The error to record.</param>
        void SetError(UserError error);
    }
}
