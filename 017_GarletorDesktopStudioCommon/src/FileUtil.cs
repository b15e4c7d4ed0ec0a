using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common
{
	/// <summary>Opens files with their programs, and lists the file types the server knows.</summary>
	public static class FileUtil
	{
		/// <summary>Opens the file, folder or URL with the program the desktop associates with it.</summary>
		public static void OpenFile(string path)
		{
			OpenFile(path, null);
		}

		/// <summary>Starts the program or opens the file, handing it the arguments.</summary>
		public static void OpenFile(string path, string arguments)
		{
			ProcessStartInfo info = new ProcessStartInfo(path, arguments ?? string.Empty);
			info.UseShellExecute = true;
			Process.Start(info);
		}

		/// <summary>
		/// Fills the combo box with the file types of the current project's server (else the
		/// local server): the value of an item is the file type's name.
		/// </summary>
		public static void FillFileTypesComboBox(ComboBox comboBox)
		{
			IServer server = ServerManager.HasCurrentProject ? ServerManager.CurrentProject.Server : ServerManager.LocalServer;
			ArrayList items = new ArrayList();
			if (server != null)
			{
				foreach (IFileTypeInformation type in server.KnownFileTypes)
				{
					items.Add(new DictionaryEntry(type.FilterName ?? type.FileTypeName, type.FileTypeName));
				}
			}
			comboBox.DisplayMember = "Key";
			comboBox.ValueMember = "Value";
			comboBox.DataSource = items;
		}
	}
}
