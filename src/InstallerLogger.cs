namespace Installer.InstallTools.Internationalization
{
    /// <summary>
    /// Implementation of the ILogger interface that injects
    /// into the Installer's logging mechanism.
    /// </summary>
    public class InstallerLogger : ILogger
    {
        #region ILogger Members

        /// <summary>
        /// Sends a message to the setup log.
        /// </summary>
        public void Write(string logEntry)
        {
            // Entries go only to the setup log, not to the console; on-screen progress comes from
            // the console writer the loader is given.
            SetupLog.Write(logEntry);
        }

        #endregion ILogger Members
    }
}
