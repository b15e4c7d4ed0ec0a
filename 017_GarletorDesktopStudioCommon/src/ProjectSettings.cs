/*
 * A dialog that edits one project's name, description, due date and time, and customer. Assigning
 * the Project property copies the project's values into the controls. OK validates the name,
 * writes the control values back, saves the project, asks ServerManager to update its projects and
 * closes the form; Cancel closes without writing anything. The customer combo starts with a
 * placeholder NullCustomer entry, and on save that entry's empty Guid is turned back into no
 * customer. The customers button opens a customers dialog on the project's server, then rebuilds
 * the combo with the earlier selection passed in.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Garletor.ProjectApi;
using Garletor.Desktop.Common;

namespace Garletor.Desktop.Studio.Common
{
	public class ProjectSettings : System.Windows.Forms.Form
	{
        #region Private Data

        /// <summary>
        /// Null until a project is assigned. While it is null, UpdateProjectDetails returns at once
        /// and the controls keep their designer defaults.
        /// </summary>
        private Garletor.ProjectApi.IProject _project = null;

        #endregion

        #region Construction and Destruction
		public ProjectSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

        public ProjectSettings(IProject project)
        {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Assigned through the property rather than the field so that the setter fills the
            // controls from the project.
            Project = project;
        }
        #endregion

        #region Properties

        public Garletor.ProjectApi.IProject Project
        {
            get
            {
                return _project;
            }
            // Every assignment refreshes the controls. Assigning null leaves them showing whatever
            // they held before.
            set
            {
                _project = value;

                UpdateProjectDetails();
            }
        }

        private void UpdateProjectDetails()
        {
            if (_project == null)
            {
                return;
            }

            _textBoxName.Text = _project.Name;
            _textBoxDescription.Text = _project.Description;

            // Both pickers get the full DueDate. One shows only the date (Short format) and the
            // other only the time (Time format with an up-down), and SaveProjectDetails joins the
            // two parts again.
            _dateTimeDueDate.Value = _project.DueDate;
            _dateTimeDueTime.Value = _project.DueDate;

            FillCustomerCombo(_project.Customer);
        }

        #endregion

        /// <summary>
        /// Rebuilds the combo's data source on every call, so it picks up customers added in the
        /// customers dialog. It reads _project.Server, so a project must already be assigned.
        /// </summary>
        private void FillCustomerCombo(ICustomer selectedCustomer)
        {
            List<ICustomer> customersList = new List<ICustomer>();
            // Index 0 is always the placeholder, which shows the no-customer text, so the combo
            // has an entry even when the server has no customers.
            customersList.Add(new NullCustomer());
            customersList.AddRange(_project.Server.Customers);

            _comboBoxCustomer.DataSource = customersList.ToArray();
            _comboBoxCustomer.DisplayMember = "Name";

            if (selectedCustomer != null)
            {
                _comboBoxCustomer.SelectedItem = selectedCustomer;
            }
            else
            {
                // With no customer on the project, the placeholder at index 0 is selected.
                _comboBoxCustomer.SelectedIndex = 0;
            }
        }

        private void _buttonPanelSettings_ButtonClicked(System.Windows.Forms.Button sender, Buttons buttonType)
        {
            switch (buttonType)
            {
                case Buttons.OK:
                    if (!ValidateProjectDetails())
                    {
                        // Setting DialogResult back to None keeps a modal dialog open after a
                        // failed validation, so the user can fix the name.
                        DialogResult = DialogResult.None;
                        break;
                    }

                    // Saving runs before the project update, so the refreshed projects see the new
                    // values.
                    SaveProjectDetails();
                    ServerManager.UpdateProjects();
                    Close();
                    break;

                case Buttons.Cancel:
                    Close();
                    break;
            }
        }

        private bool ValidateProjectDetails()
        {
            // A name made only of spaces trims to "" and is rejected, just like an empty name.
            if (_textBoxName.Text.Trim() == "")
            {
                MessageBox.Show(
                    StringResources.ProjectSettings_NoProjectName,
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation
                    );

                return false;
            }

            return true;
        }

        private void SaveProjectDetails()
        {
            _project.Name = _textBoxName.Text.Trim();
            _project.Description = _textBoxDescription.Text.Trim();

            // The date part of the first picker is added to the time of day of the second. For
            // example, a due date picker on some day plus 14:30 from the time picker gives 14:30
            // on that day.
            DateTime date = _dateTimeDueDate.Value;
            date = date.Date;

            TimeSpan time = _dateTimeDueTime.Value.TimeOfDay;

            _project.DueDate = date + time;

            ICustomer customer = _comboBoxCustomer.SelectedItem as ICustomer;
            // The placeholder reports Guid.Empty, so choosing it (or having no selection) saves
            // the project with no customer.
            if (customer == null || customer.Guid == Guid.Empty)
            {
                _project.Customer = null;
            }
            else
            {
                _project.Customer = customer;
            }

            // The project is saved only after every field has been written back.
            _project.Save();
        }

        private void _buttonCustomer_Click(object sender, EventArgs e)
        {
            // The selection is read before the dialog opens, because FillCustomerCombo replaces
            // the combo's items afterwards.
            ICustomer selectedCustomer = _comboBoxCustomer.SelectedItem as ICustomer;

            using (CustomersDialog customerDialog = new CustomersDialog(_project.Server))
            {
                customerDialog.ShowDialog(AppUtil.DefaultOwnerForm);
                FillCustomerCombo(selectedCustomer);
            }
        }

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            base.OnHelpRequested(hevent);

            // Shows the help topic for changing project settings after the base handling has run.
            Garletor.Desktop.Common.Help.ShowHelp(this, Help.HIDD_CHANGING_PROJECT_SETTINGS);
        }

        #region Cleanup

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
        private System.Windows.Forms.TextBox _textBoxName;
        private System.Windows.Forms.TextBox _textBoxDescription;
        private System.Windows.Forms.Label _labelName;
        private System.Windows.Forms.Label _labelDescription;
        private System.Windows.Forms.DateTimePicker _dateTimeDueDate;
        private System.Windows.Forms.ComboBox _comboBoxCustomer;
        private System.Windows.Forms.Label _labelDueDate;
        private System.Windows.Forms.Button _buttonCustomer;
        private System.Windows.Forms.Label _labelCustomer;
        private System.Windows.Forms.DateTimePicker _dateTimeDueTime;
        private Garletor.Desktop.Common.ButtonPanel _buttonPanelSettings;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectSettings));
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._textBoxName = new System.Windows.Forms.TextBox();
            this._textBoxDescription = new System.Windows.Forms.TextBox();
            this._labelName = new System.Windows.Forms.Label();
            this._labelDescription = new System.Windows.Forms.Label();
            this._dateTimeDueDate = new System.Windows.Forms.DateTimePicker();
            this._comboBoxCustomer = new System.Windows.Forms.ComboBox();
            this._labelDueDate = new System.Windows.Forms.Label();
            this._buttonCustomer = new System.Windows.Forms.Button();
            this._labelCustomer = new System.Windows.Forms.Label();
            this._dateTimeDueTime = new System.Windows.Forms.DateTimePicker();
            this._buttonPanelSettings = new Garletor.Desktop.Common.ButtonPanel();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._textBoxName, 1, 0);
            this._tableLayoutPanel.Controls.Add(this._textBoxDescription, 1, 1);
            this._tableLayoutPanel.Controls.Add(this._labelName, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._labelDescription, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._dateTimeDueDate, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._comboBoxCustomer, 1, 3);
            this._tableLayoutPanel.Controls.Add(this._labelDueDate, 0, 2);
            this._tableLayoutPanel.Controls.Add(this._buttonCustomer, 4, 3);
            this._tableLayoutPanel.Controls.Add(this._labelCustomer, 0, 3);
            this._tableLayoutPanel.Controls.Add(this._dateTimeDueTime, 2, 2);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _textBoxName
            // 
            resources.ApplyResources(this._textBoxName, "_textBoxName");
            this._tableLayoutPanel.SetColumnSpan(this._textBoxName, 4);
            this._textBoxName.Name = "_textBoxName";
            // 
            // _textBoxDescription
            // 
            resources.ApplyResources(this._textBoxDescription, "_textBoxDescription");
            this._tableLayoutPanel.SetColumnSpan(this._textBoxDescription, 4);
            this._textBoxDescription.Name = "_textBoxDescription";
            // 
            // _labelName
            // 
            resources.ApplyResources(this._labelName, "_labelName");
            this._labelName.Name = "_labelName";
            // 
            // _labelDescription
            // 
            resources.ApplyResources(this._labelDescription, "_labelDescription");
            this._labelDescription.Name = "_labelDescription";
            // 
            // _dateTimeDueDate
            // 
            resources.ApplyResources(this._dateTimeDueDate, "_dateTimeDueDate");
            this._dateTimeDueDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this._dateTimeDueDate.Name = "_dateTimeDueDate";
            // 
            // _comboBoxCustomer
            // 
            resources.ApplyResources(this._comboBoxCustomer, "_comboBoxCustomer");
            this._tableLayoutPanel.SetColumnSpan(this._comboBoxCustomer, 3);
            this._comboBoxCustomer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxCustomer.FormattingEnabled = true;
            this._comboBoxCustomer.Name = "_comboBoxCustomer";
            // 
            // _labelDueDate
            // 
            resources.ApplyResources(this._labelDueDate, "_labelDueDate");
            this._labelDueDate.Name = "_labelDueDate";
            // 
            // _buttonCustomer
            // 
            resources.ApplyResources(this._buttonCustomer, "_buttonCustomer");
            this._buttonCustomer.Name = "_buttonCustomer";
            this._buttonCustomer.UseVisualStyleBackColor = true;
            this._buttonCustomer.Click += new System.EventHandler(this._buttonCustomer_Click);
            // 
            // _labelCustomer
            // 
            resources.ApplyResources(this._labelCustomer, "_labelCustomer");
            this._labelCustomer.Name = "_labelCustomer";
            // 
            // _dateTimeDueTime
            // 
            resources.ApplyResources(this._dateTimeDueTime, "_dateTimeDueTime");
            this._dateTimeDueTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this._dateTimeDueTime.Name = "_dateTimeDueTime";
            this._dateTimeDueTime.ShowUpDown = true;
            // 
            // _buttonPanelSettings
            // 
            this._buttonPanelSettings.ButtonHeight = 23;
            this._buttonPanelSettings.ButtonMargin = 4;
            this._buttonPanelSettings.ButtonRightMargin = 3;
            this._buttonPanelSettings.ButtonTopMargin = 8;
            this._buttonPanelSettings.ButtonWidth = 75;
            resources.ApplyResources(this._buttonPanelSettings, "_buttonPanelSettings");
            this._buttonPanelSettings.Name = "_buttonPanelSettings";
            this._buttonPanelSettings.ButtonClicked += new Garletor.Desktop.Common.ButtonClickEventHandler(this._buttonPanelSettings_ButtonClicked);
            // 
            // ProjectSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Controls.Add(this._buttonPanelSettings);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectSettings";
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region NullCustomer

        /// <summary>
        /// A placeholder customer for the "none" entry in the combo. Its Guid is always Guid.Empty,
        /// its name is the localized no-customer text, and its setters discard any value they are
        /// given.
        /// </summary>
        private class NullCustomer : ICustomer
        {
            #region ICustomer Members

            public Guid Guid
            {
                get { return Guid.Empty; }
            }

            public string Name
            {
                get
                {
                    return StringResources.ProjectSettings_NoCustomer;
                }
                set { }
            }

            public string Email
            {
                get
                {
                    return "";
                }
                set { }
            }
            #endregion
        }
        #endregion
    }
}
