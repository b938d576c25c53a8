/*
 * Builds a resource loader from an installer-log logger, a resx file reader and console, SQL-file
 * and database writers, then runs one load of a resource directory and returns its result.
 */
namespace Installer.InstallTools.Internationalization
{
    /// <summary>
    /// Provides methods to interact with resource files and reload
    /// the changes back into a database table.
    /// </summary>
    public class ResxDbConfig
    {
        public bool InstallResources(string resourceDirectory, string connectionString, string database, string sqlOutputFileName, bool outputToDatabase, bool outputToSqlFile)
        {
            var logger = new InstallerLogger();
            var fileReader = new ResxFileReader();
            var consoleWriter = new ConsoleResxWriter(new DescriptiveResxDataFormatter());
            var sqlFileWriter = new FileResxWriter(new DbLoaderResxDataFormatter(), sqlOutputFileName);
            var databaseWriter = new DatabaseResxWriter(connectionString, database);
            // Every writer is built whatever the output flags say; the flags are only passed on to
            // LoadResources below.
            var loader = new ResxLoader(logger, fileReader, databaseWriter, sqlFileWriter, consoleWriter);
            return loader.LoadResources(resourceDirectory, outputToDatabase, outputToSqlFile, false);
        }
    }
}
