using System;
using System.IO;
using System.Windows.Forms;

namespace Garletor.Desktop.Common
{
	/// <summary>Opens the application's help file, at its contents or at a topic id.</summary>
	public static class Help
	{
		private static string _helpFile;

		/// <summary>The help file, relative to the application folder unless rooted.</summary>
		public static string HelpFile
		{
			get { return _helpFile; }
			set { _helpFile = value; }
		}

		/// <summary>The help file's full path; backslashes are taken as folder separators.</summary>
		public static string HelpFilePath
		{
			get
			{
				if (string.IsNullOrEmpty(_helpFile))
					return null;
				string file = _helpFile.Replace('\\', Path.DirectorySeparatorChar);
				return Path.IsPathRooted(file) ? file : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
			}
		}

		public static void ShowHelp(Control parent)
		{
			Show(parent, null);
		}

		public static void ShowHelp(Control parent, int topicId)
		{
			Show(parent, topicId.ToString());
		}

		public static void ShowHelp(Control parent, uint topicId)
		{
			Show(parent, topicId.ToString());
		}

		private static void Show(Control parent, string topic)
		{
			string path = HelpFilePath;
			if (path == null || !File.Exists(path))
			{
				MessageHelper.ShowInformation(parent, string.Format("The help file {0} is not installed.", path ?? "(none)"));
				return;
			}
			if (topic == null)
				System.Windows.Forms.Help.ShowHelp(parent, path);
			else
				System.Windows.Forms.Help.ShowHelp(parent, path, HelpNavigator.TopicId, topic);
		}
	}
}
