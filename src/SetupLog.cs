/*
 * Appends each entry as one line to Setup.log in the current directory.
 */
namespace Installer;

public static class SetupLog
{
    public static void Write(string logEntry) => File.AppendAllLines("Setup.log", [logEntry]);
}
