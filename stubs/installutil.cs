// Stand-in for the .NET Framework's installutil.exe, the host that runs an assembly's installers.
// Mono's own installutil runs Install for /u, and stops when an assembly holds types it cannot
// load (the WPF splash here). Usage: mono installutil.exe [/u] ASSEMBLY
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

public class InstallUtil
{
	static int Main(string[] args)
	{
		bool uninstall = args.Length == 2 && (args[0] == "/u" || args[0] == "/uninstall");
		Assembly assembly = Assembly.LoadFrom(args[args.Length - 1]);
		Type[] types;
		try
		{
			types = assembly.GetTypes();
		}
		catch (ReflectionTypeLoadException e)
		{
			types = e.Types;
		}
		foreach (Type t in types)
		{
			if (t == null || !t.IsSubclassOf(typeof(Installer)))
				continue;
			RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(t, typeof(RunInstallerAttribute));
			if (run == null || !run.RunInstaller)
				continue;
			Installer installer = (Installer)Activator.CreateInstance(t);
			installer.Context = new InstallContext();
			if (uninstall)
				installer.Uninstall(new Hashtable());
			else
				installer.Install(new Hashtable());
			Console.WriteLine((uninstall ? "Uninstalled: " : "Installed: ") + t.FullName);
		}
		return 0;
	}
}
