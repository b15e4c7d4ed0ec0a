/*
 * Edits one package's name, due date and time, expected file status and comment. SetData fills the
 * controls from a project and its PackageData while _isLoadingData mutes the change handlers.
 * After that, due-date and status changes are written straight into the PackageData, and name
 * edits raise NameChanged. UpdateData checks the name and due date, then writes every field back.
 * Data must be assigned before UpdateData runs, because the name-clash checks read Data.Packages
 * and ask Data whether a package file already exists.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Garletor.Desktop.Common;
using Garletor.ProjectApi;

namespace Garletor.Desktop.Studio.Common.Packages
{
	public partial class PackageInfoControl : UserControl
	{
        private CreateProjectPackageWizardData _data;
        private IProject _project;
        private PackageData _packageData;
        /// <summary>
        /// True while SetData fills the controls, so the picker, combo box and text box handlers
        /// neither write half-loaded values back nor raise NameChanged.
        /// </summary>
        private bool _isLoadingData;

		public PackageInfoControl()
		{
			InitializeComponent();
		}

		public CreateProjectPackageWizardData Data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
			}
		}

        public void SetData(IProject project, PackageData packageData)
        {
            _isLoadingData = true;

            // With no project or package, the control is disabled and the status list emptied; any
            // earlier _project and _packageData are left in place.
            if (project == null || packageData == null)
            {
                this.Enabled = false;
                _statusComboBox.Items.Clear();
                _isLoadingData = false;
                return;
            }

            _project = project;
            _packageData = packageData;

            _nameTextBox.Text = _packageData.Name;
            _commentTextBox.Text = _packageData.Comment;

            DueDate = packageData.DueDate;

            _statusComboBox.Items.Clear();

            // The "not set" text goes first, followed only by non-automatic statuses; because it
            // is a string, the as-cast in UpdateData turns it into a null ExpectedFileStatus.
            _statusComboBox.Items.Add(StringResources.PackageInfoControl_ExpectedFileStatus_NotSet);
            foreach (IFileStatus status in project.Workflow.FileStatuses)
            {
                if (!status.IsAutomatic)
                {
                    _statusComboBox.Items.Add(status);
                }
            }

            // Both branches are cast to object so the conditional has one type for a string and an
            // IFileStatus.
            _statusComboBox.SelectedItem = packageData.ExpectedFileStatus == null ?
                (object)StringResources.PackageInfoControl_ExpectedFileStatus_NotSet :
                (object)packageData.ExpectedFileStatus;

            _isLoadingData = false;
        }

        public string PackageName
        {
            get { return _nameTextBox.Text; }
        }

		public bool UpdateData()
		{
            if (String.IsNullOrEmpty(_nameTextBox.Text))
            {
                MessageHelper.ShowError(this, StringResources.PackageInfoControl_NoPackageName);
                return false;
            }

            // no slashes or bad characters
            if (_nameTextBox.Text.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                MessageHelper.ShowError(this, StringResources.PackageInfoControl_PackageNameInvalid);
                return false;
            }

            // check for name clash locally
            foreach (PackageData package in Data.Packages)
            {
                // The reference check skips the package being edited so it cannot clash with
                // itself; names compare case-insensitively, so "Pkg" clashes with "pkg".
                if (!((object)_packageData == package) && String.Compare(package.Name, _nameTextBox.Text, true) == 0)
                {
                    MessageHelper.ShowError(this, String.Format(StringResources.PackageInfoControl_PackageXExists, _nameTextBox.Text));
                    return false;
                }
            }

            // now try disk
            if (Data.PackageFileExists(_nameTextBox.Text))
            {
                MessageHelper.ShowError(this, String.Format(StringResources.PackageInfoControl_PackageXExists, _nameTextBox.Text));
                return false;
            }

            if (DateTime.Now > DueDate)
            {
                MessageHelper.ShowError(this, StringResources.PackageInfoControl_DueDatePast);
                return false;
            }

            // If the package is due after the project, the user is asked; Yes moves the project
            // due date to match, while No aborts and leaves the package untouched.
            if (DueDate > _project.DueDate)
            {
                if (MessageHelper.AskYesNoQuestion(this, StringResources.PackageInfoControl_DueDatePastProjectDueDateChange) != DialogResult.Yes)
                {
                    return false;
                }
                else
                {
                    _project.DueDate = DueDate;
                }
            }

            _packageData.Name = _nameTextBox.Text;
            _packageData.DueDate = DueDate;

            IFileStatus fileStatus = _statusComboBox.SelectedItem as IFileStatus;
            _packageData.ExpectedFileStatus = fileStatus;

            _packageData.Comment = _commentTextBox.Text;

			return true;
		}

        /// <summary>
        /// Takes the day from the date picker and the time of day from the time picker; a date
        /// picker showing day D at 14:00 and a time picker at 09:30 give D at 09:30. The setter
        /// puts the whole value into both pickers.
        /// </summary>
        public DateTime DueDate
        {
            get
            {
                DateTime dueDate = _dateTimeDueDate.Value;
                return dueDate.Date + _dateTimeDueTime.Value.TimeOfDay;
            }
            set
            {
                _dateTimeDueDate.Value = value;
                _dateTimeDueTime.Value = value;
            }
        }

        private void UpdateDueDate()
        {
            // Called from the picker handlers, this stores the combined value with none of the
            // past-date or project-date checks that UpdateData makes.
            _packageData.DueDate = DueDate;
        }

        private void UpdateExpectedFileStatus()
        {
            IFileStatus fileStatus = _statusComboBox.SelectedItem as IFileStatus;
            _packageData.ExpectedFileStatus = fileStatus;
        }

        private void _dateTimeDueDate_ValueChanged(object sender, EventArgs e)
        {
            if (!_isLoadingData)
            {
                UpdateDueDate();
            }
        }

        private void _dateTimeDueTime_ValueChanged(object sender, EventArgs e)
        {
            if (!_isLoadingData)
            {
                UpdateDueDate();
            }
        }

        private void _statusComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_isLoadingData)
            {
                UpdateExpectedFileStatus();
            }
        }

        private EventHandler _nameChanged;
		public event EventHandler NameChanged
		{
			// Synchronized accessors lock on this instance while handlers are added or removed.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				_nameChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				_nameChanged -= value;
			}
		}

        private void _nameTextBox_TextChanged(object sender, EventArgs e)
        {
            // Raised only for user edits, not while SetData loads the name, and carries no
            // arguments.
            if (_nameChanged != null && !_isLoadingData)
            {
                _nameChanged(this, EventArgs.Empty);
            }
        }
	}
}
