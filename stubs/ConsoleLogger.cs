// Stand-in for the installer's logger, which the installer hands in: a line on the console a call.
namespace IXVEVO.ConnectManager.Stubs
{
    using System;
    using IXVEVO.CommonTools.CSI;

    /// <summary>
    /// Writes each message on the console with its category.
    /// </summary>
    public class ConsoleLogger : ILogger
    {
        /// <summary>
        /// Writes an informational message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="category">The category of the message.</param>
        public void LogInfo(string message, LogCat category)
        {
            Console.WriteLine("INFO  [" + category + "] " + message);
        }

        /// <summary>
        /// Writes an error message.
        /// </summary>
        /// <param name="message">The message to log.</param>
        /// <param name="category">The category of the message.</param>
        public void LogError(string message, LogCat category)
        {
            Console.WriteLine("ERROR [" + category + "] " + message);
        }
    }
}
