using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Garletor.Core.Globalization;
using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.NewProjectWizard
{
	/// <summary>
	/// First page of the wizard: the server the project is created on, and whether it starts blank
	/// or from a previous project. Next creates the project on that server and hands it to the
	/// wizard (NewProjectWizard.Project), which every later page reads. The project keeps a GUID
	/// as its name until the details page names it.
	/// </summary>
	class PaneStart : WizardInteriorPage, IWizardPane
	{
		private IApplication _app;
		private IServer _server;
		private IProject _basis;
		private ComboBox _comboBoxServer;
		private RadioButton _radioBlank;
		private RadioButton _radioPrevProject;
		private ComboBox _comboBoxPrevProject;

		public PaneStart(Wizard w, IApplication app)
			: base(w)
		{
			if (!(w is NewProjectWizard))
				throw new ArgumentException();
			_app = app;
			InitializeComponent();
			this.Title = StringResources.PaneStart_Title;
			this.SubTitle = StringResources.PaneStart_Subtitle;
			this.Image = ImageResources.New_Project;
		}

		private void InitializeComponent()
		{
			TableLayoutPanel table = new TableLayoutPanel();
			table.Dock = DockStyle.Top;
			table.AutoSize = true;
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			table.Padding = new Padding(8);

			Label labelServer = new Label();
			labelServer.Text = "&Server:";
			labelServer.AutoSize = true;
			labelServer.Anchor = AnchorStyles.Left;
			_comboBoxServer = new ComboBox();
			_comboBoxServer.Name = "_comboBoxServer";
			_comboBoxServer.DropDownStyle = ComboBoxStyle.DropDownList;
			_comboBoxServer.DisplayMember = "Name";
			_comboBoxServer.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			_comboBoxServer.SelectedIndexChanged += delegate { FillPrevProjects(); };

			_radioBlank = new RadioButton();
			_radioBlank.Name = "_radioBlank";
			_radioBlank.Text = "Create a &blank project";
			_radioBlank.AutoSize = true;
			_radioBlank.Checked = true;
			_radioPrevProject = new RadioButton();
			_radioPrevProject.Name = "_radioPrevProject";
			_radioPrevProject.Text = "Create the project from a &previous project:";
			_radioPrevProject.AutoSize = true;
			_radioPrevProject.CheckedChanged += delegate { _comboBoxPrevProject.Enabled = _radioPrevProject.Checked; };
			_comboBoxPrevProject = new ComboBox();
			_comboBoxPrevProject.Name = "_comboBoxPrevProject";
			_comboBoxPrevProject.DropDownStyle = ComboBoxStyle.DropDownList;
			_comboBoxPrevProject.DisplayMember = "Name";
			_comboBoxPrevProject.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			_comboBoxPrevProject.Enabled = false;

			table.Controls.Add(labelServer, 0, 0);
			table.Controls.Add(_comboBoxServer, 1, 0);
			table.Controls.Add(_radioBlank, 0, 1);
			table.SetColumnSpan(_radioBlank, 2);
			table.Controls.Add(_radioPrevProject, 0, 2);
			table.SetColumnSpan(_radioPrevProject, 2);
			table.Controls.Add(_comboBoxPrevProject, 1, 3);
			_bodyPanel.Controls.Add(table);
			this.Name = "PaneStart";
		}

		/// <summary>The server the project is created on.</summary>
		public IServer Server
		{
			get { return _comboBoxServer.SelectedItem as IServer; }
			set { _comboBoxServer.SelectedItem = value; }
		}

		/// <summary>The previous project to start from; null for a blank project.</summary>
		public IProject PreviousProject
		{
			get { return _radioPrevProject.Checked ? _comboBoxPrevProject.SelectedItem as IProject : null; }
			set
			{
				_radioPrevProject.Checked = value != null;
				_radioBlank.Checked = value == null;
				_comboBoxPrevProject.SelectedItem = value;
			}
		}

		public override void OnShow()
		{
			base.OnShow();
			IServer selected = Server;
			_comboBoxServer.Items.Clear();
			foreach (IServer server in _app.Servers)
				_comboBoxServer.Items.Add(server);
			if (selected != null && _comboBoxServer.Items.Contains(selected))
				_comboBoxServer.SelectedItem = selected;
			else
			{
				foreach (IServer server in _comboBoxServer.Items)
				{
					if (server is ILocalServer)
					{
						_comboBoxServer.SelectedItem = server;
						break;
					}
				}
				if (_comboBoxServer.SelectedIndex < 0 && _comboBoxServer.Items.Count > 0)
					_comboBoxServer.SelectedIndex = 0;
			}
		}

		private void FillPrevProjects()
		{
			_comboBoxPrevProject.Items.Clear();
			IServer server = Server;
			if (server == null || !server.IsLoggedIn)
				return;
			foreach (IProject project in server.MyProjects)
			{
				if (project.Status != ProjectStatus.Deleted && project != (Wizard as NewProjectWizard).Project)
					_comboBoxPrevProject.Items.Add(project);
			}
		}

		public override bool CanBack() { return false; }
		public override bool CanFinish() { return false; }
		public override bool CanCancel() { return true; }
		public override void Cancel() { (this.Wizard as NewProjectWizard).Cancel(true); }
		public override void Help() { Garletor.Desktop.Common.Help.ShowHelp(this, 2200u); }

		/// <summary>
		/// Checks the choices, then creates the project on the chosen server unless the wizard
		/// already holds one made from the same server and basis. Changing either after a project
		/// was made asks first, and the old project is deleted when the new one replaces it.
		/// </summary>
		public override bool ValidateNext()
		{
			ArrayList errors = new ArrayList();
			IServer server = Server;
			IProject basis = PreviousProject;
			if (server == null)
				errors.Add(StringResources.PaneStart_NextErr_NoServer);
			else if (!server.IsLoggedIn)
				errors.Add(StringResources.PaneStart_NextErr_NotLoggedIn);
			if (_radioPrevProject.Checked && basis == null)
				errors.Add(StringResources.PaneStart_NextErr_NoPrevProject);
			if (!NewProjectWizard.showErrorsAndWarnings(this, errors, null))
				return false;

			NewProjectWizard wizard = Wizard as NewProjectWizard;
			if (wizard.Project != null)
			{
				if (server == _server && basis == _basis)
					return true;
				string question = server != _server ? StringResources.PaneStart_WarnChangeServer_Question : StringResources.PaneStart_WarnChangeTemplate_Question;
				string title = server != _server ? StringResources.PaneStart_WarnChangeServer_Title : StringResources.PaneStart_WarnChangeTemplate_Title;
				if (MessageBox.Show(this, question, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
					return false;
			}

			try
			{
				wizard.Project = CreateProject(server, basis);
			}
			catch (Exception e)
			{
				MessageHelper.ShowError(this, e.Message);
				return false;
			}
			_server = server;
			_basis = basis;
			return true;
		}

		/// <summary>
		/// A blank project takes the source language last used in the wizard (English when there
		/// is none); a project from a previous one takes its languages, description, customer,
		/// workflow statuses and termbases.
		/// </summary>
		private static IProject CreateProject(IServer server, IProject basis)
		{
			Language source = basis != null ? basis.SourceLanguage : NewProjectWizard.LastSourceLanguage;
			if (!source.IsValid)
				source = new Language("en-US");
			IProject project = server.CreateNewProject(Guid.NewGuid().ToString(), source);
			if (basis == null)
				return project;

			project.Description = basis.Description;
			project.Customer = basis.Customer;
			foreach (Language target in basis.TargetLanguages)
				project.AddTargetLanguage(target);
			foreach (IFileStatus status in basis.Workflow.FileStatuses)
			{
				if (!status.IsAutomatic && !HasStatus(project, status.Name))
					project.Workflow.AddFileStatus(status.Name, status.Description, project.Workflow.FileStatuses.Length, status.IsBilingual, status.IsReviewed, false);
			}
			foreach (ITermbase termbase in basis.Termbases)
				project.AddTermbase(termbase);
			if (basis.MasterTermbase != null)
				project.MasterTermbase = basis.MasterTermbase;
			return project;
		}

		private static bool HasStatus(IProject project, string name)
		{
			foreach (IFileStatus status in project.Workflow.FileStatuses)
			{
				if (status.Name == name)
					return true;
			}
			return false;
		}

		public ICollection summaryItems
		{
			get
			{
				ArrayList items = new ArrayList();
				if (_server != null)
					items.Add(string.Format(StringResources.PaneStart_Summary_TrackAt, _server.Name));
				items.Add(_basis == null ? StringResources.PaneStart_Summary_ProjectBlank : string.Format(StringResources.PaneStart_Summary_ProjectPrevProject, _basis.Name));
				return items;
			}
		}
	}
}
