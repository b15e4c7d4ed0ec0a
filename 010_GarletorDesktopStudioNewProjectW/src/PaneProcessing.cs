/*
 * Runs the new project's automatic processing as a wizard page and turns its outcome into wizard
 * navigation. When shown, the page takes the project built by the owning NewProjectWizard and
 * starts it as a single automatic task in the embedded run control. It then reacts to that
 * control's status change events by saving the project, retitling the page and enabling the
 * follow-up buttons. The navigation overrides read the first task's status through Status, so
 * Finish is offered only after completion and Back or Next never. Cancelling asks for
 * confirmation, asks the control to cancel, and lets the status handler close the wizard once no
 * task is still pending or running; a completed project can also be saved as a template after
 * checks on its name and target path.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Garletor.Desktop.Common;
using Garletor.ProjectApi;
using Garletor.Desktop.Studio.Common;
using Garletor.Desktop.Studio.NewProjectWizard.dialogs;

namespace Garletor.Desktop.Studio.NewProjectWizard
{
	/// <summary>
	/// Presents the processing part of the new project wizard.
	/// </summary>
    class PaneProcessing : Garletor.Desktop.Common.WizardInteriorPage
	{
        /// <summary>
        /// Created on the first click of the view in browser button and reused afterwards.
        /// </summary>
        private WizardStatusBarMinimizable _wizardStatusBarMinimizable;
        private SaveFileDialog _saveFileDialog;
        private TableLayoutPanel _tableLayoutPanel;
        private Label _labelCreated;
        private Button _buttonSaveTemplate;
        private Button _buttonViewInBrowser;
        private RunAutomaticTaskControl _runAutomaticTaskControl;
        private Button _buttonShowErrors;
        private Button _buttonRestart;

        private IApplication _app;
        /// <summary>
        /// Null until OnShow copies the wizard's project; the status handler, template saving and
        /// Finish all use it.
        /// </summary>
        private IProject _prj;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="w">wizard that owns the pane</param>
        /// <param name="app">current studio app</param>
        public PaneProcessing(Wizard w, IApplication app)
            : base(w)
        {
            // Later code casts Wizard to NewProjectWizard with as and uses the result directly, so
            // any other wizard type is rejected here.
            if (!(w is NewProjectWizard))
                throw new ArgumentException();

            _app = app;
            _prj = null;

            InitializeComponent();

            Title = StringResources.PaneProcessing_Processing_Title;
            SubTitle = StringResources.PaneProcessing_Processing_Subtitle;
        }

        #region WizardInteriorPage implementation

        public override void OnShow()
        {
            base.OnShow();

            // The project is read each time the page is shown rather than at construction, so it
            // is whatever the wizard holds at that point.
            _prj = (Wizard as NewProjectWizard).Project;
            
            // With no project nothing is started, AutomaticTasks stays null and Status reports
            // NotStarted, so Finish stays unavailable.
            if (_prj != null)
            {
                // remember the source language for next time:
                NewProjectWizard.LastSourceLanguage = _prj.SourceLanguage;
                
                try
                {
                    // Start returns the project's task; it is placed alone in the array because
                    // Status and CheckAllTasksCancelled read only element 0.
                    _runAutomaticTaskControl.AutomaticTasks = new IAutomaticTask[] { _prj.Start() };
                    _runAutomaticTaskControl.Start();
                }
                catch (Exception exception)
                {
                    // Failures while starting are reported to the user instead of propagating out
                    // of OnShow.
                    MessageHelper.ShowError(this, exception, StringResources.PaneProcessing_SaveError_Title);
                }
            }
        }

        /// <summary>
        /// Handles every status change raised by the run control. The decision uses the page's
        /// Status, which is the first automatic task's status, rather than the status argument. The
        /// wizard buttons are then refreshed unless the wizard was just cancelled.
        /// </summary>
        private void _runAutomaticTaskControl_TaskStatusChanged(ITask task, Garletor.ProjectApi.TaskStatus status)
        {
            bool updateButtonState = true;

            switch (Status)
            {
                // On success the project is saved, the page is retitled, and only the created
                // label and the save template button are enabled; show errors, restart and view in
                // browser are disabled.
                case Garletor.ProjectApi.TaskStatus.Completed:
                    _prj.Save();
                    Title = StringResources.PaneProcessing_Finished_Title;
                    SubTitle = StringResources.PaneProcessing_Finished_Subtitle;

                    _labelCreated.Enabled = true;
                    _buttonShowErrors.Enabled = false;
                    _buttonRestart.Enabled = false;
                    _buttonSaveTemplate.Enabled = true;
                    _buttonViewInBrowser.Enabled = false;
                    break;

                case Garletor.ProjectApi.TaskStatus.Failed:
                case Garletor.ProjectApi.TaskStatus.MessagesAvailable:
                    // Failed runs and runs with messages are still saved; show errors and restart
                    // follow what the control currently allows.
                    _prj.Save();
                    _buttonShowErrors.Enabled = _runAutomaticTaskControl.CanShowErrors;
                    _buttonRestart.Enabled = _runAutomaticTaskControl.CanRestart;
                    _buttonViewInBrowser.Enabled = false;
                    break;

                case Garletor.ProjectApi.TaskStatus.AttentionRequired:
                    // When attention is required and no task is still pending or running, the user
                    // is told and the wizard is cancelled; button state is not refreshed in that
                    // case.
                    if (CheckAllTasksCancelled())
                    {
                        updateButtonState = false;
                        MessageHelper.ShowInformation(this, StringResources.PaneProcessing_Cancelled);
                        (Wizard as NewProjectWizard).Cancel(false);
                    }
                    break;
            }

            if (updateButtonState)
                Wizard.UpdateButtonState();
        }

        /// <summary>
        /// Returns false as soon as any task listed by the first task's id is Queued, Abort,
        /// NotStarted or Running, and true otherwise, including when the id yields no Guids.
        /// </summary>
        private bool CheckAllTasksCancelled()
        {
            TaskId id = _runAutomaticTaskControl.AutomaticTasks[0].Id;
            // The first task's id is expanded into an array of Guids, each looked up on the
            // project as its own task id.
            Guid[] listIds = id.ToGuidArray();

            for (int i=0; i < listIds.Length; i++)
            {
                IAutomaticTask task = 
                    _prj.GetTask(new TaskId(listIds[i])) as IAutomaticTask;

                if (task.Status == Garletor.ProjectApi.TaskStatus.Queued ||
                    task.Status == Garletor.ProjectApi.TaskStatus.Abort ||
                    task.Status == Garletor.ProjectApi.TaskStatus.NotStarted ||
                    task.Status == Garletor.ProjectApi.TaskStatus.Running)
                    return false;
            }

            return true;
        }

        public override bool CanBack()
        {
            // Back and Next are always refused here, so the page can only be left through Finish
            // or Cancel.
            return false;
        }

        public override bool ValidateBack()
        {
            return false;
        }

        public override bool ValidateNext()
        {
            return false;
        }

        public override bool CanFinish()
        {
            // Finish is offered only once the first task has Completed.
            return (Status == Garletor.ProjectApi.TaskStatus.Completed);
        }

        public override bool ValidateFinish()
        {
            if (Status != Garletor.ProjectApi.TaskStatus.Completed)
                return false;

            return true;
        }

        public override void Finish()
        {
            // The server's project list is refreshed before the new project is made current, and
            // only then does the wizard close.
            ServerManager.UpdateProjects();
            ServerManager.CurrentProject = _prj;    // DO NOT UNDERESTIMATE THIS!!!

            Wizard.Close();
        }

        public override bool CanCancel()
        {
            // Cancel is offered for any status except Completed and Abort.
            return (Status != Garletor.ProjectApi.TaskStatus.Completed && Status != Garletor.ProjectApi.TaskStatus.Abort);
        }

        public override void Cancel()
        {
            if (Status == Garletor.ProjectApi.TaskStatus.Completed)
                return;

            // The question defaults to No (Button2), so pressing Enter leaves processing running.
            if (MessageBox.Show(this, StringResources.PaneProcessing_Cancel_Question, 
                StringResources.PaneProcessing_Cancel_Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            // If the control can cancel, cancellation is requested and the wizard is kept open
            // with a wait cursor. DialogResult None stops the Cancel click from closing the form,
            // which leaves the close to the AttentionRequired branch of the status handler.
            // Otherwise the wizard is cancelled directly.
            if (_runAutomaticTaskControl.CanCancel)
            {
                try
                {
                    _runAutomaticTaskControl.Cancel();
                    Wizard.UpdateButtonState();
                    Wizard.UseWaitCursor = true;
                    Wizard.DialogResult = System.Windows.Forms.DialogResult.None;
                }
                catch (Exception exception)
                {
                    AppUtil.HandleException(this, exception);
                }
            }
            else
            {
                (Wizard as NewProjectWizard).Cancel(false);
            }
        }

        public override void Help()
        {
            Garletor.Desktop.Common.Help.ShowHelp(this, Garletor.Desktop.Studio.Common.Help.HIDD_PROCESSING_PROJECT);
        }

        #endregion        

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(PaneProcessing));
            this._saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this._buttonViewInBrowser = new System.Windows.Forms.Button();
            this._buttonSaveTemplate = new System.Windows.Forms.Button();
            this._labelCreated = new System.Windows.Forms.Label();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._runAutomaticTaskControl = new Garletor.Desktop.Studio.Common.RunAutomaticTaskControl();
            this._buttonShowErrors = new System.Windows.Forms.Button();
            this._buttonRestart = new System.Windows.Forms.Button();
            this._bodyPanel.SuspendLayout();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _bodyPanel
            // 
            this._bodyPanel.Controls.Add(this._tableLayoutPanel);
            resources.ApplyResources(this._bodyPanel, "_bodyPanel");
            // 
            // _buttonViewInBrowser
            // 
            resources.ApplyResources(this._buttonViewInBrowser, "_buttonViewInBrowser");
            this._buttonViewInBrowser.Name = "_buttonViewInBrowser";
            this._buttonViewInBrowser.UseVisualStyleBackColor = true;
            this._buttonViewInBrowser.Click += new System.EventHandler(this.buttonViewInBrowser_Click);
            // 
            // _buttonSaveTemplate
            // 
            resources.ApplyResources(this._buttonSaveTemplate, "_buttonSaveTemplate");
            this._buttonSaveTemplate.Name = "_buttonSaveTemplate";
            this._buttonSaveTemplate.UseVisualStyleBackColor = true;
            this._buttonSaveTemplate.Click += new System.EventHandler(this.buttonSaveTemplate_Click);
            // 
            // _labelCreated
            // 
            resources.ApplyResources(this._labelCreated, "_labelCreated");
            this._tableLayoutPanel.SetColumnSpan(this._labelCreated, 5);
            this._labelCreated.Name = "_labelCreated";
            // 
            // _tableLayoutPanel
            // 
            resources.ApplyResources(this._tableLayoutPanel, "_tableLayoutPanel");
            this._tableLayoutPanel.Controls.Add(this._buttonSaveTemplate, 3, 2);
            this._tableLayoutPanel.Controls.Add(this._buttonViewInBrowser, 4, 2);
            this._tableLayoutPanel.Controls.Add(this._runAutomaticTaskControl, 0, 0);
            this._tableLayoutPanel.Controls.Add(this._labelCreated, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._buttonShowErrors, 1, 2);
            this._tableLayoutPanel.Controls.Add(this._buttonRestart, 2, 2);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            // 
            // _runAutomaticTaskControl
            // 
            resources.ApplyResources(this._runAutomaticTaskControl, "_runAutomaticTaskControl");
            this._tableLayoutPanel.SetColumnSpan(this._runAutomaticTaskControl, 5);
            this._runAutomaticTaskControl.Name = "_runAutomaticTaskControl";
            this._runAutomaticTaskControl.ShowDefaultButtons = false;
            this._runAutomaticTaskControl.TaskStatusChanged += new Garletor.ProjectApi.TaskStatusChangedEventHandler(this._runAutomaticTaskControl_TaskStatusChanged);
            // 
            // _buttonShowErrors
            // 
            resources.ApplyResources(this._buttonShowErrors, "_buttonShowErrors");
            this._buttonShowErrors.Name = "_buttonShowErrors";
            this._buttonShowErrors.UseVisualStyleBackColor = true;
            this._buttonShowErrors.Click += new System.EventHandler(this._buttonShowErrors_Click);
            // 
            // _buttonRestart
            // 
            resources.ApplyResources(this._buttonRestart, "_buttonRestart");
            this._buttonRestart.Name = "_buttonRestart";
            this._buttonRestart.UseVisualStyleBackColor = true;
            this._buttonRestart.Click += new System.EventHandler(this._buttonRestart_Click);
            // 
            // PaneProcessing
            // 
            this.Image = ImageResources.New_Project;
            this.Name = "PaneProcessing";
            resources.ApplyResources(this, "$this");
            this._bodyPanel.ResumeLayout(false);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Gets the processing status.
        /// </summary>
        private Garletor.ProjectApi.TaskStatus Status
        {
            get
            {
                // Before OnShow starts anything, AutomaticTasks is null, which reads as
                // NotStarted; afterwards only the first task's status counts.
                if (_runAutomaticTaskControl.AutomaticTasks == null)
                    return Garletor.ProjectApi.TaskStatus.NotStarted;
                else
                    return _runAutomaticTaskControl.AutomaticTasks[0].Status;
            }
        }


        /// <summary>
        /// Handles the save template button click.
        /// </summary>
        private void buttonSaveTemplate_Click(object sender, EventArgs e)
        {            
            // Templates go under a fixed folder inside the server's local data folder. A failure
            // to create it is ignored, and the dialog still opens with that path.
            string path = Path.Combine(_prj.Server.LocalDataFolder, NewProjectWizard.TEMPLATES_FOLDER_NAME);

            try
            {
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
            }
            catch
            {
            }
            

            string templateName;
            string templateLocation;

            using (CreateTemplate ct = new CreateTemplate(path, _prj.Name))
            {
                // Closing the template dialog with anything but OK ends the action without a
                // message.
                if (ct.ShowDialog(AppUtil.DefaultOwnerForm) != DialogResult.OK)
                    return;

                templateName = ct.TemplateName;
                templateLocation = ct.TemplateLocation;
            }

            // Checks run in order: empty name, a name the server already knows, a missing parent
            // directory, a location that is a directory, and an existing file. The first failing
            // check shows its error and returns.
            if (templateName == "") 
            {
                MessageHelper.ShowError(this, StringResources.PaneProcessing_SaveTemplateError_NameRequired);
                return;
            }

            if (_prj.Server.GetProjectTemplate(templateName) != null)
            {
                MessageHelper.ShowError(this, string.Format(StringResources.PaneProcessing_SaveTemplateError_NameExists, templateName));
                return;
            }

            try
            {
                // A bare file name has an empty directory part and skips the existence check. Path
                // errors from these calls, such as invalid characters, land in the catch and are
                // reported as an invalid path.
                string directoryName = Path.GetDirectoryName(templateLocation);               
                if (directoryName != null && directoryName != "")
                {                    
                    if (!Directory.Exists(directoryName)) 
                    {                        
                        MessageHelper.ShowError(this, string.Format(StringResources.PaneProcessing_SaveTemplateError_DirNotExist, directoryName));
                        return;
                    }
                }

                if (Directory.Exists(templateLocation))
                {
                    MessageHelper.ShowError(this, string.Format(StringResources.PaneProcessing_SaveTemplateError_FileIsDir, templateLocation));
                    return;
                }

                if (File.Exists(templateLocation))
                {
                    MessageHelper.ShowError(this, string.Format(StringResources.PaneProcessing_SaveTemplateError_FileExists, templateLocation));
                    return;
                }
            }
            catch
            {                
                MessageHelper.ShowError(this, string.Format(StringResources.PaneProcessing_SaveTemplateError_PathNotValid, templateLocation));
                return;
            }

            try
            {
                // The template gets an empty description; errors from creating it go to the common
                // exception handler.
                _prj.CreateNewProjectTemplate(templateName, "", templateLocation);
            }
            catch (Exception exception)
            {
                AppUtil.HandleException(this, exception);
            }
        }

        /// <summary>
        /// Handles the view in browser button click.
        /// </summary>
        private void buttonViewInBrowser_Click(object sender, EventArgs e)
        {            
            // One instance wraps the run control for the page's lifetime, so repeated clicks act
            // on the same object.
            if (this._wizardStatusBarMinimizable == null)
                 this._wizardStatusBarMinimizable = new WizardStatusBarMinimizable(_runAutomaticTaskControl);

            this._wizardStatusBarMinimizable.MinimizeToStatusBar();
        }

        private void _buttonShowErrors_Click(object sender, EventArgs e)
        {
            // The button is enabled only if CanShowErrors was true at the last Failed or
            // MessagesAvailable event.
            _runAutomaticTaskControl.ShowErrors();
        }

        private void _buttonRestart_Click(object sender, EventArgs e)
        {
            // The button is enabled only if CanRestart was true at the last Failed or
            // MessagesAvailable event.
            _runAutomaticTaskControl.Restart();
        }
    }
}
