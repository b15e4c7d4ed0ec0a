// Stand-in for the translation workbench program (TW4Win.exe), the local COM server behind the
// ProgID TW4Win.Application, and, copied under their names into the installation's TT folder, for
// the other translation tools programs the application starts (tag editor, alignment, licence
// console and so on). It is none of them: "/RegServer" and "/UnregServer" write and remove the
// class registration (ProgID -> CLSID -> LocalServer32 = this file) and the installation folder
// (the folder above this file's), as the installation does, and any other start shows a window
// naming the program it stands in for and the file it was asked to open. It grants no licence.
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

		[STAThread]
		private static int Main(string[] args)
		{
			string command = args.Length > 0 ? args[0].TrimStart('/', '-').ToLowerInvariant() : "";
			if (command == "regserver")
			{
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(ProgId + @"\CLSID"))
					key.SetValue(null, Clsid);
				using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + Clsid + @"\LocalServer32"))
					key.SetValue(null, Assembly.GetExecutingAssembly().Location);
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallKey))
					key.SetValue("InstallDir", Path.GetDirectoryName(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)));
				return 0;
			}
			if (command == "unregserver")
			{
				Registry.ClassesRoot.DeleteSubKeyTree(ProgId, false);
				Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + Clsid, false);
				Registry.LocalMachine.DeleteSubKeyTree(InstallKey, false);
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
