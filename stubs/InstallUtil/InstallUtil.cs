// Stand-in for the Windows installer host (InstallUtil.exe, or the setup program that runs an
// installer custom action). Mono's installutil.exe does not give the installer a Context and
// rejects /KEY=VALUE options, so it cannot run an installer that reads Context.Parameters.
//
// Usage: mono InstallUtil.exe <assembly> [/KEY=VALUE ...]
// Loads the assembly, creates each public Installer type marked [RunInstaller(true)], gives it a
// Context whose Parameters hold the /KEY=VALUE options, calls Install with a state dictionary and
// then Commit; when Install throws it calls Rollback. Exits with 1 on failure, else 0.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.Reflection;

static class InstallUtil
{
    static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("usage: InstallUtil <assembly> [/KEY=VALUE ...]");
            return 1;
        }
        InstallContext context = new InstallContext();
        for (int i = 1; i < args.Length; i++)
        {
            string arg = args[i].TrimStart('/', '-');
            int eq = arg.IndexOf('=');
            if (eq < 0) context.Parameters[arg] = "";
            else context.Parameters[arg.Substring(0, eq)] = arg.Substring(eq + 1);
        }

        List<Installer> installers = new List<Installer>();
        foreach (Type type in Assembly.LoadFrom(args[0]).GetExportedTypes())
        {
            RunInstallerAttribute run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
            if (run != null && run.RunInstaller && !type.IsAbstract && typeof(Installer).IsAssignableFrom(type))
            {
                Installer installer = (Installer)Activator.CreateInstance(type);
                installer.Context = context;
                installers.Add(installer);
            }
        }
        if (installers.Count == 0)
        {
            Console.Error.WriteLine("No installer marked [RunInstaller(true)] in " + args[0]);
            return 1;
        }

        IDictionary state = new Hashtable();
        try
        {
            foreach (Installer installer in installers)
                installer.Install(state);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("Install failed: " + e);
            foreach (Installer installer in installers)
            {
                try { installer.Rollback(state); }
                catch (Exception r) { Console.Error.WriteLine("Rollback failed: " + r); }
            }
            return 1;
        }
        try
        {
            foreach (Installer installer in installers)
                installer.Commit(state);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("Commit failed: " + e);
            return 1;
        }
        Console.WriteLine("Install and Commit done.");
        return 0;
    }
}
