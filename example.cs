/*
 * Prints what InstallResources returns for four command-line arguments.
 */
#:project src
Console.Write(new Installer.InstallTools.Internationalization.ResxDbConfig().InstallResources(args[0], args[1], args[2], args[3], true, true));
