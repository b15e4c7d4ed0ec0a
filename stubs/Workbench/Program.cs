// Stand-in for the translation workbench program (TW4Win.exe), the local COM server behind the
// ProgID TW4Win.Application, and, copied under their names into the stand-in installation, for the
// other programs the application starts (tag editor, alignment, licence console, the terminology
// client and so on). It is none of them: "/RegServer" and "/UnregServer" write and remove what the
// installation registers for the machine: the class registration (ProgID -> CLSID ->
// LocalServer32 = this file), the installation folder (the folder above this file's) and the
// terminology client (its folder, "MultiTerm" beside TT, and the .NET class of its automation
// object, MultiTermIX.Application in the MultiTermIX assembly shipped with the application);
// "/RegUser" and "/UnregUser" write and remove what it registers for the user who runs it: the
// user interface language. Any other start shows a window naming the program it stands in for and
// the file it was asked to open. It grants no licence.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Drarovex.Workbench
{
	internal static class Program
	{
		private const string ProgId = "TW4Win.Application";
		private const string Clsid = "{5A3B7C10-8E21-4D5B-9F3A-2C6E1D4B7A80}";
		private const string InstallKey = @"Software\DRAROVEX\Translation Tools\8.0";
		private const string LanguageKey = @"Software\DRAROVEX\Shared\UI Language";
		private const string TermProgId = "MultiTermIX.Application";
		private const string TermClsid = "{7C4D2E91-3B5A-4F60-8D17-9A2B6C3E5F14}";
		private const string TermKey = @"Software\DRAROVEX\MultiTerm";

		[STAThread]
		private static int Main(string[] args)
		{
			string command = args.Length > 0 ? args[0].TrimStart('/', '-').ToLowerInvariant() : "";
			string installDir = Path.GetDirectoryName(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
			if (command == "regserver")
			{
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(ProgId + @"\CLSID"))
					key.SetValue(null, Clsid);
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + Clsid + @"\LocalServer32"))
					key.SetValue(null, Assembly.GetExecutingAssembly().Location);
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallKey))
					key.SetValue("InstallDir", installDir);
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(TermProgId + @"\CLSID"))
					key.SetValue(null, TermClsid);
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + TermClsid + @"\InprocServer32"))
				{
					key.SetValue("Class", TermProgId);
					key.SetValue("Assembly", "MultiTermIX");
				}
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(TermKey))
					key.SetValue("InstallPathClient", Path.Combine(installDir, "MultiTerm"));
				return 0;
			}
			if (command == "reguser")
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(LanguageKey))
					key.SetValue("1033", "on");
				return 0;
			}
			if (command == "unregserver")
			{
				Registry.ClassesRoot.DeleteSubKeyTree(ProgId, false);
				Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + Clsid, false);
				Registry.LocalMachine.DeleteSubKeyTree(InstallKey, false);
				Registry.ClassesRoot.DeleteSubKeyTree(TermProgId, false);
				Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + TermClsid, false);
				Registry.LocalMachine.DeleteSubKeyTree(TermKey, false);
				return 0;
			}
			if (command == "unreguser")
			{
				Registry.CurrentUser.DeleteSubKeyTree(LanguageKey, false);
				return 0;
			}

			Form form = new Form();
			form.Text = Path.GetFileName(Application.ExecutablePath) + " (stand-in)";
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.Text = args.Length > 0 ? "Opened: " + string.Join(" ", args) : "No file opened.";
			form.Controls.Add(label);
			Application.Run(form);
			return 0;
		}
	}
}
