using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.TagSettings
{
	/// <summary>
	/// Lets the user look through a project's tag settings (the known file types whose filter
	/// uses a tag settings file), open a settings file, and choose one of them.
	/// </summary>
	public class TagSettingsHelper
	{
		private readonly IProject _project;
		private IFileTypeInformation _selectedTagSettings;

		public TagSettingsHelper(IProject project)
		{
			_project = project;
		}

		/// <summary>The tag settings the user chose; null when the dialog was cancelled.</summary>
		public IFileTypeInformation SelectedTagSettings
		{
			get { return _selectedTagSettings; }
		}

		public void ManageTagSettingsFiles(IWin32Window owner)
		{
			List<IFileTypeInformation> tagSettings = new List<IFileTypeInformation>();
			foreach (IFileTypeInformation info in _project.KnownFileTypes)
			{
				if (info.FilterType != null && info.FilterType.RequiresTagSettings)
					tagSettings.Add(info);
			}

			using (Form dialog = new Form())
			{
				dialog.Text = StringResources.TagSettingsHelper_Title;
				dialog.Icon = AppUtil.ApplicationIcon;
				dialog.ShowInTaskbar = false;
				dialog.MinimizeBox = false;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.ClientSize = new Size(420, 280);

				ListBox list = new ListBox();
				list.Dock = DockStyle.Fill;
				list.DisplayMember = "FileTypeName";
				list.DataSource = tagSettings;

				Button openButton = new Button();
				openButton.Text = StringResources.TagSettingsHelper_Open;
				openButton.Dock = DockStyle.Bottom;
				openButton.Click += delegate
				{
					IFileTypeInformation info = list.SelectedItem as IFileTypeInformation;
					if (info != null && info.TagSettings != null && File.Exists(info.TagSettings.LocalFilePath))
						FileUtil.OpenFile(info.TagSettings.LocalFilePath);
				};

				ButtonPanel buttonPanel = new ButtonPanel();
				buttonPanel.Buttons = Buttons.OK | Buttons.Cancel;
				buttonPanel.Dock = DockStyle.Bottom;
				buttonPanel.Height = 39;

				dialog.Controls.Add(list);
				dialog.Controls.Add(openButton);
				dialog.Controls.Add(buttonPanel);

				_selectedTagSettings = dialog.ShowDialog(owner) == DialogResult.OK ? list.SelectedItem as IFileTypeInformation : null;
			}
		}
	}
}
