using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Installs the embedded-library resolver before any code that might need those libraries runs.
/// </summary>
internal sealed class AppEntry
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    static AppEntry()
    {
        App.AssemblyLoading.AssemblyResolver.EnsureResolverInstalled();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [STAThread]
    private static void Main(string[] args)
    {
		// Calling it again is harmless because the installed flag makes later calls do nothing.
		App.AssemblyLoading.AssemblyResolver.EnsureResolverInstalled();

        CardPrint.Program.Main(args);
    }
}
