/*
 * Reads name and value pairs from the .resx files directly in one directory as file, name and
 * value triples. It then sends the same list to each chosen output: a PostgreSQL Resources table
 * upserted on file and name, a file of matching INSERT statements, or console lines. An exception
 * is logged, and the call returns false.
 */
using System.Xml.Linq;
using Npgsql;

namespace Installer.InstallTools.Internationalization;

public interface ILogger
{
    void Write(string logEntry);
}

public class ResxLoader(ILogger logger, ResxFileReader fileReader, DatabaseResxWriter databaseWriter, FileResxWriter sqlFileWriter, ConsoleResxWriter consoleWriter)
{
    /// <summary>
    /// Returns true only if the read and each requested write finish without throwing; writes that
    /// finished before a failure are not undone.
    /// </summary>
    public bool LoadResources(string resourceDirectory, bool outputToDatabase, bool outputToSqlFile, bool outputToConsole)
    {
        try
        {
            var resources = fileReader.Read(resourceDirectory);
            if (outputToDatabase) databaseWriter.Write(resources);
            if (outputToSqlFile) sqlFileWriter.Write(resources);
            if (outputToConsole) consoleWriter.Write(resources);
            return true;
        }
        catch (Exception e)
        {
            logger.Write(e.Message);
            return false;
        }
    }
}

public class ResxFileReader
{
    /// <summary>
    /// Each triple holds the file name without extension, the data element's name attribute and its
    /// value child text, with null for a missing attribute or child.
    /// </summary>
    public List<string[]> Read(string resourceDirectory) =>
        Directory.GetFiles(resourceDirectory, "*.resx")
            .SelectMany(file => XElement.Load(file).Elements("data")
                .Select(data => new[] { Path.GetFileNameWithoutExtension(file), (string)data.Attribute("name"), (string)data.Element("value") }))
            .ToList();
}

public class DescriptiveResxDataFormatter
{
    public string Format(string[] data) => $"{data[0]}: {data[1]} = {data[2]}";
}

public class DbLoaderResxDataFormatter
{
    /// <summary>
    /// Doubles single quotes, so it's becomes 'it''s'; on an existing File and Name pair, only
    /// Value is replaced.
    /// </summary>
    public string Format(string[] data) =>
        $"INSERT INTO Resources VALUES ('{string.Join("', '", data.Select(value => value.Replace("'", "''")))}') ON CONFLICT (File, Name) DO UPDATE SET Value = excluded.Value;";
}

public class ConsoleResxWriter(DescriptiveResxDataFormatter formatter)
{
    public void Write(List<string[]> resources) => resources.ForEach(data => Console.WriteLine(formatter.Format(data)));
}

public class FileResxWriter(DbLoaderResxDataFormatter formatter, string fileName)
{
    public void Write(List<string[]> resources) => File.WriteAllLines(fileName, resources.Select(formatter.Format));
}

public class DatabaseResxWriter(string connectionString, string database)
{
    public void Write(List<string[]> resources)
    {
        using var connection = new NpgsqlConnection(connectionString);
        connection.Open();
        // The table is created and filled in this database, not the connection's starting one.
        connection.ChangeDatabase(database);
        new NpgsqlCommand("CREATE TABLE IF NOT EXISTS Resources (File text, Name text, Value text, PRIMARY KEY (File, Name))", connection).ExecuteNonQuery();
        foreach (var data in resources)
        {
            using var command = new NpgsqlCommand("INSERT INTO Resources VALUES ($1, $2, $3) ON CONFLICT (File, Name) DO UPDATE SET Value = $3", connection);
            // Fills $1, $2 and $3 with file, name and value, in that order.
            Array.ForEach(data, value => command.Parameters.AddWithValue(value));
            command.ExecuteNonQuery();
        }
    }
}
