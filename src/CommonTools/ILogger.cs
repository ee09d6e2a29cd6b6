namespace IXVEVO.CommonTools.CSI
{
    /// <summary>
    /// The installer's log, handed in to the library by the installer.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Logs an informational message under a category.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="category">The category of the message.</param>
        void LogInfo(string message, LogCat category);

        /// <summary>
        /// Logs an error message under a category.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="category">The category of the message.</param>
        void LogError(string message, LogCat category);
    }
}
