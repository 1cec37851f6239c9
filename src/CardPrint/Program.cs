/*
 * Entry point that shows the main form only when the process runs as an administrator. Otherwise
 * it relaunches its own executable with the "runas" verb, passes on the first command-line
 * argument and exits. Any exception is shown in a message box.
 */
using CardPrint.Core;
using System;
using System.Diagnostics;
using System.Security.Principal;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CardPrint
{
	internal static class Program
	{
		public static bool IsRun = true;

		internal static void Main(string[] args)
		{
			try
			{
				string str = "";
				// Only the first argument is kept. Without arguments an empty string goes to the
				// main form and to the relaunch.
				if (args != null && args.Length != 0)
				{
					str = args[0];
				}
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				WindowsIdentity current = WindowsIdentity.GetCurrent();
				Application.EnableVisualStyles();
				if (new WindowsPrincipal(current).IsInRole(WindowsBuiltInRole.Administrator))
				{
					Application.Run(new FrmMain(str));
				}
				else
				{
					ProcessStartInfo processStartInfo = new ProcessStartInfo();
					processStartInfo.UseShellExecute = true;
					processStartInfo.WorkingDirectory = Environment.CurrentDirectory;
					processStartInfo.FileName = Application.ExecutablePath;
					// Quoted as one argument, with the backslashes before a quote or at the end
					// doubled, so a path with spaces reaches the elevated copy whole.
					processStartInfo.Arguments = "\"" + Regex.Replace(Regex.Replace(str, @"(\\*)""", @"$1$1\"""), @"(\\+)$", "$1$1") + "\"";
					// The "runas" verb requests elevation. If the user declines, Process.Start
					// throws and the catch returns quietly without an error message.
					processStartInfo.Verb = "runas";
					try
					{
						Process.Start(processStartInfo);
					}
					catch
					{
						return;
					}
					Application.Exit();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
	}
}
