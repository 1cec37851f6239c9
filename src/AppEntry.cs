/*
 * Installs the assembly resolver before calling CardPrint.Program.Main, so that dependencies it
 * references can be resolved.
 */
using System;

internal sealed class AppEntry
{
    static AppEntry()
    {
        App.AssemblyLoading.AssemblyResolver.EnsureResolverInstalled();
    }

    [STAThread]
    private static void Main(string[] args)
    {
		App.AssemblyLoading.AssemblyResolver.EnsureResolverInstalled();

        CardPrint.Program.Main(args);
    }
}
